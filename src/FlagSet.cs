/// <summary>
/// Holds four unrelated booleans, all false at first; each is read by a parameterless method and
/// written by the same-named overload that takes a bool, with no checks or side effects.
/// </summary>
public sealed class FlagSet
{
	private bool firstFlag;

	private bool secondFlag;

	private bool thirdFlag;

	private bool fourthFlag;

	public bool IsGlossaryLoading()
	{
		return firstFlag;
	}

	public void IsGlossaryLoading(bool value)
	{
		firstFlag = value;
	}

	public bool SecondFlag()
	{
		return secondFlag;
	}

	public void SecondFlag(bool value)
	{
		secondFlag = value;
	}

	public bool ThirdFlag()
	{
		return thirdFlag;
	}

	public void ThirdFlag(bool value)
	{
		thirdFlag = value;
	}

	public bool FourthFlag()
	{
		return fourthFlag;
	}

	public void FourthFlag(bool value)
	{
		fourthFlag = value;
	}
}

/// <summary>
/// Holds two strings: a token and its part-of-speech tag (PickupClaimElementsEn).
/// </summary>
internal sealed class TextHolder
{
	private string firstText;

	private string secondText;

	internal TextHolder()
	{
	}

	public string Token
	{
		get { return firstText; }
		set { firstText = value; }
	}

	public string PosTag
	{
		get { return secondText; }
		set { secondText = value; }
	}
}

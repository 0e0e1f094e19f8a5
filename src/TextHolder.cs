/// <summary>
/// Holds two strings: a token and its part-of-speech tag (PickupClaimElementsEn).
/// </summary>
internal sealed class TextHolder
{
	private string token;

	private string posTag;

	internal TextHolder()
	{
	}

	public string Token
	{
		get { return token; }
		set { token = value; }
	}

	public string PosTag
	{
		get { return posTag; }
		set { posTag = value; }
	}
}

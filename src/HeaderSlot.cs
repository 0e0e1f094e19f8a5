/// <summary>
/// Holds a byte tag, an int index and a TypeCodeBase slot type.
/// </summary>
internal sealed class HeaderSlot
{
	private byte tag;
	private int index;
	private TypeCodeBase slotType;
	public HeaderSlot()
	{
	}
}

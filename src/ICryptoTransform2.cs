/// <summary>
/// Offsets and counts in TransformBlock index into the two byte arrays, input first, output second.
/// </summary>
internal interface ICryptoTransform2 {
	int GetInputBlockSize();

	int GetOutputBlockSize();

	int TransformBlock(byte[] p0, int p1, int p2, byte[] p3, int p4);
}

/// <summary>
/// Declares block-size queries and a buffer-to-buffer TransformBlock that returns an int.
/// </summary>
internal interface ICryptoTransform2 {
	int GetInputBlockSize();

	int GetOutputBlockSize();

	int TransformBlock(byte[] input, int inputOffset, int length, byte[] output, int outputOffset);
}

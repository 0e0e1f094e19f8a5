/*
 * Declares three block-oriented contracts. One is a transformer that reports its input and output
 * block sizes. One is a writer whose SetMode takes a direction flag and parameters. The last is a
 * reader with two output overloads.
 */
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;
internal interface ICipherStream
{
    int GetInputBlockSize();
    int GetOutputBlockSize();
    int TransformBlock(byte[] input, int inputOffset, int length, byte[] output, int outputOffset);
}
internal interface IBlockWriter
{
    void SetMode(bool forEncryption, ICipherParameters parameters);
    int WriteBlock(byte[] input, int inputOffset, byte[] output, int outputOffset);
}
internal interface IBlockReader
{
    int ReadBlock(byte[] output, int offset);
    int ReadBlock(byte[] output);
}

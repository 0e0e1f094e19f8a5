/*
 * Declares a factory that hands out workers. A worker reports readiness, exposes opaque state and
 * can be reset. A codec takes a direction flag and parameters in Configure. It declares Encode and
 * Decode over lengths, whole arrays, slices and caller-supplied buffers. Also declared is a
 * release contract.
 */
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;
internal interface IWorkerFactory
{
IWorker GetWorker();
}
internal interface ICodec
{
void Configure(bool forEncryption, ICipherParameters parameters);
int Encode(int length);
int Decode(int length);
byte[] Encode(byte[] input);
byte[] Encode(byte[] input, int offset, int length);
int Encode(byte[] input, byte[] output, int outputOffset);
int Encode(byte[] input, int inputOffset, int length, byte[] output, int outputOffset);
byte[] Decode(byte[] input);
byte[] Decode(byte[] input, int offset, int length);
/// <summary>
/// Unlike the other overloads, this Encode takes only an output buffer and offset.
/// </summary>
int Encode(byte[] output, int offset);
int Decode(byte[] input, byte[] output, int outputOffset);
int Decode(byte[] input, int inputOffset, int length, byte[] output, int outputOffset);
}
internal interface IWorker
{
bool IsReady();
object GetState();
void Reset();
}
internal interface IReleasable
{
void Release();
}

/*
 * Declares a disposable byte accessor and a row-and-column pair.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
internal interface IByteStore : IDisposable
{
void ReadByte(int index, out byte value);
void PeekByte(int index, ref byte value);
}
/// <summary>
/// Sequential layout keeps Row before Column in memory for interop.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct GridCell
{
public int Row;
public int Column;
}

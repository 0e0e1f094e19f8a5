/*
 * Holds several runtime helpers around a stack-value model: a lazily built shared ValueTable
 * handed out through AssemblyAnchor wrappers, a per-thread decrypting stream over one manifest
 * resource, volatile-based scalar wiping, XOR byte mixing, and an HMAC over Sha1Hasher. The typed
 * value classes (ULongValue, NativeUIntValue, StringValue) derive from IStackValue, pass a kind
 * code to its constructor, and expose boxed GetValue/SetValue plus Clone and CopyValueFrom.
 * CopyValueFrom switches on the source's GetKind() code and casts the source to the matching
 * class, so a kind code and its class must stay paired.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;

internal static class EmbeddedResources
{
	/// <summary>
	/// Created once on first GetSharedInstance call and then reused by every caller.
	/// </summary>
	private static ValueTable sharedTable;

	/// <summary>
	/// ThreadStatic makes this cache per thread, so each thread opens and decrypts its own copy of
	/// the resource on first use.
	/// </summary>
	[ThreadStatic]
	private static Stream resourceStream;

	/// <summary>
	/// Synchronized locks the whole method, so two threads cannot both see null and build separate
	/// tables; every call returns a new anchor around the same table.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public static AssemblyAnchor GetSharedInstance()
	{
		if (sharedTable == null)
		{
			sharedTable = new ValueTable();
		}
		return new AssemblyAnchor(sharedTable);
	}

	public static string GetResourceName()
	{
		return StringTable.jl(55558417);
	}

	public static Stream GetResourceStream()
	{
		if (resourceStream == null)
		{
			resourceStream = CryptoStreamFactory.CreateDecryptingStream(typeof(EmbeddedResources).Assembly.GetManifestResourceStream("234da2ff216a45ba89a4fbeaf04836fa"), new byte[128], GetResourceName());
		}
		return resourceStream;
	}
}
internal static class SecureClear
{
	/// <summary>
	/// Never assigned in this class, so reads always yield 0; reading it through Volatile keeps the
	/// store from being treated as a constant.
	/// </summary>
	private static int zeroSource;

	/// <summary>
	/// Receives each wiped value so the zeroing write has an observable use.
	/// </summary>
	private static int sink;

	public static void Wipe(ref byte value)
	{
		value = (byte)Volatile.Read(ref zeroSource);
		Volatile.Write(ref sink, value);
	}

	public static void Wipe(ref int value)
	{
		value = Volatile.Read(ref zeroSource);
		Volatile.Write(ref sink, value);
	}

	public static void Wipe(ref long value)
	{
		value = Volatile.Read(ref zeroSource);
		// Only the low 32 bits go to the sink; the field itself is fully zeroed.
		Volatile.Write(ref sink, (int)value);
	}

	public static void Wipe(ref char value)
	{
		value = (char)Volatile.Read(ref zeroSource);
		Volatile.Write(ref sink, value);
	}

	public static void Wipe(Array array, int index, int length)
	{
		Array.Clear(array, index, length);
	}

	public static void Wipe(Array array)
	{
		// Clears the first dimension's length from index 0, so for a one-dimensional array this is
		// the whole array.
		Wipe(array, 0, array.GetLength(0));
	}
}
internal abstract class ValueBase : IStackValue
{
	public ValueBase(int kind)
		: base(kind)
	{
	}

	[SpecialName]
	public override object GetValue()
	{
		// Subclasses that do not override these carry no boxed value and fail on any get or set.
		throw new InvalidOperationException();
	}

	[SpecialName]
	public override void SetValue(object value)
	{
		throw new InvalidOperationException();
	}
}
internal sealed class ULongValue : IStackValue
{
	private ulong value;

	public ULongValue()
		: base(19)
	{
	}

	public ulong Value()
	{
		return value;
	}

	public void Value(ulong newValue)
	{
		value = newValue;
	}

	[SpecialName]
	public sealed override object GetValue()
	{
		return Value();
	}

	[SpecialName]
	public sealed override void SetValue(object q)
	{
		// Signed sources are cast unchecked, so negatives wrap: int -1 becomes
		// 18446744073709551615. Types not listed fall to Convert.ToUInt64, which throws
		// OverflowException for negatives instead.
		if (q is short)
		{
			Value((ulong)(short)q);
			return;
		}
		if (q is int)
		{
			Value((ulong)(int)q);
			return;
		}
		if (q is long)
		{
			Value((ulong)(long)q);
			return;
		}
		if (q is float)
		{
			Value((ulong)(float)q);
			return;
		}
		if (q is double)
		{
			Value((ulong)(double)q);
			return;
		}
		Value(Convert.ToUInt64(q));
	}

	public sealed override IStackValue Clone()
	{
		ULongValue copy = new ULongValue();
		copy.Value(value);
		copy.SetTag(GetTag());
		return copy;
	}

	/// <summary>
	/// The tag is copied before conversion. Kind codes not listed throw
	/// ArgumentOutOfRangeException.
	/// </summary>
	public sealed override IStackValue CopyValueFrom(IStackValue q)
	{
		this.SetTag(q.GetTag());
		switch (q.GetKind())
		{
		// A bool source maps to 0 or 1 via Convert.ToByte.
		case 13:
			Value((ulong)Convert.ToByte(((BoolValue)q).GetFlag()));
			break;
		case 14:
			Value((ulong)((Int32Operand)q).GetInt32());
			break;
		case 20:
			Value((ulong)((IntValue2)q).GetInt32());
			break;
		case 1:
			Value((ulong)((IntValue)q).Number());
			break;
		case 5:
			Value((ulong)((SByteValue)q).GetSByte());
			break;
		case 6:
			Value((ulong)((UShortValue)q).Number());
			break;
		case 9:
			Value((ulong)((LongValue)q).GetInt64());
			break;
		case 3:
			Value((ulong)((Int64Value)q).GetInt64());
			break;
		case 19:
			Value(((ULongValue)q).Value());
			break;
		case 25:
			Value(Convert.ToUInt64(((ConvertibleValue)q).GetConvertible()));
			break;
		default:
			throw new ArgumentOutOfRangeException();
		case 2:
			Value(Convert.ToUInt64(((ObjectValue)q).GetObject()));
			break;
		case 4:
			{
				// Goes through long first, so a decimal above long.MaxValue throws
				// OverflowException, while -2 becomes long -2 and then wraps to
				// 18446744073709551614.
				long signed = (long)((DecimalValue)q).GetDecimal();
				this.Value((ulong)signed);
				break;
			}
		case 15:
			{
				ulong native = (ulong)((NativeUIntValue)q).Value();
				this.Value(native);
				break;
			}
		case 24:
			Value((ulong)((FloatValue)q).Amount());
			break;
		case 0:
			Value((ulong)((DoubleValue)q).GetValue());
			break;
		}
		return this;
	}
}
internal sealed class NativeUIntValue : IStackValue
{
	private nuint value;

	public NativeUIntValue()
		: base(15)
	{
	}

	public nuint Value()
	{
		return value;
	}

	public void Value(nuint newValue)
	{
		value = newValue;
	}

	public sealed override IStackValue Clone()
	{
		NativeUIntValue copy = new NativeUIntValue();
		copy.Value(value);
		copy.SetTag(GetTag());
		return copy;
	}

	[SpecialName]
	public sealed override object GetValue()
	{
		return Value();
	}

	[SpecialName]
	public sealed override void SetValue(object q)
	{
		// Unboxes, so the object must be a boxed nuint; any other boxed type throws
		// InvalidCastException.
		Value((nuint)q);
	}

	public sealed override IStackValue CopyValueFrom(IStackValue q)
	{
		this.SetTag(q.GetTag());
		switch (q.GetKind())
		{
		case 15:
			{
				nuint native = ((NativeUIntValue)q).Value();
				this.Value(native);
				break;
			}
		case 14:
			{
				uint number = ((Int32Operand)q).GetInt32();
				this.Value((UIntPtr)number);
				break;
			}
		case 1:
			{
				ulong number = (ulong)((IntValue)q).Number();
				this.Value((UIntPtr)number);
				break;
			}
		case 6:
			{
				uint number = (uint)((UShortValue)q).Number();
				this.Value((UIntPtr)number);
				break;
			}
		case 9:
			{
				ulong number = ((LongValue)q).GetInt64();
				this.Value((UIntPtr)number);
				break;
			}
		case 3:
			{
				ulong number = (ulong)((Int64Value)q).GetInt64();
				this.Value((UIntPtr)number);
				break;
			}
		case 19:
			{
				ulong number = ((ULongValue)q).Value();
				this.Value((UIntPtr)number);
				break;
			}
		case 2:
			{
				// Also an unbox, so only an object holding a boxed nuint is accepted here.
				var big = ((ObjectValue)q).GetObject();
				this.Value((nuint)big);
				break;
			}
		case 24:
			{
				ulong number = (ulong)((FloatValue)q).Amount();
				this.Value((UIntPtr)number);
				break;
			}
		case 25:
			{
				ulong number = Convert.ToUInt64(((ConvertibleValue)q).GetConvertible());
				this.Value(new UIntPtr(number));
				break;
			}
		case 0:
			{
				ulong number = (ulong)((DoubleValue)q).GetValue();
				this.Value((UIntPtr)number);
				break;
			}
		default:
			throw new ArgumentOutOfRangeException();
		}
		return this;
	}
}
internal static class XorHelper
{
	/// <summary>
	/// Writes little-endian: value 0x11223344 XORs buffer[offset] with 0x44, then 0x33, 0x22, 0x11.
	/// Needs four bytes from offset or an IndexOutOfRangeException is thrown partway.
	/// </summary>
	public static void XorInto(byte[] buffer, int offset, int value)
	{
		for (int i = 0; i < 4; i++)
		{
			buffer[offset++] ^= (byte)(value >> i * 8);
		}
	}

	/// <summary>
	/// Stops at the array end instead of throwing: with offset = Length - 2 only the two low bytes
	/// are applied.
	/// </summary>
	public static void XorIntoBounded(byte[] buffer, int offset, int value)
	{
		for (int i = 0; i < 4; i++)
		{
			if (offset >= buffer.Length)
			{
				break;
			}
			buffer[offset++] ^= (byte)(value >> i * 8);
		}
	}

	/// <summary>
	/// Same low-byte-first order over eight bytes.
	/// </summary>
	public static void XorInto(byte[] buffer, int offset, long value)
	{
		for (int i = 0; i < 8; i++)
		{
			buffer[offset++] ^= (byte)(value >> i * 8);
		}
	}
}
internal sealed class StringValue : IStackValue
{
	private string value;

	public StringValue()
		: base(7)
	{
	}

	public string Value()
	{
		return value;
	}

	public void Value(string newValue)
	{
		value = newValue;
	}

	[SpecialName]
	public sealed override object GetValue()
	{
		return Value();
	}

	[SpecialName]
	public sealed override void SetValue(object q)
	{
		// A non-string object throws InvalidCastException; null is stored as null.
		Value((string)q);
	}

	/// <summary>
	/// Accepts only kind 2 (object, which must hold a string or null) and kind 7; other kinds throw
	/// ArgumentOutOfRangeException.
	/// </summary>
	public sealed override IStackValue CopyValueFrom(IStackValue q)
	{
		this.SetTag(q.GetTag());
		switch (q.GetKind())
		{
		case 2:
			Value((string)((ObjectValue)q).GetObject());
			break;
		case 7:
			Value(((StringValue)q).Value());
			break;
		default:
			throw new ArgumentOutOfRangeException();
		}
		return this;
	}

	public sealed override IStackValue Clone()
	{
		StringValue copy = new StringValue();
		copy.Value(value);
		copy.SetTag(GetTag());
		return copy;
	}
}
/// <summary>
/// Implements the HMAC construction with inner pad 0x36 (54) and outer pad 0x5C (92). SetKey must
/// run before HashCore or HashFinal, since both snapshots are built there.
/// </summary>
internal sealed class Hmac
{
	private readonly Sha1Hasher digest = new Sha1Hasher();

	private readonly int digestSize;

	private readonly int blockSize;

	private Sha1Hasher innerState;

	private Sha1Hasher outerState;

	private readonly byte[] inputPad;

	/// <summary>
	/// The first blockSize bytes hold the outer-padded key; the trailing digestSize bytes receive
	/// the inner hash during HashFinal.
	/// </summary>
	private readonly byte[] outputBuffer;

	public Hmac()
	{
		digestSize = digest.HashSize();
		blockSize = digest.BlockSize();
		inputPad = new byte[blockSize];
		outputBuffer = new byte[blockSize + digestSize];
	}

	public void SetKey(byte[] key)
	{
		digest.Reset();
		int keyLength = key.Length;
		// Keys longer than one block are first hashed, and the digest stands in as the key, per
		// the HMAC rule.
		if (keyLength > blockSize)
		{
			digest.HashCore(key, 0, keyLength);
			digest.HashFinal(inputPad, 0);
			keyLength = digestSize;
		}
		else
		{
			Array.Copy(key, 0, inputPad, 0, keyLength);
		}
		// Zero-fills the key to a full block, since leftover bytes from an earlier key would
		// otherwise remain.
		Array.Clear(inputPad, keyLength, blockSize - keyLength);
		Array.Copy(inputPad, 0, outputBuffer, 0, blockSize);
		XorPad(inputPad, blockSize, 54);
		XorPad(outputBuffer, blockSize, 92);
		// Snapshots the hasher after absorbing the outer-padded key, so HashFinal can restart the
		// outer pass without re-deriving it.
		outerState = digest.Clone();
		outerState.HashCore(outputBuffer, 0, blockSize);
		digest.HashCore(inputPad, 0, inputPad.Length);
		// After the inner-padded key is absorbed, this snapshot lets HashFinal return the hasher
		// to a fresh message state.
		innerState = digest.Clone();
	}

	public int GetHashSize()
	{
		return digestSize;
	}

	public void HashCore(byte[] input, int offset, int count)
	{
		digest.HashCore(input, offset, count);
	}

	public int HashFinal(byte[] output, int offset)
	{
		// Finishes the inner hash into the buffer tail, then reloads the outer snapshot and hashes
		// that tail to give the final MAC.
		digest.HashFinal(outputBuffer, blockSize);
		digest.CopyFrom(outerState);
		digest.HashCore(outputBuffer, blockSize, digest.HashSize());
		int result = digest.HashFinal(output, offset);
		Array.Clear(outputBuffer, blockSize, digestSize);
		// Restoring the inner snapshot lets the same key authenticate the next message without
		// calling SetKey again.
		digest.CopyFrom(innerState);
		return result;
	}

	private static void XorPad(byte[] buffer, int length, byte pad)
	{
		for (int i = 0; i < length; i++)
		{
			buffer[i] ^= pad;
		}
	}
}

/*
 * Wraps a native algorithm provider and an imported key handle to transform one block at a time.
 * Block sizes come from the key's modulus bit length. Create is the entry point: on any failure it
 * records in a static flag that the native path is unavailable and returns null. The key is
 * imported from a blob that BuildKeyBlob lays out. Dispose releases both native handles.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

/// <summary>
/// Raw RSA public-key transform performed by the operating system's native cryptography.
/// </summary>
internal sealed class NativeCipher : ICipherStream, IDisposable
{
	protected SafeAlgorithmHandle algorithmHandle;
	protected SafeKeyHandle keyHandle;
	/// <summary>
	/// Modulus length in bytes. It is also the size of both work buffers and of the output length
	/// passed to the native call.
	/// </summary>
	protected int blockLength;
	private int inputBlockSize;
	private int outputBlockSize;
	private byte[] inputBuffer;
	private byte[] outputBuffer;
	private bool buffersCreated;
	/// <summary>
	/// The provider handle must be open before the key is imported, since the import call receives
	/// it; a failing status from either call surfaces through CheckStatus.
	/// </summary>
	protected NativeCipher(bool forEncryption, BlockSource key)
	{
		if (key == null)
		{
			throw new ArgumentNullException(StringTable.Get (55558446));
		}
		int bitLength = key.GetModulus().GetBitLength();
		blockLength = ToByteLength(bitLength);
		this.SetInputBlockSize(ComputeInputBlockSize(bitLength, forEncryption));
		this.SetOutputBlockSize(ComputeOutputBlockSize(bitLength, forEncryption));
		NativeMethods.CheckStatus(NativeMethods.OpenAlgorithmProvider(out algorithmHandle, StringTable.Get(55560224), 0));
		string blobType;
		byte[] keyBlob = this.GetKeyBlob(key, out blobType);
		NativeMethods.CheckStatus(NativeMethods.ImportKeyPair(algorithmHandle, IntPtr.Zero, blobType, IntPtr.Zero, out keyHandle, keyBlob, keyBlob.Length, 64));
	}
	/// <summary>
	/// Shared by all instances: once one attempt fails, every later Create returns null without
	/// calling the native API.
	/// </summary>
	private static bool isAvailable = true;
	public static NativeCipher Create (bool forEncryption, BlockSource key)
	{
		if (!isAvailable)
		{
			return null;
		}
		if (!PlatformCheck.IsSupported())
		{
			isAvailable = false;
			return null;
		}
		NativeCipher cipher = null;
		try
		{
			cipher = new NativeCipher (forEncryption, key);
		}
		catch
		{
			if (cipher != null)
			{
				cipher.Dispose ();
			}
			isAvailable = false;
			return null;
		}
		return cipher;
	}
	public int GetInputBlockSize ()
	{
		return inputBlockSize;
	}
	private void SetInputBlockSize(int size)
	{
		inputBlockSize = size;
	}
	public int GetOutputBlockSize ()
	{
		return outputBlockSize;
	}
	private void SetOutputBlockSize(int size)
	{
		outputBlockSize = size;
	}
	/// <summary>
	/// For a 2048-bit modulus, encryption takes (2048-1)/8 = 255 input bytes so the value stays
	/// below the modulus, and the other direction takes (2048+7)/8 = 256. ComputeOutputBlockSize
	/// swaps these two.
	/// </summary>
	private static int ComputeInputBlockSize (int bitLength, bool forEncryption)
	{
		if (!forEncryption)
		{
			return (bitLength + 7) / 8;
		}
		else
		{
			return (bitLength - 1) / 8;
		}
	}
	private static int ComputeOutputBlockSize (int bitLength, bool forEncryption)
	{
		if (!forEncryption)
		{
			return (bitLength - 1) / 8;
		}
		else
		{
			return (bitLength + 7) / 8;
		}
	}
	private static int ToByteLength (int bitLength)
	{
		return (bitLength + 7) / 8;
	}
	private void EnsureBuffers ()
	{
		if (!buffersCreated)
		{
			this.inputBuffer = new byte[this.blockLength];
			this.outputBuffer = new byte[this.blockLength];
			buffersCreated = true;
		}
	}
	public int TransformBlock (byte[] input, int inputOffset, int length, byte[] output, int outputOffset)
	{
		this.EnsureBuffers ();
		byte[] block = this.inputBuffer;
		// Input shorter than the block is right-aligned behind zero bytes; for example, 100 bytes
		// in a 256-byte block get 156 leading zeros.
		int padding = block.Length - length;
		if (padding > 0)
		{ 
			Array.Clear (block, 0, padding);
		}
		System.Buffer.BlockCopy (input, inputOffset, block, padding, length);
		int resultSize, skip, written;
		NativeMethods.CheckStatus(NativeMethods.Encrypt(this.keyHandle, block, block.Length, IntPtr.Zero, this.outputBuffer, blockLength, out written, 1));
		resultSize = this.GetOutputBlockSize ();
		// Only the last resultSize bytes of the native output are kept; with written 256 and a
		// 255-byte result, one leading byte is skipped.
		skip = written - resultSize;
		System.Buffer.BlockCopy (this.outputBuffer, skip, output, outputOffset, resultSize);
		return resultSize;
	}
	protected byte[] GetKeyBlob (BlockSource key, out string blobType)
	{
		blobType = StringTable.Get(55560210);
		return BuildKeyBlob (key);
	}
	/// <summary>
	/// Blob layout is the marshalled BlobHeader, then the exponent bytes, then the modulus bytes.
	/// The array is sized from the same byte lengths recorded in the header.
	/// </summary>
	protected static byte[] BuildKeyBlob (BlockSource key)
	{
		BlobHeader header = new BlobHeader ();
		{
			header.Magic = 0x31415352;
			header.BitLength = key.GetModulus ().GetBitLength ();
			header.ExponentLength = key.GetExponent ().GetByteLength ();
			header.ModulusLength = key.GetModulus ().GetByteLength ();
		}
		int headerSize = Marshal.SizeOf (typeof (BlobHeader));
		byte[] blob = new byte[headerSize + key.GetExponent ().GetByteLength () + key.GetModulus ().GetByteLength ()];
		WriteStruct (header, blob, 0);
		{
			int offset = headerSize;
			offset += key.GetExponent ().WriteTo (blob, offset);
			offset += key.GetModulus ().WriteTo (blob, offset);
			return blob;
		}
	}
	protected static void WriteStruct (BlobHeader header, byte[] buffer, int offset)
	{
		IntPtr memory = IntPtr.Zero;
		int size = Marshal.SizeOf (header);
		// A buffer too short to hold the marshalled header at the offset is rejected before any
		// unmanaged memory is allocated.
		if ((offset + size) > buffer.Length)
		{
			throw new ArgumentException (StringTable.Get (55561214));
		}
		try
		{
		}
		finally
		{
			// The unmanaged buffer is allocated, filled, copied out and freed, all within the one
			// finally block.
			memory = Marshal.AllocHGlobal (size);
			Marshal.StructureToPtr (header, memory, false);
			Marshal.Copy (memory, buffer, offset, size);
			Marshal.DestroyStructure (memory, typeof (BlobHeader));
			Marshal.FreeHGlobal (memory);
		}
	}
	public void Dispose ()
	{
		// Each handle is set to null after disposal, so a second Dispose call does nothing.
		if (algorithmHandle != null)
		{
			algorithmHandle.Dispose ();
			algorithmHandle = null;
		}
		if (keyHandle != null)
		{
			keyHandle.Dispose ();
			keyHandle = null;
		}
	}
}

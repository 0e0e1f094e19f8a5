/*
 * Bytes are gathered into big-endian 32-bit words, and sixteen words make a 64-byte block.
 * ProcessBlock folds each full block into the five running hash values h1 to h5. HashFinal pads
 * the message, writes the 20-byte digest and resets the state so the instance can be reused. Clone
 * and CopyFrom duplicate the whole state, so a shared prefix can be hashed once and finished
 * several ways.
 */
using System;
using System.Security.Cryptography;

/// <summary>
/// Computes SHA-1 from data.
/// </summary>
internal sealed class Sha1Hasher {
	/// <summary>
	/// Holds the bytes of a word that is not yet complete; wordBufferOffset counts them.
	/// </summary>
	private byte[] wordBuffer;
	private int wordBufferOffset;
	private long byteCount;
	private uint h1;
	private uint h2;
	private uint h3;
	private uint h4;
	private uint h5;
	/// <summary>
	/// Slots 0 to 15 receive the block's words; slots 16 to 79 are filled by the expansion in
	/// ProcessBlock.
	/// </summary>
	private uint[] words = new uint[80];
	private int wordOffset;
	public Sha1Hasher()
	{
		wordBuffer = new byte[4];
		Reset ();
	}
	public Sha1Hasher(Sha1Hasher other)
	{
		this.CopyState(other);
	}
	public void WriteByte(byte input)
	{
		wordBuffer[wordBufferOffset++] = input;
		if (wordBufferOffset == wordBuffer.Length)
		{
			this.AddWord(wordBuffer, 0);
			wordBufferOffset = 0;
		}
		byteCount++;
	}
	public void HashCore(byte[] input, int offset, int length)
	{
		// A negative length is treated as zero and hashes nothing.
		length = System.Math.Max(0, length);
		int index = 0;
		if (wordBufferOffset != 0)
		{
			while (index < length)
			{
				wordBuffer[wordBufferOffset++] = input[offset + index++];
				if (wordBufferOffset == 4)
				{
					this.AddWord(wordBuffer, 0);
					wordBufferOffset = 0;
					break;
				}
			}
		}

		// Whole words are read straight from input. With three bytes already buffered and length
		// 10, one byte completes the word (index 1), limit is ((10-1)&~3)+1 = 9, words start at 1
		// and 5, and the last byte stays buffered.
		for (int limit = (length - index & ~3) + index; index < limit; index += 4)
		{
			this.AddWord(input, offset + index);
		}
		while (index < length)
		{
			wordBuffer[wordBufferOffset++] = input[offset + index++];
		}
		byteCount += length;
	}
	public void PadMessage ()
	{
		// The bit length is taken before the 0x80 marker is written, because WriteByte increments
		// byteCount.
		long bitLength = byteCount << 3;
		this.WriteByte ((byte)128);
		while (wordBufferOffset != 0)
		{
			this.WriteByte ((byte)0);
		}
		this.WriteLength (bitLength);
		this.ProcessBlock ();
	}
	public int BlockSize()
	{
		return 64;
	}
	/// <summary>
	/// Copies into a fresh wordBuffer but into the existing words array, which the field
	/// initializer has already allocated.
	/// </summary>
	private void CopyState(Sha1Hasher other)
	{
		wordBuffer = new byte[other.wordBuffer.Length];
		System.Buffer.BlockCopy(other.wordBuffer, 0, wordBuffer, 0, other.wordBuffer.Length);
		wordBufferOffset = other.wordBufferOffset;
		byteCount = other.byteCount;
		h1 = other.h1;
		h2 = other.h2;
		h3 = other.h3;
		h4 = other.h4;
		h5 = other.h5;
		System.Array.Copy(other.words, 0, words, 0, other.words.Length);
		wordOffset = other.wordOffset;
	}
	public int HashSize()
	{
		return 20;
	}
	public void AddWord(byte[] input, int offset)
	{
		words[(wordOffset)] = ReadUInt32(input, offset);
		if (++wordOffset == 16)
		{
			this.ProcessBlock();
		}
	}
	public void WriteLength(long bitLength)
	{
		// Words 14 and 15 must be free for the 64-bit length. With 15 words used, that block is
		// processed first and the length goes into a fresh, zeroed one. A 56-byte message, for
		// instance, reaches 60 bytes after padding, which is 15 words, and needs the extra block.
		if (wordOffset > 14)
		{
			this.ProcessBlock ();
		}
		words[14] = (uint)(bitLength >> 32);
		words[15] = (uint) bitLength;
	}
	public int HashFinal (byte[] output, int offset)
	{
		// Padding processes the final block, after which h1 to h5 hold the digest. Output needs 20
		// bytes from offset.
		this.PadMessage ();
		WriteUInt32(h1, output, offset);
		WriteUInt32(h2, output, offset + 4);
		WriteUInt32(h3, output, offset + 8);
		WriteUInt32(h4, output, offset + 12);
		WriteUInt32(h5, output, offset + 16);
		// Because of this reset, a finished hasher starts a new message on its next input.
		Reset ();
		return 20;
	}
	public void Reset ()
	{
		byteCount = 0L;
		wordBufferOffset = 0;
		System.Array.Clear(wordBuffer, 0, wordBuffer.Length);
		// Standard SHA-1 initial hash values.
		h1 = 0x67452301;
		h2 = 0xEFCDAB89;
		h3 = 0x98BADCFE;
		h4 = 0x10325476;
		h5 = 0xC3D2E1F0;
		wordOffset = 0;
		System.Array.Clear(words, 0, words.Length);
	}
	private static uint Choose(uint x, uint y, uint z)
	{
		return x & y | ~x & z;
	}
	private static uint Parity(uint x, uint y, uint z)
	{
		return x ^ y ^ z;
	}
	private static uint Majority(uint x, uint y, uint z)
	{
		return x & y | x & z | y & z;
	}
	private void ProcessBlock ()
	{
		uint stateA, stateB, stateC, stateD, stateE;
		int wordIndex, i, round1, round2, round3, round4;
		// Expands the 16 block words to 80: each new word is the XOR of four earlier words,
		// rotated left by one bit.
		for (i = 16; i < 80; i++)
		{
			uint expanded = words[i - 3] ^ words[i - 8] ^ words[i - 14] ^ words[i - 16];
			words[i] = (expanded << 1) | (expanded >> 31);
		}
		stateA = h1;
		stateB = h2;
		stateC = h3;
		stateD = h4;
		stateE = h5;
		wordIndex = 0;
		// Each loop pass performs five steps and rotates the roles of the five state variables
		// instead of moving values, so four passes give the 20 steps of each stage. The
		// rotate-by-30 is applied to the variable that plays B in that step.
		for (round1 = 0; round1 < 4; ++round1)
		{
			stateE += ((stateA << 5) | (stateA >> 27)) + Choose(stateB, stateC, stateD) + words[wordIndex++] + 0x5A827999;
			stateB = (stateB << 30) | (stateB >> 2);
			stateD += ((stateE << 5) | (stateE >> 27)) + Choose(stateA, stateB, stateC) + words[wordIndex++] + 0x5A827999;
			stateA = (stateA << 30) | (stateA >> 2);
			stateC += ((stateD << 5) | (stateD >> 27)) + Choose(stateE, stateA, stateB) + words[wordIndex++] + 0x5A827999;
			stateE = (stateE << 30) | (stateE >> 2);
			stateB += ((stateC << 5) | (stateC >> 27)) + Choose(stateD, stateE, stateA) + words[wordIndex++] + 0x5A827999;
			stateD = (stateD << 30) | (stateD >> 2);
			stateA += ((stateB << 5) | (stateB >> 27)) + Choose(stateC, stateD, stateE) + words[wordIndex++] + 0x5A827999;
			stateC = (stateC << 30) | (stateC >> 2);
		}
		for (round2 = 0; round2 < 4; ++round2)
		{
			stateE += ((stateA << 5) | (stateA >> 27)) + Parity(stateB, stateC, stateD) + words[wordIndex++] + 0x6ED9EBA1;
			stateB = (stateB << 30) | (stateB >> 2);
			stateD += ((stateE << 5) | (stateE >> 27)) + Parity(stateA, stateB, stateC) + words[wordIndex++] + 0x6ED9EBA1;
			stateA = (stateA << 30) | (stateA >> 2);
			stateC += ((stateD << 5) | (stateD >> 27)) + Parity(stateE, stateA, stateB) + words[wordIndex++] + 0x6ED9EBA1;
			stateE = (stateE << 30) | (stateE >> 2);
			stateB += ((stateC << 5) | (stateC >> 27)) + Parity(stateD, stateE, stateA) + words[wordIndex++] + 0x6ED9EBA1;
			stateD = (stateD << 30) | (stateD >> 2);
			stateA += ((stateB << 5) | (stateB >> 27)) + Parity(stateC, stateD, stateE) + words[wordIndex++] + 0x6ED9EBA1;
			stateC = (stateC << 30) | (stateC >> 2);
		}
		for (round3 = 0; round3 < 4; ++round3)
		{
			stateE += ((stateA << 5) | (stateA >> 27)) + Majority(stateB, stateC, stateD) + words[wordIndex++] + 0x8F1BBCDC;
			stateB = (stateB << 30) | (stateB >> 2);
			stateD += ((stateE << 5) | (stateE >> 27)) + Majority(stateA, stateB, stateC) + words[wordIndex++] + 0x8F1BBCDC;
			stateA = (stateA << 30) | (stateA >> 2);
			stateC += ((stateD << 5) | (stateD >> 27)) + Majority(stateE, stateA, stateB) + words[wordIndex++] + 0x8F1BBCDC;
			stateE = (stateE << 30) | (stateE >> 2);
			stateB += ((stateC << 5) | (stateC >> 27)) + Majority(stateD, stateE, stateA) + words[wordIndex++] + 0x8F1BBCDC;
			stateD = (stateD << 30) | (stateD >> 2);
			stateA += ((stateB << 5) | (stateB >> 27)) + Majority(stateC, stateD, stateE) + words[wordIndex++] + 0x8F1BBCDC;
			stateC = (stateC << 30) | (stateC >> 2);
		}
		for (round4 = 0; round4 < 4; ++round4)
		{
			stateE += ((stateA << 5) | (stateA >> 27)) + Parity(stateB, stateC, stateD) + words[wordIndex++] + 0xCA62C1D6;
			stateB = (stateB << 30) | (stateB >> 2);
			stateD += ((stateE << 5) | (stateE >> 27)) + Parity(stateA, stateB, stateC) + words[wordIndex++] + 0xCA62C1D6;
			stateA = (stateA << 30) | (stateA >> 2);
			stateC += ((stateD << 5) | (stateD >> 27)) + Parity(stateE, stateA, stateB) + words[wordIndex++] + 0xCA62C1D6;
			stateE = (stateE << 30) | (stateE >> 2);
			stateB += ((stateC << 5) | (stateC >> 27)) + Parity(stateD, stateE, stateA) + words[wordIndex++] + 0xCA62C1D6;
			stateD = (stateD << 30) | (stateD >> 2);
			stateA += ((stateB << 5) | (stateB >> 27)) + Parity(stateC, stateD, stateE) + words[wordIndex++] + 0xCA62C1D6;
			stateC = (stateC << 30) | (stateC >> 2);
		}
		h1 += stateA;
		h2 += stateB;
		h3 += stateC;
		h4 += stateD;
		h5 += stateE;
		// Clearing the first 16 words lets a partly filled last block, as built by padding, start
		// from zeros.
		wordOffset = 0;
		Array.Clear(words, 0, 16);
	}
	// convert uint vector to bytes
	private static void WriteUInt32(uint value, byte[] output, int offset)
	{
		output[offset] = (byte)(value >> 24);
		output[offset + 1] = (byte)(value >> 16);
		output[offset + 2] = (byte)(value >> 8);
		output[offset + 3] = (byte)value;
	}
	/*
	 * convert bytes as uint in MSB byte order; ignore any extra bytes
	 */
	private static uint ReadUInt32(byte[] input, int offset)
	{
		// Four bytes from offset must be present, or the array access throws.
		return ((uint)input[offset] << 24) | ((uint) input[offset + 1] << 16) | ((uint) input[offset + 2] << 8) | ((uint) input[offset + 3]);
	}
	public Sha1Hasher Clone()
	{
		return new Sha1Hasher(this);
	}
	public void CopyFrom(Sha1Hasher other)
	{
		this.CopyState(other);
	}
}

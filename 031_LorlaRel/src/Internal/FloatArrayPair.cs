/*
 * Pairs two float arrays of equal length, both allocated together at construction.
 */
using System;
using System.IO.Compression;
using System.Runtime.CompilerServices;

namespace Internal;

internal class FloatArrayPair
{
	public float[] First;

	public float[] Second;

	public FloatArrayPair(int size)
	{
		// Resizing the null fields allocates new zero-filled arrays.
		Array.Resize(ref First, size);
		Array.Resize(ref Second, size);
	}
}

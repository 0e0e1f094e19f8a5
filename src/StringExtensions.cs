/*
 * Tests whole-string equality of str against each value; empty values gives false.
 */
using System.Collections.Generic;
using System.Linq;

public static class StringExtensions
{

	public static bool ContainsAny(this string str, IEnumerable<string> values)
	{
		return values.Any((string v) => str == v);
	}

	
}

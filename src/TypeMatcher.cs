/*
 * Compares two types structurally and scores the match in distance: by-ref, pointer and array
 * types must agree in shape and are compared by element type, and generics must share a definition
 * and argument count.
 */
using System;

internal static class TypeMatcher
{
	public static bool TryMatchTypes(Type type, Type other, out int distance)
	{
		distance = 0;
		bool result;
		// Identical types, including both null, match at once with distance 1.
		if (type == other) {
			distance = 1;
			result = true;
		} else if (type == null || other == null) {
			result = false;
		} else if (type.IsByRef) {
			if (!other.IsByRef) {
				result = false;
			} else {
				result = TryMatchTypes(type.GetElementType(), other.GetElementType(), out distance);
			}
		} else if (other.IsByRef) {
			result = false;
		} else if (type.IsPointer) {
			if (!other.IsPointer) {
				result = false;
			} else {
				result = TryMatchTypes(type.GetElementType(), other.GetElementType(), out distance);
			}
		} else if (other.IsPointer) {
			result = false;
		} else if (type.IsArray) {
			if (!other.IsArray) {
				result = false;
			} else if (type.GetArrayRank() != other.GetArrayRank()) {
				result = false;
			} else {
				result = TryMatchTypes(type.GetElementType(), other.GetElementType(), out distance);
			}
		} else if (other.IsArray) {
			result = false;
		} else if (type.IsGenericType != other.IsGenericType) {
			result = false;
		} else if (type.IsGenericType) {
			Type left = type.IsGenericTypeDefinition ? type : type.GetGenericTypeDefinition();
			Type right = other.IsGenericTypeDefinition ? other : other.GetGenericTypeDefinition();
			// Open and closed forms reduce to one definition, so List<> and List<int> reach the
			// argument loop.
			if (left != right) {
				result = false;
			} else {
				Type[] genericArguments = type.GetGenericArguments();
				Type[] otherGenericArguments = other.GetGenericArguments();
				if (genericArguments.Length != otherGenericArguments.Length) {
					result = false;
				} else {
					for (int i = 0; i < genericArguments.Length; i++) {
						int argumentDistance;
						// A differing argument adds nothing but does not fail the match:
						// Dictionary<int,string> against Dictionary<int,object> scores 1 for int
						// plus 1 below, giving 2.
						if (TypeMatcher.TryMatchTypes(genericArguments[i], otherGenericArguments[i], out argumentDistance)) {
							distance += argumentDistance;
						}
					}
					distance += 1;
					result = true;
				}
			}
		} else if (type != other) {
			result = false;
		} else {
			distance += 1;
			result = true;
		}
		return result;
	}
}

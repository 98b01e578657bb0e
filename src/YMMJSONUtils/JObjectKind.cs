
/*
 * Tags a JSON value as object, array, string, number, boolean or null.
 */
namespace YMMJSONUtils
{
	public enum JObjectKind
	{
		Object,
		Array,
		String,
		Number,
		Boolean,
		Null
	}
}

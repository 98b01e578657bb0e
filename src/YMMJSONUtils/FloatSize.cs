
/*
 * Chooses double or single precision for floating-point numbers; Double is value 0.
 */
namespace YMMJSONUtils
{
	public enum FloatSize
	{
		Double,
		Single
	}
}

/*
 * Two unit kinds, percent or pixels, for touch control measurements.
 */
namespace InControl
{
	public enum TouchUnitType
	{
		Percent,
		Pixels
	}
}

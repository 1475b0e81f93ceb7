/*
 * Enumerates the two shapes, oval and rectangle, for touch sprites.
 */
namespace InControl
{
	public enum TouchSpriteShape
	{
		Oval,
		Rectangle
	}
}

/*
 * Direction values: negative reverses, positive plays forward, zero toggles between them.
 */
namespace AnimationOrTween
{
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
}

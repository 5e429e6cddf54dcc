/*
 * Whether to disable an object after reverse play, after forward play, or never.
 */
namespace AnimationOrTween
{
	public enum DisableCondition { DisableAfterReverse = -1, DoNotDisable = 0, DisableAfterForward = 1 }
}

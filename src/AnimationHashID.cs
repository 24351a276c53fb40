/*
 * Turns each animator parameter name into an int id once, when the class loads. Callers such as
 * the hint sequence then pass that id to SetTrigger instead of the string.
 */
using UnityEngine;

public static class AnimationHashID
{
	public static readonly int TriggerGameScreenPrompt = Animator.StringToHash ("TriggerGameScreenPrompt");
	public static readonly int ScoreTrigger = Animator.StringToHash ("ScoreTrigger");
	public static readonly int TriggerScaleIn = Animator.StringToHash ("TriggerScaleIn");
	public static readonly int TriggerScaleOut = Animator.StringToHash ("TriggerScaleOut");
	public static readonly int TriggerHint = Animator.StringToHash ("TriggerHint");
}

/*
 * When the animator leaves the state this is attached to, tells the prompt on the same object that
 * its exit animation finished.
 */
using UnityEngine;

public class OnExitPromptAnimation : StateMachineBehaviour {

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo,
                        int layerIndex)
    {
        UIPromptBehaviour promptBehaviour = animator.GetComponent<UIPromptBehaviour>();
        promptBehaviour.FinishedExitAnimation();
    }
}

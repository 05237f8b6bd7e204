/*
 * Forces the current character between its ball and skeleton forms when an animator state begins
 * or ends. The enter and exit choices are set per state in the animator asset, so one state can
 * switch on entry and switch back on exit.
 */
namespace SonicDash.Player
{
    using UnityEngine;

    public class SMBCharacterHelper : StateMachineBehaviour
    {
        /// <summary>
        /// None makes the callback a no-op.
        /// </summary>
        private enum Operation
        {
            None,
            SwitchToBall,
            SwitchToSkeleton
        }
        [SerializeField] private Operation m_onEnterOperation;
        [SerializeField] private Operation m_onExitOperation;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            switch (m_onEnterOperation)
            {
                case Operation.SwitchToBall:
                    // The team singleton is read at call time, so this acts on whichever character
                    // is current when the state starts.
                    MonoSingleton<Team>.Instance.CurrentCharacter.MainTrackMovementController.AnimationEvents.ForceSwitchToBall();
                    break;

                case Operation.SwitchToSkeleton:
                    MonoSingleton<Team>.Instance.CurrentCharacter.MainTrackMovementController.AnimationEvents.ForceSwitchToSkeleton();
                    break;

                // None does nothing.
                default:
                    break;
            }
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // Independent of the enter setting: enter SwitchToBall with exit SwitchToSkeleton
            // restores the skeleton once the state ends.
            switch (m_onExitOperation)
            {
                case Operation.SwitchToBall:
                    MonoSingleton<Team>.Instance.CurrentCharacter.MainTrackMovementController.AnimationEvents.ForceSwitchToBall();
                    break;

                case Operation.SwitchToSkeleton:
                    MonoSingleton<Team>.Instance.CurrentCharacter.MainTrackMovementController.AnimationEvents.ForceSwitchToSkeleton();
                    break;

                default:
                    break;
            }
        }
    }
}

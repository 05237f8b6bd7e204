using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace SonicDash.UI
{
    /// <summary>
    /// Represents a group of GUI objects
    ///
    /// Container for a set of GUI objects which are shown and hidden together using an optional animation.
    /// Mostly used for animating between different views in the frontend
    /// </summary>
    [AddComponentMenu("Boom UI/Other/GUI Group")]
    [RequireComponent(typeof (CanvasGroup))]
    public class GuiGroup : MonoBehaviour
    {
        /// <summary>Defines possible states for the <code>GuiGroup</code></summary>
        private enum State
        {
            /// <summary>
            /// Hidden is the first value, so a group counts as hidden until Show is first called.
            /// </summary>
            Hidden,
            Opening,
            Showing,
            Closing
        }

        /// <summary>How long the show animation takes</summary>
        [SerializeField] protected float m_showDuration;

        /// <summary>The time after which it is safe to hide all group objects</summary>
        [Tooltip("The time after which it is safe to hide all group objects")]
        [SerializeField] protected float m_hideDuration;

        /// <summary>Whether the objects in this group should be interactable as soon as the show animation
        /// begins playing</summary>
        [Tooltip("Whether group elements should be interactable as soon as the show animation starts playing")]
        [SerializeField] protected bool m_immediatelyInteractable;

        /// <summary>Unity event to fire whenever the group starts showing</summary>
        [SerializeField] public UnityEvent m_onShow = new UnityEvent();

        /// <summary>Unity event to fire when the show animation has completed</summary>
        [SerializeField] public UnityEvent m_onShowComplete = new UnityEvent();

        /// <summary>Unity event to fire when the group starts hiding</summary>
        [SerializeField] public UnityEvent m_onHide = new UnityEvent();

        /// <summary>Unity event to fire when all group elements are hidden from view</summary>
        [SerializeField] public UnityEvent m_onHideComplete = new UnityEvent();

        /// <summary>List of objects that should be visible when this group is showing. These are automatically
        /// activated when the group is shown and deactivated when the group is hidden to save memory</summary>
        [SerializeField] public List<GameObject> m_objectsToActivate = new List<GameObject>();

        /// <summary>The <code>CanvasGroup</code> for this instance</summary>
        private CanvasGroup m_canvasGroup;

        /// <summary>The current state of this GuiGroup</summary>
        private State m_state;

        /// <summary>Gets the canvas group for this object so that it can be faded easily</summary>
        public CanvasGroup PageCanvasGroup
        {
            get { return m_canvasGroup; }
        }

        /// <summary>Returns the show animation time of this group</summary>
        public float ShowDuration
        {
            get { return m_showDuration; }
        }

        /// <summary>Get the length of time it takes to hide a group</summary>
        public float HideDuration
        {
            get { return m_hideDuration; }
        }

        /// <summary>Gets a flag indicating whether this GUI group is in the process of showing or hiding</summary>
        public bool IsTranstioning
        {
            get { return m_state == State.Closing || m_state == State.Opening; }
        }

        /// <summary>Gets a flag indicating whether this GUI group is currently showing</summary>
        public bool IsShowing
        {
            get { return m_state == State.Showing; }
        }

        /// <summary>Gets a flag indicating whether this GUI group is currently hidden</summary>
        public bool IsHidden
        {
            get { return m_state == State.Hidden; }
        }

        /// <summary>Gets a flag indicating whether this GUI group is currently in the process of closing</summary>
        public bool IsClosing
        {
            get { return m_state == State.Closing; }
        }

        /// <summary>
        /// Called when the GameObject is created
        /// </summary>
        protected virtual void Awake()
        {
            m_canvasGroup = GetComponent<CanvasGroup>();
        }

        /// <summary>
        /// Show this GUI group and fires the appropriate events
        /// </summary>
        /// <param name="parameters">Parameters passed by the GUI manager which might be of interest to certain group implementations</param>
        [HideInInspector]
        public virtual void Show(object parameters)
        {
            // The state is set before anything else so that IsTranstioning is already true while
            // m_onShow listeners run.
            m_state = State.Opening;
            // Cancels a pending DoHideComplete from an earlier Hide, which would otherwise
            // deactivate the objects and set the state back to Hidden after this show.
            StopAllCoroutines();

            // We need to make objects interactable at an appropriate time
            if (m_immediatelyInteractable)
            {
                // Without the flag, interactability is only turned on in ShowComplete once the
                // show has finished.
                SetInteractable(true);
            }

            // Objects are activated before m_onShow fires, so its listeners see them active.
            SetObjectsActive(true);

            m_onShow.Invoke();

            MonoSingleton<MenuBloomTransition>.Instance.FinishTransition();

            if (GetTransition() != null )
            {
                GetTransition().StartTransitionIn(this, () => { ShowComplete(); });
            }
            else
            {
                // With no wait needed the coroutine runs straight through, so ShowComplete fires
                // before Show returns.
                StartCoroutine(DoShowComplete());
            }
        }

        /// <summary>
        /// Hide this GUI group and fires the appropriate events
        /// </summary>
        [HideInInspector]
        public virtual void Hide()
        {
            m_state = State.Closing;
            StopAllCoroutines();
            m_onHide.Invoke();
            // Input is always cut at the start of a hide, whatever m_immediatelyInteractable says.
            SetInteractable(false);

            if (GetTransition() != null)
            {
                GetTransition().StartTransitionOut(this, () => { HideComplete(); });
            }
            else
            {
                // Falls back to waiting m_hideDuration when no transition is supplied. With zero
                // it completes before Hide returns.
                StartCoroutine(DoHideComplete());
            }
        }

        /// <summary>
        /// Sets whether this GuiGroup is interactable
        /// </summary>
        public void SetInteractable(bool interactable)
        {
            m_canvasGroup.interactable = interactable;
        }

        /// <summary>
        /// Called when the group should close itself
        /// </summary>
        public virtual void Close()
        {
            Hide();
        }

        /// <summary>
        /// Called when the show animation is complete
        /// </summary>
        protected virtual void ShowComplete()
        {
            // Showing is set before m_onShowComplete fires, so its listeners see IsShowing as
            // true.
            m_state = State.Showing;
            if (!m_immediatelyInteractable)
            {
                SetInteractable(true);
            }

            m_onShowComplete.Invoke();
        }

        /// <summary>
        /// Coroutine for performing the show complete once the show duration has elapsed
        /// </summary>
        protected IEnumerator DoShowComplete()
        {
            // Zero or negative durations skip the wait entirely.
            if(m_showDuration > 0.0f)
            {
                yield return StartCoroutine(Utilities.WaitForRealSeconds(m_showDuration));
            }

            ShowComplete();
        }

        /// <summary>
        /// Called when the hide animation is complete
        /// </summary>
        protected virtual void HideComplete()
        {
            // Objects are deactivated before m_onHideComplete fires. The state only becomes Hidden
            // afterwards, so listeners still see IsClosing as true.
            SetObjectsActive(false);
            m_onHideComplete.Invoke();
            m_state = State.Hidden;
        }

        /// <summary>
        /// Coroutine for performing the hide complete once the hide duration has elapsed
        /// </summary>
        protected IEnumerator DoHideComplete()
        {
            if(m_hideDuration > 0.0f)
            {
                yield return StartCoroutine(Utilities.WaitForRealSeconds(m_hideDuration));
            }

            HideComplete();
        }

        /// <summary>
        /// Helper method to set whether the objects in this group are active or not
        /// </summary>
        /// <param name="active">Flag indicating whether the object should be active</param>
        protected void SetObjectsActive(bool active)
        {
            for (int i = 0; i < m_objectsToActivate.Count; ++i)
            {
                // Null slots in the list are allowed and skipped.
                if (m_objectsToActivate[i] != null)
                {
                    m_objectsToActivate[i].SetActive(active);
                }
            }
        }

        /// <summary>
        /// Is overridden to return transition
        /// </summary>
        protected virtual GuiPageTransition GetTransition()
        {
            // Returning null makes Show and Hide use the timed fallback driven by m_showDuration
            // and m_hideDuration.
            return null;
        }
    }
}

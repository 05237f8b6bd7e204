/*
 * Page transition that fades a page's CanvasGroup alpha linearly, to 0 when hiding and to 1 when
 * showing. Each fade is a coroutine that advances a 0-to-1 progress value by the frame delta
 * divided by the duration, writing alpha each frame and stopping early if the page or its
 * CanvasGroup goes away. Durations come from the page unless negative, in which case fixed
 * defaults by page kind apply. Awake publishes the component as a static Instance.
 */
using System.Collections;
using UnityEngine;

namespace SonicDash.UI
{
    public class FadeTransition : GuiPageTransition
    {
        // ----- CONSTANTS ------ //
        private const float TransitionInTime = 0.3333f;
        /// <summary>
        /// Default seconds used only when a page's duration is negative; dialogs and overlays fade
        /// faster than other pages.
        /// </summary>
        private const float TransitionInTimeDialog = 0.2f;
        private const float TransitionInTimeOverlay = 0.1f;
        private const float TransitionOutTime = 0.3333f;
        private const float TransitionOutTimeDialog = 0.2f;
        private const float TransitionOutTimeOverlay = 0.1f;

        // ----- PROPERTIES ------ //
        public static FadeTransition Instance { get; private set; }


        // ----- FUNCTIONS ------ //
        protected void Awake()
        {
            // Set on every Awake, so the most recently awakened instance is the one exposed.
            Instance = this;
        }

        // ----- PRIVATE FUNCTIONS ------ //

        // Use a static time unless specified
        private float GetTransitionInTime( GuiGroup page )
        {
            // A negative ShowDuration means unset, while zero or positive is used as given.
            // DialogPage is tested before OverlayPage, and any other GuiGroup gets the general
            // default.
            if ( page.ShowDuration < 0 )
            {
                if ( ( page as DialogPage ) != null )
                {
                    return TransitionInTimeDialog;
                }
                else if ( ( page as OverlayPage ) != null )
                {
                    return TransitionInTimeOverlay;
                }
                else
                {
                    return TransitionInTime;
                }
            }
            else
            {
                return page.ShowDuration;
            }
        }

        // Use a static time unless specified
        private float GetTransitionOutTime( GuiGroup page )
        {
            if ( page.HideDuration < 0 )
            {
                if ( ( page as DialogPage ) != null )
                {
                    return TransitionOutTimeDialog;
                }
                else if ( ( page as OverlayPage ) != null )
                {
                    return TransitionOutTimeOverlay;
                }
                else
                {
                    return TransitionOutTime;
                }
            }
            else
            {
                return page.HideDuration;
            }
        }

        // Fade-out effect
        protected override IEnumerator ProcessTransitionOut( GuiGroup page )
        {
            if ( page.PageCanvasGroup != null )
            {
                float transitionTime = 0f;
                float transitionOutTime = GetTransitionOutTime( page );
                // Example: the 0.2s dialog default gives a reciprocal of 5, so a 0.05s delta adds
                // 0.25 and the fade finishes after four such frames. A duration of 0 yields an
                // infinite reciprocal, so one positive delta ends it.
                float transitionOutTimeRecip = 1f / transitionOutTime;

                while ( transitionTime < 1 )
                {
                    // Checked each frame because the page may be destroyed mid-fade; leaving here
                    // skips the final alpha write.
                    if ( ( page == null ) || ( page.PageCanvasGroup == null ) )
                    {
                        yield break;
                    }

                    transitionTime += TimeDelta.Independent * transitionOutTimeRecip;
                    // Raising to the power 1 leaves the value unchanged, so alpha falls linearly;
                    // Clamp01 keeps the last step's overshoot from pushing alpha below 0.
                    page.PageCanvasGroup.alpha = Mathf.Pow( 1f - Mathf.Clamp01( transitionTime ), 1f );
                    yield return null;
                }
                page.PageCanvasGroup.alpha = 0f;
            }
        }


        // Fade-in effect
        protected override IEnumerator ProcessTransitionIn( GuiGroup page )
        {
            if ( page.PageCanvasGroup != null )
            {
                float transitionTime = 0f;
                float transitionInTime = GetTransitionInTime( page );
                float transitionInTimeRecip = 1f / transitionInTime;

                page.PageCanvasGroup.alpha = 0;
                yield return null; // Wait for a frame so the new alpha value is processed first to avoid single fully-shown frame

                while ( transitionTime < 1 )
                {
                    if ( ( page == null ) || ( page.PageCanvasGroup == null ) )
                    {
                        yield break;
                    }

                    transitionTime += TimeDelta.Independent * transitionInTimeRecip;
                    page.PageCanvasGroup.alpha = Mathf.Pow( Mathf.Clamp01( transitionTime ), 1f );
                    yield return null;
                }
                page.PageCanvasGroup.alpha = 1f;
            }
        }
    }
}

/*
 * Base for page animations that GuiGroup calls when showing or hiding. Subclasses supply the in
 * and out coroutines; the start methods run them on this component and invoke the callback only
 * once the coroutine ends, which GuiGroup uses to run ShowComplete or HideComplete.
 */
using UnityEngine;
using System.Collections;

namespace SonicDash.UI
{
    public abstract class GuiPageTransition : MonoBehaviour
    {
        public delegate void OnTranstionOutFinished();

        protected abstract IEnumerator ProcessTransitionOut(GuiGroup page);
        protected abstract IEnumerator ProcessTransitionIn(GuiGroup page);

        public void StartTransitionOut(GuiGroup page, OnTranstionOutFinished callback)
        {
            StartCoroutine(StartTransitionOutCoroutine(page, callback));
        }

        public void StartTransitionIn(GuiGroup page, OnTranstionOutFinished callback)
        {
            StartCoroutine(StartTransitionInCoroutine(page, callback));
        }


        private IEnumerator StartTransitionOutCoroutine(GuiGroup page, OnTranstionOutFinished callback)
        {
            // Destroying this component or deactivating its GameObject stops the coroutine, so the
            // callback never fires.
            yield return StartCoroutine(ProcessTransitionOut(page));

            if (callback != null) {
                callback();
            }
        }

        private IEnumerator StartTransitionInCoroutine(GuiGroup page, OnTranstionOutFinished callback)
        {
            yield return StartCoroutine(ProcessTransitionIn(page));

            if (callback != null) {
                callback();
            }
        }
    }



}

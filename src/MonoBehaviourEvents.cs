/*
 * Exposes Unity's enable and disable callbacks as inspector-configured UnityEvents, invoking each
 * list whenever this component is enabled or disabled.
 */
using UnityEngine;
using UnityEngine.Events;

public class MonoBehaviourEvents : MonoBehaviour
{
    [SerializeField]
    private UnityEvent m_onEnable = new UnityEvent();

    [SerializeField]
    private UnityEvent m_onDisable = new UnityEvent();


    // ----- PRIVATE METHODS ------ //

    protected void OnEnable()
    {
        m_onEnable.Invoke();
    }

    protected void OnDisable()
    {
        m_onDisable.Invoke();
    }
}   

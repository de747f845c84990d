/*
 * Forwards event and animation calls along a chain of receivers, each passing the GameObject on
 * until a receiver is null.
 */
using UnityEngine;

public class MonoBehaviourDalberen : MonoBehaviour
{
    [System.NonSerialized]
    public MonoBehaviourDalberen m_receiver;

    // Base receiver
    public virtual void OnEvent(GameObject go)
    {
        if (null != m_receiver)
            m_receiver.OnEvent(go);
    }

    public virtual void OnAnimation(GameObject go)
    {
        if (null != m_receiver)
            m_receiver.OnAnimation(go);
    }
}

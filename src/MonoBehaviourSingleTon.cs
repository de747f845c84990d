/*
 * Base class for components that keep one static instance per concrete type T. Destroy removes the
 * held instance's GameObject and clears the reference, and OnDestroy clears it only when the
 * destroyed object is that instance.
 */
using UnityEngine;

/// <summary>
/// SingleTonテンプレートクラス
/// </summary>
public class MonoBehaviourSingleTon<T> : MonoBehaviourDalberen where T : MonoBehaviourSingleTon<T>
{
    /// <summary>
    /// MonoBehaviourSingleTon経由で削除する
    /// </summary>
    public static void Destroy()
    {
        if (null != s_instance)
        {
            Object.Destroy(s_instance.gameObject);
			// The reference is cleared at once because Unity's Object.Destroy only takes effect
			// later in the frame.
			s_instance = default(T);
        }
    }

    /// <summary>
    /// 破棄
    /// </summary>
    protected virtual void OnDestroy()
    {
        //  破棄されるのが実体と同じだったらクリアする
        if (this == s_instance)
        {
            s_instance = default(T);
        }
    }

    /// <summary>
    /// This is a static field of a generic class, so each closed type T has its own copy.
    /// </summary>
    protected static T s_instance = default(T);	///< インスタンス
};

/*
 * Deactivates this object and activates _goNormalAni, which hands the display over to that object
 * in one call.
 */
using UnityEngine;

public class AutoSkipStartAni : MonoBehaviour {

    [SerializeField] protected GameObject _goNormalAni;

    public AutoSkipStartAni()
    {

    }

    public void EndAnimationStartAni()
    {
        gameObject.SetActive(false);
        _goNormalAni.SetActive(true);
    }
}

/*
 * Deactivates this object and the serialized _goObject together when EndWinnerEndAni is called.
 */
using UnityEngine;

public class AutoSkipEndAni : MonoBehaviour {

    [SerializeField] protected GameObject _goObject;

    public AutoSkipEndAni()
    {

    }

    public void EndWinnerEndAni()
    {
        gameObject.SetActive(false);
        _goObject.SetActive(false);
    }
}

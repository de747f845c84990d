/*
 * Shows or ends an auto-skip indicator. Passing true activates it and plays the start animation.
 * Passing false hides the start object and plays the end animation.
 */
using UnityEngine;

public class AutoSkip : MonoBehaviour {

    [SerializeField] protected Animation _goEnd;
    [SerializeField] protected Animation _goStartNormal;

    public AutoSkip()
    {

    }

    public void ShowAutoSkip(bool bShow, int nRatio = 0)
    {
        if (bShow == true)
        {
            gameObject.SetActive(true);

            _goStartNormal.gameObject.SetActive(true);
            _goStartNormal.Play();
        }
        else
        {
            // Activated in both branches because the end animation sits under this object and
            // would not show while it is inactive.
            gameObject.SetActive(true);

            _goStartNormal.gameObject.SetActive(false);
            _goEnd.gameObject.SetActive(true);
            _goEnd.Play();
        }
    }
}

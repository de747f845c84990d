/*
 * Shows this object and its animation object and plays the animation, or hides both, depending on
 * bShow.
 */
using UnityEngine;

public class Ceremony : MonoBehaviour
{
    [SerializeField]
    protected Animation _goAni;

    public void ShowCeremony(bool bShow, int nRatio = 0)
    {
        if (bShow)
        {
            gameObject.SetActive(true);
            _goAni.gameObject.SetActive(true);
            _goAni.Play();
        }
        else
        {
            gameObject.SetActive(false);
            _goAni.gameObject.SetActive(false);
        }
    }
}

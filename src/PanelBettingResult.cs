using UnityEngine;

public class PanelBettingResult : MonoBehaviour
{
    public GameObject _goBettingResult;

    //-------------------------------------------------------------
    public void ShowBettingResult(bool bShow)
    {
        gameObject.SetActive(bShow);
        _goBettingResult.SetActive(bShow);
    }

    /// <summary>
    /// Checks only the inner object's activeSelf, not whether the panel itself is active.
    /// </summary>
    public bool IsShowBettingResult() { return _goBettingResult.activeSelf; }
}

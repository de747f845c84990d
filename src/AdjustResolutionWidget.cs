/*
 * Resizes this object's UIWidget in proportion to the screen width against a 1280-wide reference
 * while keeping its aspect ratio. Start saves the widget's first size and position, and Update
 * reapplies the scaling whenever the screen dimensions change.
 */
using System;
using UnityEngine;

public class AdjustResolutionWidget : MonoBehaviour {

    int _nResolutionX, _nResolutionY, _nScreenWidth, _nScreenHeight;
    Vector3 _pos;
    Vector2 _size;

    // Use this for initialization
    void Start () {
        _nResolutionX = Convert.ToInt32(1280f);
        _nResolutionY = Convert.ToInt32(720f);
        _nScreenWidth = Screen.width;
        _nScreenHeight = Screen.height;

        _pos = gameObject.transform.localPosition;
        _size = gameObject.GetComponent<UIWidget>().localSize;
        Vector2 newSize = new Vector2();
        newSize.x = _size.x * ((float)_nScreenWidth / (float)_nResolutionX);
        // Height scales by the same factor as width: a 200x100 widget on a 1920-wide screen
        // becomes 300x150.
        newSize.y = _size.y * (newSize.x / _size.x);
        gameObject.GetComponent<UIWidget>().SetRect(0, 0, newSize.x, newSize.y);
        // Puts back the local position saved before SetRect.
        gameObject.transform.localPosition = _pos;
    }
	
	// Update is called once per frame
	void Update () {
        Vector2 newSize = new Vector2();
        if (_nScreenWidth != Screen.width || _nScreenHeight != Screen.height)
        {
            _nScreenWidth = Screen.width;
            _nScreenHeight = Screen.height;
            // Scales from the saved original size, not the current one, so repeated resizes do not
            // compound.
            newSize.x = _size.x * ((float)_nScreenWidth / (float)_nResolutionX);
            newSize.y = _size.y * (newSize.x / _size.x);
            gameObject.GetComponent<UIWidget>().SetRect(0, 0, newSize.x, newSize.y);
            gameObject.transform.localPosition = _pos;
        }
	}
}

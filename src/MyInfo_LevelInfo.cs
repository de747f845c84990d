using UnityEngine;

public class MyInfo_LevelInfo : MonoBehaviour
{
    public ProgressBar_FilledSprite _progressbar;

	void Start()
	{
        // Fixed fill set once at Start; nothing in this class changes it later.
        _progressbar._fValue = 0.555f;
	}
}

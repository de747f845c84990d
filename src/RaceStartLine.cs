/*
 * Sets the start line's texture from the current Localization.language. Start calls this once, and
 * SetLanguage can be called again after the language changes. Only four language names are
 * matched; any other language falls back to the English texture.
 */
using UnityEngine;

public class RaceStartLine : MonoBehaviour {
    
    public Texture korean;
    public Texture english;
    public Texture japanese;
    public Texture simplifiedChinese;
    public Texture traditionalChinese;

    private Renderer renderer;

    void Start ()
    {
        SetLanguage();
	}
	
	public void SetLanguage()
    {
        // The renderer is cached on the first call. Without a renderer, nothing changes.
        if (renderer == null)
            renderer = gameObject.GetComponent<Renderer>();

        if (renderer == null)
            return;

        if (Localization.language == "Korean")
            renderer.material.mainTexture = korean;
        else if (Localization.language == "Japanese")
            renderer.material.mainTexture = japanese;
        else if (Localization.language == "SimplifiedChinese")
            renderer.material.mainTexture = simplifiedChinese;
        else if (Localization.language == "TraditionalChinese")
            renderer.material.mainTexture = traditionalChinese;
        else
            renderer.material.mainTexture = english;
    }
}

/*
 * Ensures a quick menu root exists: Awake instantiates the prefab as QuickMenuRoot when no
 * UIRootQuickMenu is found, then Start destroys this launcher.
 */
using UnityEngine;

public class QuickMenuResourceLauncher : MonoBehaviour 
{
    public GameObject m_goQuickMenuRootPrefab;

    // Use this for initialization
    void Awake()
    {
        UIRootQuickMenu quickMenuRoot = FindObjectOfType<UIRootQuickMenu>();

        if (quickMenuRoot == null)
        {
            GameObject go = Object.Instantiate(m_goQuickMenuRootPrefab) as GameObject;
            go.name = "QuickMenuRoot";
        }
    }
	
	void Start () 
    {
        Destroy(gameObject);
	}
}

/*
 * When no object named ProjectCommon exists, creates it from a prefab and sets the HSP plugin's
 * zone and version; it then destroys itself in Start.
 */
using UnityEngine;
using NE.Hsp;

public class Launcher : MonoBehaviour
{
	public GameObject m_goProjectCommonPrefab;

    void Awake()
    {
        GameObject ProjectCommonInstance = GameObject.Find("ProjectCommon");

        if(ProjectCommonInstance == null)
        {
			ProjectCommonInstance = Instantiate(m_goProjectCommonPrefab);
			// The name lets later Launchers find this instance and skip creating another.
			ProjectCommonInstance.name = "ProjectCommon";

            HSPUnityPlugin.ServiceZone = HSPLaunchingZoneType.REAL_TOAST;
            // The Contains check keeps ".KG" from being appended twice.
            if (!HSPUnityPlugin.GameVersion.Contains(".KG"))
            {
                HSPUnityPlugin.GameVersion += ".KG";
            }
            HSPUnityPluginController.Instance.serviceZone = HSPUnityPlugin.ServiceZone;
            HSPUnityPluginController.Instance.gameVersion = HSPUnityPlugin.GameVersion;
        }
    }

    void Start ()
    {
        Destroy(gameObject);
    }

}

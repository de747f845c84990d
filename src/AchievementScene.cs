/*
 * Adds an escape-signal receiver on wake and sends each escape signal to the title's
 * previous-scene handler.
 */
using UnityEngine;

public class AchievementScene : MonoBehaviour {
  [SerializeField] private Title _title = null;

  public AchievementScene() {
  }

  void Awake() {
    gameObject.AddComponent<EscapeSignalReceiver>();
    gameObject.GetComponent<EscapeSignalReceiver>().unremovable = true;
  }

  public void OnReceiveEscape() {
    // Needs _title assigned in the inspector, since it starts null.
    _title.OnClickGoPrevScene();
  }

  void OnDestroy() {}
}

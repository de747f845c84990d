/*
 * Provides a click handler that sends the player back to the lobby scene.
 */
using UnityEngine;

public class CarrotBoxUI : MonoBehaviour
{
	public void OnClickGoHome()
	{
		Global.Inst.SceneControl.GoToScene(SCENE.LobbyScene);
	}
}

using UnityEngine;

/// <summary>
/// Controller of the race-course scene (SCENE.RaceTrackScene). On entry it asks the server to join
/// the race course; the answer (Cmd_HorseRace_Enter_Race_Ans) starts the paddock or the running
/// race. Leaving the scene leaves the race course. The background covers the course while the
/// paddock or the race is being loaded.
/// </summary>
public class RaceTrackScene : MonoBehaviour
{
	public ResultWnd _resultWnd;

	[SerializeField]
	private GameObject _goBG;

	private bool _bEnterRace = false;

	void Awake()
	{
		MonoSingleton<ProtocolConvertor>.Inst.SetNetworkLayer();
		// Marked unremovable so a back press on this scene always reaches OnReceiveEscape.
		gameObject.AddComponent<EscapeSignalReceiver>();
		gameObject.GetComponent<EscapeSignalReceiver>().unremovable = true;

		Global.Inst.RaceInfo.SetRaceTrackScene(this);
		Global.Inst.onRestoreNetwork += OnRestoreNetwork;
	}

	void Start()
	{
		// The tutorial race is played from the recorded stream, not from the race course.
		if (!Global.Inst.IsTutorial())
		{
			SendPacketProcessing.Inst.Cmd_HorseRace_Enter_Race_Req();
			_bEnterRace = true;
		}
	}

	public void OnReceiveEscape()
	{
		Global.Inst.GoToPrevScene();
	}

	void OnDestroy()
	{
		// Skipped when Global is gone, so nothing is sent on shutdown.
		if (MonoSingleton<Global>.GetInstance())
		{
			Global.Inst.onRestoreNetwork -= OnRestoreNetwork;
			Global.Inst.RaceInfo.SetRaceTrackScene(null);

			if (_bEnterRace)
			{
				SendPacketProcessing.Inst.Cmd_HorseRace_Leave_Race_Req();
			}
		}
	}

	/// <summary>
	/// After a reconnection the race course is entered again; the answer keeps the running race
	/// when it is still the same one.
	/// </summary>
	private void OnRestoreNetwork()
	{
		if (_bEnterRace)
		{
			SendPacketProcessing.Inst.Cmd_HorseRace_Enter_Race_Req(true);
		}
	}

	public void ShowBG()
	{
		_goBG.SetActive(true);
	}

	public void HideBG()
	{
		_goBG.SetActive(false);
	}
}

using UnityEngine;

public class UIContents : MonoBehaviour
{
	public ChatInfo _chatInfo;

	// Use this for initialization
	void Start ()
	{
		// The network layer is configured each time a UIContents starts.
		MonoSingleton<ProtocolConvertor>.Inst.SetNetworkLayer();
	}
}

using UnityEngine;

///-------------------------------------------------------------------------------------------------
/// 
/// 프로토콜 변환기
/// 받은 메시지에 대한 참조를 해당 ReceiveLayer로 전달 처리합니다.
///
public class ProtocolConvertor : MonoSingleton<ProtocolConvertor> 
{
	//---------------------------------------------------------------------------------------------
	GameObject[] objectCommonPacketProcessing;
	/// <summary>
	/// Common layers are found once at Start; scene layers are looked up again for each scene.
	/// </summary>
	GameObject[] objectPacketProcessings;

	//---------------------------------------------------------------------------------------------
	void Start()
	{
		// 공통 메시지 처리기를 찾는다.
		objectCommonPacketProcessing = GameObject.FindGameObjectsWithTag("CommonNetworkReceiveLayer");
		// 현재 씬의 메시지 처리기를 찾는다.
		objectPacketProcessings = GameObject.FindGameObjectsWithTag("NetworkReceiveLayer");
	}
	//---------------------------------------------------------------------------------------------
	// 씬이 바뀔 때마다 네트워크 레이어를 초기화 해야 한다.
	public void SetNetworkLayer()
	{
		// Must run after the new scene's objects exist, or messages for that scene reach no
		// handler.
		objectPacketProcessings = GameObject.FindGameObjectsWithTag("NetworkReceiveLayer");
	}
	//---------------------------------------------------------------------------------------------
	// 씬이 바뀔 때 네트워크 레이어를 제거
	public void ResetNetworkLayer()
	{
		objectPacketProcessings = null;
	}
	//---------------------------------------------------------------------------------------------
	// 관련 리시브 레이어로 전달한다.
	public void OnRelayPacket(XDR.IMessage message)
	{
		if(message == null)
		{
            Debug.LogError("OnRelayLobby messages == null");
			return;
		}

		// 공통 네트워크 레이어 호출
		if(objectCommonPacketProcessing != null)
		{
			for(int i = 0; i < objectCommonPacketProcessing.Length; i++)
			{
				// Destroyed objects compare equal to null and are skipped.
				if(objectCommonPacketProcessing[i] != null)
				{
					// Calls the method named by message.GetName() on every component; objects
					// without it are skipped silently. Common layers always receive a message
					// before scene layers.
					objectCommonPacketProcessing[i].SendMessage(message.GetName(), message, SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		// 씬별 네트워크 레이어 호출
		if(objectPacketProcessings != null)
		{
			for(int i = 0; i < objectPacketProcessings.Length; i++)
			{
				if(objectPacketProcessings[i] != null)
				{
					objectPacketProcessings[i].SendMessage(message.GetName(), message, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
	//---------------------------------------------------------------------------------------------
	void OnApplicationQuit()
	{
		objectCommonPacketProcessing = null;
	}
}

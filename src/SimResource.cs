using UnityEngine;

/// <summary>
/// Resource가 포함된 Simulator에 사용되는 전역데이터
/// </summary>
public class SimResource : MonoBehaviour
{
	public Texture[] 		number;						// 숫자. (0 ~ 9)
	public Texture			markGold;					// 단체전. 1등.
	public Texture			markSilver;					// 단체전. 2등.
	public Texture			markBronze;					// 단체전. 3등.
	public Texture			markNormal;					// 단체전. 4-5등.

	private void OnDestroy() {
		// Left as an empty array rather than null so length checks still work.
		number					= new Texture[0];
		markGold 				= null;
		markSilver 				= null;
		markBronze 				= null;
		markNormal 				= null;
	}
}

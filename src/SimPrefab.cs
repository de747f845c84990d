using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 경주마 Prefab 리소스 데이터
/// </summary>
public class SimPrefab : MonoBehaviour
{
	[HideInInspector]
	public GameObject horse;																		// 경주마 Model 의 Prefab.
	/// <summary>
	/// 경주마 Body 의 Material Resource
	/// </summary>
	[HideInInspector]
	public Material[] body 				= new Material[24];										// 몸통.
	[HideInInspector]
	public Material[] bandages 			= new Material[24];										// 다리.
	[HideInInspector]
	public Material[] belt 				= new Material[24];										// 가슴띠.
	[HideInInspector]
	public Material[] fiber				= new Material[24];										// 굴레.

	[HideInInspector]
	public Material[] halter 			= new Material[24];										// 말 목에 감싸놓은 케이블. (끈)
																								// halter 는 없는 파츠. 구버젼 경주마에는 누락되어 있음.
	[HideInInspector]
	public Material[] maskNone 			= new Material[1];										// 마스크 None Material.
	[HideInInspector]
	public Material[] maskRed 			= new Material[1];										// 마스크 Red Material.
	[HideInInspector]
	public Material[] maskGreen 		= new Material[1];										// 마스크 Green Material.
	[HideInInspector]
	public Material[] maskBlue 			= new Material[1];										// 마스크 Blue Material.
	[HideInInspector]
	public Material[] numberYellow 		= new Material[9];										// 등번호. Material.
	[HideInInspector]
	public Material[] numberRed 		= new Material[9];										// 등번호. Material.

	[HideInInspector]
	public Material[] saddle 			= new Material[24];										// 안장.

	[HideInInspector]
	public Material[] face 				= new Material[2];										// 얼굴.
	[HideInInspector]
	public Material[] helmatNone 		= new Material[9];										// 말투구. Material.
																								// 말투구는 Color 가 다 같지만 관리상 None 항목 추가
	[HideInInspector]
	public Material[] top 				= new Material[1];										// 기수 모자.

	private void OnDestroy() {
		horse 						= null;
		body 						= null;
		bandages 					= null;
		belt 						= null;
		fiber 						= null;
		halter 						= null;
		maskNone 					= null;
		maskRed 					= null;
		maskGreen 					= null;
		maskBlue 					= null;
		numberYellow 				= null;
		numberRed 					= null;
		saddle 						= null;
		face 						= null;
		helmatNone 					= null;
		top 						= null;
	}

	/// <summary>
	/// 특정 파츠의 특정 색상의 Material를 찾아서 가져옴.
	/// Resources 폴더의 Prefab 데이터 정보를 검색하여 가져옴.
	/// </summary>
	/// <returns>The Material 찾은 Material</returns>
	/// <param name="partsType">PARTS_TYPE (몸통, 다리 등...)</param>
	/// <param name="color">색상 Index</param>
	/// <param name="index">해당 파츠에서의 Index</param>
	public Material GetData( HorseModel.PARTS_TYPE partsType, COLOR_CODE color, int index ) {
		// Loads from Resources on every call; a missing path yields null.
		return ( Resources.Load( Singleton<Storage>.Inst.Parts.GetPartsData( partsType, color, index ).path, typeof( Material ) ) as Material );
	}

	/// <summary>
	/// 특정 파츠의 Material CnF 얻어옴.
	/// </summary>
	/// <returns>The Array data.</returns>
	/// <param name="partsType">Parts type.</param>
	/// <param name="color">Color.</param>
	public Material[] GetArrayData( HorseModel.PARTS_TYPE partsType, COLOR_CODE color ) {
		// Mask colours other than None, Red and Green fall back to blue; numbers other than red
		// fall back to yellow.
		if ( partsType == HorseModel.PARTS_TYPE.Mask ) {
			if ( color == COLOR_CODE.None ) {
				return maskNone;
			} else if ( color == COLOR_CODE.Red ) {
				return maskRed;
			} else if ( color == COLOR_CODE.Green ) {
				return maskGreen;
			}
			return maskBlue;
		} else if ( partsType == HorseModel.PARTS_TYPE.Number ) {
			if ( color == COLOR_CODE.Red ) {
				return numberRed;
			}
			return numberYellow;
		} else if ( partsType == HorseModel.PARTS_TYPE.Face ) {
			return face;
		} else if ( partsType == HorseModel.PARTS_TYPE.Helmat ) {
			return helmatNone;
		}
		// Parts without a fixed array return null.
		return null;
	}

	public Material GetRandMaterial( Material[] arrMaterial ) {
		List<Material> arrTempMaterial 	= new List<Material>();
		// Scans every slot of the given array; the mask and number arrays hold 1 and
		// 9 entries.
		for ( int i = 0 ; i < arrMaterial.Length ; ++i ) {
			if ( arrMaterial[i] != null ) {
				arrTempMaterial.Add( arrMaterial[i] );
			}
		}
		if ( arrTempMaterial.Count == 0 ) {
			return null;
		}
		return arrTempMaterial[ Random.Range( 0, arrTempMaterial.Count ) ];
	}

	public Material GetFaceData( bool bMan ) {
		if ( bMan == true ) {
			// Index 0 is the male face and index 1 the other; face must keep at least two entries.
			return face[0];
		}
		return face[1];
	}

	public Material GetTopData( string strData ) {
		for ( int i = 0 ; i < top.Length ; ++i ) {
			// Compares the first word of the material's ToString with strData, and falls back to
			// the first top.
			if ( top[i].ToString().Split(' ')[0] == strData ) {
				return top[i];
			}
		}
		// Runs only after the loop finds no match; an empty array returns null.
		if ( top.Length == 0 ) {
			return null;
		}
		return top[0];
	}
}

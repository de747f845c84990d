/*
 * On start, one random index sets the material of every banner and shows only the poster with that
 * index; nothing changes when no banners or materials are assigned.
 */
using UnityEngine;

public class GraphicPaddock : MonoBehaviour {

	public MeshRenderer[] banners;
	public Material[] materials;
	public GameObject[] posters;

	void Start()
	{
		if( banners == null || banners.Length == 0)
			return;
		if( materials == null || materials.Length == 0)
			return;

		//랜덤하게 선정
		int randomIndex = Random.Range(0, materials.Length);
		
		//소스를 변경
		for(int i=0; i<banners.Length; i++)
		{
			banners[i].material = materials[randomIndex]; 
		}

		//체크된 포스터만 보이도록 변경
		for(int i=0; i<posters.Length; i++)
		{
			if(posters[i] != null){
				if(i == randomIndex){
					posters[randomIndex].SetActive(true);
				}else{
					posters[i].SetActive(false);
				}
			}
		}
	}


}

/*
 * On each Fire1 press, spawns a coin prefab at this object's position and parents the clone to
 * this object. The spawn point is shifted sideways by sin(7·time), which stays between -1 and 1,
 * and CoinCount._coinCount goes up by one.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {

    public Transform _prefabCoin;
    public GameObject _parentCoin;
	
	// Update is called once per frame
	void Update () {
        if (Input.GetButtonDown("Fire1"))
        {
            Vector3 offset = new Vector3(Mathf.Sin(Time.time*7), 0.0f, 0.0f);
            Transform clone = Instantiate(_prefabCoin, this.transform.position + offset, this.transform.rotation) as Transform;
            clone.parent = this.gameObject.transform;
            CoinCount._coinCount++;
        }
	}
}

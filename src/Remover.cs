/*
 * Trigger volume that destroys any entering object whose name contains "Coin" and lowers the
 * shared CoinCount._coinCount.
 */
using UnityEngine;

public class Remover : MonoBehaviour {

    void OnTriggerEnter(Collider collider )
    {
        if (collider.gameObject.name.IndexOf("Coin") != -1)
        {
            Destroy(collider.gameObject);
            CoinCount._coinCount--;
        }
    }
}

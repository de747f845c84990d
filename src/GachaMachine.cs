/*
 * Runs a physics gacha: sixteen balls from the prefab list fill fixed slots, StartGacha spins the
 * rotating parts, and after holeOpen seconds balls named with selectBallColor are pulled down hard
 * while the check collider becomes a trigger. Trigger components call OpenHole when a selected
 * ball reaches the check zone and OnHoleIn when something enters the hole, which stops the run.
 * started blocks a second start until OnHoleIn or ResetGacha clears it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GachaMachine : MonoBehaviour {
	public GameObject[]		ballPrefabs;
	public GameObject[]		rotationObjects;
	public GameObject		rootObject;
	public GameObject		holeBallCheck;
	public GameObject		hole;

	bool					started					= false;
	float					lastShake				= 0;

	List<GameObject>		balls					= new List<GameObject>();
	int						ballCount				= 16;
	public float			holeOpen				= 2.0f;
	public string			selectBallColor			= "Red";

	/// <summary>
	/// Slot offsets from the machine position, one per ball; CreateBalls needs at least ballCount
	/// of them.
	/// </summary>
	Vector3[] posBalls = {
		new Vector3(-60f, -90f, 10f),
		new Vector3( 0f,  -90f, 10f),
		new Vector3( 60f, -90f, 10f),
		new Vector3(-120f, -30f, -10f),
		
		new Vector3(-60f, -30f, -10f),
		new Vector3( 0f,  -30f, -10f),
		new Vector3( 60f, -30f, -10f),
		new Vector3( 120f,-30f, -10f),
		
		new Vector3(-120, 30, 0),
		new Vector3(-60f, 30f, 10f),
		new Vector3( 0f,  30f, 10f),
		new Vector3( 60f, 30f, 10f),
		new Vector3( 120f,30f, 10f),
		
		new Vector3(-60f, 90f, -10f),
		new Vector3( 0f,  90f, -10f),
		new Vector3( 60f, 90f, -10f),
	};
	
	void Start() {
		CreateBalls();
	}

	public void StartGacha() {
		if(started == false) {
			StartRotation();
			// OpenHoleBallCheck runs by name after holeOpen seconds; CancelInvoke in ResetGacha
			// and OnHoleIn drops it if still pending.
			Invoke("OpenHoleBallCheck", holeOpen);
			started = true;
			lastShake = Time.time;
		}
	}
	
	/// <summary>
	/// Each matching ball needs a ConstantForce; only its y component is replaced.
	/// </summary>
	void OpenHoleBallCheck() {
		holeBallCheck.GetComponent<BoxCollider>().isTrigger = true;
		
		foreach(GameObject ball in balls) {
			if(ball.name.IndexOf(selectBallColor) != -1) {
				Vector3 v = ball.GetComponent<ConstantForce>().force;
				v.y = - 2000.0f;
				ball.GetComponent<ConstantForce>().force = v;
			}
		}
	}


	public void ResetGacha() {
		ClearBalls();
		CreateBalls();
		StopRotation();
		
		CancelInvoke();	
		CloseHole();

		started = false;
	}
	
	void CreateBalls() {
		int ballIndex = 0;
		// Integer Random.Range excludes its upper bound, so the slot offset is 0 to 9.
		int shuffle = Random.Range(0, 10);
		for(int i = 0; i < ballCount; i++) {
			// Prefabs repeat in order and slots rotate by the offset: with offset 3, ball 0 takes
			// slot 3 and ball 13 wraps to slot 0; at least one prefab is required.
			ballIndex = i % ballPrefabs.Length;

			// 16개를 Shuffle해서 위치를 지정해준다.
			GameObject ball = (GameObject)Instantiate(ballPrefabs[ballIndex], transform.position + posBalls[(i + shuffle) % ballCount], Quaternion.identity);
			ball.transform.parent = rootObject.transform;
			balls.Add(ball);
		}
	}
	
	void CreateBall() {
		GameObject ball = (GameObject)Instantiate(ballPrefabs[Random.Range(0, ballPrefabs.Length)], transform.position, Quaternion.identity);
		ball.transform.parent = rootObject.transform;
		balls.Add(ball);
	}
	
	void ClearBalls() {
		foreach(GameObject ball in balls) {
			Destroy(ball);
		}
		balls.Clear();
	}

	void StartRotation() {
		foreach(GameObject rot in rotationObjects) {
			rot.SetActiveRecursively(true);
			if(rot.GetComponent<Animation>() != null) {
				rot.GetComponent<Animation>().Play();
			}
			
			GachaMachineRotation gr = rot.GetComponent<GachaMachineRotation>();
			if(gr != null) {
				gr.RestoreScale();
			}
		}
	}
	
	void StopRotation() {
		foreach(GameObject rot in rotationObjects) {
			rot.SetActiveRecursively(false);
			if(rot.GetComponent<Animation>() != null) {
				rot.GetComponent<Animation>().Stop();
			}
		}
	}

	public void OnCompleteRotation() {
	}

	public void OpenHole() {
		hole.SetActive(false);
		
		foreach(GameObject rot in rotationObjects) {
			GachaMachineRotation gr = rot.GetComponent<GachaMachineRotation>();
			if(gr != null) {
				gr.Descale();
			}
		}
	}
	
	/// <summary>
	/// While running, the cubes regain height, the hole closes and another check is scheduled after
	/// holeOpen seconds.
	/// </summary>
	public void CheckCloseHole() {
		if(started == true) {
			foreach(GameObject rot in rotationObjects) {
				GachaMachineRotation gr = rot.GetComponent<GachaMachineRotation>();
				if(gr != null) {
					gr.RestoreScale();
				}
			}
			
			CloseHole();
			Invoke("OpenHoleBallCheck", holeOpen);			
		}
	}

	void CloseHole() {
		holeBallCheck.SetActive(true);
		hole.SetActive(true);
	}
	
	public void OnHoleIn() {
		CloseHole();

		StopRotation();
		CancelInvoke();

		started = false;

		// With the trigger off the check zone is solid again, and the -1000 pull now acts on every
		// ball, not only the selected colour.
		holeBallCheck.GetComponent<BoxCollider>().isTrigger = false;
		foreach(GameObject ball in balls) {
			Vector3 v = ball.GetComponent<ConstantForce>().force;
			v.y = - 1000.0f;
			ball.GetComponent<ConstantForce>().force = v;
		}
	}
	
	public void ShakeBalls() {
		// Shakes less than 0.5 s apart are ignored, including one right after StartGacha, which
		// also stamps lastShake; each ball with a Rigidbody gets its own random upward impulse.
		if(Time.time - lastShake < 0.5f) {
			return;
		}
		lastShake = Time.time;
		
		Vector3 dir = Vector3.up * 1000.0f;
		
		foreach(GameObject ball in balls) {
			dir = new Vector3(Random.Range(-200.0f, 200.0f), Random.Range(900.0f, 1000.0f), Random.Range(-10.0f, 10.0f));
			if(ball.GetComponent<Rigidbody>() != null) {
				ball.GetComponent<Rigidbody>().AddForce(dir, ForceMode.Impulse);
			}
		}
	}
}

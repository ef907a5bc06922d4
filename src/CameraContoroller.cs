/*
 * Turns the main camera between four fixed headings and brings it back from a close-up view. Left
 * and Right step a static index from 0 to 3, giving yaw 0, 90, 180 or 270, and start a one-second
 * local rotation with iTween. Under puts the camera at a fixed overview spot with that same
 * heading, turns back on the colliders that GameController switches off, lowers
 * GameController.isUp and restores the default log text.
 */
using UnityEngine;

public class CameraContoroller : MonoBehaviour
{

	public UIController UIController;

	public GameObject Maincamera;
	float x;
	/// <summary>
	/// Static, so the heading survives a scene reload; Start sets it back to 0.
	/// </summary>
	static int camerapoint = 0;
	Vector3 pos = new Vector3(0.0f,10.0f,0.0f);
	
	// Use this for initialization
	void Start()
	{
		// Keeps the starting pitch so Left and Right turn only around y.
		x = Maincamera.transform.localEulerAngles.x;
		camerapoint = 0;
	}

	//--------全部向きを変えるボタンたち------------
	public void Left(){

		// A press during a running tween is dropped, not queued, so the index never runs ahead of
		// the camera.
		if  (iTween.tweens.Count == 0) {
				camerapoint--;
				// Wraps below zero: from 0, Left gives -1, which becomes 3, so the camera turns to
				// 270.
				if (camerapoint < 0) {
					camerapoint = 3;
				}
				switch (camerapoint) {
				case 0:
						
						iTween.RotateTo (Maincamera, iTween.Hash ("x", x, "y", 0, "z", 0, "time", 1.0, "islocal", true));
						break;
				case 1:
						
						iTween.RotateTo (Maincamera, iTween.Hash ("x", x, "y", 90, "z", 0, "time", 1.0, "islocal", true));
						break;
				case 2:
						
						iTween.RotateTo (Maincamera, iTween.Hash ("x", x, "y", 180, "z", 0, "time", 1.0, "islocal", true));
						break;
				case 3:

						iTween.RotateTo (Maincamera, iTween.Hash ("x", x, "y", 270, "z", 0, "time", 1.0, "islocal", true));
						break;
				}
			
		}
	}

	public void Right(){


		if (iTween.tweens.Count == 0) {
			camerapoint++;
			if (camerapoint > 3) {
				camerapoint = 0;
			}
			switch (camerapoint) {
			case 0:

				iTween.RotateTo (Maincamera, iTween.Hash ("x", x, "y", 0, "z", 0, "time", 1.0, "islocal", true));
				break;
			case 1:

				iTween.RotateTo (Maincamera, iTween.Hash ("x", x, "y", 90, "z", 0, "time", 1.0, "islocal", true));
				break;
			case 2:

				iTween.RotateTo (Maincamera, iTween.Hash ("x", x, "y", 180, "z", 0, "time", 1.0, "islocal", true));
				break;
			case 3:

				iTween.RotateTo (Maincamera, iTween.Hash ("x", x, "y", 270, "z", 0, "time", 1.0, "islocal", true));
				break;
			}
		}
	}

	public void Under(){
		
		Maincamera.transform.position = pos;
		// Uses a pitch of 10 rather than the stored x, with the heading taken from the current
		// index.
		switch (camerapoint) {
		case 0:
				Maincamera.transform.rotation = Quaternion.Euler (10, 0, 0);
				break;
		case 1:
				Maincamera.transform.rotation = Quaternion.Euler (10, 90, 0);
				break;
		case 2:
				Maincamera.transform.rotation = Quaternion.Euler (10, 180, 0);
				break;
		case 3:
				Maincamera.transform.rotation = Quaternion.Euler (10, 270, 0);
				break;
		}

		GameObject.Find ("Desk").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("BookCase").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("Box").GetComponent<BoxCollider> ().enabled = true;
		
		GameController.isUp--;
		
		this.UIController.getLog ("reset");

	}

}

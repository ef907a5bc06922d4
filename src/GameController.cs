/*
 * Handles every click during play. Update calls searchRoom when the mouse button is released, the
 * game has started and no UI element holds the EventSystem selection. searchRoom first casts a ray
 * from the main camera against layer 8, where named room objects zoom the camera to a close-up,
 * get picked up, or react to the held item. It then casts a second ray from the Itemlist camera
 * against layer 9 to choose which inventory item is held. The static isUp counts close-up depth,
 * with 0 as the overview, and the held item is whichever highlight plane is active.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class GameController : MonoBehaviour
{
	public EventSystem eventsystem;
	public UIController UIController;
	public AudioSource AudioSouce;
	/// <summary>
	/// Static and shared with CameraContoroller and UIController; UIController shows the back
	/// button whenever it is not 0.
	/// </summary>
	public static int isUp = 0;
	public GameObject Maincamera;

	public Ray ray;
	public Ray rayItem;
	public RaycastHit hit;
	public GameObject selectedGameObject;

	public GameObject WindowLadder;
	public GameObject melted;

	public GameObject itemKoyaKey;
	public GameObject itemKouguKey;
	public GameObject itemLadder;
	public GameObject itemOkimono;
	public GameObject itemBar;

	public GameObject itemKouguKeyPlane;
	public GameObject itemLadderPlane;
	public GameObject itemOkimonoPlane;
	public GameObject itemBarPlane;
	public GameObject itemKoyaKeyPlane;

	/// <summary>
	/// Name of the held item, or noitem; it only decides whether a second click on the same icon
	/// drops it.
	/// </summary>
	static string myItem;

	// Use this for initialization
	void Start()
	{
		melted.gameObject.SetActive (false);
		WindowLadder.gameObject.SetActive (false);
		itemKouguKey.gameObject.SetActive (false);
		itemKoyaKey.gameObject.SetActive (false);
		itemLadder.gameObject.SetActive (false);
		itemBar.gameObject.SetActive (false);
		itemOkimono.gameObject.SetActive (false);
		myItem = string.Empty;
		itemKouguKeyPlane.gameObject.SetActive(false);
		itemLadderPlane.gameObject.SetActive(false);
		itemOkimonoPlane.gameObject.SetActive(false);
		itemBarPlane.gameObject.SetActive(false);
		itemKoyaKeyPlane.gameObject.SetActive(false);
		selectedGameObject = null;
		AudioSouce.volume = 0.1f;
		AudioSouce.Play();
		// Static values outlive a scene load, so the counter is reset here on each new start.
		isUp = 0;
	}
	


	void Update ()
	{
			if (this.UIController.IsStart && Input.GetMouseButtonUp (0) && eventsystem.currentSelectedGameObject == null) {
					searchRoom ();
			} 
	}


	public void searchRoom(){
			bool isHitBox = false;
			selectedGameObject = null;
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			// Bit 8 only, so the ray ignores everything outside layer 8.
			int layerMask = (1 << 8);

			if (Physics.Raycast (ray, out hit, 10000000f, layerMask)) {
					selectedGameObject = hit.collider.gameObject;
					switch (selectedGameObject.name) {
					case "Desk":
							// At depth 0 the first click only zooms in; the action happens on a
							// click made from the close-up.
							switch (isUp) {
							case 0:
									GameObject.Find ("Maincamera").transform.position = new Vector3 (-6.0f, 4.0f, 10.0f);
									GameObject.Find ("Maincamera").transform.rotation = Quaternion.Euler (0, 0, 0);
									isUp++;
									break;
							case 1:
									GameObject.Find ("Door1").transform.rotation = Quaternion.Euler (0, 0, 70);
									// Turned off so the desk cannot be clicked again; Under turns
									// it back on.
									GameObject.Find ("Desk").GetComponent<BoxCollider> ().enabled = false;
									break;
							}
							break;
					case "KoyaDoor":
							Debug.Log ("a");

							switch (isUp) {
							case 0:
									GameObject.Find ("Maincamera").transform.position = new Vector3 (0.0f, 13.0f, 0.0f);
									GameObject.Find ("Maincamera").transform.rotation = Quaternion.Euler (0, 180, 0);
									isUp++;
									break;
							case 1:
									this.UIController.getLog ("frozen");
									break;
							}
							break;
					case "Window":

						switch (isUp) {
							case 0:
									// From the overview the window needs two steps: with the
									// ladder held, the first click shows WindowLadder and the next
									// click zooms in.
									if (isActive (WindowLadder)) {
											GameObject.Find ("Maincamera").transform.position = new Vector3 (-5.0f, 18.0f, 6.0f);
											GameObject.Find ("Maincamera").transform.rotation = Quaternion.Euler (0, -90, 0);
											isUp++;
									} else {
											if (isActive(itemLadderPlane)) {
													WindowLadder.gameObject.SetActive (true);
											}else{
													this.UIController.getLog("takai");
											}
									}
									break;
							case 1:
									// Holding the bar here ends the room and loads the Clear
									// scene.
									if (isActive (itemBarPlane)) {
											this.UIController.getLog ("clear");
											stop (2);
											SceneManager.LoadScene ("Clear");
									} else {
											this.UIController.getLog ("break");
									}
									break;
							}
							break;
					case "Gas":
							switch (isUp) {
							case 0:
									GameObject.Find ("Maincamera").transform.position = new Vector3 (19.0f, 12.0f, -15.0f);
									GameObject.Find ("Maincamera").transform.localRotation = Quaternion.Euler (30, 180, 0);
									isUp++;
									break;
							case 1:
									break;
							}
							break;
					case "Pot":
						// The pot reacts only from a close-up; the held Okimono item is swapped
						// for the KoyaKey icon.
						if (isUp == 1) {
								if (isActive (itemOkimonoPlane)) {
										itemKoyaKey.gameObject.SetActive (true);
										itemOkimono.gameObject.SetActive (false);
										itemOkimonoPlane.gameObject.SetActive (false);
										melted.gameObject.SetActive (true);
										this.UIController.getLog ("tokasita");
								} else {
										this.UIController.getLog ("fire");
								}
						}
						break;
				case "HeyaDoor":
						switch (isUp) {
						case 0:
								GameObject.Find ("Maincamera").transform.position = new Vector3 (6.0f, 9.0f, 0.0f);
								GameObject.Find ("Maincamera").transform.rotation = Quaternion.Euler (0, 90, 0);
								isUp++;
								break;
						case 1:
								if (isActive(itemKoyaKeyPlane)) {
										// With KoyaKey held, the door is moved and hidden, the
										// camera jumps to a new fixed spot, and isUp is raised
										// again, so this view counts one level deeper.
										GameObject.Find ("HeyaDoor").transform.position = new Vector3 (-0.6f, -0.173f, -2.044f);
										GameObject.Find ("HeyaDoor").transform.rotation = Quaternion.Euler (270, 0, -180);
										GameObject.Find ("HeyaDoor").GetComponent<BoxCollider> ().enabled = false;
										GameObject.Find ("HeyaDoor").SetActive (false);
										stop (1);
										GameObject.Find ("Maincamera").transform.position = new Vector3 (18.0f, 10.0f, 0.0f);
										GameObject.Find ("Maincamera").transform.rotation = Quaternion.Euler (10, 90, 0);
										isUp++;
								} else {
										this.UIController.getLog ("closed");
								}
								break;
						}
						break;
				case "Box":


						switch (isUp) {
						case 0:
								GameObject.Find ("Maincamera").transform.position = new Vector3 (13.0f, 13.0f, 10.0f);
								GameObject.Find ("Maincamera").transform.rotation = Quaternion.Euler (45, 0, 0);
								isUp++;
								break;
						case 1:
								if (isActive (itemKouguKeyPlane)) {
										GameObject.Find ("MainAxis").transform.localRotation = Quaternion.Euler (0.0f,0.0f, -75.0f);
										GameObject.Find ("Box").GetComponent<BoxCollider> ().enabled = false;
										isHitBox = !isHitBox;	
								} else if (!isHitBox) {
										this.UIController.getLog ("closed");
								}
								break;
						}
						break;
				case "BookCase":
						GameObject.Find ("Maincamera").transform.position = new Vector3 (-13.0f, 10.0f, 8.0f);
						GameObject.Find ("Maincamera").transform.rotation = Quaternion.Euler (0, 0, 0);
						GameObject.Find ("BookCase").GetComponent<BoxCollider> ().enabled = false;
						// Set to 1 rather than raised, so a click from any depth leaves the
						// bookcase view at depth 1.
						isUp = 1;
						break;
				case "KouguKey":
						// Pick-ups hide the room object and show its icon in the item list;
						// Okimono can only be taken from a close-up.
						GameObject.Find ("KouguKey").SetActive (false);
						itemKouguKey.SetActive(true);
						break;
				case "KoyaKey":
						itemKoyaKey.SetActive (true);
						GameObject.Find ("KoyaKey").SetActive (false);
						break;
				case "Ladder":
						itemLadder.SetActive (true);
						GameObject.Find ("Ladder").SetActive (false);
						break;
				case "Okimono":
						if (isUp == 1) {
								itemOkimono.SetActive (true);
								GameObject.Find ("Okimono").SetActive (false);
						}
						break;
				case "Bar":
						itemBar.SetActive (true);
						GameObject.Find ("Bar").SetActive (false);
						break;
				}
		}
			

//-----------ここから下はCameraItem用-------------
			rayItem = GameObject.Find ("Itemlist").GetComponent<Camera> ().ScreenPointToRay (Input.mousePosition);
			// The second ray runs on every click, whether or not the first one hit anything. It
			// needs an active object named Itemlist with a Camera, since GameObject.Find skips
			// inactive objects.
			int layerMaskItem = (1 << 9);

			if (Physics.Raycast (rayItem, out hit, 10000000f, layerMaskItem)) {
					// All highlight planes go off first, so at most one item is ever held. With
					// the ladder held, clicking the bar icon shows only the bar plane; clicking
					// the bar again leaves every plane off and sets noitem.
					itemBarPlane.SetActive (false);
					itemKoyaKeyPlane.SetActive (false);
					itemKouguKeyPlane.SetActive (false);
					itemOkimonoPlane.SetActive (false);
					itemLadderPlane.SetActive (false);

					selectedGameObject = hit.collider.gameObject;
					Debug.Log (hit.collider.gameObject);
					switch (selectedGameObject.name) {
					case "itemKouguKey":
							// The same icon clicked twice drops it; its plane is already off from
							// the reset above.
							if (myItem == "KouguKey") {
									Debug.Log (myItem);
									itemKouguKeyPlane.gameObject.SetActive (false);
									myItem = "noitem";
							} else {
									itemKouguKeyPlane.gameObject.SetActive (true);
									myItem = "KouguKey";
							}
							break;
					case "itemLadder":
				
							if (myItem == "Ladder") {
									itemLadderPlane.gameObject.SetActive (false);
									myItem = "noitem";
							} else {
									itemLadderPlane.gameObject.SetActive (true);
									myItem = "Ladder";
							}
							break;
					case "itemOkimono":
							if (myItem == "okimono") {
									itemOkimonoPlane.gameObject.SetActive (false);
									myItem = "noitem";
							} else {
									itemOkimonoPlane.gameObject.SetActive (true);
									myItem = "okimono";
							}
							break;
					case "itemBar":
				
							if (myItem == "bar") {
									itemBarPlane.gameObject.SetActive (false);
									myItem = "noitem";
							} else {
									itemBarPlane.gameObject.SetActive (true);
									myItem = "bar";
							}
							break;
					case "itemKoyaKey":
							if (myItem == "KoyaKey") {
									itemKoyaKeyPlane.gameObject.SetActive (false);
									myItem = "noitem";
							} else {
									itemKoyaKeyPlane.gameObject.SetActive (true);
									myItem = "KoyaKey";
							}
							break;
			
	

					}
			}
	
	}


	public bool isActive(GameObject item){
			// Uses activeSelf, so a plane counts as held even if a parent is inactive.
			return item.activeSelf;
	}

	IEnumerator stop(int time){
			yield return new WaitForSeconds (time);
	}


}

/*
 * Switches the player between a walking character and this car. Start looks up the scene objects
 * by name, hides both buttons and stops the car. While the character stands inside this object's
 * trigger, the Drive button shows; clicking it hides the character and hands control and the
 * camera to the car. The WalkCar button then reverses this, placing the character beside the car.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class TuftCollider : MonoBehaviour {

	private Camera carCamera;
	private Canvas canvas;
	private GameObject tuftCamera;
	private GameObject tuftUI;
	private GameObject tuft;
	private CanvasGroup dr;
	private CanvasGroup wk;
	private Button drB;
	private Button wkB;
	private AudioSource audio;
	/// <summary>
	/// Each button handler does nothing unless its flag is set: drive while the character is inside
	/// the trigger, walk while the car is being driven.
	/// </summary>
	private bool drive;
	private bool walk;

	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource> ();
		audio.Stop ();
		carCamera = GameObject.Find ("RCCMainCamera").GetComponent<Camera> ();
		canvas= GameObject.Find("RCCCanvas").GetComponent<Canvas>();
		tuftCamera = GameObject.Find ("Cameras");
		tuftUI = GameObject.Find ("UI");
		tuft = GameObject.Find ("ThirdPersonController");

		drB = GameObject.Find ("Drive").GetComponent<Button> ();
		wkB = GameObject.Find ("WalkCar").GetComponent<Button> ();
		dr = GameObject.Find ("Drive").GetComponent<CanvasGroup> ();
		wk = GameObject.Find ("WalkCar").GetComponent<CanvasGroup> ();
		dr.alpha = 0;
		dr.interactable = false;
		wk.alpha = 0;
		wk.interactable = false;

		// The scene starts on foot, with the car silent and uncontrollable and its camera and
		// canvas off.
		DisableCar ();
		tuftUI.SetActive (false);
		tuftUI.SetActive (true);

		drB.onClick.AddListener (() => {
			if (drive) {
				drive = false;
				walk = true;
				// WalkCar appears at half opacity, unlike Drive, which shows at full opacity.
				wk.alpha = 0.5f;
				wk.interactable = true;
				DisableTuft ();
				EnableCar ();
			}
		});
		
		wkB.onClick.AddListener (() => {
			if (walk) {
				wk.alpha = 0;
				wk.interactable = false;
				walk = false;
				DisableCar ();
				EnableTuft ();
			}
		});
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void EnableCar(){
		audio.Play ();
		canvas.enabled = true;
		carCamera.enabled = true;
		GetComponent<RCCCarControllerV2> ().canControl = true;
		carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 5;
		carCamera.GetComponent<RCCCamManager> ().enabled = true;
		carCamera.GetComponent<RCCCamManager>().target = gameObject;
		carCamera.GetComponent<RCCCamManager> ().ChangeCamera ();
	}

	void DisableCar(){
		audio.Stop ();
		carCamera.enabled = false;
		canvas.enabled = false;
		GetComponent<RCCCarControllerV2> ().canControl = false;
	}

	void EnableTuft(){
		// An ad plays on each switch only if one is ready; otherwise the switch goes ahead without
		// it.
		if (Advertisement.IsReady()) {
			Advertisement.Show();
		}
		// Example: a car at (10, 0, 5) puts the character and its camera at (8, 0, 5).
		tuft.transform.position = new Vector3(gameObject.transform.position.x -2, gameObject.transform.position.y, gameObject.transform.position.z);
		tuftCamera.transform.position = tuft.transform.position;
		tuftCamera.SetActive (true);
		tuft.SetActive (true);
		tuftUI.SetActive (true);
		tuftUI.SetActive (false);
		tuftUI.SetActive (true);
	}

	void DisableTuft(){
		if (Advertisement.IsReady()) {
			Advertisement.Show();
		}
		tuftCamera.SetActive (false);
		tuft.SetActive (false);
		tuftUI.SetActive (false);
	}

	void OnTriggerEnter(Collider col){
		// Only the character object counts, so other colliders never show the Drive button.
		if (col.gameObject == tuft) {
			dr.alpha = 1;
			dr.interactable = true;
			drive = true;
		}
	}

	void OnTriggerExit(Collider col){
		if (col.gameObject == tuft){
			dr.alpha = 0;
			dr.interactable = false;
			drive = false;
		}
	}
}

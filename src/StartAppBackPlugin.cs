using UnityEngine;
using UnityEngine.Advertisements;


public class StartAppBackPlugin : MonoBehaviour {
	// Use this for initialization
	void Start() {
	}
	// Update is called once per frame
	void Update() {
		// Escape is the Android back key, so releasing it quits the app.
		if (Input.GetKeyUp(KeyCode.Escape)) {	
			
			if (Advertisement.IsReady())
			{
				// Show returns before the advert plays, so the app quits once the advert has closed.
				Advertisement.Show(new ShowOptions { resultCallback = result => exit() });
			}
			else
			{
				exit();
			}
		}
	}
	
	void  exit(){
		Application.Quit();	
		
	}
}

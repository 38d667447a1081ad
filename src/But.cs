/*
 * Reloads the current scene, loads scenes by build index, quits the application or opens fixed
 * store web pages; the methods share no state, so they can be called in any order.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class But: MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void rlod1() {
		// Reloading by the active scene's name restarts the current level without a hard-coded
		// index.
		Application.LoadLevelAsync(Application.loadedLevelName);
	}

	public void pilot (){


		// Index 3 refers to the scene order in the build settings.
		Application.LoadLevel (3);
	}
	public void startGame() {
		Application.LoadLevel(1);
	}
	public void exitGame() {
		// Quit has no effect while running inside the editor.
		Application.Quit();
	}

	public void Moregames(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio+Works");
	}
	public void extreme(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.gartevia.excarrace");
	}
	
	public void RateUs(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.gartevia.grandtheauto");

	}

	public void JetCar(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.gartevia.jetcarextremejumping");
	}
	
	public void Highway(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.samplestudio.autotrafficracer");
	}



}

/*
 * Shows an advert when one is ready, then reloads the current scene or loads the scene at build
 * index 0.
 */
using UnityEngine;

public class LevelReset : MonoBehaviour {


	public void reload() {
		if (UnityEngine.Advertisements.Advertisement.IsReady())
		{
			UnityEngine.Advertisements.Advertisement.Show();
		}
		Application.LoadLevelAsync(Application.loadedLevelName);
	}
	public void menu(){
		if (UnityEngine.Advertisements.Advertisement.IsReady())
		{
			UnityEngine.Advertisements.Advertisement.Show();
		}
			Application.LoadLevel (0);

	}


}

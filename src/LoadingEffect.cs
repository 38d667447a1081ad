/*
 * Loads the scene named "scene 1" when this component starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingEffect : MonoBehaviour{

	private void Start(){
        // Replaces the currently loaded scene rather than adding to it.
        Application.LoadLevel("scene 1");
    }


}

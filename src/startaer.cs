/*
 * Loads a scene by its name instead of by build index.
 */
using UnityEngine;

public class startaer:MonoBehaviour {

	void load() {
		Application.LoadLevel("scene 1");
	}
}

// Stand-in for the Realistic Car Controller package: only the members that src/ calls.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
	public bool canControl;
}

public class RCCCamManager : MonoBehaviour {
	const int views = 6;
	// The camera view in use, from 0 to views - 1.
	public int cameraChangeCount;
	public GameObject target;

	public void ChangeCamera() {
		cameraChangeCount++;
		if (cameraChangeCount >= views) cameraChangeCount = 0;
	}
}

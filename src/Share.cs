using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class Share : MonoBehaviour {

	private bool isProcessing = false;

	public void ShareTo()

		
	{
		StartCoroutine(ShareScreenshot());


	}
	public void RateUs(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.gartevia.excarrace");
			
	}
	public void Moregame(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=demo+studio");
	}
	public void Lollipop(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.gartevia.jetcarextremejumping");

	}
	public void extrm2(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.gartevia.excarrace2");
	}

	/// <summary>
	/// Sends a store link as plain text through an Android ACTION_SEND intent; in the editor
	/// nothing is sent.
	/// </summary>
	public IEnumerator ShareScreenshot()
	{
		isProcessing = true;

		// Wait until the end of the frame
		yield return new WaitForEndOfFrame();

		// This button only work in a real build on iOS o Android
		if (Application.isEditor == false)
		{
			// Wee need a reference to Android before we do calls in Android
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");

			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			// Intent setters return the intent itself, so each call is typed as returning an
			// AndroidJavaObject.
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

			// Add data to the intent
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"),"https://play.google.com/store/apps/details?id=com.gartevia.grandtheauto");
			
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Extreme Car Driving");
			
			// Check type of shared file
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");

			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			
			// The running Unity activity starts the intent, since an activity context can launch
			// it without a new-task flag.
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

			// Start share intent
			currentActivity.Call("startActivity", intentObject);
		}
		
		isProcessing = false;
	}
}

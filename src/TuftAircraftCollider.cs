/*
 * Switches the player between walking as a third-person character and flying the aircraft this
 * component sits on. Start finds the cameras, UI and buttons by object name, hides both switch
 * buttons and disables the aircraft. When the character enters or leaves this trigger, the Fly
 * button is shown or hidden and drive is set to match. Pressing Fly hides the character and
 * enables the aircraft, and pressing WalkAir reverses this, placing the character beside the
 * aircraft. The drive and walk flags make each button act only in its matching state.
 */
using UnityEngine.Advertisements;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class TuftAircraftCollider : MonoBehaviour
{
    private Camera aircraftCamera;
    private GameObject aircraftUI;
    private GameObject tuftCamera;
    private GameObject tuftUI;
    private GameObject tuft;
    private CanvasGroup dr;
    private CanvasGroup wk;
    private Button drB;
    private Button wkB;
    /// <summary>
    /// True only while the character is inside this trigger and Fly has not yet been pressed.
    /// </summary>
    private bool drive;
    /// <summary>
    /// Set by Fly and cleared by WalkAir, so WalkAir works only while flying.
    /// </summary>
    private bool walk;
    // Start is called before the first frame update
    void Start()
    {
        //Find cameras attached to the two vehicles
        aircraftCamera = GameObject.Find("AircraftCamera").GetComponent<Camera>();
        //Find UI attached to the two vehicles
        aircraftUI = GameObject.Find("MobileAircraftControls");
        tuftCamera = GameObject.Find("Cameras");
        tuftUI = GameObject.Find("UI");
        //Find tuft 
        tuft = GameObject.Find("ThirdPersonController");
        //Button to go from walking to flying
        drB = GameObject.Find("Fly").GetComponent<Button>();
        //Button to go from flying to walking
        wkB = GameObject.Find("WalkAir").GetComponent<Button>();
        //UI objects
        dr = GameObject.Find("Fly").GetComponent<CanvasGroup>();
        // Fly and WalkAir are each looked up twice, so those objects need both a Button and a
        // CanvasGroup.
        wk = GameObject.Find("WalkAir").GetComponent<CanvasGroup>();
        //Make both invisible
        dr.alpha = 0f;
        dr.interactable = false;
        wk.alpha = 0f;
        wk.interactable = false;
        DisableAeroplane();
        tuftUI.SetActive(false);
        tuftUI.SetActive(true);
        drB.onClick.AddListener(() =>
        {
            if (drive)
            {
                drive = false;
                walk = true;
                // WalkAir is shown at half alpha, while Fly is shown fully opaque.
                wk.alpha = 0.5f;
                wk.interactable = true;
                DisableTuft();
                EnableAeroplane();
            }
        });

        wkB.onClick.AddListener(() =>
        {
            if (walk)
            {
                wk.alpha = 0f;
                wk.interactable = false;
                walk = false;
                DisableAeroplane();
                EnableTuft();
            }
        });
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void EnableAeroplane()
    {
        //Activate camera
        aircraftCamera.enabled = true;
        //Activate UI
        aircraftUI.SetActive(true);
        //Activate script
        GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>().enabled = true;
        GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>().Reset();
    }

    private void DisableAeroplane()
    {
        //Disable camera
        aircraftCamera.enabled = false;
        //Disable UI
        aircraftUI.SetActive(false);
        //Disable script
        GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>().Immobilize();
        // Immobilize runs while the controller is still enabled, before it is turned off.
        GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>().enabled = false;
    }

    private void EnableTuft()
    {
        // An ad is shown on each switch only if one is ready; the switch goes ahead either way.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        // An aircraft at (10, 5, 3) puts the character at (8, 5, 3), and the camera rig is moved
        // to the same point.
        tuft.transform.position = new Vector3(gameObject.transform.position.x - 2, gameObject.transform.position.y, gameObject.transform.position.z);
        tuftCamera.transform.position = tuft.transform.position;
        //Activate camera
        tuftCamera.SetActive(true);
        //Activate script
        tuft.SetActive(true);
        //Activate UI
        tuftUI.SetActive(true);
        tuftUI.SetActive(false);
        tuftUI.SetActive(true);
    }

    private void DisableTuft()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        //Disable camera
        tuftCamera.SetActive(false);
        //Disable script
        tuft.SetActive(false);
        //Disable UI
        tuftUI.SetActive(false);
    }

    private void OnTriggerEnter(Collider col)
    {
        // Only the character object counts; any other collider entering the trigger is ignored.
        if (col.gameObject == tuft)
        {
            dr.alpha = 1f;
            dr.interactable = true;
            drive = true;
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject == tuft)
        {
            dr.alpha = 0f;
            dr.interactable = false;
            // Leaving hides Fly and clears drive, so flight cannot start from outside the trigger.
            drive = false;
        }
    }

}

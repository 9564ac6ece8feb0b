/*
 * Handles two aimed buttons for the coal grabber, both pressed with Fire1 while the camera ray
 * hits the tagged collider. Button1 fires the grabber and button2 reloads it. A fire counts as a
 * success only while coalGrabber.PlayerMustNowReact is true; PlayerSucceeded then fills the
 * outside coal pile three seconds later, while outside that window only the fail sound plays.
 * Either way the grabber counts as fired until it is reloaded, and Reloading blocks both buttons
 * for five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ButtonPress : MonoBehaviour
{
    public float RayCastDistance;
    public Camera PlayerCamera;
    bool CanPressButton;
    bool CanPressButton_reload;
    bool coalgrabberFired;
    public AudioSource source;
    public AudioClip success;
    public AudioClip fail;
    public AudioClip buttonpress;
    public AudioClip buttonpress_reload;
    public coalgrabber coalGrabber;
    bool coalGrabberReloading;
    public bool coalHasArrived;
    public GameObject coalpile_outside;
    public shoveling shovelingScript;

    void Start()
    {
        CanPressButton = false;
        coalgrabberFired = false;
        coalGrabberReloading = false;
        coalHasArrived = false;
    }

    void Update()
    {
        RaycastHit hit;

        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hit, RayCastDistance))

        
        
        {
            // Reload is offered only after a shot and only when a reload is not already running.
            if (hit.collider.tag == "button2" && coalgrabberFired == true && coalGrabberReloading == false) 
            {
                CanPressButton_reload = true;
            }
            else
            {
                CanPressButton_reload = false;
            }
        }
        else if (CanPressButton_reload)
        {
            CanPressButton_reload = false;
        }

        if(Input.GetButtonDown("Fire1"))
        {
            if (CanPressButton_reload && coalgrabberFired == true && coalGrabberReloading == false)
            {
                source.PlayOneShot(buttonpress);
                source.PlayOneShot(buttonpress_reload);
                CanPressButton_reload = false;
                StartCoroutine(Reloading());
            }
        }



         if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hit, RayCastDistance))

        
        
        {
            // Fire is offered only when the grabber is unfired and not reloading, so every shot
            // needs a reload before the next one.
            if (hit.collider.tag == "button1" && coalgrabberFired == false && coalGrabberReloading == false) 
            {
                CanPressButton = true;
            }
            else
            {
                CanPressButton = false;
            }
        }
        else if (CanPressButton)
        {
            CanPressButton = false;
        }

        if(Input.GetButtonDown("Fire1"))
        {
            if (CanPressButton && coalgrabberFired == false && coalGrabberReloading == false)
            {
                // Success depends only on timing: PlayerMustNowReact is true during coalgrabber's
                // final reaction window.
                if (coalGrabber.PlayerMustNowReact == true)
                {
                    Debug.Log("you succeed in the reaction test");
                    source.PlayOneShot(success);
                    source.PlayOneShot(buttonpress);
                    coalgrabberFired = true;
                    CanPressButton_reload = true;

                    StartCoroutine(PlayerSucceeded());
                }
                
                else if (coalGrabber.PlayerMustNowReact == false)
                {
                    Debug.Log("you FAIL in the reaction test");
                    source.PlayOneShot(fail);
                    source.PlayOneShot(buttonpress);
                    coalgrabberFired = true;
                    CanPressButton_reload = true;
                }
            }
        }
    }

    /// <summary>
    /// Clears coalgrabberFired straight away, but coalGrabberReloading keeps both buttons unusable
    /// until the 5 second wait ends.
    /// </summary>
    public IEnumerator Reloading()
    {
        coalGrabberReloading = true;
        CanPressButton_reload = false; //not strictly nescessary
        coalgrabberFired = false;

        yield return new WaitForSeconds (5);

        coalGrabberReloading = false;
    }

    /// <summary>
    /// coalHasArrived stays false during the 3 second delay. After that the outside pile is scaled
    /// up, and shoveling's CoalPileScaleOutside is set to 180, matching the pile's z scale.
    /// </summary>
    public IEnumerator PlayerSucceeded()
    {
        coalHasArrived = false;


        yield return new WaitForSeconds (3);
        coalpile_outside.transform.localScale = new Vector3 (127, 127, 180);
        shovelingScript.CoalPileScaleOutside = 180;
        coalHasArrived = true;
    }

}

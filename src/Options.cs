/*
 * Keeps mouse sensitivity and camera field of view in PlayerPrefs. Start loads the saved values
 * into the look script, camera and sliders, or on a first run writes the defaults 100 and 75 and
 * saves them; the Change methods copy a slider value into place and save it at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Options : MonoBehaviour
{
    public MouseLook mouseLookScript;
    public Camera playerCamera;

    public Slider sensitivitySlider;
    public Slider fieldOfViewSlider;

    private void Start()
    {
        if(PlayerPrefs.HasKey("mouse sensitivity"))
        {
            LoadMouseSensitivity();
        }
        else
        {
            mouseLookScript.mouseSensitivity = 100;
            sensitivitySlider.value = 100;
            SaveMouseSensitivity();
        }



        if (PlayerPrefs.HasKey("field of view"))
        {
            LoadFieldOfView();
        }
        else
        {
            playerCamera.fieldOfView = 75;
            fieldOfViewSlider.value = 75;
            SaveFieldOfView();
        }
    }

    /// <summary>
    /// Reads the slider, so the slider's range bounds the stored sensitivity.
    /// </summary>
    public void ChangeMouseSensitivity()
    {
        mouseLookScript.mouseSensitivity = sensitivitySlider.value;
        SaveMouseSensitivity();
    }

    public void ChangeFieldOfView()
    {
        playerCamera.fieldOfView = fieldOfViewSlider.value;
        SaveFieldOfView();
    }

    public void SaveMouseSensitivity()
    {
        PlayerPrefs.SetFloat("mouse sensitivity", mouseLookScript.mouseSensitivity);
    }

    public void LoadMouseSensitivity()
    {
        // Both targets read the same key, keeping the slider in step with the applied value.
        mouseLookScript.mouseSensitivity = PlayerPrefs.GetFloat("mouse sensitivity");
        sensitivitySlider.value = PlayerPrefs.GetFloat("mouse sensitivity");
    }

    public void SaveFieldOfView()
    {
        PlayerPrefs.SetFloat("field of view", playerCamera.fieldOfView);
    }

    public void LoadFieldOfView()
    {
        playerCamera.fieldOfView = PlayerPrefs.GetFloat("field of view");
        fieldOfViewSlider.value = PlayerPrefs.GetFloat("field of view");
    }
}

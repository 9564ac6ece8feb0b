using UnityEngine;
using TMPro;

/// <summary>
/// Start and Update are empty, so this component has no runtime effect.
/// </summary>
public class StoryTeller : MonoBehaviour
{
    //Objects
    public gameManagerScript gameManager;
    public DifficultyManager difficultyManager;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

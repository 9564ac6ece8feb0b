using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class StartGameScript : MonoBehaviour
{
    public VideoPlayer VideoPlayer;
    // Start is called before the first frame update
    void Start()
    {
        // The story scene loads when the intro video reaches its end.
        VideoPlayer.loopPointReached += LoadScene;
    }

    void LoadScene(VideoPlayer vp)
    {
        SceneManager.LoadScene("StoryMode");
    }
}

// Stand-in for Unity's engine, written for this project: scene loading, the UI slider, the video
// player and TextMesh Pro's text, as far as the game's scripts use them.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Set by the host: builds the named scene's objects.</summary>
        public static Action<string> sceneBuilder;
        public static string activeScene;
        internal static string pending;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { pending = sceneName; }

        internal static void FinishLoad()
        {
            if (pending == null) return;
            activeScene = pending;
            pending = null;
            EngineHost.ClearScene();
            sceneBuilder(activeScene);
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;

        public override string ToString() { return name + " " + value; }
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public double length;
    }

    /// <summary>Plays its clip from the start and raises loopPointReached once the clip's length has played.</summary>
    public class VideoPlayer : MonoBehaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public event EventHandler loopPointReached;
        public VideoClip clip;
        public double time;

        void Update()
        {
            if (time >= clip.length) return;
            time += Time.deltaTime;
            if (time >= clip.length) loopPointReached?.Invoke(this);
        }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text = "";

        public override string ToString() { return name + " \"" + text + "\""; }
    }
}

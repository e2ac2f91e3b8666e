// Stand-in for the Unity engine (Unity itself cannot run here): sprites, animators, sound and
// the UI. Nothing is drawn or played: they keep what a player would see or hear, and a sound
// writes a line.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Component
    {
        // The parameters as set, in the order first set, so that the host can show them.
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetTrigger(string name) { parameters[name] = "trigger"; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            Engine.Write("sound " + clip.name);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1f;
        public readonly RectTransform rectTransform = new RectTransform();
    }

    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Loads at the next frame (see Engine.Step).
        public static void LoadScene(string sceneName)
        {
            Engine.Load(sceneName);
        }
    }
}

// A stand-in for the Unity engine: audio, the animator, UI text and scene loading.
namespace UnityEngine
{
    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        float level = 1;
        public bool isPlaying { get; private set; }
        /// <summary>The clips PlayOneShot was asked for, for the host to print.</summary>
        public readonly List<AudioClip> oneShots = new List<AudioClip>();

        public float volume
        {
            get => level;
            set => level = Math.Clamp(value, 0f, 1f);
        }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);
    }

    public class Animator : Component
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer
    {
        public readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Builds the scene of a build index; the host sets it, as the scene files would be.</summary>
        public static Action<int> build;
        public static int current = -1;
        internal static int pending = -1;

        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        internal static void Build()
        {
            current = pending;
            pending = -1;
            build(current);
        }
    }
}

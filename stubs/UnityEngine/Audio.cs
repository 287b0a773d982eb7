// Stand-in for the game engine's audio: listeners, sources and clips. A clip played while the
// listener is not paused writes one line to standard output.
using System;

namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
        public static bool pause;
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            if (!AudioListener.pause)
                Console.WriteLine("play " + clip.name);
        }
    }

    public class AudioClip
    {
        public string name;
    }
}

namespace UnityEngine.Audio
{
}

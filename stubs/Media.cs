// Stand-in for Unity's sprites, animator and audio: they hold what the scripts set, and the speaker prints.
using System.Collections.Generic;

namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f);
        public Vector2 size;
    }

    public class Sprite : Object
    {
    }

    public class Animator : Component
    {
        private Dictionary<string, bool> bools;

        public void SetBool(string name, bool value)
        {
            (bools ??= new Dictionary<string, bool>())[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.GetValueOrDefault(name);
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;

        /// <summary>
        /// Prints the clip name instead of playing it, unlike Unity.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
            System.Console.WriteLine("sound: " + clip.name);
        }

        public void Play()
        {
            isPlaying = true;
        }

        public void Pause()
        {
            isPlaying = false;
        }
    }

    public class AudioClip : Object
    {
    }
}

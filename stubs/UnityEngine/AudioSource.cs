// Stand-in for Unity's AudioSource: no sound is heard; it plays for the clip's length, or on while looping.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        bool playing;
        double startedAt;

        public bool isPlaying
        {
            get { return playing && clip && (loop || Engine.now - startedAt < clip.length); }
        }

        public void Play()
        {
            playing = true;
            startedAt = Engine.now;
        }
    }
}

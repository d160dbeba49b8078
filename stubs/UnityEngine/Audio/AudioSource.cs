// Stand-in for UnityEngine.AudioSource (Unity 5 API): no sound. Each clip it plays while not muted is logged as
// "Play clip: <name>". A played clip counts as playing for its length (scaled by pitch, in real time, like audio),
// for ever if loop, until Stop; a source on an inactive object or disabled is not playing.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool loop;
        public float pitch = 1f;
        float m_Volume = 1f;
        bool m_Playing;
        float m_Time;

        public float volume { set { m_Volume = Mathf.Clamp01(value); } }
        public bool isPlaying { get { return m_Playing && isActiveAndEnabled; } }

        public void Play()
        {
            if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            m_Time = 0f;
            m_Playing = clip != null;
            Log(clip);
        }

        public void Stop() { m_Playing = false; }

        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null) { Debug.LogError("PlayOneShot was called with a null AudioClip."); return; }
            if (isActiveAndEnabled) Log(clip);
        }

        // Like Unity: a temporary "One shot audio" object that plays the clip and is destroyed after it.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
        {
            if (clip == null) return;
            GameObject go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.volume = volume;
            source.Play();
            Destroy(go, clip.length);
        }

        void Log(AudioClip played)
        {
            if (played != null && !mute) Debug.Log("Play clip: " + played.name);
        }

        internal override void OnCloned(Component original) { m_Playing = false; }

        internal override void EngineUpdate()
        {
            if (!m_Playing) return;
            m_Time += Time.unscaledDeltaTime * Mathf.Abs(pitch);
            if (!loop && (clip == null || m_Time >= clip.length)) m_Playing = false;
        }
    }
}

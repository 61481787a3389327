// Stand-in for the Unity engine: camera, canvas and sound components. Nothing is drawn or heard;
// an AudioSource keeps its state and stops when its clip's length has played.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour { }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool playOnAwake = true;
        private float time;
        private bool m_playing;
        private float m_delay;

        public bool isPlaying { get { return m_playing; } }

        public void Play() { Play(0); }

        // The delay is in samples at 44.1 kHz, as the engine counts it.
        public void Play(ulong delay)
        {
            m_playing = clip != null;
            m_delay = delay / 44100f;
            time = 0;
        }

        public void Stop() { m_playing = false; time = 0; }
        public void Pause() { m_playing = false; }

        internal override void EngineUpdate(float deltaTime)
        {
            if (!m_playing || !enabled) return;
            if (m_delay > 0) { m_delay -= deltaTime; return; }
            time += deltaTime;
            if (time >= clip.length)
            {
                if (loop) time -= clip.length;
                else Stop();
            }
        }
    }

    public static class RectTransformUtility
    {
        // Screen space is the canvas' reference size with its origin at the bottom left, and world
        // space is the canvas' space with its origin at the centre.
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return new Vector2(worldPoint.x + Screen.width / 2f, worldPoint.y + Screen.height / 2f);
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world = new Vector3(screenPoint.x - Screen.width / 2f, screenPoint.y - Screen.height / 2f, 0);
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
    }
}

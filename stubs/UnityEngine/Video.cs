// Stand-in for the Unity engine's video player (UnityEngine.Video): it keeps its state (clip or url,
// playing, frame, time) and raises its events as frames advance; nothing is decoded. A video from a
// url is taken to last two seconds at 30 frames a second.
using System;

namespace UnityEngine.Video
{
    public enum VideoSource { VideoClip = 0, Url = 1 }
    public enum VideoAudioOutputMode { None = 0, AudioSource = 1, Direct = 2 }

    public class VideoClip : Object
    {
        public ulong frameCount = 60;
        public double frameRate = 30;
        public double length { get { return frameCount / frameRate; } }
    }

    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);
        public delegate void FrameReadyEventHandler(VideoPlayer source, long frameIdx);

        public event EventHandler prepareCompleted;
        public event EventHandler loopPointReached;
        public event EventHandler started;
        public event ErrorEventHandler errorReceived;
        public event FrameReadyEventHandler frameReady;

        public VideoSource source;
        public string url;
        public VideoClip clip;
        public bool isLooping;
        public bool playOnAwake = true;
        public bool sendFrameReadyEvents;
        public VideoAudioOutputMode audioOutputMode;
        public ushort controlledAudioTrackCount { get; set; } = 1;
        public bool canSetTime { get { return true; } }
        public Texture texture { get { return isPrepared ? new Texture() : null; } }

        private bool m_prepared;
        private bool m_preparing;
        private bool m_playing;
        private double m_time;
        private string m_preparedFor;

        public bool isPrepared { get { return m_prepared && m_preparedFor == Current(); } }
        public bool isPlaying { get { return m_playing; } }

        public double frameRate { get { return clip != null && source == VideoSource.VideoClip ? clip.frameRate : 30; } }
        public ulong frameCount { get { return clip != null && source == VideoSource.VideoClip ? clip.frameCount : (Current() == null ? 0UL : 60UL); } }
        public double length { get { return frameCount / frameRate; } }

        public double time
        {
            get { return m_time; }
            set { m_time = Math.Max(0, value); }
        }

        public long frame
        {
            get { return (long)Math.Floor(m_time * frameRate); }
            set { m_time = value / frameRate; }
        }

        string Current()
        {
            if (source == VideoSource.Url) return string.IsNullOrEmpty(url) ? null : url;
            return clip == null ? null : "clip:" + clip.name;
        }

        /// <summary>
        /// Preparing finishes only on the player's next EngineUpdate while it is enabled, where
        /// Unity prepares in the background for as long as the source takes.
        /// </summary>
        public void Prepare()
        {
            if (isPrepared) return;
            m_prepared = false;
            m_preparing = true;
        }

        public void Play()
        {
            if (!isPrepared) Prepare();
            m_playing = true;
        }

        public void Pause() { m_playing = false; }

        public void Stop()
        {
            m_playing = false;
            m_prepared = false;
            m_preparing = false;
            m_time = 0;
        }

        /// <summary>
        /// Both do nothing in this stub; in Unity they send a track's audio to the given
        /// AudioSource and turn tracks on or off.
        /// </summary>
        public void SetTargetAudioSource(ushort trackIndex, AudioSource source) { }
        public void EnableAudioTrack(ushort trackIndex, bool enabled) { }

        internal override void EngineUpdate(float deltaTime)
        {
            if (!enabled) return;
            if (m_preparing)
            {
                m_preparing = false;
                if (Current() == null)
                {
                    m_playing = false;
                    errorReceived?.Invoke(this, "No video source");
                    return;
                }
                m_prepared = true;
                m_preparedFor = Current();
                prepareCompleted?.Invoke(this);
                if (m_playing) started?.Invoke(this);
                return;
            }
            if (!m_playing || !isPrepared) return;
            m_time += deltaTime;
            if (sendFrameReadyEvents) frameReady?.Invoke(this, frame);
            if (m_time >= length)
            {
                if (isLooping) m_time -= length;
                else { m_time = length; m_playing = false; }
                loopPointReached?.Invoke(this);
            }
        }
    }
}

/*
 * Plays a video from a URL through the VideoPlayer and AudioSource on the same GameObject,
 * optionally limited to a frame window. SetUrl, Play, Pause and Stop do nothing until Start has
 * assigned videoPlayer and wired its events. SetUrl stores the window and prepares the clip, and
 * PrepareComplete seeks to startFrame, but playback begins only when Play is called. FrameReady
 * pauses and calls pauseFun when endFrame is reached, while LoopPointReached and ErrorReceived
 * call endFun at the end of the clip or on an error.
 */
using UnityEngine;
using UnityEngine.Video;

public class test : MonoBehaviour
{
    public delegate void MyVideoPlayerFunction( long _frame );
    public MyVideoPlayerFunction pauseFun;
    public MyVideoPlayerFunction endFun;

    VideoPlayer videoPlayer;
    AudioSource audioSource;

    public long startFrame;
    public long endFrame;

    /// <summary>
    /// When set, the next ready frame jumps to three frames before endFrame, or three before the
    /// clip's frame count if no end is set.
    /// </summary>
    bool isFast;
    // Use this for initialization
    void Start()
    {
        videoPlayer = GetComponent<VideoPlayer>();
        audioSource = GetComponent<AudioSource>();

        videoPlayer.prepareCompleted += PrepareComplete;
        videoPlayer.frameReady += FrameReady;
        videoPlayer.loopPointReached += LoopPointReached;
        videoPlayer.errorReceived += ErrorReceived;

        // FrameReady fires only with this enabled, and the endFrame pause depends on it.
        videoPlayer.sendFrameReadyEvents = true;
        videoPlayer.playOnAwake = false;
        videoPlayer.audioOutputMode = VideoAudioOutputMode.AudioSource;
        videoPlayer.EnableAudioTrack(0, true);
        audioSource.playOnAwake = false;

    }
    void PrepareComplete( VideoPlayer _player )
    {
        Debug.Log("PrepareComplete");
        // A start frame of 0 or less, such as the -1 default from SetUrl, leaves playback at the
        // first frame.
        if (startFrame > 0)
        {
            videoPlayer.frame = startFrame;
        }
    }
    void FrameReady( VideoPlayer _player, long _frame )
    {
        Debug.Log("FrameReady : " + _frame);

        if (isFast)
        {
            isFast = false;
            if (endFrame > 0)
            {
                videoPlayer.frame = endFrame - 3;
            }
            else
            {
                videoPlayer.frame = (long)( videoPlayer.frameCount ) - 3;
            }
        }

        // Example: SetUrl(url, false, 100, 250) followed by Play starts at frame 100, pauses when
        // frame 250 is reported ready, and passes 250 to pauseFun.
        if (endFrame > 0)
        {
            if (endFrame == _frame)
            {
                isFast = false;
                Pause();
                if (pauseFun != null)
                {
                    pauseFun(_frame);
                }
            }
        }
    }
    void LoopPointReached( VideoPlayer _player )
    {
        Debug.Log("LoopPointReached");

        long frame = videoPlayer.frame;
        // With a window set, the clip ends in a pause and a pauseFun call when the frame equals
        // frameCount or is at or past endFrame. Without a window, the player stops unless it is
        // looping, and endFun(0) is called.
        if (endFrame > 0)
        {
            if (frame == (long)( videoPlayer.frameCount ))
            {
                isFast = false;
                Pause();
                if (pauseFun != null)
                {
                    pauseFun(videoPlayer.frame);
                }
            }
            else if (frame >= endFrame)
            {
                isFast = false;
                Pause();
                if (pauseFun != null)
                {
                    pauseFun(videoPlayer.frame);
                }
            }
        }
        else
        {
            if ((ulong)frame >= videoPlayer.frameCount)
            {
                isFast = false;
                if (!videoPlayer.isLooping)
                {
                    Stop();
                }
                if (endFun != null)
                {
                    endFun(0);
                }
            }
        }
    }

    public void ErrorReceived( VideoPlayer _player, string _msg )
    {
        Debug.Log("ErrorReceived : " + _msg);

        if (endFun != null)
        {
            endFun(0);
        }
    }
    public void Play()
    {
        if (videoPlayer != null)
        {
            videoPlayer.Play();
        }
    }
    public void Pause()
    {
        if (videoPlayer != null)
        {
            videoPlayer.Pause();
        }
    }
    public void Stop()
    {
        if (videoPlayer != null)
        {
            videoPlayer.Stop();
        }
    }
    public void SetUrl( string _url, bool _isLoop, long _startFrame = -1, long _endFrame = -1 )
    {
        if (videoPlayer != null && videoPlayer.source == VideoSource.Url && !string.IsNullOrEmpty(_url))
        {
            videoPlayer.isLooping = _isLoop;
            videoPlayer.url = _url;
            videoPlayer.SetTargetAudioSource(0, audioSource);
            videoPlayer.controlledAudioTrackCount = 1;

            this.startFrame = _startFrame;
            this.endFrame = _endFrame;
            videoPlayer.Prepare();
        }
    }
    public void Show()
    {
        gameObject.SetActive(true);
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }
    public bool IsSameUrl( string _url )
    {

        // True only for a URL-mode player whose current non-empty url equals _url exactly.
        if (videoPlayer != null && videoPlayer.source == VideoSource.Url && !string.IsNullOrEmpty(videoPlayer.url) && videoPlayer.url == _url)
        {
            return true;
        }
        return false;
    }
}

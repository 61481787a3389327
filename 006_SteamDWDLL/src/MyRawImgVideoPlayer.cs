/*
 * Plays a clip or a URL through a VideoPlayer and an AudioSource that Init adds to this object,
 * and copies each playing frame's texture onto a RawImage. Init must run first, because it chooses
 * clip or URL mode and hooks the player's events. SetVideoClip, SetUrlFrame and SetUrlTime then
 * store the start and end positions and call Prepare. PrepareComplete seeks to the stored position
 * and reports through prepareFun, and FrameReady carries out a pending Fast jump and pauses at
 * endFrame through pauseFun. The end of the video reaches endFun either from loopPointReached or,
 * after SetIsUpdateCheckEnd(true), from polling in Update; only one of the two paths is active at
 * a time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class MyRawImgVideoPlayer : MonoBehaviour
{
    /// <summary>
    /// 准备播放视频时调用的函数
    /// </summary>
    public MyVideoPlayerFunction prepareFun = null;

    /// <summary>
    /// 暂停播放时调用的函数
    /// </summary>
    public MyVideoPlayerFunction pauseFun = null;

    /// <summary>
    /// 已经播放结束时调用的函数
    /// </summary>
    public MyVideoPlayerFunction endFun = null;

    /// <summary>
    /// 播放视频的画布
    /// </summary>
    public RawImage videoImg = null;


    /// <summary>
    /// 视频播放组件
    /// </summary>
    private VideoPlayer videoPlayer = null;

    /// <summary>
    /// 音频播放组件
    /// </summary>
    private AudioSource audioSource = null;

    /// <summary>
    /// 视频开始的帧数
    /// </summary>
    private long startFrame = 0;

    /// <summary>
    /// 视频结束的帧数
    /// </summary>
    private long endFrame = 0;

    /// <summary>
    /// 视频开始的时间
    /// </summary>
    private double startTime = 0;

    /// <summary>
    /// 是否快进播放
    /// </summary>
    private bool isFast = false;

    /// <summary>
    /// 是否手动检测视频的结束
    /// </summary>
    private bool isUpdateCheckEnd = false;

    /// <summary>
    /// 本次结束是否已经回调过
    /// </summary>
    private bool isEndReported = false;

    /// <summary>
    /// 误差的值
    /// </summary>
    private const float OFFSET_OVER_TIME = 0.1f;

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="_videoSource"></param>
    public void Init(VideoSource _videoSource)
    {
        //获取或添加组件
        videoPlayer = this.gameObject.AddComponent<VideoPlayer>();
        // AddComponent runs on every Init call, so calling Init again adds another VideoPlayer and
        // AudioSource and points the fields at the new ones.
        audioSource = this.gameObject.AddComponent<AudioSource>();

        //设置资源模式
        audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
        // The source mode decides which setters work later: SetVideoClip acts only in VideoClip
        // mode, and SetUrlFrame and SetUrlTime act only in Url mode.
        videoPlayer.source = _videoSource;

        //事件与回调
        videoPlayer.errorReceived += Error;
        videoPlayer.prepareCompleted += PrepareComplete;
        // FrameReady fires only because sendFrameReadyEvents is set to true below; it drives both
        // the Fast jump and the endFrame pause.
        videoPlayer.frameReady += FrameReady;
        videoPlayer.loopPointReached += LoopPointReached;

        //参数设置
        videoPlayer.sendFrameReadyEvents = true;
        videoPlayer.playOnAwake = false;
        // Audio is routed through the AudioSource so its volume follows the music volume read in
        // Init and again in Play; each setter binds track 0 to it.
        videoPlayer.audioOutputMode = VideoAudioOutputMode.AudioSource;
        videoPlayer.EnableAudioTrack(0, true);
        audioSource.playOnAwake = false;
    }

    private void Update()
    {
        //更新画布
        if (videoPlayer != null && videoPlayer.isPlaying && videoImg != null)
        {
           // The texture is copied only while playing, so a paused or stopped player leaves the
           // last copied frame on the RawImage.
           videoImg.texture = videoPlayer.texture;
        }

        //检测结束
        if (videoPlayer != null && videoPlayer.isPlaying && isUpdateCheckEnd)
        {
            // This is the duration in seconds; for example, 300 frames at 30 fps give 10.0 s, so
            // the end counts as reached once time is at least 9.9 s.
            double times = (double)videoPlayer.frameCount / (double)videoPlayer.frameRate;
            if ((times - videoPlayer.time) <= OFFSET_OVER_TIME)
            {
                // A looping clip keeps playing, and endFun runs once each time the end window is
                // reached.
                if (!isEndReported)
                {
                    isEndReported = true;
                    isFast = false;
                    if (!videoPlayer.isLooping) 
                    { Stop(); }
                    if (endFun != null)
                    { endFun(0); }
                }
            }
            else
            {
                // When playback time drops back below the window, the flag clears and the next
                // arrival at the end reports again.
                isEndReported = false;
            }
        }
    }

    /// <summary>
    /// 错误
    /// </summary>
    /// <param name="_player"></param>
    /// <param name="_error"></param>
    private void Error(VideoPlayer _player, string _error)
    {
        if (videoPlayer != null)
        {
            Debug.Log("Video Error : " + videoPlayer.url);
            Debug.Log("Video Error : " + _error);
        }
    }

    /// <summary>
    /// 视频准备完毕
    /// </summary>
    /// <param name="_player"></param>
    private void PrepareComplete(VideoPlayer _player)
    {
        // A positive startTime wins over startFrame, and a value of 0 or below means no seek, so
        // the player then stays at its prepared position.
        if (startTime > 0)
        {
            videoPlayer.time = startTime;
        }
        else if (startFrame > 0)
        {
            videoPlayer.frame = startFrame;
        }

        // prepareFun receives the frame after any seek has been applied.
        if (prepareFun != null)
        { prepareFun(videoPlayer.frame); }
    }

    /// <summary>
    /// 视频画面准备完毕
    /// </summary>
    /// <param name="_player"></param>
    /// <param name="_frame"></param>
    private void FrameReady(VideoPlayer _player, long _frame)
    {
        // Fast only raises the flag, and the jump happens on the next ready frame: with endFrame
        // 120 it seeks to 117, otherwise to frameCount - 3, for example 297 for 300 frames.
        if (isFast)
        {
            isFast = false;
            if (endFrame > 0)
            {
                videoPlayer.frame = endFrame - 3;
            }
            else
            {
                videoPlayer.frame = (long)videoPlayer.frameCount - 3;
            }
        }
        // The <= test pauses on the first ready frame at or past endFrame, so a frame that is
        // skipped still stops playback; -1 or 0 turns this off.
        if ((endFrame > 0) && (endFrame <= _frame))
        {
            isFast = false;
            Pause();
            if (pauseFun != null)
            {
                pauseFun(_frame);
            }
        }
    }

    /// <summary>
    /// 循环点达到的时候
    /// </summary>
    /// <param name="_player"></param>
    private void LoopPointReached(VideoPlayer _player)
    {
        // When an endFrame is set, reaching the clip's end is reported as a pause through pauseFun
        // rather than through endFun.
        long frame = _player.frame;
        if (endFrame > 0)
        {
            // frameCount is unsigned, so the frame is cast before comparing.
            if ((ulong)frame >= _player.frameCount)
            {
                isFast = false;
                Pause();
                if (pauseFun != null)
                {
                    pauseFun(_player.frame);
                }
            }
            else if (frame >= endFrame)
            {
                isFast = false;
                Pause();
                if (pauseFun != null)
                {
                    pauseFun(_player.frame);
                }
            }
        }
        else
        {
            // Without an endFrame, a non-looping video is stopped and endFun gets 0, the same as
            // on the Update polling path.
            if ((ulong)frame >= _player.frameCount)
            {
                isFast = false;
                if (!_player.isLooping)
                { Stop(); }
                if (endFun != null)
                { endFun(0); }
            }
        }
    }

    /// <summary>
    /// 留出可见
    /// </summary>
    public void Show() { this.gameObject.SetActive(true); }

    /// <summary>
    /// 设置不可见
    /// </summary>
    public void Hide() { this.gameObject.SetActive(false); }

    /// <summary>
    /// 设置播放的视频
    /// </summary>
    /// <param name="_clip"></param>
    public void SetVideoClip(VideoClip _clip, bool _isLoop, long _startFrame = -1, long _endFrame = -1)
    { 
        // The call is ignored in Url mode or for a null clip, and the previous clip and positions
        // then stay in place.
        if ((videoPlayer != null) && (videoPlayer.source == VideoSource.VideoClip) && (_clip != null))
        {
            videoPlayer.isLooping = _isLoop;
            videoPlayer.clip = _clip;
            videoPlayer.SetTargetAudioSource(0, audioSource);

            // Setting startTime to -1 makes PrepareComplete use the new startFrame.
            startTime = -1;
            startFrame = _startFrame;
            endFrame = _endFrame;
            videoPlayer.Prepare();
        }
    }

    /// <summary>
    /// 设置播放视频的路径
    /// </summary>
    /// <param name="_url"></param>
    public void SetUrlFrame(string _url, bool _isLoop = true, long _startFrame = -1, long _endFrame = -1)
    {
        if ((videoPlayer != null) && (videoPlayer.source == VideoSource.Url) && !string.IsNullOrEmpty(_url))
        {
            // startTime is reset here, so a time left from an earlier SetUrlTime does not
            // take priority over _startFrame.
            startTime = -1;
            startFrame = _startFrame;
            endFrame = _endFrame;
            videoPlayer.isLooping = _isLoop;
            videoPlayer.url = _url;
            videoPlayer.SetTargetAudioSource(0, audioSource);
            // One audio track is routed to the AudioSource; SetVideoClip does not set this count.
            videoPlayer.controlledAudioTrackCount = 1;
            videoPlayer.Prepare();
        }
    }

    /// <summary>
    /// 设置播放视频的路径
    /// </summary>
    /// <param name="_url"></param>
    public void SetUrlTime(string _url, bool _isLoop = true, double _startTime = -1, long _endFrame = -1)
    {
        if ((videoPlayer != null) && (videoPlayer.source == VideoSource.Url) && !string.IsNullOrEmpty(_url))
        {
            // startFrame is left unchanged here, and PrepareComplete uses it only when _startTime
            // is 0 or below.
            startTime = _startTime;
            endFrame = _endFrame;
            videoPlayer.isLooping = _isLoop;
            videoPlayer.url = _url;
            videoPlayer.SetTargetAudioSource(0, audioSource);
            videoPlayer.controlledAudioTrackCount = 1;
            videoPlayer.Prepare();
        }
    }

    /// <summary>
    /// 设置视频开始的帧数
    /// </summary>
    /// <param name="_startFrame"></param>
    public void SetFrame(long _startFrame = -1, long _endFrame = -1)
    {
        startFrame = _startFrame;
        endFrame = _endFrame;
        // This seeks at once only if the player is already prepared; otherwise the stored values
        // wait for PrepareComplete, where a positive startTime still takes priority.
        if ((videoPlayer != null) && (startFrame > 0) && (videoPlayer.isPrepared))
        {
            videoPlayer.frame = _startFrame;
        }
    }

    /// <summary>
    /// 设置视频开始的时间
    /// </summary>
    /// <param name="_startTime"></param>
    public void SetTime(double _startTime, long _endFrame=-1)
    {
        endFrame = _endFrame;
        startTime = _startTime;
        // This seeks at once when the player allows setting the time, and the stored value is
        // applied again at the next PrepareComplete.
        if ((videoPlayer != null) && videoPlayer.canSetTime && (startTime > 0))
        {
            videoPlayer.time = _startTime;
        }
    }

    /// <summary>
    /// 播放视频
    /// </summary>
    public void Play()
    {
        if (videoPlayer != null)
        {
            // Volume is read again on each Play, so a change to the music volume since Init takes
            // effect.
            audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
            videoPlayer.Play();
        }
    }

    /// <summary>
    /// 暂停播放视频
    /// </summary>
    public void Pause()
    {
        if (videoPlayer != null)
        {
            videoPlayer.Pause();
        }
    }

    /// <summary>
    /// 停止播放视频
    /// </summary>
    public void Stop()
    {
        if (videoPlayer != null)
        {
            videoPlayer.Stop();
        }
    }

    /// <summary>
    /// 清除
    /// </summary>
    public void Clear()
    {
        // Callbacks are dropped before Stop, while the start and end positions and the end-check
        // mode are kept.
        prepareFun = null;
        pauseFun = null;
        endFun = null;
        isFast = false;

        Stop();
    }

    /// <summary>
    /// 快进
    /// </summary>
    public void Fast()
    {
        // Only the flag is set here; the seek happens in FrameReady, and a pause, a stop or an end
        // report clears the flag.
        isFast = true;
    }

    /// <summary>
    /// 检测是否视频的名字
    /// </summary>
    /// <param name="_name"></param>
    /// <returns></returns>
    public bool IsSameVideoClip(string _name)
    {
        // Returns false whenever the player is in Url mode, even if a name would match.
        if (videoPlayer != null && (videoPlayer.source == VideoSource.VideoClip) && (videoPlayer.clip != null) && (videoPlayer.clip.name == _name))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 检查是否相同视频的路径
    /// </summary>
    /// <param name="_url"></param>
    /// <returns></returns>
    public bool IsSameUrl(string _url)
    {
        if (videoPlayer != null && (videoPlayer.source == VideoSource.Url) && !string.IsNullOrEmpty(videoPlayer.url) && (videoPlayer.url == _url))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 设置是否手动检测视频的结束
    /// </summary>
    /// <param name="_isCheck"></param>
    public void SetIsUpdateCheckEnd(bool _isCheck)
    {
        // This acts only on a change of state, so repeated calls with the same value never
        // subscribe LoopPointReached twice. While polling is on, the event handler is removed so
        // the end is not reported by both paths.
        if (!isUpdateCheckEnd && _isCheck)
        {
            isUpdateCheckEnd = _isCheck;
            videoPlayer.loopPointReached -= LoopPointReached;
        }
        else if (isUpdateCheckEnd && !_isCheck)
        {
            isUpdateCheckEnd = _isCheck;
            videoPlayer.loopPointReached += LoopPointReached;
        }
    }
    /// <summary>
    /// 视频播放函数
    /// </summary>
    /// <param name="_frame"></param>
    public delegate void MyVideoPlayerFunction(long _frame);
}

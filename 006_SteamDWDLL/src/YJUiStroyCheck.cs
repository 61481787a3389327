/*
 * Collects the distinct resource names a story needs, split into video, audio and picture lists,
 * so they can be loaded before playback. Check clears the lists and then scans each entry: video
 * goes to the video list; bgm, voice and audio share the audio list; bg and every face name go to
 * the picture list. Null or empty names are skipped, and a name already in its list is not added
 * again. The getters return the lists themselves, so a later Check or Clear changes what a caller
 * holds.
 */
using static ConfigDefYJ;
using System.Collections.Generic;

public class YJUiStroyCheck
{
    //存放资源
    private List<string> videoList = new List<string>();
    /// <summary>
    /// Shared by bgm, voice and audio, so a name used by two of them is listed once.
    /// </summary>
    private List<string> audioList = new List<string>();
    private List<string> pictureList = new List<string>();

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {

    }
    /// <summary>
    /// 数据初始化
    /// </summary>
    public void Clear()
    {
        videoList.Clear();
        audioList.Clear();
        pictureList.Clear();
    }

    /// <summary>
    /// 资源核查
    /// </summary>
    /// <param name="_stroyData"></param>
    public void Check(YJStory[] _stroyData)
    {
        //数据初始化
        Clear();

        if (_stroyData != null)
        {
            for (int i = 0; i < _stroyData.Length; i++)
            {
                //video
                if (!string.IsNullOrEmpty(_stroyData[i].video) && !IsHaved(videoList, _stroyData[i].video))
                {
                    videoList.Add(_stroyData[i].video);
                }

                //bgm
                if (!string.IsNullOrEmpty(_stroyData[i].bgm) && !IsHaved(audioList, _stroyData[i].bgm))
                {
                    audioList.Add(_stroyData[i].bgm);
                }
                //voice
                if (!string.IsNullOrEmpty(_stroyData[i].voice) && !IsHaved(audioList, _stroyData[i].voice))
                {
                    audioList.Add(_stroyData[i].voice);
                }
                //audio
                if (!string.IsNullOrEmpty(_stroyData[i].audio) && !IsHaved(audioList, _stroyData[i].audio))
                {
                    audioList.Add(_stroyData[i].audio);
                }

                //bg
                if (!string.IsNullOrEmpty(_stroyData[i].bg) && !IsHaved(pictureList, _stroyData[i].bg))
                {
                    pictureList.Add(_stroyData[i].bg);
                }
                //face
                if (_stroyData[i].face != null && _stroyData[i].face.Count > 0)
                {
                    // face may be null or empty; each face's name is checked the same way as the
                    // other fields.
                    for (int ii = 0; ii < _stroyData[i].face.Count; ii++)
                    {
                        if (!string.IsNullOrEmpty(_stroyData[i].face[ii].name) && !IsHaved(pictureList, _stroyData[i].face[ii].name))
                        {
                            pictureList.Add(_stroyData[i].face[ii].name);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 是否有资源
    /// </summary>
    /// <param name="_resList"></param>
    /// <param name="_name"></param>
    /// <returns></returns>
    private bool IsHaved(List<string> _resList, string _name)
    {
        for (int i = 0; i < _resList.Count; i++)
        {
            // String == compares ordinally, so names that differ only in case count as different.
            if (_resList[i] == _name)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获取视频列表
    /// </summary>
    /// <returns></returns>
    public List<string> GetVideoList()
    {
        return videoList;
    }
    /// <summary>
    /// 获取音频列表
    /// </summary>
    /// <returns></returns>
    public List<string> GetAudioList()
    {
        return audioList;
    }
    /// <summary>
    /// 获取图片列表
    /// </summary>
    /// <returns></returns>
    public List<string> GetPictureList()
    {
        return pictureList;
    }

    /// <summary>
    /// 获取资源列表
    /// </summary>
    /// <returns></returns>
    public List<string> GetResList()
    {
        // Builds a new list in video, audio, picture order; a name present in two categories
        // appears twice.
        List<string> resList = new List<string>();
        if (videoList != null && videoList.Count > 0)
        {
            for (int i = 0; i < videoList.Count; i++)
            {
                resList.Add(videoList[i]);
            }
        }
        if (audioList != null && audioList.Count > 0)
        {
            for (int i = 0; i < audioList.Count; i++)
            {
                resList.Add(audioList[i]);
            }
        }
        if (pictureList != null && pictureList.Count > 0)
        {
            for (int i = 0; i < pictureList.Count; i++)
            {
                resList.Add(pictureList[i]);
            }
        }
        return resList;
    }
}

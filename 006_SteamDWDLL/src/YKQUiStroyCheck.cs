/*
 * Collects the resource names that a story's rows refer to, grouped for the loader: video names;
 * audio names from the bgm, voice and audio fields; and picture names from the background and
 * every face entry. CheckResList rebuilds all three lists from scratch. It skips null or empty
 * names and keeps only the first copy of each name within a list, in row order. The getters return
 * the stored lists themselves, so a later CheckResList changes what a caller already holding a
 * list sees.
 */
using System.Collections.Generic;
using UnityEngine;

/**
 * 剧情检测，帮助快速获取需要资源的路径
 */
public class YKQUiStroyCheck
{
    // 视频列表
    private List<string> videoList = new List<string>();
    
    // 语音包列表
    private List<string> audioList = new List<string>();
    
    // 图片列表
    private List<string> pictureList = new List<string>();
    
    /// <summary>
    /// Nothing to set up, because the lists are created along with the object.
    /// </summary>
    public void Init()
    {
    }
    
    public void CheckResList (ConfigDefYKQ.YKQStory[] _stroyDataList)
    {
        // Clearing first means a null input gives three empty lists instead of the previous
        // story's names.
        videoList.Clear();
        audioList.Clear();
        pictureList.Clear();
        
        if(_stroyDataList != null)
        {
            for(int i = 0 ; i < _stroyDataList.Length ; i++)
            {
                if(!string.IsNullOrEmpty(_stroyDataList[i].video))
                {
                    if(!this.IsHaved(videoList, _stroyDataList[i].video))
                    {
                        videoList.Add(_stroyDataList[i].video);
                    }
                }
                
                // The bgm, voice and audio fields share one list, so a name used as both bgm and
                // voice appears once.
                if(!string.IsNullOrEmpty(_stroyDataList[i].bgm))
                {
                    if(!this.IsHaved(audioList, _stroyDataList[i].bgm))
                    {
                        audioList.Add(_stroyDataList[i].bgm);
                    }
                }
                
                if(!string.IsNullOrEmpty(_stroyDataList[i].voice))
                {
                    if(!this.IsHaved(audioList, _stroyDataList[i].voice))
                    {
                        audioList.Add(_stroyDataList[i].voice);
                    }
                }
                
                if(!string.IsNullOrEmpty(_stroyDataList[i].audio))
                {
                    if(!this.IsHaved(audioList, _stroyDataList[i].audio))
                    {
                        audioList.Add(_stroyDataList[i].audio);
                    }
                }
                
                if(!string.IsNullOrEmpty(_stroyDataList[i].bg))
                {
                    if(!this.IsHaved(pictureList, _stroyDataList[i].bg))
                    {
                        pictureList.Add(_stroyDataList[i].bg);
                    }
                }

                // A row may carry several face entries; a null or empty face list adds nothing.
                if (_stroyDataList[i].face != null && _stroyDataList[i].face.Count > 0) 
                {
                    for (int f = 0 ; f < _stroyDataList[i].face.Count ; f++) 
                    {
                        if (!string.IsNullOrEmpty (_stroyDataList[i].face[f].name)) 
                        {
                            if (!this.IsHaved (pictureList, _stroyDataList[i].face[f].name)) 
                            {
                                pictureList.Add (_stroyDataList[i].face[f].name);
                            }
                        }
                    }
                }
            }
        }
    }
    
    // 1 = 有相同路径的资源， 0 = 没有相同路径的资源
    private bool IsHaved (List<string> _resList , string _name)
    {
        // Linear scan using == string equality, so names that differ only in case count as
        // different.
        for(int i = 0 ; i< _resList.Count ; i++)
        {
            if(_resList[i] == _name)
            {
                return true;
            }
        }
        
        return false;
    }
    
    // 获取 视频列表
    public List<string> GetVideoList () 
    {
        return videoList;
    }
    
    // 获取 语音包列表
    public List<string> GetAudioList () 
    {
        return audioList;
    }
    
    // 获取 图片列表
    public List<string> GetPictureList () 
    {
        return pictureList;
    }
    
    // 资源列表
    public List<string> GetResList () 
    {
        // Builds a new list with videos first, then audio, then pictures. Duplicates are removed
        // only within each group, so a name used as both a video and a picture appears twice here.
        List<string> resList = new List<string>();
        
        if(videoList != null && videoList.Count > 0)
        {
            for(int i = 0 ; i < videoList.Count ; i++)
            {
                resList.Add(videoList[i]);
            }
        }
        
        if(audioList != null && audioList.Count > 0)
        {
            for(int i = 0 ; i < audioList.Count ; i++)
            {
                resList.Add(audioList[i]);
            }
        }
        
        if(pictureList != null && pictureList.Count > 0)
        {
            for(int i = 0 ; i < pictureList.Count ; i++)
            {
                resList.Add(pictureList[i]);
            }
        }
        
        return resList;
    }
}

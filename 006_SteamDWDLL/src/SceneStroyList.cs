using UnityEngine;

/// <summary>
/// Init, Destroy and Run are empty, so this component has no behaviour yet.
/// </summary>
public class SceneStroyList : MonoBehaviour
{
    public SceneStroyList()
    {

    }

    public void Init()
    {

    }

    public void Destroy()
    {

    }

    public void Run(float _time)
    {

    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// Tests that share the client's statics (MyGirl's managers) run one at a time.
[CollectionDefinition("client", DisableParallelization = true)]
public class ClientCollection { }

// Joins the client as the engine does: the object the first scene holds, frames run by the host hook.
static class Client
{
    public static ResourcesLab Start()
    {
        EngineHost.Reset();
        NetService.SocketError = string.Empty;
        GameObject root = new GameObject("MyGirl");
        ResourcesLab lab = root.AddComponent<ResourcesLab>();
        root.AddComponent<MyGirl>();
        MyGirl.logTools.logUrl = "http://127.0.0.1:9/log";
        lab.canvasRoot = new GameObject("Canvas");
        lab.tipObj = Blank<SceneTipPage>();
        return lab;
    }

    public static void Until(Func<bool> condition, float seconds = 10f)
    {
        Assert.True(EngineHost.RunUntil(condition, seconds), "timed out");
    }

    // The build's channel logs in through the partner SDK, whose answers come back through SDKMgr;
    // a login with one game opens its start scene, with more the story list.
    public static void SDKLogin()
    {
        Until(() => MyGirl.dataMgr.net.IsConnect());
        MyGirl.sdkMgr.SDKInitCallBack("");
        MyGirl.sdkMgr.LoginCallBack("jq-user,jq-token");
        Until(() => MyGirl.sceneMgr.stroyList != null || MyGirl.sceneMgr.startAndLoading != null);
    }

    public static string TipText()
    {
        SceneTipPage page = MyGirl.resourcesMgr.lab.canvasRoot.GetComponentInChildren<SceneTipPage>();
        return page == null ? null : page.tipText.text;
    }

    // A blank stand-in for a scene prefab: the component with each of its component and object fields
    // filled by a blank child, and its lists empty, as the editor would have set them.
    public static GameObject Blank<T>() where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        Fill(go, typeof(T), new Dictionary<Type, Component>(), 0);
        return go;
    }

    static Component Fill(GameObject go, Type type, Dictionary<Type, Component> made, int depth)
    {
        Component c = go.AddComponent(type);
        made[type] = c;
        foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.GetValue(c) != null || f.IsInitOnly) continue;
            Type t = f.FieldType;
            if (t == typeof(string)) f.SetValue(c, "");
            else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
            else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
            else if (t == typeof(GameObject)) f.SetValue(c, Child(go, f.Name));
            else if (t == typeof(Transform) || t == typeof(RectTransform)) f.SetValue(c, Child(go, f.Name).transform);
            else if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && depth < 8)
            {
                if (t.Assembly == typeof(MyGirl).Assembly && made.TryGetValue(t, out Component existing)) f.SetValue(c, existing);
                else f.SetValue(c, Fill(Child(go, f.Name), t, made, depth + 1));
            }
        }
        return c;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }
}

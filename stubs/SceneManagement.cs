// Engine stand-in: UnityEngine.SceneManagement.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static Dictionary<string, Action> m_scenes = new();

    /// <summary>
    /// Drops all but kept objects, builds the scene, then calls Awake and Start on the new ones.
    /// </summary>
    public static void LoadScene(string sceneName)
    {
        GameObject.m_all.RemoveAll(gameObject => !gameObject.m_keep);
        int first = GameObject.m_all.Count;
        m_scenes[sceneName]();
        List<GameObject> added = GameObject.m_all.Skip(first).ToList();
        added.ForEach(gameObject => gameObject.SendMessage("Awake"));
        added.ForEach(gameObject => gameObject.SendMessage("Start"));
    }
}

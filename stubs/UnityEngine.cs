// A stand-in for the Unity engine, with only the members called. The art is missing, so a sprite
// is a blank placeholder; with no renderer or browser, lines drawn and pages opened are text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool m_keep;

    public static void DontDestroyOnLoad(Object target)
    {
        target.m_keep = true;
    }

    /// <summary>
    /// Removes at once and casts to GameObject, so a component throws; Unity defers destruction to
    /// the frame's end and accepts components.
    /// </summary>
    public static void Destroy(Object target)
    {
        GameObject.m_all.Remove((GameObject)target);
    }
}

public class GameObject : Object
{
    public static List<GameObject> m_all = new();
    internal List<Component> m_components = new();

    public GameObject(string name)
    {
        this.name = name;
        m_all.Add(this);
    }

    public Transform transform { get; } = new Transform();
    public bool activeSelf { get; private set; } = true;

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        m_components.Add(component);
        return component;
    }

    /// <summary>
    /// Only sets the flag; Unity also calls OnEnable or OnDisable on its scripts.
    /// </summary>
    public void SetActive(bool value)
    {
        activeSelf = value;
    }

    public void SendMessage(string methodName)
    {
        foreach (Component component in m_components)
        {
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform
    {
        get { return gameObject.transform; }
    }

    public T GetComponent<T>()
    {
        return gameObject.m_components.OfType<T>().FirstOrDefault();
    }
}

public class MonoBehaviour : Component
{
    public bool enabled = true;
}

public class Transform
{
    public Vector3 position;
}

public struct Vector3
{
    public float x, y, z;

    public override string ToString()
    {
        return "(" + x + ", " + y + ", " + z + ")";
    }
}

public class Sprite : Object
{
}

public enum Color
{
    blue,
    green
}

public static class Gizmos
{
    public static Color color;

    public static void DrawLine(Vector3 from, Vector3 to)
    {
        Console.WriteLine(color + " line " + from + " to " + to);
    }
}

public static class Application
{
    public static void OpenURL(string url)
    {
        Console.WriteLine("open " + url);
    }
}

public static class Random
{
    public static int Range(int min, int maxExcluded)
    {
        return System.Random.Shared.Next(min, maxExcluded);
    }
}

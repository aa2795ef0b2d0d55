// A plain stand-in for the Unity engine, not the engine: only the members that src/ and example/ call,
// so the scripts build and run without it. Nothing here renders, animates or plays sound.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class Range : Attribute { public Range(float min, float max) { } }

    public class GameObject
    {
        private readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject() { transform = AddComponent<Transform>(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.Find(component => component is T) as T;

        // Calls the named method, public or not, on each component that has it, as the engine calls Start and Update.
        public void SendMessage(string methodName)
        {
            foreach (Component component in components)
            {
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public class Transform : Component { public Vector3 localScale = new Vector3(1, 1, 1); }

    public class Animator : Component
    {
        public string state; // the state it was last told to play
        public void Play(string stateName) { state = stateName; }
    }

    public class AudioClip { public string name; }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public enum KeyCode { A, D, S, Space }

    public static class Input
    {
        private static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = held;

        // For the host: the keys held in the frame about to run.
        public static void SetKeys(params KeyCode[] keys) { heldBefore = held; held = new HashSet<KeyCode>(keys); }
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && heldBefore.Contains(key);
    }

    public static class Time { public static float time; } // the host advances it each frame
}

// Stand-in for the Unity engine, which is not part of this project: only what the client's
// scripts call and what a host needs to drive them. There is no renderer; each GUI draw call
// writes one line to the console with what it draws and its rect on the screen.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        public GameObject gameObject;
    }

    public class GameObject
    {
        public string name;
        private readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        public GameObject(string name) { this.name = name; }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Run(component, "Awake");
            return component;
        }

        /// <summary>Runs the named method, private or not, on every component.</summary>
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour component in components)
                Run(component, methodName);
        }

        private static void Run(MonoBehaviour component, string methodName)
        {
            MethodInfo method = component.GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        public override string ToString() { return name; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height)
        {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }

        public bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }

        public override string ToString() { return $"({x}, {y}, {width}, {height})"; }
    }

    /// <summary>Blank placeholder for art the engine would load.</summary>
    public class Texture { }

    public class GUIStyle
    {
        public string name;
    }

    /// <summary>Blank placeholder: every style name gives a style of that name.</summary>
    public class GUISkin
    {
        public GUIStyle GetStyle(string styleName) { return new GUIStyle { name = styleName }; }
    }

    public enum ScaleMode { ScaleToFit }

    public static class Screen
    {
        public static int width = 1024;
        public static int height = 768;
        public static bool lockCursor;
    }

    public enum EventType { MouseUp }

    /// <summary>The host's input for the current frame; null when nothing happened.</summary>
    public class Event
    {
        public static Event current;
        public EventType type;
        public Vector2 mousePosition;
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        /// <summary>The key that the host pressed for this frame.</summary>
        public static KeyCode keyDown;

        public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == keyDown; }
    }

    public static class GUI
    {
        public static bool enabled = true;
        public static GUISkin skin;
        public static int depth;
        private static readonly Stack<Vector2> groups = new Stack<Vector2>();

        private static Rect OnScreen(Rect position)
        {
            foreach (Vector2 origin in groups)
            {
                position.x += origin.x;
                position.y += origin.y;
            }
            return position;
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
        {
            Console.WriteLine($"GUI.DrawTexture {OnScreen(position)}" + (image == null ? " (no texture)" : ""));
        }

        public static void BeginGroup(Rect position) { groups.Push(new Vector2(position.x, position.y)); }

        public static void EndGroup() { groups.Pop(); }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Console.WriteLine($"GUI.Label {style.name} \"{text}\" {OnScreen(position)}");
        }

        /// <summary>True when GUI is enabled and the host's mouse-up falls inside the button.</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Rect screenRect = OnScreen(position);
            Console.WriteLine($"GUI.Button {style.name} \"{text}\" {screenRect}");
            Event e = Event.current;
            return enabled && e != null && e.type == EventType.MouseUp && screenRect.Contains(e.mousePosition);
        }
    }

    public static class Application
    {
        /// <summary>The game runs as a built player, never in the editor.</summary>
        public static bool isEditor { get { return false; } }

        /// <summary>There is no web page to call, so the call is written to the console.</summary>
        public static void ExternalCall(string functionName, params object[] args)
        {
            Console.WriteLine($"Application.ExternalCall {functionName}({string.Join(", ", args)})");
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}

// A stand-in for the Unity engine: the immediate-mode GUI and the UI controls, drawn as text on the console.
using System;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class GUI
    {
        public static Color color;

        public static string TextArea(Rect position, string text)
        {
            Engine.texts.Add(text);
            return text;
        }
    }

    public sealed class GUILayoutOption
    {
    }

    // No layout: only the button labels are kept, for the console to show and click.
    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect)
        {
        }

        public static void EndArea()
        {
        }

        public static void BeginHorizontal()
        {
        }

        public static void EndHorizontal()
        {
        }

        public static void BeginVertical()
        {
        }

        public static void EndVertical()
        {
        }

        public static void FlexibleSpace()
        {
        }

        public static GUILayoutOption Width(float width) => new GUILayoutOption();

        public static bool Button(string text, params GUILayoutOption[] options)
        {
            Engine.buttons.Add(text);
            if (Engine.pendingButton != text) return false;
            Engine.pendingButton = null;
            return true;
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action listeners;

        public void AddListener(Action call) => listeners += call;

        public void Invoke() => listeners?.Invoke();
    }

    public class UnityEvent<T0>
    {
        Action<T0> listeners;

        public void AddListener(Action<T0> call) => listeners += call;

        public void Invoke(T0 arg) => listeners?.Invoke(arg);
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : MonoBehaviour
    {
        /// <summary>
        /// Setting isOn here only stores the value, unlike Unity, whose Toggle.isOn setter also
        /// invokes onValueChanged when the value changes.
        /// </summary>
        public bool isOn;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
    }
}

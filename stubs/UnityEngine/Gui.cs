// Stand-in for the Unity engine's immediate-mode GUI, Application and Debug: labels and text fields print their
// text, one line each; the focused text field returns what was typed.
using System;
using System.IO;

namespace UnityEngine
{
    public static class GUI
    {
        private static string nextControlName;
        private static string focusedControl = "";

        /// <summary>What was typed into the focused text field, or null.</summary>
        public static string TypedText { get; set; }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Console.WriteLine(text);
        }

        public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
        {
            // Only the field whose SetNextControlName matches the focused name takes TypedText,
            // cut to maxLength. Unity's TextField edits its text from keyboard events instead.
            if (nextControlName == focusedControl && TypedText != null)
                text = TypedText.Length > maxLength ? TypedText.Substring(0, maxLength) : TypedText;
            nextControlName = null;
            Console.WriteLine(text);
            return text;
        }

        public static void SetNextControlName(string name)
        {
            nextControlName = name;
        }

        public static string GetNameOfFocusedControl()
        {
            return focusedControl;
        }

        public static void FocusControl(string name)
        {
            focusedControl = name ?? "";
        }
    }

    public class GUIStyle
    {
        public GUIStyle() { normal = new GUIStyleState(); }

        public GUIStyle(GUIStyle other)
        {
            alignment = other.alignment;
            font = other.font;
            fontSize = other.fontSize;
            normal = new GUIStyleState { textColor = other.normal.textColor };
            wordWrap = other.wordWrap;
            clipping = other.clipping;
        }

        public TextAnchor alignment { get; set; }
        public Font font { get; set; }
        public int fontSize { get; set; }
        public GUIStyleState normal { get; set; }
        public bool wordWrap { get; set; }
        public TextClipping clipping { get; set; }
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public enum TextAnchor { UpperLeft, MiddleLeft, MiddleCenter }

    public enum TextClipping { Overflow, Clip }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
        public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
    }

    public static class Application
    {
        /// <summary>Set by Quit(): the player ends after the current frame.</summary>
        public static bool quitRequested;

        /// <summary>The player is built as Throwback.exe, so its data folder is Throwback_Data in the game folder.</summary>
        public static string dataPath { get { return Directory.GetCurrentDirectory() + "/Throwback_Data"; } }

        public static void Quit()
        {
            quitRequested = true;
        }

        /// <summary>Stands in for the browser.</summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public static class Debug
    {
        public static void LogException(Exception exception, Object context)
        {
            // Prints only the exception's type and message to standard error. Unity's
            // Debug.LogException logs the whole exception, stack trace included, to the console.
            Console.Error.WriteLine(exception.GetType().Name + ": " + exception.Message);
        }
    }
}

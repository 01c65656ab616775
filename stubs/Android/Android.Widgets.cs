// Stands in for Android.Widget, Android.Views and Android.Media of Mono.Android: toasts, the
// activity's window and the sound player, each event printed on the device screen.
using System;
using System.Linq;
using System.Reflection;
using Android.Content;

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class Toast : Java.Lang.Object
    {
        string text;

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast { text = text };
        }

        public void Show()
        {
            Console.WriteLine("[toast] " + text);
        }
    }

    public class TextView : Android.Views.View
    {
    }
}

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
    }

    [Flags]
    public enum WindowManagerFlags
    {
        Fullscreen = 0x400,
    }

    public class Window : Java.Lang.Object
    {
        // The screen is text: full screen or not looks the same.
        public void AddFlags(WindowManagerFlags flags)
        {
        }
    }
}

namespace Android.Media
{
    public class MediaPlayer : Java.Lang.Object
    {
        string name;

        // The raw resource's name is the Resource.Raw constant holding its id.
        public static MediaPlayer Create(Context context, int resid)
        {
            var field = Android.Runtime.LoadedTypes.All
                .Where(t => t.Name == "Raw" && t.DeclaringType?.Name == "Resource")
                .SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static))
                .FirstOrDefault(f => f.IsLiteral && f.GetRawConstantValue() is int id && id == resid);
            return new MediaPlayer { name = field?.Name ?? resid.ToString() };
        }

        public void Start()
        {
            Console.WriteLine("[sound] " + name);
        }

        public void Release()
        {
        }
    }
}

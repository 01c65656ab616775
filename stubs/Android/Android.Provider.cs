// Stands in for Android.Provider, Android.Telephony and Android.Runtime of Mono.Android: the
// phone's stable id, the telephony manager and the generated-code hooks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Content;

namespace Android.Provider
{
    public class Settings
    {
        public class Secure
        {
            public const string AndroidId = "android_id";

            // The ANDROID_ID setting, else an id made on first use and kept in the phone's data folder.
            public static string GetString(ContentResolver resolver, string name)
            {
                if (name != AndroidId)
                    return null;
                var id = Environment.GetEnvironmentVariable("ANDROID_ID");
                if (!string.IsNullOrEmpty(id))
                    return id;
                var file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "android_id");
                lock (AndroidId)
                {
                    if (!File.Exists(file))
                        File.WriteAllText(file, Guid.NewGuid().ToString("N").Substring(0, 16));
                    return File.ReadAllText(file).Trim();
                }
            }
        }
    }
}

namespace Android.Telephony
{
    public class TelephonyManager : Java.Lang.Object
    {
        public string DeviceId => Provider.Settings.Secure.GetString(null, Provider.Settings.Secure.AndroidId);
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        // The ids are fixed at build time here: nothing to update.
        public static void UpdateIdValues()
        {
        }
    }

    // The types of the loaded assemblies (the app's services and resource ids are found there).
    static class LoadedTypes
    {
        public static IEnumerable<Type> All => AppDomain.CurrentDomain.GetAssemblies().SelectMany(a =>
        {
            try
            {
                return a.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        });
    }
}

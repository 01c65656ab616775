// Stands in for Android.Content and Android.Content.PM of Mono.Android: the one context of the
// phone (system services, started activities, bound services), intents and the package manager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Android.App;
using Android.Nfc;
using Android.OS;

namespace Android.Content
{
    public abstract partial class Context : Java.Lang.Object
    {
        public const string VibratorService = "vibrator";
        public const string NfcService = "nfc";
        public const string AlarmService = "alarm";
        public const string ActivityService = "activity";
        public const string LocationService = "location";

        static readonly AlarmManager alarmManager = new AlarmManager();
        static readonly NfcManager nfcManager = new NfcManager();
        static readonly ActivityManager activityManager = new ActivityManager();

        public Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case AlarmService: return alarmManager;
                case NfcService: return nfcManager;
                case VibratorService: return new Vibrator();
                case ActivityService: return activityManager;
                case LocationService: return new Android.Locations.LocationManager();
                case "phone": return new Android.Telephony.TelephonyManager();
                default: return null;
            }
        }

        public void StartActivity(Intent intent)
        {
            // Unlike Android, which launches the activity the intent names, this stub only prints
            // the intent to the console.
            Console.WriteLine("[activity] " + intent);
        }

        // Creates the service (or takes the running one), then hands its binder to the connection.
        public bool BindService(Intent service, IServiceConnection conn, Bind flags)
        {
            var instance = Service.ForIntent(service);
            if (instance == null)
                return false;
            // The connection is notified at once, inside this call, whereas Android binds
            // asynchronously and calls OnServiceConnected later on the main thread; the flags are
            // ignored here.
            conn.OnServiceConnected(new ComponentName(this, instance.GetType()), instance.OnBind(service));
            return true;
        }

        public ContentResolver ContentResolver { get; } = new ContentResolver();

        public PM.PackageManager PackageManager { get; } = new PM.PackageManager();

        public string PackageName => Manifest.Root.GetAttribute("package");
    }

    // The app's AndroidManifest.xml, copied next to the program by the build.
    static class Manifest
    {
        static XmlElement root;

        public static XmlElement Root
        {
            get
            {
                if (root == null)
                {
                    var doc = new XmlDocument();
                    doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AndroidManifest.xml"));
                    root = doc.DocumentElement;
                }
                return root;
            }
        }
    }

    public partial class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string CategoryHome = "android.intent.category.HOME";

        readonly Dictionary<string, Java.Lang.Object> extras = new Dictionary<string, Java.Lang.Object>();
        readonly List<string> categories = new List<string>();
        ActivityFlags flags;
        string package;

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        public string Action { get; }

        // The class named by an explicit intent.
        internal Type ComponentType { get; }

        // The intent's data URI (tel:…, geo:…), for intents that carry one.
        internal string DataString { get; set; }

        public Intent SetPackage(string packageName)
        {
            package = packageName;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            this.flags |= flags;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            this.flags = flags;
            return this;
        }

        public Intent AddCategory(string category)
        {
            categories.Add(category);
            return this;
        }

        public Intent PutExtra(string name, Java.Lang.Object value)
        {
            extras[name] = value;
            return this;
        }

        public Java.Lang.Object GetParcelableExtra(string name)
        {
            extras.TryGetValue(name, out var value);
            return value;
        }

        // What the device screen prints for a started activity: "call tel:…" for a call, else the
        // action, data, categories, package and class that are set.
        public override string ToString()
        {
            if (DataString != null && DataString.StartsWith("tel:"))
                return "call " + DataString;
            var parts = new List<string> { Action, DataString };
            parts.AddRange(categories);
            parts.Add(package);
            parts.Add(ComponentType?.FullName);
            parts.RemoveAll(p => p == null);
            return string.Join(" ", parts);
        }
    }

    public class IntentFilter : Java.Lang.Object
    {
        /// <summary>
        /// The action argument is dropped in this stub; Android's IntentFilter keeps it for
        /// matching.
        /// </summary>
        public IntentFilter(string action)
        {
        }
    }

    public interface IServiceConnection
    {
        void OnServiceConnected(ComponentName name, IBinder service);
        void OnServiceDisconnected(ComponentName name);
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(Context pkg, Type cls)
        {
        }
    }

    public class ContentResolver : Java.Lang.Object
    {
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000,
        SingleTop = 0x20000000,
    }

    [Flags]
    public enum Bind
    {
        AutoCreate = 1,
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400,
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    public class PackageManager : Java.Lang.Object
    {
        // The one installed app is this one: its version comes from its manifest.
        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            // Package name and flags are ignored; Android throws NameNotFoundException for a
            // package that is not installed.
            return new PackageInfo { VersionCode = int.Parse(Manifest.Root.GetAttribute("versionCode", "http://schemas.android.com/apk/res/android")) };
        }

        public Intent GetLaunchIntentForPackage(string packageName)
        {
            // Always an intent here, while Android returns null for a package with no launchable
            // activity.
            return new Intent(Intent.ActionMain).SetPackage(packageName);
        }
    }

    public class PackageInfo : Java.Lang.Object
    {
        public int VersionCode { get; set; }
    }
}

// Stands in for Android.App of Mono.Android: the application context, the activity lifecycle
// (with public Perform* entry points for the start program), services, pending intents and the
// alarm manager that runs the background service.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
    }

    public class Application : Context
    {
        // The phone's one application context (Forms.Context hands back the same object).
        internal static readonly Application Instance = new Application();

        Application()
        {
        }

        public static Android.Content.Context Context => Instance;
    }

    public class Activity : Context
    {
        public Application Application => Application.Instance;

        public Window Window { get; } = new Window();

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);

        public void PerformResume() => OnResume();

        public void PerformPause() => OnPause();

        public void PerformNewIntent(Intent intent) => OnNewIntent(intent);
    }

    public abstract class Service : Context
    {
        static readonly Dictionary<Type, Service> running = new Dictionary<Type, Service>();

        public virtual IBinder OnBind(Intent intent)
        {
            return null;
        }

        // The running service the intent names (its class, or the [Service] class whose
        // [IntentFilter] has the intent's action), created on first use; null when none matches.
        internal static Service ForIntent(Intent intent)
        {
            var type = intent.ComponentType ?? LoadedTypes.All
                .FirstOrDefault(t => t.IsDefined(typeof(ServiceAttribute), false)
                    && t.GetCustomAttributes<IntentFilterAttribute>(false).Any(f => f.Actions.Contains(intent.Action)));
            if (type == null)
                return null;
            lock (running)
            {
                if (!running.TryGetValue(type, out var service))
                    running[type] = service = (Service)Activator.CreateInstance(type);
                return service;
            }
        }

        internal virtual void Start(Intent intent)
        {
        }
    }

    public abstract class IntentService : Service
    {
        readonly BlockingCollection<Intent> queue = new BlockingCollection<Intent>();
        Thread worker;

        protected abstract void OnHandleIntent(Intent intent);

        // Queues the intent for the service's one worker thread, which handles one at a time.
        internal override void Start(Intent intent)
        {
            lock (queue)
            {
                if (worker == null)
                {
                    worker = new Thread(() =>
                    {
                        foreach (var i in queue.GetConsumingEnumerable())
                            OnHandleIntent(i);
                    }) { IsBackground = true, Name = GetType().Name };
                    worker.Start();
                }
            }
            queue.Add(intent);
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 0x8000000,
        NoCreate = 0x20000000,
    }

    public class PendingIntent : Java.Lang.Object
    {
        static readonly HashSet<string> services = new HashSet<string>();

        PendingIntent(Intent intent)
        {
            Intent = intent;
        }

        internal Intent Intent { get; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            return new PendingIntent(intent);
        }

        // With NoCreate only a lookup: null unless one for the same request and intent was made.
        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            var key = requestCode + " " + intent;
            lock (services)
            {
                if ((flags & PendingIntentFlags.NoCreate) != 0 && !services.Contains(key))
                    return null;
                services.Add(key);
            }
            return new PendingIntent(intent);
        }
    }

    public enum AlarmType
    {
        Rtc = 1,
    }

    public class AlarmManager : Java.Lang.Object
    {
        static readonly List<Timer> alarms = new List<Timer>();

        // Fires at once when the start time is past, then every interval (Android allows no less
        // than 60 s), starting the service that the pending intent names.
        public void SetRepeating(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation)
        {
            var delay = Math.Max(0, triggerAtMillis - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
            var interval = Math.Max(60000, intervalMillis);
            lock (alarms)
                alarms.Add(new Timer(_ => Service.ForIntent(operation.Intent)?.Start(operation.Intent), null, delay, interval));
        }
    }

    public class ActivityManager : Java.Lang.Object
    {
        // No other process runs on this phone: nothing to kill.
        public void KillBackgroundProcesses(string packageName)
        {
        }
    }
}

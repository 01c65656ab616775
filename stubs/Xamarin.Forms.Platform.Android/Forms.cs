// Stands in for Xamarin.Forms.Platform.Android (Forms.Init, Forms.Context, FormsApplicationActivity):
// Forms' platform services on one UI thread with a FIFO queue, timers, a ticker for animations.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        // The phone's one context, as the Android stand-in's Application.Context.
        public static global::Android.Content.Context Context => global::Android.App.Application.Context;

        /// <summary>
        /// Both arguments are ignored and the idiom is always Phone, whereas Xamarin.Forms on
        /// Android keeps the activity as Forms.Context and picks Phone or Tablet from the device.
        /// </summary>
        public static void Init(global::Android.Content.Context activity, global::Android.OS.Bundle bundle)
        {
            Device.SetIdiom(TargetIdiom.Phone);
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
        }
    }

    sealed class SystemResources : ISystemResourcesProvider
    {
        /// <summary>
        /// Returns an empty dictionary, whereas Xamarin.Forms on Android fills it with its system
        /// text styles.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    sealed class PlatformServices : IPlatformServices
    {
        static readonly HashSet<Timer> timers = new HashSet<Timer>();

        public bool IsInvokeRequired => !UiThread.Instance.IsCurrent;
        public string RuntimePlatform => Device.Android;
        /// <summary>
        /// Always Light here, whereas Xamarin.Forms on Android reads the device's night-mode
        /// setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public void BeginInvokeOnMainThread(Action action) => UiThread.Instance.Enqueue(action);
        public Ticker CreateTicker() => new UiTicker();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        public string GetMD5Hash(string input) => GetHash(input);
        public Color GetNamedColor(string name) => Color.Default;
        /// <summary>
        /// Every view measures 100 by 20 here, whatever the constraints, whereas Xamarin.Forms asks
        /// the native Android view to measure itself.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 20));
        /// <summary>
        /// Completes with a null stream instead of downloading the URI as Xamarin.Forms does.
        /// </summary>
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Task.FromResult<Stream>(null);
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        /// <summary>
        /// Prints the URI to the screen log instead of starting an Android view intent for it.
        /// </summary>
        public void OpenUriAction(Uri uri) => DeviceScreen.Print("[uri] " + uri.AbsoluteUri);
        public void QuitApplication() { }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: case NamedSize.Caption: return 12;
                case NamedSize.Medium: return 16;
                case NamedSize.Large: return 20;
                case NamedSize.Subtitle: return 18;
                case NamedSize.Header: return 22;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        // The callback runs on the UI thread, again after each interval while it returns true.
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            var ms = Math.Max(0, (long)interval.TotalMilliseconds);
            Timer timer = null;
            timer = new Timer(_ => UiThread.Instance.Enqueue(() =>
            {
                if (callback())
                    timer.Change(ms, Timeout.Infinite);
                else
                    lock (timers) { timers.Remove(timer); timer.Dispose(); }
            }), null, Timeout.Infinite, Timeout.Infinite);
            lock (timers) timers.Add(timer);
            timer.Change(ms, Timeout.Infinite);
        }
    }

    // Animation frames every 16 ms on the UI thread (not counted as activity when the screen waits to settle).
    sealed class UiTicker : Ticker
    {
        readonly Timer timer;

        public UiTicker()
        {
            timer = new Timer(_ => UiThread.Instance.Enqueue(() => SendSignals(-1), true));
        }

        protected override void EnableTimer() => timer.Change(16, 16);

        protected override void DisableTimer() => timer.Change(Timeout.Infinite, Timeout.Infinite);
    }

    // The one UI thread: runs queued actions in order; its SynchronizationContext posts to the same queue.
    sealed class UiThread : SynchronizationContext
    {
        internal static readonly UiThread Instance = new UiThread();
        readonly Queue<(Action action, bool quiet)> queue = new Queue<(Action, bool)>();
        readonly Thread thread;
        bool running;
        volatile bool exiting;
        DateTime lastBusy = DateTime.UtcNow;

        UiThread()
        {
            thread = new Thread(Loop) { IsBackground = true, Name = "UI" };
            thread.Start();
            // At exit Mono finalizes animations, whose finalizers post here: the queue then takes nothing
            // (its lock may belong to a suspended thread, which held the exit up for 40 s).
            AppDomain.CurrentDomain.ProcessExit += (s, e) => exiting = true;
        }

        internal bool IsCurrent => Thread.CurrentThread == thread;

        internal void Enqueue(Action action, bool quiet = false)
        {
            if (exiting)
                return;
            lock (queue)
            {
                queue.Enqueue((action, quiet));
                Monitor.Pulse(queue);
            }
        }

        public override void Post(SendOrPostCallback d, object state) => Enqueue(() => d(state));

        public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));

        public override SynchronizationContext CreateCopy() => this;

        void Loop()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                (Action action, bool quiet) item;
                lock (queue)
                {
                    while (queue.Count == 0)
                        Monitor.Wait(queue);
                    item = queue.Dequeue();
                    running = !item.quiet;
                }
                try
                {
                    item.action();
                }
                catch (Exception e)
                {
                    DeviceScreen.Crash(e);
                }
                lock (queue)
                {
                    if (running)
                        lastBusy = DateTime.UtcNow;
                    running = false;
                }
            }
        }

        // Runs the action on the UI thread and waits for it; its exception is rethrown here.
        internal void Invoke(Action action)
        {
            if (IsCurrent)
            {
                action();
                return;
            }
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                Enqueue(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            error?.Throw();
        }

        // Waits until neither the UI queue nor pool threads have had work for 150 ms (at most 5 s).
        internal void Settle()
        {
            var start = DateTime.UtcNow;
            while (DateTime.UtcNow - start < TimeSpan.FromSeconds(5))
            {
                Thread.Sleep(25);
                ThreadPool.GetMaxThreads(out int max, out _);
                ThreadPool.GetAvailableThreads(out int free, out _);
                lock (queue)
                {
                    if (running || free < max || queue.Any(i => !i.quiet))
                        lastBusy = DateTime.UtcNow;
                    else if (DateTime.UtcNow - lastBusy > TimeSpan.FromMilliseconds(150))
                        return;
                }
            }
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsApplicationActivity : global::Android.App.Activity
    {
        protected void LoadApplication(Application application) => DeviceScreen.Load(application);
    }
}

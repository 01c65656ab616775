/*
 * Hosts the Xamarin.Forms app on Android: OnCreate sets up NLog file logging, initialises the
 * popup, calendar, barcode and NFC libraries, binds to the BKGservice background service and
 * schedules it to run repeatedly through AlarmManager, then loads App. A nested connection class
 * stores the service binder in the activity and keeps isBound up to date. While the activity is in
 * the foreground, OnResume and OnPause switch NFC foreground dispatch on and off, and OnNewIntent
 * hands each delivered tag intent to the NfcForms instance. Permission results are passed on to
 * the ZXing and Xamarin.Essentials handlers.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Nfc;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Essentials = Xamarin.Essentials;
using Platform = ZXing.Net.Mobile.Forms.Android.Platform;
using NLog;
using System.IO;
using System.Net;
using System.Net.Security;


using NLog.Config;
using NLog.Targets;
using GestAIDMobile.Service;

namespace GestAIDMobile.Droid
{
    [Activity(Label = "GestAIDMobile", Icon="@drawable/icon", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsApplicationActivity
    {
        public static string TAG = "MainActivity";
        public static int REQUEST_CAMERA = 1;
        public static int REQUEST_PHONESTATE = 1;
        public static int REQUEST_LOCATIONCOARSE = 1;
        public static int REQUEST_LOCATIONFINE = 1;
        public NfcAdapter NFCdevice;
        public Poz1.NFCForms.Droid.NfcForms nfcForms;
        /// <summary>
        /// Set by GestaidServiceConnection once the service connects.
        /// </summary>
        private DemoServiceBinder binder;
        public bool isBound { get;  private set; }
        private GestaidServiceConnection gestaidserviceConnection;
        private Intent GestaidServiceIntent;
        private Android.Views.View mLayout; 

        /// <summary>
        /// The alarm counts as already set if the service PendingIntent that ScheduleUpdates makes
        /// exists; NoCreate makes this a lookup that returns null instead of creating one.
        /// </summary>
        private Boolean IsAlarmSet()
        {
            return (PendingIntent.GetService(this, 0, GestaidServiceIntent, PendingIntentFlags.NoCreate) != null);
        }

        /// <summary>
        /// Receives the callbacks for the BindService call in OnCreate and writes the outcome into
        /// the owning activity.
        /// </summary>
        private class GestaidServiceConnection : Java.Lang.Object, IServiceConnection
        {
            private MainActivity activity;
            public GestaidServiceConnection(MainActivity activity)
            {
                this.activity = activity;
            }

            public void OnServiceConnected(ComponentName name, IBinder service)
            {
                // Only a DemoServiceBinder is kept; any other binder leaves binder and isBound
                // unchanged.
                if (service is DemoServiceBinder) {
                    DemoServiceBinder serviceBinder = (DemoServiceBinder)service;
                    activity.binder = serviceBinder;
                    activity.isBound = true;
                }
            }

            public void OnServiceDisconnected(ComponentName name)
            {
                // Only isBound is cleared; binder still holds the last reference.
                activity.isBound = false;
            }

           
        }

        /// <summary>
        /// In this nested version, ShowToast vibrates for 500 ms before it shows the toast.
        /// </summary>
        public class XMethods : IMethods
        {
            public void ShowToast(string toastString)
            {
                Vibration(500);
                Toast.MakeText(Application.Context, toastString, ToastLength.Short).Show();
            }

            public void Vibration(int milliseconds = 500)
            {
                using (var v = (Vibrator)Application.Context.GetSystemService(Context.VibratorService))
                {
                    // HasVibrator is only available from API level 11, so older devices vibrate
                    // without the check.
                    if ((int)Android.OS.Build.VERSION.SdkInt >= 11)
                    {
                        if (!v.HasVibrator)
                        {
                            Console.WriteLine("Android device does not have vibrator.");
                            return;
                        }
                    }

                    // Zero or negative durations fall back to 500 ms, so Vibration(0) vibrates for
                    // 500 ms.
                    if (milliseconds <= 0)
                    {
                        milliseconds = 500;
                    }

                    // Java exceptions from Vibrate are swallowed, so a caller such as ShowToast
                    // still goes on to show its toast.
                    try
                    {
                        v.Vibrate(milliseconds);
                    }
                    catch (Java.Lang.Exception)
                    {

                    }
                }

            }
        }
        public interface IMethods
        {
            void ShowToast(string toastString);
            void Vibration(int miliseconds);
        }

        protected override void OnCreate(Bundle bundle)
        {
          
            base.OnCreate(bundle);
            Window.AddFlags(WindowManagerFlags.Fullscreen);

            // Lancer le logging avec Nlog
            var config = new LoggingConfiguration();

             // The log file and its archives both live in the MyDocuments special folder.
             var externalLog = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);

            // Create File with Nlog

            var logfile = new FileTarget("logfile") { FileName = Path.Combine(externalLog, "logfile.txt") };
            logfile.ArchiveAboveSize = 10000000;    // create a file for every 10 Mo
            logfile.MaxArchiveFiles = 3;            // get 3 files and delete oldest if exceeds
            // The ${shortdate} layout renderer puts the date of rolling into each archive name.
            logfile.ArchiveFileName = Path.Combine(externalLog, "logfile.${shortdate}.txt");
            config.AddRule(LogLevel.Trace, LogLevel.Fatal, logfile, "*");

            // Assigning Configuration activates the rule before the first logger is fetched, so
            // the start-up message below already reaches logfile.txt.
            LogManager.Configuration = config;
            var log = LogManager.GetCurrentClassLogger();
            log.Info("Démarrage de l'application");

            Rg.Plugins.Popup.Popup.Init(this, bundle);
            // Forms has to be initialised here, before LoadApplication at the end of OnCreate.
            Xamarin.Forms.Forms.Init(this, bundle);

            XamForms.Controls.Droid.Calendar.Init();

            Platform.Init();
            ZXing.Mobile.MobileBarcodeScanner.Initialize(Application);
          
            // Initialisation du service
            GestaidServiceIntent = new Intent("com.GestAIDMobile.Droid.BKGservice");

            // The intent is limited to this package and is reused by BindService, IsAlarmSet and
            // ScheduleUpdates, so it must exist before those calls.
            GestaidServiceIntent.SetPackage("com.GestAIDMobile.Droid");
            gestaidserviceConnection = new GestaidServiceConnection(this);

            // Registering NfcForms first lets DependencyService.Get below return it; the as-cast
            // leaves nfcForms null if another implementation comes back.
            Xamarin.Forms.DependencyService.Register<Poz1.NFCForms.Abstract.INfcForms, Poz1.NFCForms.Droid.NfcForms>();

            NfcManager manager = (NfcManager)Android.App.Application.Context.GetSystemService(Context.NfcService);

            // DefaultAdapter is null on devices without NFC; OnResume checks for that before
            // enabling dispatch.
            NFCdevice = manager.DefaultAdapter;

            nfcForms = Xamarin.Forms.DependencyService.Get<Poz1.NFCForms.Abstract.INfcForms>() as Poz1.NFCForms.Droid.NfcForms;
            // AutoCreate starts the service if it is not running; the connection result arrives
            // later through GestaidServiceConnection, so isBound is still false when OnCreate
            // returns.
            BindService(GestaidServiceIntent, gestaidserviceConnection, Bind.AutoCreate);


            ScheduleUpdates();

            // The callback accepts a server certificate only when SslPolicyErrors is None.
            ServicePointManager.ServerCertificateValidationCallback +=
                (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;

            LoadApplication(new App());

            GC.KeepAlive(bundle);
        }

        /// <summary>
        /// Forwards permission results to ZXing's scanner and to Xamarin.Essentials so their
        /// pending permission requests can complete; any exception is dropped.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            try
            {
                ZXing.Net.Mobile.Android.PermissionsHandler.OnRequestPermissionsResult(requestCode, permissions, grantResults);
                
                Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);


            } catch (Exception e)
            {
               
            }
           
        }

        protected override void OnResume()
        {

            try
            {
                base.OnResume();

                //Use the new lower level EnableForegroundDispatch - for use inside an Activity
                if (NFCdevice != null)
                {
                    // SingleTop makes a scanned tag reach the running activity through OnNewIntent
                    // instead of starting a new instance.
                    var intent = new Intent(this, this.GetType()).AddFlags(ActivityFlags.SingleTop);

                    var filters = new[] { new IntentFilter(NfcAdapter.ActionTechDiscovered) };

                    // A tag must support every technology in an inner array and matches if any one
                    // array fits, so here either Ndef or MifareClassic is enough.
                    var techLists = new[] { new[] { Java.Lang.Class.FromType(typeof(Android.Nfc.Tech.Ndef)).Name }, new[] { Java.Lang.Class.FromType(typeof(Android.Nfc.Tech.MifareClassic)).Name } };
                    PendingIntent pendingIntent = PendingIntent.GetActivity(this, 0, intent, 0);
                    NFCdevice.EnableForegroundDispatch(this,
                        pendingIntent, filters, techLists);


                }
            } catch (Exception e)
            {
                
            }
    
        }

        protected override void OnPause() 
        {
           
            try
            {
                base.OnPause();

                // Dispatch is switched off as the activity leaves the foreground; if NFCdevice is
                // null, the resulting exception is caught below.
                NFCdevice.DisableForegroundDispatch(this);
            }
            catch (Exception e)
            {
                
            }
            
 
        }

        protected override void OnNewIntent(Intent intent)
        {
            try
            {
                base.OnNewIntent(intent);
                // Hands the tag intent to the NFC library, which reads the tag; nfcForms is the
                // instance fetched in OnCreate.
                nfcForms.OnNewIntent(this, intent);

            }
            catch (Exception e)
            {

            }
                
        }


        /// <summary>
        /// Schedules BKGservice to be started repeatedly by a wall-clock alarm, unless the matching
        /// PendingIntent already exists.
        /// </summary>
        private void ScheduleUpdates()
        {

            if (!IsAlarmSet())
            {

                var alarm = (AlarmManager)GetSystemService(Context.AlarmService);

                // Request code 0 and the same intent give the PendingIntent that IsAlarmSet looks
                // up, so a later launch finds this alarm.
                var alarmIntent = PendingIntent.GetService(this, 0, GestaidServiceIntent, PendingIntentFlags.UpdateCurrent);
                // The interval in minutes comes from the stored TelConfig; when there is none, the
                // default of 600000 ms (10 minutes) is used.
                TelConfig tc = MakeJob.Instance._bd.GetTelConfig(); 

                if (tc != null)
                {
                    if (tc.DelaiSynchro.ToString() != "")
                    {
                    // DelaiSynchro is taken as minutes: 15 gives a 15-minute TimeSpan whose
                    // TotalMilliseconds of 900000 is parsed back into the int 900000.
                    TimeSpan value = new TimeSpan(0, tc.DelaiSynchro, 0);

                         // With Rtc, a first trigger time of 0 is already in the past, so the
                         // first start is due at once and later starts follow at each interval.
                         alarm.SetRepeating(AlarmType.Rtc, 0,
                          Int32.Parse( value.TotalMilliseconds.ToString()), alarmIntent);
                         Toast.MakeText(Application.Context, "Service OK", ToastLength.Short).Show();

                    }
                    else
                    {
                        alarm.SetRepeating(AlarmType.Rtc, 0,
                     600000, alarmIntent);
                        Toast.MakeText(Application.Context, "Service OK", ToastLength.Short).Show();

                    }

                    
                }
                else
                {
                    alarm.SetRepeating(AlarmType.Rtc, 0,
                     600000, alarmIntent);
                    Toast.MakeText(Application.Context, "Service OK", ToastLength.Short).Show();
                }
            }
            else
            {
                // When the PendingIntent already exists, the alarm is left alone, so running
                // OnCreate again does not reschedule it.
                Console.WriteLine("alarm already set");
            }

        }
    }
}

// Stands in for Android starting the app: creates MainActivity, runs OnCreate and OnResume on the
// UI thread, gives the device screen the console, and on quit runs OnPause and ends the process.
using System;
using System.IO;
using System.Text;
using GestAIDMobile.Droid;
using Xamarin.Forms.Platform.Android;

static class Program
{
    static void Main()
    {
        var utf8 = new UTF8Encoding(false);
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput(), utf8) { AutoFlush = true });
        Console.SetIn(new StreamReader(Console.OpenStandardInput(), utf8));
        Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
        MainActivity activity = null;
        DeviceScreen.Invoke(() =>
        {
            activity = new MainActivity();
            activity.PerformCreate(null);
            activity.PerformResume();
        });
        DeviceScreen.Run(Console.In, Console.Out);
        DeviceScreen.Invoke(activity.PerformPause);
        Environment.Exit(0);
    }
}

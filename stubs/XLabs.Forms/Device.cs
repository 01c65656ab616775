// Stands in for XLabs.Platform's device services (package not served here): the battery level
// of this machine and the phone's id from the Android stand-in.
using System.IO;
using System.Linq;
using Android.Provider;

namespace XLabs.Platform.Device
{
    public class Battery
    {
        // Percentage from the machine's battery, 100 where it has none.
        public int Level
        {
            get
            {
                string fichier = Directory.Exists("/sys/class/power_supply")
                    ? Directory.GetFileSystemEntries("/sys/class/power_supply").Select(d => Path.Combine(d, "capacity")).FirstOrDefault(File.Exists)
                    : null;
                return fichier == null ? 100 : int.Parse(File.ReadAllText(fichier).Trim());
            }
        }
    }

    public interface IDevice
    {
        string Id { get; }
    }

    public class AndroidDevice : IDevice
    {
        public static IDevice CurrentDevice { get; } = new AndroidDevice();

        public string Id => Settings.Secure.GetString(Android.App.Application.Context.ContentResolver, Settings.Secure.AndroidId);
    }
}

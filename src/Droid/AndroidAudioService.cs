/*
 * Plays sound files bundled as Android raw resources, through one MediaPlayer shared by both
 * methods, and registers itself with the Xamarin.Forms DependencyService as the IAudio
 * implementation. Each call first releases the player from the previous call, then creates a new
 * player for the chosen resource and starts it. PlayMp3File picks the resource by an exact
 * file-name match. PlayWavFile ignores its argument.
 */
using Android.App;
using Android.Content;
using Android.Media;
using GestAIDMobile.Droid;
using System.IO;
using Xamarin.Forms;

[assembly: Dependency(typeof(AndroidAudioService))]
namespace GestAIDMobile.Droid
{
    public class AndroidAudioService : IAudio
    {
        private MediaPlayer _mediaPlayer;
        public bool PlayMp3File(string fileName)
        {
            // The release happens before the switch, so an unrecognised name still stops and frees
            // the previous sound.
            _mediaPlayer?.Release();
            switch (fileName)
            {
                case "notif.mp3":
                    // Each call releases the previous player before replacing it.
                    _mediaPlayer = Android.Media.MediaPlayer.Create(Android.App.Application.Context, Resource.Raw.notif);
                    _mediaPlayer.Start();
                    break;
                case "fininter.mp3":
                    _mediaPlayer = Android.Media.MediaPlayer.Create(Android.App.Application.Context, Resource.Raw.fininter);
                    _mediaPlayer.Start();
                    break;
                case "petitfininter.mp3":
                    _mediaPlayer = Android.Media.MediaPlayer.Create(Android.App.Application.Context, Resource.Raw.petitfininter);
                    _mediaPlayer.Start();
                    break;
                case "message.mp3":
                    _mediaPlayer = Android.Media.MediaPlayer.Create(Android.App.Application.Context, Resource.Raw.message);
                    _mediaPlayer.Start();
                    break;
                case "lezap.mp3":
                    _mediaPlayer = Android.Media.MediaPlayer.Create(Android.App.Application.Context, Resource.Raw.lezap);
                    _mediaPlayer.Start();
                    break;
                // An unmatched name, including different casing such as "Notif.mp3", creates no
                // player and plays nothing.
                default:
                    break;
            }
            // The result is true whether or not a sound was started, so callers cannot tell a
            // known name from an unknown one.
            return true;
        }

        public bool PlayWavFile(string fileName)
        {
            _mediaPlayer?.Release();
            // fileName is not read; every call plays the notif resource.
            _mediaPlayer = Android.Media.MediaPlayer.Create(Android.App.Application.Context, Resource.Raw.notif);
            _mediaPlayer.Start();
            return true;
        }
    }
}

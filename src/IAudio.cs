/*
 * Platform hook that plays an MP3 file by name, returning a bool.
 */
namespace GestAIDMobile
{
    public interface IAudio
    {
        bool PlayMp3File(string fileName);
    }
}

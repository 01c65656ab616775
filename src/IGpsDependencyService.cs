/*
 * Platform hook that reports whether the device's GPS is switched on.
 */
namespace GestAIDMobile
{
    public interface IGpsDependencyService
    {
        bool IsGpsTurnedOn();
    }
}

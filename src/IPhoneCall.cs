/*
 * Platform hook that places a phone call to a given number.
 */
namespace GestAIDMobile
{
    public interface IPhoneCall
    {
        void MakeQuickCall(string numero);
    }
}

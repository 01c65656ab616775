/*
 * Two native-page hooks; shared code calls StartAc to open the portal app.
 */
namespace GestAIDMobile
{
    public interface INativePages
    {
        void StartAc();
        void StartActivityInAndroid();
    }
}

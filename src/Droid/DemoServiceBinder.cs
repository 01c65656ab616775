/*
 * Binder that gives a bound client the BKGservice instance it was built with.
 */
using Android.OS;

namespace GestAIDMobile.Droid
{
    public class DemoServiceBinder : Binder
    {
      private BKGservice service;

        public DemoServiceBinder(BKGservice service)
        {
            this.service = service;
        }

        public BKGservice GetDemoService()
        {
            return service;
        }
    }
}

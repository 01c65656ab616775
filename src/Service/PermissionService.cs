/*
 * Wraps Xamarin.Essentials permission calls. CheckAndRequestPermissionAsync shows the system
 * prompt only when the permission is not yet granted, and CheckPermissionAsync never prompts. The
 * three bool helpers return true only for Granted, so Denied, Disabled, Restricted and Unknown all
 * give false. RequestPhoneIdPermission may prompt, while GetPhoneIdPermission only reads the
 * current status.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace GestAIDMobile.Service
{
    internal class PermissionService
    {
        public async Task<PermissionStatus> CheckAndRequestPermissionAsync<T>(T permission)
            where T : Xamarin.Essentials.Permissions.BasePermission
        {
            var status = await permission.CheckStatusAsync();
            if (status != PermissionStatus.Granted)
                status = await permission.RequestAsync();
            return status;
        }
        public async Task<PermissionStatus> CheckPermissionAsync<T>(T permission)
            where T : Xamarin.Essentials.Permissions.BasePermission
        {
            var status = await permission.CheckStatusAsync();
            return status;
        }

        public async Task<bool> GetLocationPermission()
        {
            if (await CheckAndRequestPermissionAsync(new Xamarin.Essentials.Permissions.LocationWhenInUse()) != PermissionStatus.Granted)
                return false;

            return true;
        }

        public async Task<bool> RequestPhoneIdPermission()
        {
            if (await CheckAndRequestPermissionAsync(new Xamarin.Essentials.Permissions.Phone()) != PermissionStatus.Granted)
                return false;

            return true;
        }

        public async Task<bool> GetPhoneIdPermission()
        {
            if (await CheckPermissionAsync(new Xamarin.Essentials.Permissions.Phone()) != PermissionStatus.Granted)
                return false;

            return true;
        }
    }
}

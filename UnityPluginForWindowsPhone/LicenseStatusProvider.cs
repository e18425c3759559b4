/*
 * Provides a static license status property that always returns false.
 */
namespace UnityPluginForWindowsPhone
{
    public class LicenseStatusProvider
    {
        public static bool GetStatusLicenseWP {
			get {
				return false;
			}
		}
    }
}

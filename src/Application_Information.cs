using Xamarin.Essentials;

namespace Solar
{
    /// <summary>
    /// Version names for the About and Updates pages. The minimum and target OS are the app's
    /// build figures; the current OS and the app version come from the device.
    /// </summary>
    public class Application_Information
    {
        public class Edition
        {
            public string FullName { get; }

            public Edition(string FullName)
            {
                this.FullName = FullName;
            }
        }

        public class Platform
        {
            public Edition Minimum { get; } = new Edition("Android 5.0 (API Level 21)");

            public Edition Target { get; } = new Edition("Android 11.0 (API Level 30)");

            public Edition Current { get; } = new Edition(DeviceInfo.Platform + " " + DeviceInfo.VersionString);
        }

        public Platform OS { get; } = new Platform();

        public Edition App { get; } = new Edition(AppInfo.VersionString);
    }
}

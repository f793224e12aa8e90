// Stand-in for the phone's app and device information: taken from the running program and machine.
using System;
using System.Reflection;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        public static string VersionString => Assembly.GetEntryAssembly()?.GetName().Version?.ToString() ?? "";

        public static void ShowSettingsUI()
        {
            Screen.Print("The system settings screen of the app is open.");
        }
    }

    public static class DeviceInfo
    {
        public static string Platform => Environment.OSVersion.Platform.ToString();

        public static string VersionString => Environment.OSVersion.Version.ToString();
    }
}

// Stand-in for the phone's browser: it prints the address it was asked to open.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task<bool> TryOpenAsync(Uri Address)
        {
            Screen.Print("Browser opened " + Address);
            return Task.FromResult(true);
        }
    }
}

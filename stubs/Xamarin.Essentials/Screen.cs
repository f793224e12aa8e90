// Stand-in for the phone's own apps (mail, browser, settings): what they would show is printed,
// each line marked [device] so that it stands apart from the app's screen.
using System;

namespace Xamarin.Essentials
{
    internal static class Screen
    {
        public static void Print(string Text)
        {
            foreach (string Line in Text.Split('\n'))
                Console.WriteLine("[device] " + Line);
        }
    }
}

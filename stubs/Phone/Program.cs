// Stand-in for the phone: starts the app and reads commands from standard input, one per line,
// until the end of input or quit.
using System;
using System.IO;

namespace Phone
{
    public static class Program
    {
        public static int Main()
        {
            TextWriter Screen = Console.Out;
            using Phone_Device Device = new Phone_Device();
            try
            {
                Screen.Write(Device.Show());
                string Line;
                while ((Line = Console.ReadLine()) != null && Line.Trim() != "quit")
                {
                    if (Line.Trim() == "") continue;
                    // Commands piped in from a file are echoed, so that the output reads in order.
                    if (Console.IsInputRedirected) Screen.WriteLine("> " + Line.Trim());
                    Screen.Write(Device.Send(Line));
                }
                return 0;
            }
            catch (InvalidOperationException Error)
            {
                Screen.WriteLine("[device] " + Error.Message);
                return 1;
            }
        }
    }
}

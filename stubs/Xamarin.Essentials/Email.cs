// Stand-in for the phone's mail app: it prints the draft it was handed.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Unlike the Xamarin.Essentials call, which opens the device's mail composer, ComposeAsync
    /// here only prints the draft and completes at once.
    /// </summary>
    public class EmailMessage
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        public List<string> To { get; set; }
    }

    public class FeatureNotSupportedException : NotSupportedException { }

    public static class Email
    {
        public static Task ComposeAsync(EmailMessage Message)
        {
            Screen.Print("Mail draft to " + string.Join(", ", Message.To) + "\nSubject: " + Message.Subject + "\n" + Message.Body);
            return Task.CompletedTask;
        }
    }
}

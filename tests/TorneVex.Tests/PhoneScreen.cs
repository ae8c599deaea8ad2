using System;
using System.IO;
using System.Linq;
using TorneVex.Host;
using Xunit;

// The app's state (Application.Current, Globals, the console) is shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorneVex.Tests
{
    /// <summary>
    /// Starts the app on the phone stand-in and keeps what it prints: Shown holds the output of the
    /// last step (the screen, and any sound or alert lines before it).
    /// </summary>
    class PhoneScreen
    {
        readonly StringWriter output = new StringWriter();
        readonly Phone phone;

        public string Shown { get; private set; }

        public PhoneScreen()
        {
            Console.SetOut(output);
            phone = Phone.Start();
            Shown = Take();
        }

        public string Do(string command)
        {
            phone.Do(command);
            return Shown = Take();
        }

        /// <summary>
        /// How many visible elements of a screen show element, such as "Image pokal.png".
        /// </summary>
        public static int Count(string screen, string element)
        {
            return screen.Split('\n').Count(line => line.Contains(" " + element + " @"));
        }

        string Take()
        {
            var text = output.ToString();
            output.GetStringBuilder().Clear();
            return text;
        }
    }
}

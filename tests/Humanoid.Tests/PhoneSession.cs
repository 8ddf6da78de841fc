/*
 * Test helper that runs commands on a new terminal host writing to a StringWriter. It clears the
 * buffer before each command so only the last command's lines remain. It can also run a call under
 * fr-FR and restore the previous culture afterwards.
 */
using System;
using System.Globalization;
using System.IO;
using Humanoid.Host;

namespace Humanoid.Tests
{
    /// <summary>starts the app in the terminal host, as a user does, and gives the lines that the last command printed</summary>
    public static class PhoneSession
    {
        public static string[] Run(params string[] commands)
        {
            var output = new StringWriter();
            var phone = new Phone(output);
            phone.Start();
            foreach (string command in commands)
            {
                output.GetStringBuilder().Clear();
                phone.Command(command);
            }
            // Empty lines are dropped, so index 0 is the first printed line.
            return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        public static T InFrench<T>(Func<T> run)
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                return run();
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}

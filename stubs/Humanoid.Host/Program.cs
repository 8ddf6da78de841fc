// Terminal host standing in for the phone: one command a line on standard input, the page on top after each.
using System;

namespace Humanoid.Host
{
    public static class Program
    {
        public static void Main()
        {
            var phone = new Phone(Console.Out);
            phone.Start();
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                phone.Command(line);
            }
        }
    }
}

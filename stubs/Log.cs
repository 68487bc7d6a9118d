// Stand-in for the Tizen platform: its log, written to standard output.
using System;

namespace Tizen
{
    public static class Log
    {
        public static void Info(string tag, string message)
        {
            Console.WriteLine($"I/{tag}: {message}");
        }

        public static void Error(string tag, string message)
        {
            Console.WriteLine($"E/{tag}: {message}");
        }
    }
}

using System;
using System.IO;
using System.Text;

namespace sfvip_player.Helpers
{
    public static class Log
    {
        private static readonly string LogPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt");

        /// <summary>
        /// Appends a timestamped line to the log file beside the program.
        /// </summary>
        public static void Write(string text)
        {
            byte[] line = Encoding.UTF8.GetBytes($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {text}{Environment.NewLine}");
            using FileStream stream = LogPath.OpenAppend();
            stream.Write(line, 0, line.Length);
        }
    }
}

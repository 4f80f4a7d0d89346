using System;

namespace Obsalin
{
    public class Log
    {
        public string Message { get; set; }
        public string Type { get; set; }
        public DateTime Time { get; set; }

        public Log(string message, string type, DateTime time)
        {
            Message = message;
            Type = type;
            Time = time;
        }
    }
}

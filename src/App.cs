using System;
using System.Collections.Generic;

namespace Obsalin
{
    public static class App
    {
        private static readonly Dictionary<Tuple<int, string>, string> ListKode = new Dictionary<Tuple<int, string>, string>();

        public static void IsiListKode(int toolId, int type, string name, string value)
        {
            ListKode[Tuple.Create(toolId, name)] = value;
        }

        public static string ProsesCode(int toolId, string name)
        {
            string value;
            return ListKode.TryGetValue(Tuple.Create(toolId, name), out value) ? value : "";
        }
    }
}

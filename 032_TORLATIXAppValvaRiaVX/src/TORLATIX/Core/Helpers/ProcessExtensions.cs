using System;
using System.Diagnostics;
using System.IO;

namespace TORLATIX.Core.Helpers
{
    public static class ProcessExtensions
    {
        /// <summary>
        /// The id of the process that started <paramref name="process"/>, read from the system's
        /// process table (/proc/&lt;id&gt;/stat); 0 when it cannot be read (the process ended, or
        /// the system has no such table).
        /// </summary>
        public static int GetParentProcessId(this Process process)
        {
            try
            {
                string stat = File.ReadAllText($"/proc/{process.Id}/stat");
                // "pid (name) state ppid ...": the name may hold spaces, so the fields are read after its ')'.
                string[] fields = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ');
                return int.TryParse(fields[1], out int parentId) ? parentId : 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}

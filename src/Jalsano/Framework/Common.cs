using System;
using System.IO;
using System.Reflection;

namespace Jalsano.Framework
{
    public static class Common
    {
        /// <summary>The number a text holds, 0 when it holds none.</summary>
        public static int ConvertToInt(string value)
        {
            int number;
            // Null, empty, non-numeric or out-of-range text all give 0, so a caller cannot tell a
            // failed parse from a real 0.
            return int.TryParse(value, out number) ? number : 0;
        }
    }

    public static class VersionInfo
    {
        /// <summary>The application's version and the day it was built, as "20.1.0 (10-Dec-2026)".</summary>
        public static string VersionWithDate
        {
            get
            {
                Assembly assembly = typeof(VersionInfo).Assembly;
                // ToString(3) keeps major, minor and build. The date is the assembly file's last
                // write time on disk, so copying the file can change it.
                return assembly.GetName().Version.ToString(3) + " (" + File.GetLastWriteTime(assembly.Location).ToString("dd-MMM-yyyy") + ")";
            }
        }
    }
}

/*
 * Reads each setting from an environment variable at every call, so the next call sees a changed
 * value; an unset variable gives "" or, for the database, a local connection string.
 */
using System;

namespace Common.Resources.Common
{
    /// <summary>
    /// Settings read from the environment.
    /// </summary>
    public static class settingMgr
    {
        public static bool getDebugMode()
        {
            // Only the exact text "1" turns debug on.
            return Environment.GetEnvironmentVariable("COMMON_DEBUG") == "1";
        }

        public static string getHTTPPath()
        {
            return Environment.GetEnvironmentVariable("COMMON_HTTP_PATH") ?? "";
        }

        public static string getHTTPPathForCSV()
        {
            return Environment.GetEnvironmentVariable("COMMON_HTTP_PATH_CSV") ?? "";
        }

        public static string getDBConnectionString()
        {
            return Environment.GetEnvironmentVariable("COMMON_DB") ?? "Server=localhost;Database=common;User ID=common;Password=common";
        }
    }
}

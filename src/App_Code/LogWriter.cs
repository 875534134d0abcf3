/*
 * Appends timestamped lines to App_Data/app.log under the application root, and the static lock
 * keeps concurrent writers in this process from interleaving.
 */
using System;
using System.IO;
using System.Web;

public class LogWriter
{
    private static readonly object fileLock = new object();

    public static void WriteLog(string msg)
    {
        lock (fileLock)
        {
            File.AppendAllText(Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data/app.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg + Environment.NewLine);
        }
    }
}

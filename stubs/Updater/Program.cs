// Stand-in for the client's updater program Updatedemo.exe, which the sources start but do not hold
// (FormLogin after the server settings change, AutoUpdate's silent update, UpdateForm after a download).
// It waits for the client to end, then, unless started with "communication" (restart only), copies the
// downloaded files of UpdateTemp/ and SilentTemp/ over the program folder, and starts the client again.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Updatedemo
{
    internal static class Program
    {
        private const string ClientExe = "Alnonex.Framework.Client.exe";

        private static void Main(string[] args)
        {
            // the client starts it as StartupPath + "\\Updatedemo.exe": take the folder with "\" as a separator too
            string dir = Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', Path.DirectorySeparatorChar)) + Path.DirectorySeparatorChar;
            WaitForClientExit(Path.Combine(dir, ClientExe), 30000);
            if (args.Length == 0 || args[0] != "communication")
            {
                CopyOver(Path.Combine(dir, "UpdateTemp"), dir);
                CopyOver(Path.Combine(dir, "SilentTemp"), dir);
            }
            Process.Start(new ProcessStartInfo(Path.Combine(dir, ClientExe)) { UseShellExecute = false, WorkingDirectory = dir });
        }

        /// <summary>The client is gone once its exe can be opened for writing (or after the timeout).</summary>
        private static void WaitForClientExit(string clientPath, int timeoutMs)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            Thread.Sleep(1000);
            while (File.Exists(clientPath) && DateTime.Now < end)
            {
                try
                {
                    using (new FileStream(clientPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                        return;
                }
                catch (IOException)
                {
                    Thread.Sleep(500);
                }
            }
        }

        private static void CopyOver(string from, string to)
        {
            if (!Directory.Exists(from))
                return;
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, file.Substring(from.Length).TrimStart(Path.DirectorySeparatorChar, '/'));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
            Directory.Delete(from, true);
        }
    }
}

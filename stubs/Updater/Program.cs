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
            WaitForClientExit(30000);
            if (args.Length == 0 || args[0] != "communication")
            {
                CopyOver(Path.Combine(dir, "UpdateTemp"), dir);
                CopyOver(Path.Combine(dir, "SilentTemp"), dir);
            }
            Process.Start(new ProcessStartInfo(Path.Combine(dir, ClientExe)) { UseShellExecute = false, WorkingDirectory = dir });
        }

        /// <summary>
        /// Waits (at most the timeout) for the client that started this program, its parent process,
        /// to end. (An exe open elsewhere can't be told by opening it here: Linux doesn't lock it.)
        /// </summary>
        private static void WaitForClientExit(int timeoutMs)
        {
            // /proc/self/stat: "pid (name) state ppid ..."; the client runs as "mono ...Alnonex.Framework.Client.exe"
            string stat = File.ReadAllText("/proc/self/stat");
            string parent = "/proc/" + stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1] + "/cmdline";
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                try
                {
                    if (!File.ReadAllText(parent).Contains(ClientExe))
                        return;
                }
                catch (IOException)
                {
                    return; // the client has ended
                }
                Thread.Sleep(200);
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

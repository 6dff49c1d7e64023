/*
 * Runs the Site in-process over its own temporary copy of the data folder, so tests may change the
 * copy without touching the source. The constructor finds the folder above the test binaries,
 * copies it and starts the site. Connect and WaitFor log a library connection in, and Dispose
 * stops the site and removes the copy.
 */
using System;
using System.IO;
using System.Threading;
using NnmMessaging.Connections;
using XrtSite;

namespace Tests
{
    /// <summary>
    /// The stand-in site in-process, on a free loopback port, over a temporary copy of
    /// stubs/XrtSite/data (so a test may change the data and the site's state freely).
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        public Site Site;
        public string DataDir;

        public StandIn()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries one folder at a time until a parent holds
            // stubs/XrtSite/data.
            while (!Directory.Exists(Path.Combine(dir, "stubs/XrtSite/data")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            // A Guid in "N" form gives each instance its own folder name, so parallel or leftover
            // runs do not share data.
            DataDir = Path.Combine(Path.GetTempPath(), "xrtsite-" + Guid.NewGuid().ToString("N"));
            Copy(Path.Combine(dir, "stubs/XrtSite/data"), DataDir);
            Site = new Site(DataDir);
            // Port reads back the site's port, and that is what Connect and Ui.OpenConnected use.
            Site.Start(0);
        }

        public int Port
        {
            get { return Site.Port; }
        }

        /// <summary>
        /// Connects the library's connection manager and waits until it is Connected or refused.
        /// </summary>
        public MelderiaNetConnection Connect(string password, int timeoutMs = 25000)
        {
            MelderiaSocketConnectionArgs args = new MelderiaSocketConnectionArgs();
            args.Host = "127.0.0.1";
            args.Port = Port;
            args.TimeoutIntervalMs = timeoutMs;
            MelderiaNetConnection con = new MelderiaNetConnection();
            con.Args = args;
            con.Username = Site.UserName;
            con.Password = password;
            con.Connect();
            // Unauthorized also ends the wait, so a wrong password returns quickly. Callers tell
            // the outcomes apart by reading Status.
            WaitFor(con, MelderiaNetConnection.NncStatus.Connected, MelderiaNetConnection.NncStatus.Unauthorized);
            return con;
        }

        public static void WaitFor(MelderiaNetConnection con, params MelderiaNetConnection.NncStatus[] states)
        {
            // Polls at most 100 times, 50 ms apart, about five seconds in all. It then returns
            // without throwing, whatever the status is.
            for (int i = 0; i < 100 && Array.IndexOf(states, con.Status) < 0; i++)
            {
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            // The site is stopped first, then the copied folder and everything under it is
            // deleted.
            Site.Stop();
            Directory.Delete(DataDir, true);
        }

        /// <summary>
        /// Copies files, then recurses into each subfolder, recreating the same tree under `to`.
        /// </summary>
        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from))
            {
                File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            }
            foreach (string d in Directory.GetDirectories(from))
            {
                Copy(d, Path.Combine(to, Path.GetFileName(d)));
            }
        }
    }
}

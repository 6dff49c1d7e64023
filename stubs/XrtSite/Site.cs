// Stand-in for the XRT 9000 site controller, the device that the program and the NnmMessaging
// library configure over TCP. It is not the device's software: it holds a site's state in memory,
// loaded from data/, and answers the library's messages from it. Each area adds a file with a
// partial class Site holding its state, its [OnLoad] loader and its [Handles] handlers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using NnmMessaging;

namespace XrtSite
{
    public partial class Site
    {
        private Dictionary<int, MethodInfo> handlers = new Dictionary<int, MethodInfo>();
        private TcpListener listener;
        public List<Session> Sessions = new List<Session>();
        public string DataDir;
        public int Port;
        public int PingIntervalMs = 5000;

        /// <summary>
        /// Loads data/site.txt, then calls every [OnLoad] method, and finds the [Handles] methods.
        /// </summary>
        public Site(string dataDir)
        {
            DataDir = dataDir;
            LoadSite(dataDir);
            foreach (MethodInfo mi in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                foreach (HandlesAttribute h in mi.GetCustomAttributes(typeof(HandlesAttribute), false))
                {
                    if (handlers.ContainsKey(h.OpCode))
                    {
                        throw new Exception(string.Format("op 0x{0:X4} has two handlers: {1}, {2}", h.OpCode, handlers[h.OpCode].Name, mi.Name));
                    }
                    handlers[h.OpCode] = mi;
                }
                if (mi.IsDefined(typeof(OnLoadAttribute), false))
                {
                    mi.Invoke(this, new object[] { dataDir });
                }
            }
        }

        /// <summary>
        /// The lines of a data file that hold something: blank lines and '#' comment lines are left
        /// out.
        /// </summary>
        private static IEnumerable<string> DataLines(string path)
        {
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length > 0 && !line.StartsWith("#"))
                {
                    yield return line;
                }
            }
        }

        /// <summary>
        /// A KEY=value line: the key and the value, both trimmed.
        /// </summary>
        private static void KeyValue(string line, out string key, out string value)
        {
            int eq = line.IndexOf('=');
            key = line.Substring(0, eq).Trim();
            value = line.Substring(eq + 1).Trim();
        }

        /// <summary>
        /// Listens on 127.0.0.1 only; port 0 takes a free port, which Port then tells.
        /// </summary>
        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Thread t = new Thread(Accept);
            t.IsBackground = true;
            t.Start();
        }

        public void Stop()
        {
            listener.Stop();
            foreach (Session s in Sessions.ToArray())
            {
                s.Close();
            }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    Session s = new Session(this, listener.AcceptSocket());
                    lock (Sessions)
                    {
                        Sessions.Add(s);
                    }
                    Console.WriteLine("{0} connected", s.Name);
                    s.Start();
                }
            }
            catch (Exception)
            {
                // the listener was stopped
            }
        }

        public void Remove(Session s)
        {
            lock (Sessions)
            {
                Sessions.Remove(s);
            }
        }

        /// <summary>
        /// Runs the request's handler under the site's lock, so handlers of all sessions run one at
        /// a time; a request without a handler, or whose handler throws, is answered with NnmNak.
        /// </summary>
        public void Dispatch(Session s, Request r)
        {
            MethodInfo mi;
            handlers.TryGetValue(r.OpCode, out mi);
            Console.WriteLine("{0} in  0x{1:X4} {2} len {3}", s.Name, r.OpCode, mi != null ? mi.Name : "(no handler)", r.Body.Length);
            lock (this)
            {
                if (mi == null)
                {
                    s.Nak(r, (int)NnmNak.NAK_REASONS.NR_ERROR_PARSING_MESSAGE);
                    return;
                }
                try
                {
                    mi.Invoke(this, new object[] { s, r });
                }
                catch (TargetInvocationException e)
                {
                    Console.WriteLine("{0} {1} failed: {2}", s.Name, mi.Name, e.InnerException);
                    s.Nak(r, (int)NnmNak.NAK_REASONS.NR_EXCEPTION);
                }
            }
        }
    }
}

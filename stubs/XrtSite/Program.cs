// Stand-in XRT 9000 site controller: the console program.
// mono stubs/XrtSite/bin/Debug/XrtSite.exe [port] [dataDir]   (defaults 4445, stubs/XrtSite/data)
using System;
using System.IO;
using System.Threading;

namespace XrtSite
{
    class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 4445;
            string dataDir = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../data");
            Site site = new Site(Path.GetFullPath(dataDir));
            site.Start(port);
            Console.WriteLine("XrtSite listening on 127.0.0.1:{0}, data {1}", site.Port, site.DataDir);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

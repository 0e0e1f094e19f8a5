// Tiny program around the licence server stand-in (see LicenseServerStandIn.cs): it ALWAYS REFUSES.
// Usage: mono LicenseServerStandIn.exe [port]   (default 18740, where the program's settings point)
using System;
using System.Threading;

namespace Stubs.LicenseServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : LicenseServerStandIn.DefaultPort;
            new LicenseServerStandIn(port).Start();
            Console.WriteLine("licence server stand-in (always refuses) on http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

// Starts the stand-ins on 127.0.0.1 and stops them by itself after the given minutes:
//   mono Stubs.exe [beacon port, 8085] [SQL Server port, 14330] [minutes, 60]
using System;
using System.Threading;

namespace UAReaderToBeaconAdapter.Stubs
{
    static class Program
    {
        static void Main(string[] args)
        {
            int iBeaconPort = args.Length > 0 ? int.Parse(args[0]) : 8085;
            int iSqlPort = args.Length > 1 ? int.Parse(args[1]) : 14330;
            int iMinutes = args.Length > 2 ? int.Parse(args[2]) : 60;

            using (new BeaconStub(iBeaconPort))
            using (new TdsStub(iSqlPort))
            {
                Console.WriteLine("Beacon stand-in: http://127.0.0.1:" + iBeaconPort + " (" + BeaconStub.Username + "/" + BeaconStub.Password + ")");
                Console.WriteLine("SQL Server stand-in: 127.0.0.1," + iSqlPort + " (" + TdsStub.Username + "/" + TdsStub.Password + ")");
                Thread.Sleep(TimeSpan.FromMinutes(iMinutes));
            }
        }
    }
}

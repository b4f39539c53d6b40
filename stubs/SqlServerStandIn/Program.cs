// Plain stand-in for SQL Server, for running the CMS on this machine: speaks TDS on 127.0.0.1 and runs the SQL on SQLite.
// Usage: dotnet run --project stubs/SqlServerStandIn -- --port 14330 --db /path/cms.db --schema ObneLinCMS.sql
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port = 14330; string db = "cms.db", schema = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--db": db = args[i + 1]; break;
                    case "--schema": schema = args[i + 1]; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            try { Db.Open(db, schema); }
            catch (Exception e) { Console.Error.WriteLine(e.Message); return 1; }

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + port);
            Console.Out.Flush();
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);   // notice dead peers of idle pooled sockets
                new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
            }
        }
    }
}

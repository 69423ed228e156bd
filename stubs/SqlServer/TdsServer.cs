// Stand-in for Microsoft SQL Server, which can't be had here. A small console program that listens
// on 127.0.0.1 at the port given on its command line and speaks the part of TDS 7.4 that
// System.Data.SqlClient uses for DataAccess.Database's calls: pre-login (no encryption), login,
// SQL batches, transaction-manager requests (begin, commit, rollback) and RPCs (stored procedure
// calls). Every statement is handed on to SQLite, through Mono.Data.Sqlite, in the database file
// given on the command line. A stored procedure is a row of the table procedures (name, body) in
// that database: body is SQLite SQL using the call's @parameters.
//
//   mono SqlServerStandIn.exe PORT DATABASE-FILE
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    static class TdsServer
    {
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: SqlServerStandIn PORT DATABASE-FILE");
                return 2;
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + args[0] + ", database " + args[1]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                TdsSession session = new TdsSession(client, args[1]);
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }
    }
}

/*
 * Starts SqlServerStandIn.exe under mono on a free loopback port with a new temporary database
 * file, and builds a connection string to it; Dispose kills the process and deletes the file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

/// <summary>The SQL Server stand-in, started on a free loopback port with a fresh database file.</summary>
sealed class StandInServer : IDisposable
{
    readonly Process _process;
    readonly string _database = Path.GetTempFileName();
    public readonly string ConnectionString;

    public StandInServer()
    {
        // Binding to port 0 lets the system pick a free port, which is read and then released for
        // the child process.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlServerStandIn.exe");
        _process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + _database + "\"")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true
        });
        // Blocks until the process writes its first line of output, so the server is listening
        // before the connection string is used.
        _process.StandardOutput.ReadLine();
        // Pooling is off, so each connection opens a new session to this process.
        ConnectionString = "Data Source=127.0.0.1," + port + ";User ID=sa;Password=sa;Pooling=false;Connect Timeout=5";
    }

    public void Dispose()
    {
        _process.Kill();
        _process.WaitForExit();
        File.Delete(_database);
    }
}

// Stand-in for SQL Server, which cannot run here. A small TDS listener on loopback that takes what
// System.Data.SqlClient sends and hands each call on to PostgreSQL through Npgsql (see TdsSession).
// Settings: STANDIN_PORT (default 14330) and STANDIN_POSTGRES (an Npgsql connection string).
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

static class Program
{
    static void Main()
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        int port = int.Parse(Environment.GetEnvironmentVariable("STANDIN_PORT") ?? "14330");
        string postgres = Environment.GetEnvironmentVariable("STANDIN_POSTGRES")
            ?? throw new InvalidOperationException("STANDIN_POSTGRES is not set");

        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}");
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => new TdsSession(client, postgres).Run()) { IsBackground = true }.Start();
        }
    }
}

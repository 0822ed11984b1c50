// Stand-in for Photon's cloud: the game server that hosts started with PHOTON_SERVER=localhost:<port>
// share. It listens on that local port (the first argument, else PHOTON_PORT, else 5055; 0 picks a
// free one) and prints one line when it does. Each connection is a peer of the rules in PhotonRooms:
// a JSON PhotonMessage a line each way; a closed socket drops the peer (its seat kept for the
// room's PlayerTtl, given up on a timer).
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public static class Program
{
    static readonly PhotonRooms rooms = new PhotonRooms();
    static readonly Stopwatch clock = Stopwatch.StartNew();

    public static int Main(string[] args)
    {
        string port = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("PHOTON_PORT") ?? "5055";
        TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(port));
        listener.Start();
        Console.WriteLine("Photon cloud stand-in listening on localhost:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        using (new Timer(_ => { lock (rooms) rooms.Tick(Now); }, null, 100, 100))
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }
    }

    static double Now
    {
        get { return clock.Elapsed.TotalSeconds; }
    }

    static void Serve(TcpClient client)
    {
        client.NoDelay = true;
        StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
        StreamReader reader = new StreamReader(client.GetStream());
        PhotonRooms.Peer peer = new PhotonRooms.Peer();
        peer.Send = m =>
        {
            try
            {
                writer.WriteLine(m.ToLine());
            }
            catch (Exception)
            {
                // The reader below sees the socket gone.
            }
        };
        try
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                PhotonMessage m = PhotonMessage.FromLine(line);
                lock (rooms)
                {
                    rooms.Handle(peer, m, Now);
                }
            }
        }
        catch (Exception)
        {
        }
        lock (rooms)
        {
            rooms.Drop(peer, Now);
        }
        client.Close();
    }
}

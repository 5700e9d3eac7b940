// Stand-in for the game's socket server, for runs and tests: a TCP server on 127.0.0.1 only (port 0
// picks a free one). It sends back every byte a client sends (echo), keeps what it received, and can
// push bytes to its clients or drop them. Started from Lua (CS.GameServer.LocalGameServer) or a test.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    public class LocalGameServer : IDisposable
    {
        readonly TcpListener listener;
        readonly List<Socket> clients = new List<Socket>();
        readonly MemoryStream received = new MemoryStream();
        readonly object gate = new object();
        bool stopped;

        /// <summary>Listens at once on 127.0.0.1:port.</summary>
        public LocalGameServer(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true, Name = "LocalGameServer" }.Start();
        }

        public int Port { get; }

        public int ClientCount { get { lock (gate) return clients.Count; } }

        /// <summary>All bytes received from all clients so far.</summary>
        public byte[] Received { get { lock (gate) return received.ToArray(); } }

        /// <summary>Sends the bytes to every connected client.</summary>
        public void Push(byte[] data)
        {
            lock (gate)
            {
                foreach (var c in clients)
                {
                    try { c.Send(data); }
                    catch (SocketException) { /* the client has gone; its reader drops it */ }
                }
            }
        }

        /// <summary>Closes every client connection; the server keeps listening.</summary>
        public void DropClients()
        {
            lock (gate)
            {
                foreach (var c in clients) c.Close();
                clients.Clear();
            }
        }

        public void Dispose()
        {
            lock (gate) stopped = true;
            listener.Stop();
            DropClients();
        }

        void Accept()
        {
            while (true)
            {
                Socket client;
                try
                {
                    client = listener.AcceptSocket();
                }
                catch (Exception)
                {
                    return;
                }
                lock (gate)
                {
                    if (stopped) { client.Close(); return; }
                    clients.Add(client);
                }
                new Thread(() => Echo(client)) { IsBackground = true, Name = "LocalGameServer.Client" }.Start();
            }
        }

        void Echo(Socket client)
        {
            var buffer = new byte[8192];
            try
            {
                int n;
                while ((n = client.Receive(buffer)) > 0)
                {
                    lock (gate) received.Write(buffer, 0, n);
                    client.Send(buffer, 0, n, SocketFlags.None);
                }
            }
            catch (Exception)
            {
                // Dropped by DropClients or by the client.
            }
            lock (gate) clients.Remove(client);
            client.Close();
        }
    }
}

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DrareRia.Network
{
    /// <summary>
    /// One transport event, handed to the main thread by Transport.GetEventList.
    /// </summary>
    public class Event
    {
        public enum Type
        {
            /// <summary>The connection is up.</summary>
            kConnected,
            /// <summary>The connection ended, was refused or could not be made; once per Connect.</summary>
            kDisconnected,
            /// <summary>Connect was called while a connection was still open or opening; the call is dropped.</summary>
            kReuseFailed,
            /// <summary>Bytes arrived; data holds them as read (the protocol above does the framing).</summary>
            kReadCompleted,
        }

        public Type type;
        public byte[] data;
    }

    /// <summary>
    /// A TCP client connection run on its own threads: a connect-and-read thread and a write thread per
    /// connection. Events are queued and taken on the main thread with GetEventList. After Close nothing
    /// is queued any more.
    /// </summary>
    public class Transport
    {
        private const int kReadBufferSize = 64 * 1024;

        private sealed class Connection
        {
            public Socket socket;
            public readonly BlockingCollection<byte[]> sendQueue = new BlockingCollection<byte[]>();
            public bool ended;
        }

        private readonly object lock_ = new object();
        private readonly ConcurrentQueue<Event> events_ = new ConcurrentQueue<Event>();
        private Connection connection_;
        private bool closed_;

        /// <summary>
        /// Starts connecting in the background; the outcome arrives as kConnected or kDisconnected.
        /// The port is taken as unsigned, so 40000 passed as a short (-25536) is port 40000.
        /// </summary>
        public void Connect(IPAddress address, short port)
        {
            if (address == null)
            {
                throw new ArgumentNullException(nameof(address), "No address to connect to");
            }

            Connection conn;
            lock (lock_)
            {
                if (closed_)
                {
                    return;
                }
                if (connection_ != null)
                {
                    events_.Enqueue(new Event { type = Event.Type.kReuseFailed });
                    return;
                }
                conn = new Connection();
                conn.socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp) { NoDelay = true };
                connection_ = conn;
            }

            var endPoint = new IPEndPoint(address, (ushort)port);
            new Thread(() => Read(conn, endPoint)) { IsBackground = true, Name = "Transport.Read" }.Start();
        }

        /// <summary>
        /// Ends the current connection; its kDisconnected is queued at once.
        /// </summary>
        public void Disconnect()
        {
            Connection conn;
            lock (lock_)
            {
                conn = connection_;
            }
            if (conn != null)
            {
                End(conn);
            }
        }

        /// <summary>
        /// Queued in order; data sent while the connection is opening goes out once it is up. Without a
        /// connection the data is dropped.
        /// </summary>
        public void Send(byte[] data)
        {
            Connection conn;
            lock (lock_)
            {
                conn = connection_;
            }
            if (conn == null || data == null)
            {
                Log.Warn("[Network] Send without a connection");
                return;
            }
            try
            {
                conn.sendQueue.Add(data);
            }
            catch (InvalidOperationException)
            {
                // The connection ended meanwhile.
            }
        }

        /// <summary>
        /// The events queued since the last call, in order; null when there are none.
        /// </summary>
        public List<Event> GetEventList()
        {
            if (events_.IsEmpty)
            {
                return null;
            }
            var list = new List<Event>();
            while (events_.TryDequeue(out var ev))
            {
                list.Add(ev);
            }
            return list;
        }

        /// <summary>
        /// Ends the connection and drops every queued event; the transport is not used again.
        /// </summary>
        public void Close()
        {
            Connection conn;
            lock (lock_)
            {
                closed_ = true;
                conn = connection_;
            }
            if (conn != null)
            {
                End(conn);
            }
            while (events_.TryDequeue(out _))
            {
            }
        }

        private void Post(Connection conn, Event.Type type, byte[] data)
        {
            lock (lock_)
            {
                if (!closed_ && !conn.ended)
                {
                    events_.Enqueue(new Event { type = type, data = data });
                }
            }
        }

        private void End(Connection conn)
        {
            lock (lock_)
            {
                if (conn.ended)
                {
                    return;
                }
                conn.ended = true;
                if (connection_ == conn)
                {
                    connection_ = null;
                }
                if (!closed_)
                {
                    events_.Enqueue(new Event { type = Event.Type.kDisconnected });
                }
            }
            conn.sendQueue.CompleteAdding();
            try
            {
                conn.socket.Shutdown(SocketShutdown.Both);
            }
            catch (Exception)
            {
                // Not connected (yet): closing is enough.
            }
            conn.socket.Close();
        }

        private void Read(Connection conn, IPEndPoint endPoint)
        {
            try
            {
                conn.socket.Connect(endPoint);
            }
            catch (Exception ex)
            {
                Log.Warn($"[Network] Connect {endPoint}: {ex.Message}");
                End(conn);
                return;
            }

            Post(conn, Event.Type.kConnected, null);
            new Thread(() => Write(conn)) { IsBackground = true, Name = "Transport.Write" }.Start();

            var buffer = new byte[kReadBufferSize];
            try
            {
                while (true)
                {
                    int n = conn.socket.Receive(buffer);
                    if (n <= 0)
                    {
                        break;
                    }
                    var data = new byte[n];
                    Buffer.BlockCopy(buffer, 0, data, 0, n);
                    Post(conn, Event.Type.kReadCompleted, data);
                }
            }
            catch (Exception)
            {
                // Reset by the peer or closed here: both end the connection.
            }
            End(conn);
        }

        private void Write(Connection conn)
        {
            try
            {
                foreach (var data in conn.sendQueue.GetConsumingEnumerable())
                {
                    int sent = 0;
                    while (sent < data.Length)
                    {
                        sent += conn.socket.Send(data, sent, data.Length - sent, SocketFlags.None);
                    }
                }
            }
            catch (Exception)
            {
                End(conn);
            }
        }
    }
}

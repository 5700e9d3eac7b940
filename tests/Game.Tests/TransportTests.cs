/*
 * Checks the socket Transport against a LocalGameServer. Collect polls GetEventList every 5 ms and
 * gathers event types until its predicate holds, failing with the events seen after 5 seconds. The
 * test expects that sending before any connection yields no events and that a null address throws.
 * After connecting, two Disconnect calls must produce a single kDisconnected. After Close, neither
 * data pushed by the server nor a new Connect may produce any event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using DrareRia.Network;
using GameServer;
using Xunit;

namespace Game.Tests
{
    /// <summary>The rules of the socket transport under NetworkManager: one disconnect per connection, nothing after Close.</summary>
    public class TransportTests
    {
        static List<Event.Type> Collect(Transport transport, Func<List<Event.Type>, bool> until)
        {
            var seen = new List<Event.Type>();
            var clock = Stopwatch.StartNew();
            while (!until(seen))
            {
                Assert.True(clock.Elapsed < TimeSpan.FromSeconds(5), "timed out: " + string.Join(",", seen));
                // GetEventList returns null when nothing is queued, so null is read as an empty
                // batch.
                seen.AddRange((transport.GetEventList() ?? new List<Event>()).Select(e => e.type));
                System.Threading.Thread.Sleep(5);
            }
            return seen;
        }

        [Fact]
        public void ADisconnectIsReportedOnceAndCloseSilencesTheTransport()
        {
            using (var server = new LocalGameServer())
            {
                var transport = new Transport();
                transport.Send(new byte[] { 1 });
                // Sending before any Connect leaves no event behind.
                Assert.Null(transport.GetEventList());
                Assert.Throws<ArgumentNullException>(() => transport.Connect(null, 1));

                // The port goes as a short; above 32767 it is the signed value, read back unsigned.
                transport.Connect(IPAddress.Loopback, unchecked((short)server.Port));
                // Connecting completes in the background, so the test waits for the event instead
                // of asserting at once.
                Collect(transport, s => s.Contains(Event.Type.kConnected));
                transport.Disconnect();
                // A second Disconnect on a connection already closed must not report again.
                transport.Disconnect();
                // Gives the background side time to queue anything it would still report.
                System.Threading.Thread.Sleep(100);
                Assert.Equal(new[] { Event.Type.kDisconnected }, transport.GetEventList().Select(e => e.type));

                transport.Connect(IPAddress.Loopback, unchecked((short)server.Port));
                Collect(transport, s => s.Contains(Event.Type.kConnected));
                transport.Send(new byte[] { 7 });
                transport.Close();
                server.Push(new byte[] { 9 });
                System.Threading.Thread.Sleep(100);
                // Data the server pushes after Close is not delivered as an event.
                Assert.Null(transport.GetEventList());
                transport.Connect(IPAddress.Loopback, unchecked((short)server.Port));
                // Connect after Close is silent as well.
                Assert.Null(transport.GetEventList());
            }
        }
    }
}

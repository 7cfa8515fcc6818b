/*
 * Tests XbeeComm over TCP on loopback. The first test talks to a Radio that answers node discovery
 * and echoes data. The others stand up their own TcpListener as the radio, which lets them check
 * the exact bytes XbeeComm writes and feed it raw frames. Each test connects through Open and
 * disconnects at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;
using XBeeRadio;

public class XbeeCommTests
{
    /// <summary>
    /// Polls at most 60 times, 50 ms apart (about 3 seconds), and returns quietly; the assertion
    /// that follows reports a timeout.
    /// </summary>
    private static void Until(Func<bool> ok) { for (int i = 0; i < 60 && !ok(); i++) Thread.Sleep(50); }

    /// <summary>
    /// Reads each pair of hex digits as one byte; an odd trailing digit is dropped by the integer
    /// division.
    /// </summary>
    private static byte[] Hex(string s) { return Enumerable.Range(0, s.Length / 2).Select(i => Convert.ToByte(s.Substring(2 * i, 2), 16)).ToArray(); }

    private static XbeeComm Open(int port)
    {
        XbeeComm xbee = new XbeeComm();
        xbee.SetPortType(XbeeComm.COMM.TCP, "127.0.0.1", port.ToString());
        Assert.True(xbee.connect());
        return xbee;
    }

    [Fact] // Discover the nodes, pick one by its identifier (DN), send it data and read its answer from the buffer
    public void Discovers_nodes_sends_and_reads_the_answer()
    {
        using (Radio radio = new Radio())
        {
            XbeeComm xbee = Open(radio.Port);
            List<string> found = new List<string>();
            // Records each node as its identifier plus its hyphenated address, so the whole
            // discovery can be compared in one assertion.
            xbee.NodeDiscovered += (s, e) => found.Add(e.xbee_id + " " + BitConverter.ToString(e.xbee_dir));
            xbee.NodeDiscovery();
            Until(() => found.Count == 2);
            Assert.Equal(new[] { "METER1 00-13-A2-00-40-A1-B2-01", "METER2 00-13-A2-00-40-A1-B2-02" }, found);

            // An identifier that discovery did not report is refused.
            Assert.False(xbee.SetDestination("NOBODY"));
            Assert.True(xbee.SetDestination("METER2"));
            xbee.SendString("hello");
            Until(xbee.BytesInBuffer);
            Assert.Equal("hello", Encoding.ASCII.GetString(xbee.ReadBuffer()));
            xbee.disconnect();
        }
    }

    [Fact] // frame sent: start delimiter, big-endian length, checksum = 0xFF - sum of the frame data
    public void Frames_an_AT_command_with_length_and_checksum()
    {
        // Port 0 lets the system pick a free port; LocalEndpoint after Start gives the one
        // actually bound.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        XbeeComm xbee = Open(((IPEndPoint)listener.LocalEndpoint).Port);
        using (Socket radio = listener.AcceptSocket())
        {
            xbee.SendATcommand("NI");
            byte[] got = new byte[16];
            radio.ReceiveTimeout = 3000;
            int n = radio.Receive(got);
            // Length 0004 covers 08 01 4E 49; the sum is 0xA0, so the checksum is 0xFF - 0xA0 =
            // 0x5F.
            Assert.Equal("7E000408014E495F", BitConverter.ToString(got, 0, n).Replace("-", ""));
            xbee.disconnect();
        }
        listener.Stop();
    }

    [Theory] // receive packets from the destination (address 0), written in chunks ('|') with a pause between them
    [InlineData("7E000E9000000000|00000000FFFE014869C0", "Hi")]                                      // one frame split across two reads
    [InlineData("7E000E900000000000000000FFFE014869C17E000E900000000000000000FFFE014F6BB7", "Ok")] // bad checksum dropped, next frame kept
    [InlineData("0102037E000E900000000000000000FFFE014F6BB7", "Ok")]                                 // bytes before the start delimiter skipped
    public void Reassembles_received_frames(string chunks, string expected)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        XbeeComm xbee = Open(((IPEndPoint)listener.LocalEndpoint).Port);
        using (Socket radio = listener.AcceptSocket())
        {
            foreach (string chunk in chunks.Split('|'))
            {
                // Nothing may reach the buffer before a frame is complete, so a partial frame must
                // stay invisible.
                Assert.False(xbee.BytesInBuffer());
                radio.Send(Hex(chunk));
                // The pause makes each chunk arrive as a separate read, so the split really
                // happens.
                Thread.Sleep(400);
            }
            Until(xbee.BytesInBuffer);
            Assert.Equal(expected, Encoding.ASCII.GetString(xbee.ReadBuffer()));
            xbee.disconnect();
        }
        listener.Stop();
    }
}

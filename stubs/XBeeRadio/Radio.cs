// Stands in for an XBee radio module (ZigBee, API mode 1: unescaped frames) that XbeeComm reaches over TCP (COMM.TCP).
// It answers the API frames it is sent: local AT commands (registers, ND node discovery, DN lookup), remote AT commands
// to its two made-up nodes, and transmit requests (transmit status, then the addressed node echoes the data back).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace XBeeRadio
{
    public class Radio : IDisposable
    {
        private readonly TcpListener listener;
        private readonly Dictionary<string, byte[]> local = Node(0x40A1B200, 0x0000, "COORD");
        private readonly List<Dictionary<string, byte[]>> nodes = new List<Dictionary<string, byte[]>>
        {
            Node(0x40A1B201, 0x1A2B, "METER1"), Node(0x40A1B202, 0x3C4D, "METER2")
        };

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public Radio(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public static void Main(string[] args)
        {
            Radio radio = new Radio(args.Length > 0 ? int.Parse(args[0]) : 0);
            Console.WriteLine("XBee radio stand-in listening on 127.0.0.1:" + radio.Port);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Dispose() { listener.Stop(); }

        private static Dictionary<string, byte[]> Node(uint sl, ushort my, string ni)
        {
            return new Dictionary<string, byte[]>
            {
                { "SH", Be(0x0013A200, 4) }, { "SL", Be(sl, 4) }, { "MY", Be(my, 2) }, { "NI", Encoding.ASCII.GetBytes(ni) },
                { "BD", new byte[] { 3 } }, { "NB", new byte[] { 0 } }, { "SB", new byte[] { 0 } }, { "DH", Be(0, 4) }, { "DL", Be(0, 4) }
            };
        }

        private static byte[] Be(uint v, int n) { return Enumerable.Range(0, n).Select(i => (byte)(v >> (8 * (n - 1 - i)))).ToArray(); }

        private static byte[] Addr(Dictionary<string, byte[]> node) { return node["SH"].Concat(node["SL"]).ToArray(); }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Talk(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Talk(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                List<byte> pending = new List<byte>();
                byte[] chunk = new byte[512];
                try
                {
                    int n;
                    while ((n = stream.Read(chunk, 0, chunk.Length)) > 0)
                    {
                        pending.AddRange(chunk.Take(n));
                        byte[] data;
                        while ((data = NextFrame(pending)) != null)
                            foreach (byte[] answer in Answer(data))
                            {
                                byte[] frame = Frame(answer);
                                stream.Write(frame, 0, frame.Length);
                            }
                    }
                }
                catch (IOException) { }
            }
        }

        // Takes the next whole frame's data out of the bytes received; skips bytes before a start delimiter and frames whose checksum is wrong.
        private static byte[] NextFrame(List<byte> pending)
        {
            while (true)
            {
                int start = pending.IndexOf(0x7E);
                if (start < 0) { pending.Clear(); return null; }
                pending.RemoveRange(0, start);
                if (pending.Count < 3) return null;
                int len = pending[1] << 8 | pending[2];
                if (pending.Count < len + 4) return null;
                byte[] data = pending.GetRange(3, len).ToArray();
                byte sum = (byte)(data.Sum(b => b) + pending[len + 3]);
                pending.RemoveRange(0, len + 4);
                if (sum == 0xFF) return data;
            }
        }

        private static byte[] Frame(byte[] data)
        {
            byte chk = (byte)(0xFF - (byte)data.Sum(b => b));
            return new byte[] { 0x7E, (byte)(data.Length >> 8), (byte)data.Length }.Concat(data).Concat(new[] { chk }).ToArray();
        }

        private IEnumerable<byte[]> Answer(byte[] f)
        {
            byte id = f[1];
            if (f[0] == 0x08) // local AT command -> 0x88 AT command response
            {
                string cmd = Encoding.ASCII.GetString(f, 2, 2);
                byte[] param = f.Skip(4).ToArray();
                // Both nodes are reported at once, one response per node; a real module spreads
                // these replies over its discovery time (NT).
                if (cmd == "ND")
                    return nodes.Select(n => AtResponse(id, cmd, 0, n["MY"].Concat(Addr(n)).Concat(n["NI"])
                        .Concat(new byte[] { 0, 0xFF, 0xFE, 1, 0, 0xC1, 0x05, 0x10, 0x1E }).ToArray())).ToList();
                if (cmd == "DN")
                {
                    var n = nodes.FirstOrDefault(x => x["NI"].SequenceEqual(param));
                    if (n != null) { local["DH"] = n["SH"]; local["DL"] = n["SL"]; }
                    return new[] { n == null ? AtResponse(id, cmd, 1, new byte[0]) : AtResponse(id, cmd, 0, n["MY"].Concat(Addr(n)).ToArray()) };
                }
                byte[] value;
                byte status = Register(local, cmd, param, out value);
                return new[] { AtResponse(id, cmd, status, value) };
            }
            if (f[0] == 0x17) // remote AT command -> 0x97 remote AT command response from the addressed node
            {
                byte[] dest = f.Skip(2).Take(8).ToArray();
                string cmd = Encoding.ASCII.GetString(f, 13, 2);
                var n = nodes.FirstOrDefault(x => Addr(x).SequenceEqual(dest));
                byte[] value = new byte[0];
                byte status = n == null ? (byte)4 : Register(n, cmd, f.Skip(15).ToArray(), out value);
                return new[] { new byte[] { 0x97, id }.Concat(dest).Concat(n == null ? new byte[] { 0xFF, 0xFE } : n["MY"])
                    .Concat(Encoding.ASCII.GetBytes(cmd)).Concat(new[] { status }).Concat(value).ToArray() };
            }
            if (f[0] == 0x10) // transmit request -> 0x8B transmit status, then the node sends the data back as a 0x90 receive packet
            {
                byte[] dest = f.Skip(2).Take(8).ToArray();
                var n = nodes.FirstOrDefault(x => Addr(x).SequenceEqual(dest));
                List<byte[]> answers = new List<byte[]>();
                answers.Add(new byte[] { 0x8B, id }.Concat(n == null ? new byte[] { 0xFF, 0xFE } : n["MY"]).Concat(new byte[] { 0, (byte)(n == null ? 0x24 : 0), 0 }).ToArray());
                if (n != null) answers.Add(new byte[] { 0x90 }.Concat(dest).Concat(n["MY"]).Concat(new byte[] { 0x01 }).Concat(f.Skip(14)).ToArray());
                return answers;
            }
            return new byte[0][];
        }

        // Reads a register (no parameter) or sets it; WR and AC are accepted, any other unknown command is invalid (status 2).
        private static byte Register(Dictionary<string, byte[]> regs, string cmd, byte[] param, out byte[] value)
        {
            value = new byte[0];
            // WR and AC only report success here. Nothing is saved, and every change already took
            // effect when it was set, whereas a real module writes to non-volatile memory on WR
            // and applies queued changes on AC.
            if (cmd == "WR" || cmd == "AC") return 0;
            if (!regs.ContainsKey(cmd)) return 2;
            // Any known register accepts any bytes, with no range check. That includes SH and SL,
            // which are read-only on a real module.
            if (param.Length > 0) regs[cmd] = param; else value = regs[cmd];
            return 0;
        }

        private static byte[] AtResponse(byte id, string cmd, byte status, byte[] value)
        {
            return new byte[] { 0x88, id }.Concat(Encoding.ASCII.GetBytes(cmd)).Concat(new[] { status }).Concat(value).ToArray();
        }
    }
}

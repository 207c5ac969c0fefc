using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using logger;
using NetworkLayer.Comm;

namespace NetworkLayer.Tests
{
    /// <summary>
    /// A query answered through a delegate, as the server's command handlers (IVNWQuery) are.
    /// </summary>
    class Query : IVNWQuery
    {
        private readonly string _Cmd;
        private readonly Func<VNWSlot, VNWPacket, VNWPacket> _Run;
        public Query(string Cmd, Func<VNWSlot, VNWPacket, VNWPacket> Run) { _Cmd = Cmd; _Run = Run; }
        public string GetQueryCmd() { return _Cmd; }
        public VNWPacket ValidateQuery(VNWSlot slot, VNWPacket ReceivedPacket, out object[] args) { args = null; return null; }
        public VNWPacket ExecuteQuery(VNWSlot slot, VNWPacket ReceivedPacket, object[] args) { return _Run(slot, ReceivedPacket); }
    }

    /// <summary>
    /// A daemon listening on 127.0.0.1 on a free port, which keeps its connected slots and answers
    /// unknown commands and lost packets with codes, as a server's AskPacket handler does.
    /// </summary>
    class TestDaemon : VNWDaemon, IDisposable
    {
        public readonly int Port = FreePort();
        public readonly List<VNWSlot> Slots = new List<VNWSlot>();
        public Action<VNWHTTPResponse> Http;

        public TestDaemon(params IVNWQuery[] Queries) : base(new VLogger(), Queries)
        {
            MaxBadMessageNb = 2;
            DaemonStart += delegate(VNWDaemon D, ref bool bCancel, out IPAddress[] IpListen, out short ListenPort)
            {
                IpListen = new IPAddress[] { IPAddress.Loopback };
                ListenPort = unchecked((short)Port);
            };
            SlotAttached += delegate(VNWDaemon D, VNWSlot Slot)
            {
                lock (Slots) { Slots.Add(Slot); Monitor.PulseAll(Slots); }
            };
            AskPacket += delegate(VNWDaemon D, VNWSlot Slot, VNWPacket Source, VNWDaemonAction Action, out VNWPacket Ret)
            {
                Ret = VNWPacket.BuildResponse(Source, 400 + (int)Action, Action.ToString());
            };
            Start();
        }

        protected override void OnProcessHTMLRequest(VNWHTTPResponse Response)
        {
            if (Http != null) Http(Response); else base.OnProcessHTMLRequest(Response);
        }

        public VNWSlot WaitSlot(int Index)
        {
            lock (Slots)
            {
                while (Slots.Count <= Index)
                    Check(Monitor.Wait(Slots, 5000), "no client attached");
                return Slots[Index];
            }
        }

        public static void Check(bool Condition, string Message)
        {
            if (!Condition) throw new Exception(Message);
        }

        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public VNWClient Connect()
        {
            VNWClient c = new VNWClient();
            c.Connect("127.0.0.1", Port, 5000);
            return c;
        }

        public void Dispose() { Stop(); }
    }

    /// <summary>
    /// A bare TCP peer speaking the line protocol by hand, to check the bytes on the wire.
    /// </summary>
    class RawPeer : IDisposable
    {
        private readonly TcpClient _Client = new TcpClient();
        private readonly StreamReader _Reader;
        private readonly Stream _Stream;

        public RawPeer(int Port)
        {
            _Client.Connect(IPAddress.Loopback, Port);
            _Client.ReceiveTimeout = 5000;
            _Stream = _Client.GetStream();
            _Reader = new StreamReader(_Stream, Encoding.UTF8);
        }

        public void Send(string Text)
        {
            byte[] b = Encoding.UTF8.GetBytes(Text);
            _Stream.Write(b, 0, b.Length);
        }

        public string ReadLine() { return _Reader.ReadLine(); }
        public string ReadToEnd() { return _Reader.ReadToEnd(); }
        public void Dispose() { _Client.Close(); }
    }
}

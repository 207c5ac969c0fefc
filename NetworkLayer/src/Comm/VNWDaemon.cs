/*
 * Declares the delegate signatures for daemon events: cancellable start and stop, plain
 * notifications, packet handling that returns a reply, slot attachment and context creation.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using logger;
using NetworkLayer.Stats;
using TemplateObjet;
namespace NetworkLayer.Comm
{
    /// <summary>
    /// A handler can set bCancel to abort the start, and it must assign the listen addresses and
    /// the port.
    /// </summary>
    public delegate void DaemonStartEventHandler(VNWDaemon Daemon, ref bool bCancel, out IPAddress[] IpListen, out short Port);
    public delegate void DaemonStopEventHandler(VNWDaemon Daemon, ref bool bCancel);
    public delegate void DaemonStdEventHandler(VNWDaemon Daemon);

    public delegate void AskPacketEventHandler(VNWDaemon Daemon, VNWSlot Slot, VNWPacket SourcePacket, VNWDaemonAction Action, out VNWPacket PacketToReturn);
    public delegate void AttachmentSlotEventHandler(VNWDaemon Daemon, VNWSlot Slot);
    public delegate void CreateContextEventHandler(VNWDaemon Daemon, out object Context);
}

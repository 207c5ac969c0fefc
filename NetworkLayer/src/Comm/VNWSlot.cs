/*
 * Handles one accepted client connection, from setup through its reading thread to teardown. The
 * constructor gives the slot an Id from a static counter and sorts the peer as loopback, LAN or
 * WAN. It also picks a stats collector for that network type. Start runs ThreadProc, which reads
 * lines from the socket. If the first line begins with "get", the slot switches to HTTP mode and
 * builds requests from header lines. Otherwise each line is decoded as a protocol packet and
 * dispatched through ParentDaemon.Queries, validated first and then executed. Writes from any
 * thread are serialized in SendPacket by NetStream.WriteSocketMutex. PlanPacket sends packets
 * later through a background thread that starts on demand and exits once its queue is empty.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using System.Net;


namespace NetworkLayer.Comm
{
  public sealed class VNWSlot : VNWEndPoint
  {
    /// <summary>
    /// True exactly while _Socket is set; nothing else about the connection is checked.
    /// </summary>
    public bool Online { get { return (this._Socket == null ? false : true); } }

    public int Id { get { return this._Id; } }
    public string RemoteHostIP { get { return VNWDaemon.GetRemoteHostIP(_Socket); } }
    /// <summary>
    /// Unlike IsIPv6, this does not check for a null socket, so it throws when _Socket is null.
    /// </summary>
    public IPAddress RemoteHostAddr { get { return (_Socket.RemoteEndPoint as IPEndPoint).Address; } }
    public int RemoteHostPort	{	get { return VNWDaemon.GetRemoteHostPort(_Socket); }	}
    public string RemoteName	{	get { return VNWNetworks.FormatIP(_Socket); }	}
    public bool IsIPv6 { get
      {
        Socket socket = _Socket;
        if (socket == null)
          return false;
        return (socket.AddressFamily == AddressFamily.InterNetworkV6);
      }
    }
    /// <summary>
    /// Joins IP, port and connection ticks, so two connections from the same address and port still
    /// differ by ConnectionDate.
    /// </summary>
    public string UniqueID
    {
      get { return this.RemoteHostIP + " " + this.RemoteHostPort.ToString() + " " + this.ConnectionDate.Ticks.ToString(); }
    }
    /// <summary>
    /// Reports zero while a command is being handled. Otherwise it measures from the end of the
    /// last command, or from construction if none has run.
    /// </summary>
    public TimeSpan IdleSince
    {
      get
      {
        if (this._InCmdProgress)
          return new TimeSpan(0, 0, 0, 0);
        else
          return DateTime.Now - this._LastCmdDate;
      }
    }
    public TimeSpan StalledTime
    {
      get
      {
        // Zero until ThreadProc has created the reader.
        return (this.clientNetReader == null ? new TimeSpan(0L) : this.clientNetReader.StalledTime);
      }
    }
    public object ContextData { get { return this._contextData; } }
    public string SlotName
    {
      get { return this._SlotName; }
      // An empty value clears the name. Otherwise, with value "3" and cached name "X", the name
      // becomes "Slot 3/X".
      set { if (value == "") this._SlotName = ""; else this._SlotName = "Slot " + value + "/" + this._CacheIPName; }
    }
    public bool IsHTTPConnection { get { return this._HTTPConnection; } }

    /// <summary>
    /// Resolved once and cached in lowercase when a parent daemon exists. Close resets the cache,
    /// so a later read resolves again.
    /// </summary>
    public string RemoteDNSName
    {
      get
      {
        if (this._CacheDNSname == null)
        {
          if (this.ParentDaemon != null)
          {
            this._CacheDNSname = this.ParentDaemon.GetRemoteDNSName(this._Socket).ToLower();
            return this._CacheDNSname;
          }
          else
          {
            this._CacheDNSname = VNWDaemon.GetRemoteHostIP(_Socket);
            return this._CacheDNSname;
          }
        }
        else
        {
          return this._CacheDNSname;
        }
      }
    }

    /// <summary>
    /// Checks run in order: loopback, then IPv6 link-local or site-local, then any netmask
    /// reachable without a gateway counts as LAN. Everything else is WAN.
    /// </summary>
    public static VNWTypeNetPath GetTypeNetPath(VNWNetworks[] Netmasks, IPEndPoint endPoint)
    {
      IPAddress address = endPoint.Address;
      if (IPAddress.IsLoopback(address))
        return VNWTypeNetPath.LoopBack;
      if (endPoint.Address.AddressFamily == AddressFamily.InterNetworkV6 &&
        (endPoint.Address.IsIPv6LinkLocal || endPoint.Address.IsIPv6SiteLocal))
        return VNWTypeNetPath.LAN;

      foreach (VNWNetworks network in Netmasks)
      {
        if (network.AccessibleWithoutGateway(address))
          return VNWTypeNetPath.LAN;
      }
      return VNWTypeNetPath.WAN;
    }

    public readonly DateTime ConnectionDate = DateTime.Now;

    public readonly VNWDaemon ParentDaemon;
    /// <summary>
    /// Expected sequence number of the next incoming packet when the NP option is on; it stays in
    /// 0..255.
    /// </summary>
    private int _PacketsNoCtrlReceived;

    private string _SlotName = "";

    private DateTime _LastCmdDate = DateTime.Now;
    private bool _InCmdProgress;

    private VNWNetworkReader clientNetReader;
    private Thread _SlotThread;
    /// <summary>
    /// Shared by all slots; each constructor takes the current value and then increments it, so the
    /// first slot gets Id 0.
    /// </summary>
    private static int _NbId;
    private readonly int _Id;
    private string _CacheIPName = "";

    /// <summary>
    /// ThreadProc keeps looping only while the daemon still returns a listener for this id.
    /// </summary>
    internal int _ListenerId;

    public System.Globalization.CultureInfo SlotCulture = LoadResources.LoadPack.CurrentCulture;

    /// <summary>
    /// Also serves as the lock that guards _DelayedSendThread.
    /// </summary>
    private Queue<PlannedMsg> _DelayedPackets = new Queue<PlannedMsg>();

    private object _contextData;
    private bool _HTTPConnection;
    private string _CacheDNSname;
    private Thread _DelayedSendThread;

    /// <summary>
    /// _CacheIPName must be set here because Start, PlanPacket and ToString use it for thread and
    /// display names. The stats collector depends on TypeNetwork, so it is created after the
    /// network type is computed.
    /// </summary>
    public VNWSlot(VNWDaemon parent, Socket clientSocket)
    {
      this._Socket = clientSocket;

      // Affectation unique de l ID du slot en cours
      this._Id = VNWSlot._NbId++;

      // Lien de parenté 
      this.ParentDaemon = parent;

      // Context de slot
      _contextData = ParentDaemon.CreateSlotContext();

      // Peut provoquer une exception en cas de pépin de type DNS...
      _CacheIPName = RemoteName;

      _EndPointCaps.IsNetworkSure = true;

      IPEndPoint endPoint = _Socket.RemoteEndPoint as IPEndPoint;
      _EndPointCaps.TypeNetwork = GetTypeNetPath(parent.NetworkMasks, endPoint);

      _EndPointCaps.IsFromZALVAREN = Utilitaires.X509Utils.IsZALVAREN(endPoint);

      Stats.VNWDaemonStats stats = ParentDaemon.GetStatAppropriateCollector(_EndPointCaps.TypeNetwork);
      this._StatsCollector = new Stats.VNWLinkDuplexStats(stats, this.ToString());
      stats.Connects.Collect(1);
      // Turns off Nagle's algorithm, so small packets go out at once instead of being batched.
      _Socket.NoDelay = true;
    }

    public override string ToString()
    {
      if (this._SlotName != "")
        return this._SlotName;

      if (this._CacheIPName != "")
        return "Client " + this._CacheIPName;

      return "Slot. " + this._Id;
    }

    public void Start()
    {
      this._SlotThread = new Thread(new ThreadStart(this.ThreadProc));
      this._SlotThread.Name = "EP/" + this._CacheIPName;
      this._SlotThread.Start();
    }

    /// <summary>
    /// Needs Start to have run first; otherwise _SlotThread is null and this throws.
    /// </summary>
    public bool WaitForTermination(int TimeOut)
    {
      if (this._SlotThread.Join(TimeOut))
        return true;
      else
        return false;
    }

    /// <summary>
    /// Drops queued delayed packets. A running sender thread then finds the queue empty and exits.
    /// </summary>
    public override void Close()
    {
      base.Close();
      lock (_DelayedPackets)
      {
        _DelayedPackets.Clear();
      }
      _CacheDNSname = null;
    }

    /// <summary>
    /// Any failure, including a thread that fails to start, is logged as a warning and not passed
    /// to the caller. Enqueueing and checking for a sender thread happen under one lock. The sender
    /// clears the field under that same lock when it sees an empty queue, so a packet queued
    /// afterwards starts a new thread.
    /// </summary>
    public void PlanPacket(VNWPacket Packet)
    {
      try
      {
        PlannedMsg messageToSend = new PlannedMsg();
        messageToSend.Msg = Packet;

        lock (this._DelayedPackets)
        {
          this._DelayedPackets.Enqueue(messageToSend);
          if (_DelayedSendThread == null)
          {
            _DelayedSendThread = new Thread(new ThreadStart(_DelayedSendThreadProc));
            try
            {
              _DelayedSendThread.Name = "DQM/" + _CacheIPName;
              _DelayedSendThread.Start();
            }
            catch (Exception E)
            {
              _DelayedSendThread = null;
              throw new Exception(LoadResources.LoadPack.Translate("Erreur au lancement d'un nouveau thread DQM !"), E);
            }
          }
        }
      }
      catch (Exception E)
      {
        this.ParentDaemon.AddLogWarning(E);
      }
    }

    /// <summary>
    /// Takes one packet at a time under the lock and sends it outside the lock, so PlanPacket never
    /// waits on network I/O. Packets marked Canceled are skipped. A failed send is logged, and the
    /// loop moves on to the next packet.
    /// </summary>
    private void _DelayedSendThreadProc()
    {
      try
      {
      ParentDaemon.ALogs.Enter(false, "Envoi des paquets différés");
      try
      {
        PlannedMsg plannedMessage = null;
        do
        {
          lock (this._DelayedPackets)
          {
            if (this._DelayedPackets.Count < 1)
            {
              _DelayedSendThread = null;
              return;
            }
            else
            {
              plannedMessage = this._DelayedPackets.Dequeue();
            }
          }
          if (plannedMessage == null || plannedMessage.Canceled)
            continue;

          try
          {
            this.SendPacket(plannedMessage.Msg);
          }
          catch (Exception E)
          {
            this.ParentDaemon.AddLogWarning(E);
          }
        }
        while (plannedMessage != null);
      }
      catch (Exception E)
      {
        throw this.ParentDaemon.ALogs.Encapsulate(E);
      }
      finally
      {
        this.ParentDaemon.ALogs.Exit();
      }
      }
      catch (Exception E)
      {
        // Clears the field, so the next PlanPacket starts a fresh sender thread.
        this.ParentDaemon.AddLogError(E);
        _DelayedSendThread = null;
      }
    }

    /// <summary>
    /// Returns the exception instead of throwing it, or null on success. For errors wrapped by
    /// SendPacket, InnerException is the original write error.
    /// </summary>
    public Exception TrySendPacket(VNWPacket Packet)
    {
      try
      {
        this.SendPacket(Packet);
      }
      catch (Exception E)
      {
        this.ParentDaemon.AddLogError(new logger.UEG_Exception(E.InnerException, 0x2000046));
        return E;
      }
      return null;
    }

    /// <summary>
    /// SendPacket switches the local ProtocolFlags only after this notification is flushed. The
    /// notification itself is encoded with the old options, and the new ones apply to later
    /// traffic.
    /// </summary>
    public void ChangeSlotProtocolOptions(VNWCapabilities.PacketOptions NewOptions)
    {
      SendPacket(VNWPacket.BuildProtocolChangeOptionsNotification(NewOptions));
    }

    /// <summary>
    /// The mutex is held for the whole export and flush, so packets from the slot thread and the
    /// delayed sender never interleave on the stream. Any failure while writing closes the slot and
    /// rethrows as a UEG_Exception.
    /// </summary>
    public void SendPacket(VNWPacket Packet)
    {
			ParentDaemon.ALogs.Enter(false, "Envoi réseau sur {0}", _CacheIPName);
			try
			{
				ParentDaemon.ALogs.ChangeStep("Attente disponibilité");
				NetStream.WriteSocketMutex.WaitOne();
				try
				{
					try
					{
						ParentDaemon.ALogs.ChangeStep("Envoi");
						Packet.Export(NetStream, _EndPointCaps);
						NetStream.Flush();
						if (Packet.Type == VNWTypePacket.ProtocolOptionsChanged)
						{
							// The notification's Query holds the option name as text, and it is
							// parsed back into the flags enum.
							_EndPointCaps.ProtocolFlags = (VNWCapabilities.PacketOptions)
								Enum.Parse(typeof(VNWCapabilities.PacketOptions), Packet.Query);
						}
					}
					catch (Exception E)
					{
						Close();
						throw new logger.UEG_Exception(E, 0x2000046);
					}
				}
				finally
				{
					NetStream.WriteSocketMutex.ReleaseMutex();
				}
			}
			finally
			{
				ParentDaemon.ALogs.Exit();
			}
    }

    private class PlannedMsg
    {
      public VNWPacket Msg;
      public bool Canceled;
    }

    private void ThreadProc()
    {
      if (this._Socket == null)
        return;

      ParentDaemon.ALogs.Enter(true, "Gestion nouvelle connexion");
      try
      {
      try
      {
        // The stream and reader are created before AttachSlot, so the daemon receives a slot that
        // can already send and receive.
        NetStream = new VNWNetStream(this);
        this.clientNetReader = new VNWNetworkReader(_Socket, this._StatsCollector.Receive);
        ParentDaemon.AttachSlot(this);

        int LastBadCmd = 0;
        bool fFirstCmd = true;
        VNWHTTPRequest httpRequest = null;

        while (this._Socket != null && ParentDaemon.GetListener(_ListenerId) != null)
        {
          VNWPacket response = null;
          string Cmd;
          try
          {
            if (!_HTTPConnection)
            {
              ParentDaemon.ALogs.Replace(false, "Attente requête");
            }
            // Lecture bloquante jusqu'à disponibilité d'une ligne complète (à partir du flux RESEAU)
            Cmd = this.clientNetReader.ReadNetwork();
          }
          catch (Exception E)
          {
            // Any read failure becomes an IOException. The outer handler logs it as a warning for
            // protocol slots and ignores it for HTTP slots.
            throw new IOException(LoadResources.LoadPack.Translate("Communication réseau interrompue !"), E);
          }
          try
          {
            // Makes IdleSince report zero until the finally block below runs.
            _InCmdProgress = true;
            try
            {
              if (this.ParentDaemon.UltraDebugLog)
              {
                this.ParentDaemon.AddLogDebug(Cmd);
              }

              if (fFirstCmd)
              {
                if (Cmd.ToLower().StartsWith("get"))
                {
                  _HTTPConnection = true;
                  ParentDaemon.ALogs.Replace(true, "Requête HTTP");
                  this.ParentDaemon.MainStats.HTTPConnects.Collect(1);
                }
                fFirstCmd = false;
              }

              if (!_HTTPConnection)
              {
                ParentDaemon.ALogs.Replace(false, "Decodage requête");
                // With NP on, each line starts with two hex digits; for example, "0APING" has
                // number 10 and leaves "PING". On a mismatch, a non-null PacketLoose reply is sent
                // before the slot closes. A null reply lets processing go on. The counter advances
                // from its own value, not from the number received.
                if ((this._EndPointCaps.ProtocolFlags & VNWCapabilities.PacketOptions.NP) == VNWCapabilities.PacketOptions.NP)
                {
                  // Lecture du numero de sequence de controle...
                  int CtrlReadNo;
                  try
                  {
                    CtrlReadNo = int.Parse(Cmd.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                  }
                  catch
                  {
                    throw new IOException(LoadResources.LoadPack.Translate("Le numéro de contrôle du paquet réseau n'a pas été renseigné correctement !"));
                  }
                  if (CtrlReadNo != this._PacketsNoCtrlReceived)
                  {
                    response = this.ParentDaemon.AskActionMsg(this, VNWDaemonAction.PacketLoose, null);
                    if (response != null)
                    {
                      this.TrySendPacket(response);
                      this.Close();
                      throw new IOException(LoadResources.LoadPack.Translate("La liaison est instable : détection de perte de paquets, réinitialisation de la connexion !"));
                    }
                  }
                  this._PacketsNoCtrlReceived++;
                  // Wraps after 255, matching the two hex digits.
                  if (this._PacketsNoCtrlReceived > 0xff)
                    this._PacketsNoCtrlReceived = 0;
                  Cmd = Cmd.Substring(2);
                }
                // A null result produces no reply.
                VNWPacket Msg = VNWPacket.BuildFromNetworkMsg(this._EndPointCaps, Cmd);
                if (Msg != null)
                {
                  ParentDaemon.ALogs.Replace(false, "Traitement requête {0}", Msg.Query);
                  IVNWQuery queryEvent = this.ParentDaemon.Queries[Msg.Query];
                  if (queryEvent != null)
                  {
                    // Only a recognized query resets the bad-message count.
                    LastBadCmd = 0;
                    object[] queryArgs = null;

                    try
                    {
                      // A non-null result from ValidateQuery is a rejection reply, and
                      // ExecuteQuery is skipped. An exception here is answered with BadArgs.
                      response = queryEvent.ValidateQuery(this, Msg, out queryArgs);
                    }
                    catch
                    {
                      response = this.ParentDaemon.AskActionMsg(this, VNWDaemonAction.BadArgs, null);
                    }
                    if (response == null)
                    {
                      // response may be null
                      try
                      {
                        response = queryEvent.ExecuteQuery(this, Msg, queryArgs);
                      }
                      catch (Exception E)
                      {
                        this.ParentDaemon.AddLogError(new logger.UEG_Exception(E, 0x2000047));
                        response = this.ParentDaemon.AskActionMsg(this, VNWDaemonAction.UnknowedErr, null);
                      }
                    }
                  }
                  else
                  {
                    this.ParentDaemon.AddLogWarning(new logger.UEG_Exception(0x2000048, Msg.Query));
                    LastBadCmd++;
                    response = this.ParentDaemon.AskActionMsg(this, VNWDaemonAction.UnknowedCmd, Msg);
                  }
                }
              }
              else if (Cmd == "")
              {
                // Fin HTTP header
                ParentDaemon.ALogs.Replace(false, "Traitement requête HTTP {0}", httpRequest["url"]);
                // An empty line ends the HTTP headers. The request is handled and flushed, the
                // connection closes unless keep-alive is set, and httpRequest is cleared for the
                // next request.
                VNWHTTPResponse httpResponse = new VNWHTTPResponse(httpRequest, "\n");

                this.ParentDaemon.OnProcessHTMLRequest(httpResponse);

                httpResponse.Flush(true);
                if (!httpResponse.KeepAlive)
                  Close();

                httpRequest = null;
              }
              else if (Cmd.ToLower().StartsWith("get "))
              {
                // HTTP GET
                httpRequest = new VNWHTTPRequest(this);
                // get /index.html {http}?/1.1
                int httpIndex = Cmd.ToLower().LastIndexOf(" http");
                // For "GET /index.html HTTP/1.1", httpIndex is 15. The url is Substring(4, 11),
                // which is "/index.html", and the version is Substring(21), which is "1.1".
                // Without " http", the version defaults to "1.0".
                if (httpIndex > 0)
                { // In case there'll be GET stuff
                  httpRequest.SetValue("url", Cmd.Substring(4, httpIndex - 4));
                  httpRequest.SetValue("version", Cmd.Substring(httpIndex + 6));
                }
                else
                {
                  httpRequest.SetValue("url", Cmd.Substring(4));
                  httpRequest.SetValue("version", "1.0");
                }
              }
              else
              {
                // Other HTTP header
                int colIndex = Cmd.IndexOf(":");
                // "Host: a.b" is stored as key "host" with value "a.b". Lines with no colon, or
                // with a colon in first place, are ignored.
                if (colIndex > 0)
                  httpRequest.SetValue(Cmd.Substring(0, colIndex).ToLower(), Cmd.Substring(colIndex + 1).Trim());
              }
            }
            catch (Exception E)
            {
              // Any processing error is logged, counts as a bad message and is answered with
              // BadFormattedCmd.
              this.ParentDaemon.AddLogError(new logger.UEG_Exception(E, 0x2000047));
              LastBadCmd++;
              response = this.ParentDaemon.AskActionMsg(this, VNWDaemonAction.BadFormattedCmd, null);
            }
            // The counter is reset only by a recognized query. With MaxBadMessageNb set to 3, the
            // fourth bad message since then sends TooBadMsgNumber, if the daemon gives one, and
            // closes the slot.
            if (LastBadCmd > this.ParentDaemon.MaxBadMessageNb)
            {
              this.ParentDaemon.AddLogError(new logger.UEG_Exception(0x2000049));
              response = this.ParentDaemon.AskActionMsg(this, VNWDaemonAction.TooBadMsgNumber, null);
              if (response != null)
                SendPacket(response);
              this.Close();
            }
            else if (response != null)
            {
              SendPacket(response);
            }
          }
          finally
          {
            // Runs even after an error, so IdleSince restarts after every command.
            _LastCmdDate = DateTime.Now;
            _InCmdProgress = false;
          }
        }
      }
      catch (VNWServerFullException)
      {
        // Each exit path is logged with its own code; an IOException is logged only for non-HTTP
        // slots.
        ParentDaemon.AddLogError(new logger.UEG_Exception(0x200004A));
      }
      catch (IOException)
      {
        if (!_HTTPConnection)
          ParentDaemon.AddLogWarning(new logger.UEG_Exception(0x200004B));
      }
      catch (Exception E)
      {
        ParentDaemon.AddLogError(new logger.UEG_Exception(E, 0x2000053));
      }
      finally
      {
        // Nettoyage final
        ParentDaemon.ALogs.Replace(false, "Détachement slot");
        try
        {
          // A DetachSlot failure is logged, so Close and the disconnect message still run.
          ParentDaemon.DetachSlot(this);
        }
        catch (Exception E)
        {
          ParentDaemon.AddLogError(new logger.UEG_Exception(E, 0x2000054));
        }
        Close();
        ParentDaemon.Information(LoadResources.LoadPack.Translate("Client déconnecté"));
      }
      }
      finally
      {
        ParentDaemon.ALogs.Exit();
      }
    }
  }
}

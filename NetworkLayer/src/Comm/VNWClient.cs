using System;
using System.Net.Sockets;
using System.Security.Cryptography;
using logger;
using NetworkLayer.Stats;
using TemplateObjet;

namespace NetworkLayer.Comm
{
    /// <summary>
    /// Flags combine, so a packet can be both Crypted and GZipped, giving 3.
    /// </summary>
    [Flags]
    public enum VNWPacketProperties
    {
        Regular = 0,
        Crypted = 1,
        GZipped = 2,
        Raw = 4,
        None = Regular
    }

    public enum VNWCrypting
    {
        Never,
        IfNetworkUnsure,//If received with LAN VNWPacketProperties then respond without cryption else with !
        Always,
        Auto,//Sans exigence : le paquet part en clair
        Challenging,
        NoCrypting,//Ne doit jamais être crypté, l'emporte sur tous les autres niveaux
        Clear = Never,
        NonCrypte = Never,
        Crypted = IfNetworkUnsure,
        FerCrypte = Always
    }

    public delegate bool NetworkNoticeHandler(VNWClient Source, string Notice, string NoticeMsg);
}

using System;
using System.Text;



using System.Xml;
using System.Xml.Serialization;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace NetworkLayer.Comm
{
    /// <summary>
    /// Paquets de base du protocole réseau VNW
    /// </summary>
    public class VNWPacket
    {
        /// <summary>
        /// Sequence d'échapement du protocole VNW
        /// </summary>
        public const string EscapeSequence = "&~/:";

        private VNWTypePacket _type = VNWTypePacket.Invalid;
        private StringBuilder _Data = new StringBuilder();
        private string _Query = "";
        private int _iResponse = 0;

        private int _NoCtrlPacket = 0;
        /// <summary>
        /// Obsolete-Numéro de paquet pour le contrôle de transmission
        /// </summary>
        public int NoCtrlPacket { get { return this._NoCtrlPacket; } }

        /// <summary>
        /// Indique si ce paquet notice est diffusé à tous
        /// </summary>
        public bool IsBroadCastPacket;

        /// <summary>
        /// Type de paquet
        /// </summary>
        public VNWTypePacket Type { get { return (this._type); } }

        /// <summary>
        /// Nom de la requete du paquet
        /// </summary>
        public string Query { get { return (this._Query); } }

        /// <summary>
        /// Code réponse du paquet ou 0
        /// </summary>
        public int iResponse { get { return (this._iResponse); } }

        /// <summary>
        /// Options véhiculées par ce paquet!
        /// </summary>
        public VNWPacketProperties Properties { get { return (this._PacketProperties); } }

        /// <summary>
        /// Données contenues dans le paquet
        /// </summary>
        public string Data { get { return this._Data.ToString(); } }

        /// <summary>
        /// Taille des données contenues dans le paquet
        /// </summary>
        public int DataSize { get { return this._Data.Length; } }

        /// <summary>
        /// Méthode de cryptage utilisé pour ce paquet
        /// </summary>
        private VNWCrypting Encryption = VNWCrypting.Auto;
        /// <summary>
        /// Methode de compression utilisée pour ce paquet
        /// </summary>
        private VNWZipping Zipping = VNWZipping.Auto;

        /// <summary>
        /// Propriétés de ce paquet
        /// </summary>
        private VNWPacketProperties _PacketProperties = VNWPacketProperties.None;

        /// <summary>
        /// Positionne le niveau de sécurisation pour ce paquet
        /// </summary>
        /// <param name="Method">La méthode de cryptage a utiliser pour ce paquet</param>
        public void SetEncryption(VNWCrypting Method)
        {
            Encryption = Method;
        }

        /// <summary>
        /// Positionne la méthode de compression des données pour ce paquet
        /// </summary>
        /// <param name="Method">Le niveau de compression à utiliser pour ce paquet</param>
        public void SetZipping(VNWZipping Method)
        {
            Zipping = Method;
        }

        /// <summary>
        /// Envoi un paquet dans le flux de sortie fonction de ses propres paramètres de cryptage et de compression
        /// </summary>
        /// <param name="OutputStream">Flux de sortie a utiliser pour cet envoi</param>
        /// <param name="EndPointCaps">Capacités du correspondant pour cet echange</param>
        public void Export(VNWNetStream OutputStream, VNWCapabilities EndPointCaps)
        {
            //Application des paramètres de compression
            if (EndPointCaps.SupportZipping > 100) //si la compression est désactivée pour cette point on en tient pas compte
                if (Zipping == VNWZipping.Always ||
                    (Zipping == VNWZipping.Auto && this._Data.Length > EndPointCaps.SupportZipping))
                {
                    
                    this._PacketProperties |= VNWPacketProperties.GZipped;
                }

            //Application des paramètres de chiffrage
            if (Encryption == VNWCrypting.Always ||
                (Encryption == VNWCrypting.IfNetworkUnsure && !EndPointCaps.IsNetworkSure))
            {
                this._PacketProperties |= VNWPacketProperties.Crypted;

                if (EndPointCaps._CryptProvider == null)
                    throw new VNWPacketCryptMissingKeyException();
            }

            OutputStream.Init(this._PacketProperties);//Il faut compresser et/ou crypter le flux de sortie

            StringBuilder PacketToSend = new StringBuilder();
            if ((this._PacketProperties & VNWPacketProperties.Raw) == 0)
            {
                switch(this._type)
                {
                    case VNWTypePacket.Query:
                        PacketToSend.Append(this._Query);
                        PacketToSend.Append(" ");
                        PacketToSend.Append(this._Data);
                        break;
                    case VNWTypePacket.Notice:
                        if (!IsBroadCastPacket)
                        {
                            PacketToSend.Append('*');
                            PacketToSend.Append(this._Query);
                            PacketToSend.Append(" : ");
                            PacketToSend.Append(this._Data);
                        }
                        else
                        {
                            PacketToSend.Append('+');
                            PacketToSend.Append(this._Query);
                            PacketToSend.Append(" : ");
                            PacketToSend.Append(this._Data);
                        }
                        break;
                    case VNWTypePacket.Response:
                        this._iResponse = Convert.ToInt32(this._Query);
                        PacketToSend.Append('=');
                        PacketToSend.Append(this._iResponse);
                        PacketToSend.Append(" - ");
                        PacketToSend.Append(this._Data);
                        break;
                    case VNWTypePacket.ProtocolOptionsChanged:
                        PacketToSend.Append('&');
                        PacketToSend.Append(this._Query);
                        break;
                    default:
                        throw new VNWPacketUnmanagedException();
                }

                if (PacketToSend.Length > 0)
                    OutputStream.Write(PacketToSend);
            }

            //On appelle les méthodes de sortie si on en as défini!
            if (StreamWrite != null)
            {
                StreamWriteEventArgs OutEvent = new StreamWriteEventArgs(this, OutputStream);
                StreamWrite(OutEvent);
            }
        }

        /// <summary>
        /// Arguments de l'évènement d'écriture du paquet dans un flux secondaire.
        /// </summary>
        public class StreamWriteEventArgs
        {
            /// <summary>
            /// Paquet devant etre écrit sur le fluxs
            /// </summary>
            public readonly VNWPacket Packet;
            /// <summary>
            /// Flux de sortie&lecture sur lequel le paquet a été écrit.
            /// </summary>
            public readonly VNWNetStream OutputStream;
            internal StreamWriteEventArgs(VNWPacket Source, VNWNetStream OutputStream)
            {
                this.Packet = Source;
                this.OutputStream = OutputStream;
            }
        }
        /// <summary>
        /// Gestionnaire d'évènement lorsqu'une écriture de paquet est fait sur un flux
        /// </summary>
        /// <param name="Args">Paramètres de l'évènement</param>
        public delegate void StreamWriteEventHandler(StreamWriteEventArgs Args);
        /// <summary>
        /// Déclenché en cas d'écriture du paquet sur un flux réseau
        /// </summary>
        public event StreamWriteEventHandler StreamWrite;

        /// <summary>
        /// Constructeur de paquet vide
        /// </summary>
        public VNWPacket()
        {
        }

        /// <summary>
        /// Permet d'échapper une chaine afin de pouvoir l'utiliser sans problèmes dans une requete SQL.
        /// </summary>
        /// <param name="Entry">Chaine d'entrée non testée</param>
        /// <returns>Chaine respectant la syntaxe SQL</returns>
        public static string SQLSanitize(string Entry)
        {
            return (Entry.Replace("'", "''"));
        }

        private static char[] QuerySplitter = " ".ToCharArray();
        private static char[] ResponseSplitter = "-".ToCharArray();
        private static char[] NoticeSplitter = ":".ToCharArray();

        /// <summary>
        /// Crée un paquet de type Query/Replies à partir des données d'entrées depuis le réseau y compris les séquences d'échappement!
        /// </summary>
        /// <param name="sourcecaps">Informations sur la source de ce paquet afin de reconnaitre les possibilités en terme de cryptographie, compression pré-connues</param>
        /// <param name="Msg">Chaine depuis le réseau</param>
        /// <returns>Un paquet formaté sur le modèle de protocole VNW</returns>
        public static VNWPacket BuildFromNetworkMsg(VNWCapabilities sourcecaps, string Msg)
        {
            if (Msg.Length == 0) return null;

            //Initialisations du paquet de retour
            VNWPacket ret = new VNWPacket();

            #region Désencapsulation Cryptographique
            if (Msg.StartsWith("*base64* ")) //Ce paquet est protégé
            {
                string[] b64infos = Msg.Split(QuerySplitter, 3);
                if (b64infos.Length == 3) //désencapsulation correcte
                {
                    VNWPacketProperties Props = (VNWPacketProperties)Convert.ToInt32(b64infos[1]);
                    ret._PacketProperties = Props;
                    byte[] b64data = Convert.FromBase64String(b64infos[2]);

                    if (b64data == null) //whou! :s un paquet vide?
                        throw new VNWPacketUnmanagedException();

                    if ((Props & VNWPacketProperties.Crypted) > 0) //ce paquet est crypté!
                    {
                        if (sourcecaps == null || sourcecaps._CryptProvider == null)
                            throw new VNWPacketCryptMissingKeyException(); //Clé cryptographique inconnue! bug empechant le déchiffrage!
                        try
                        {
                            NetworkLayer.Utilitaires.VNWCryptoService Decryptage = new NetworkLayer.Utilitaires.VNWCryptoService(sourcecaps._CryptProvider);
                            b64data = Decryptage.Decrypt(b64data);
                        }
                        catch (Exception ex)
                        {
                            throw new logger.UEG_Exception(ex, logger.TypeErreur.NETWORK_PACKET_CRYPT); //Erreur de transfert de paquet! Clé de chiffrage pas bonne
                        }
                    }

                    if ((Props & VNWPacketProperties.GZipped) > 0) //ce paquet est compressé!
                    {
                        try
                        {
                            using (MemoryStream UnzippedStream = new MemoryStream()) // MemoryStream tampon
                            {
                                using (MemoryStream ZipStream = new MemoryStream(b64data)) // MemoryStream source
                                using (System.IO.Compression.GZipStream DenZipStream = new System.IO.Compression.GZipStream(ZipStream, System.IO.Compression.CompressionMode.Decompress))
                                {
                                    byte[] UnzipBuffer = new byte[8192]; //huge buffer to accelerate unzip process.
                                    int Qty_read_decrypt = 0;
                                    while ((Qty_read_decrypt = DenZipStream.Read(UnzipBuffer, 0, UnzipBuffer.Length))>0) //Tout le flux compressé passe dans le filtre
                                    {
                                        UnzippedStream.Write(UnzipBuffer, 0, Qty_read_decrypt);
                                    }
                                    UnzippedStream.Flush();
                                }
                                b64data = UnzippedStream.ToArray();
                            }
                        }
                        catch (Exception ex)
                        {
                            throw new logger.UEG_Exception(ex, logger.TypeErreur.NETWORK_PACKET_ZIP); //Le paquet ne peut etre décompressé
                        }
                    }

                    Msg = Encoding.UTF8.GetString(b64data);
                }
                else
                    throw new VNWPacketUnmanagedException();
            }
            #endregion
            #region Translation en paquet
            if (Msg.Length > 0) //Il reste des données a encapsuler dans un paquet!
            {
                Msg = Msg.Replace(VNWPacket.EscapeSequence + 'r', "\r").Replace(VNWPacket.EscapeSequence + 'n', "\n");

                switch (Msg[0])
                {
                    case '&':
                        ret._type = VNWTypePacket.ProtocolOptionsChanged;
                        ret._Data.Append(Msg.Substring(1));
                        break;
                    case '*':
                    case '+':
                        ret._type = VNWTypePacket.Notice;
                        if (Msg[0] != '+')
                            ret.IsBroadCastPacket = false;
                        else ret.IsBroadCastPacket = true;
                        string[] NoticeSplit = Msg.Split(NoticeSplitter,2);
                        if (NoticeSplit.Length == 2) ret._Data.Append(NoticeSplit[1].Trim());
                        ret._Query = NoticeSplit[0].Trim().ToUpper().Substring(1);
                        break;
                    case '=':
                        try
                        {
                            ret._type = VNWTypePacket.Response;
                            string[] sqData = Msg.Substring(1).Split(ResponseSplitter,2);
                            if (sqData.Length == 2) ret._Data.Append(sqData[1].Trim());
                            ret._Query = sqData[0].Trim();
                            ret._iResponse = Convert.ToInt32(ret._Query);
                        }
                        catch
                        {
                            ret._type = VNWTypePacket.Query;
                            ret._Data.Length = 0;
                            string[] sqData = Msg.Split(QuerySplitter,2);
                            if (sqData.Length == 2) ret._Data.Append(sqData[1].Trim());
                            ret._Query = sqData[0].Trim();
                        }
                        break;                    
                    default:
                        ret._type = VNWTypePacket.Query;
                        string[] qData = Msg.Split(QuerySplitter,2);
                        if (qData.Length == 2) ret._Data.Append(qData[1].Trim());
                        ret._Query = qData[0].Trim();
                        break;
                }
            }
            #endregion

            return ret;
        }

        /// <summary>
        /// Fabrique un paquet vide.
        /// </summary>
        /// <returns>Nouveau paquet pour des données dites "brutes!"</returns>
        public static VNWPacket BuildRaw()
        {
            VNWPacket p = new VNWPacket();
            p._PacketProperties |= VNWPacketProperties.Raw;
            p._type = VNWTypePacket.Invalid;

            return p;
        }

        /// <summary>
        /// Crée un paquet Query
        /// </summary>
        public static VNWPacket BuildQuery(string pQuery, string pDatas)
        {
            VNWPacket pZZ = new VNWPacket();

            pZZ._type = VNWTypePacket.Query;
            pZZ._Query = pQuery;
            pZZ._Data.Append(pDatas);

            return (pZZ);
        }

        ///<summary>
        ///Crée un paquet Query
        ///</summary>
        public static VNWPacket BuildQuery(string pQuery, StringBuilder pDatas)
        {
            VNWPacket pZZ = new VNWPacket();

            pZZ._type = VNWTypePacket.Query;
            pZZ._Query = pQuery;
            pZZ._Data = pDatas;

            return (pZZ);
        }

        ///<summary>
        /// Fabrique un paquet indiquant que l'on change les options de ce protocole
        ///</summary>
        public static VNWPacket BuildProtocolChangeOptionsNotification(VNWCapabilities.PacketOptions NewOptions)
        {
            VNWPacket pZZ = new VNWPacket();

            pZZ._type = VNWTypePacket.ProtocolOptionsChanged;

            //and performs a string retrieval from the enumerated value NewOptions!
            pZZ._Query = Enum.Format(typeof(VNWCapabilities.PacketOptions), NewOptions, "G");

            return (pZZ);
        }

        /// <summary>
        /// Crée un paquet réponse
        /// </summary>
        public static VNWPacket BuildResponse(VNWPacket Source, int AnswerCode, String Answer)
        {
            VNWPacket pZZ = new VNWPacket();

            pZZ._type = VNWTypePacket.Response;
            pZZ._Query = AnswerCode.ToString();
            pZZ._Data.Append(Answer);

            return (pZZ);
        }
        /// <summary>
        /// Crée un paquet Notice
        /// </summary>
        public static VNWPacket BuildNotice(string NoticeHead, string NoticeData)
        {
            VNWPacket pZZ = new VNWPacket();

            pZZ._type = VNWTypePacket.Notice;
            pZZ._Query = NoticeHead;
            pZZ._Data.Append(NoticeData);

            return (pZZ);
        }
        /// <summary>
        /// Crée un paquet Notice
        /// </summary>
        public static VNWPacket BuildNotice(string NoticeHead, StringBuilder NoticeData)
        {
            VNWPacket pZZ = new VNWPacket();

            pZZ._type = VNWTypePacket.Notice;
            pZZ._Query = NoticeHead;
            pZZ._Data = NoticeData;

            return (pZZ);
        }

        [Obsolete("A remplacer!")]
        /// <summary>
        /// Crée un paquet Query à la volée
        /// </summary>
        public static VNWPacket BuildQuery(string pQuery, XmlDocument Doc)
        {
            string XMLRQ = "";
            if (Doc == null)
                return BuildQuery(pQuery, "");
            StringWriter oSW = new StringWriter();
            Doc.Save(oSW);
            XMLRQ = oSW.ToString();
            return (BuildQuery(pQuery, XMLRQ));
        }

        /// <summary>
        /// Crée un paquet Query à la volée
        /// </summary>
        public static VNWPacket BuildQuery(string pQuery)
        {
            VNWPacket pZZ = new VNWPacket();
            pZZ._type = VNWTypePacket.Query;
            pZZ._Query = pQuery;

            return (pZZ);
        }
    }

    /// <summary>
    /// Exception générée en cas de reception de non-données
    /// </summary>
    public class VNWPacketUnmanagedException : Exception
    {
        /// <summary>
        /// Constructeur vide.
        /// </summary>
        public VNWPacketUnmanagedException()
        {
        }

    }
    ///<summary>
    /// Lancée dans un cas où la décompression d'un paquet n'a pas fonctionné
    ///</summary>
    public class VNWPacketZipException : Exception
    {
        ///<summary>
        ///Constructeur vide
        ///</summary>
        public VNWPacketZipException() { }
    }

    /// <summary>
    /// Cette erreur est retournée lorsque le logiciel receptionne un paquet crypté alors qu'il ne possède aucune clé de cryptage locale!!
    /// </summary>
    public class VNWPacketCryptMissingKeyException : Exception
    {
        ///<summary>
        ///Constructeur vide
        ///</summary>
        public VNWPacketCryptMissingKeyException() : base(LoadResources.LoadPack.Translate("Un cryptage a été demandé mais la clé de chiffrage n'a pas été renseignée !")) { }
    }
}

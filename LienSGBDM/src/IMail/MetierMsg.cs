using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using RepCommon;
using RepCommon.Constantes;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire.IMessage;
using TemplateObjet;

namespace piuSysteme.IMail
{
    /// <summary>
    /// An internal message between profiles (tables imessage, imessageprofil and, for the
    /// attachments, piece_jointe, piece_jointe_data and piece_jointe_imessage). Written for the
    /// gap: its callers are 065 IMailer (mailbox, reader, attachments, MoveMsgTo, IMailCompose) and
    /// 077 sydaZo (CommandeClient's notices). Each profile holding the message has one
    /// imessageprofil row: its box (INBOX, SENT, TRASH, ANNOUNCE or a box of the user) and whether
    /// it was read. Writes go through the context (the server's WRITEBASE on a client).
    /// </summary>
    public class MetierMsg
    {
        /// <summary>Size of a piece_jointe_data block, before Base64.</summary>
        const int TailleBloc = 256 * 1024;

        class MsgProfil
        {
            public string NoIMessageProfil;
            public string NoProfil;
            public string Directory;
            public int Shown;
            public bool Modifie;
        }

        string _NoIMessage = "";
        string _SenderName = "";
        string _Subject = "";
        DateTime _DateSent = DateTime.MinValue;
        StringBuilder _Body = new StringBuilder();
        string _Destinataires = "";
        List<string> _NosDestinataires = new List<string>();
        List<MetierMsgAttachement> _Attachments = new List<MetierMsgAttachement>();
        List<MsgProfil> _Profils = new List<MsgProfil>();

        /// <summary>Priority of the message (column priority: 10, 50 or 90).</summary>
        public IMailPriorities Priority = IMailPriorities.Medium;

        public MetierMsg()
        {
        }

        public MetierMsg(string SenderName, string Subject)
        {
            _SenderName = SenderName;
            _Subject = Subject;
        }

        public string SenderName { get { return _SenderName; } }
        public string Subject { get { return _Subject; } }
        /// <summary>Date of sending, in UTC.</summary>
        public DateTime DateSent { get { return _DateSent; } }
        public string HTMLMessageBody { get { return _Body.ToString(); } }
        public bool HavePJ { get { return _Attachments.Count > 0; } }
        public List<MetierMsgAttachement> Attachments { get { return _Attachments; } }

        /// <summary>
        /// Names of the recipients as they were when it was sent (column destinataires, names
        /// separated by ";").
        /// </summary>
        public string[] GetDestinataires()
        {
            List<string> Noms = new List<string>();
            foreach (string Nom in _Destinataires.Split(';'))
                if (Nom.Trim() != "")
                    Noms.Add(Nom.Trim());
            return Noms.ToArray();
        }

        #region Composition
        public void AddDestinataireNos(string[] NosProfil)
        {
            foreach (string No in NosProfil)
                if (!_NosDestinataires.Contains(No))
                    _NosDestinataires.Add(No);
        }

        public void AddAttachment(MetierMsgAttachement Attachment)
        {
            _Attachments.Add(Attachment);
        }

        /// <summary>Appends HTML as it is.</summary>
        public void Append(string Html)
        {
            _Body.Append(Html);
        }

        /// <summary>Appends a line of text (HTML-encoded) followed by a line break.</summary>
        public void AppendLine(string Text)
        {
            _Body.Append(WebUtility.HtmlEncode(Text));
            _Body.Append("<br/>");
        }

        public void AppendSalutation(string Text)
        {
            _Body.Append("<p>");
            _Body.Append(WebUtility.HtmlEncode(Text));
            _Body.Append("</p>");
        }

        public void AppendSignature(string Text)
        {
            _Body.Append("<p><i>");
            _Body.Append(WebUtility.HtmlEncode(Text));
            _Body.Append("</i></p>");
        }
        #endregion

        #region Envoi
        /// <summary>
        /// Writes the message: one imessage row, an INBOX row (unread) for each recipient, a SENT
        /// row (read) for the sending profile of the context when it has one, and the attachments
        /// (cut in Base64 blocks; an attachment already in the base is only linked).
        /// </summary>
        /// <summary>
        /// Named by 004 BaseSetup (ParamProfilsModif, the welcome message of a new profile): the
        /// body of a message from a model, in which "{0}" stands for the sender's name and each key
        /// of Valeurs for its value.
        /// </summary>
        public static string PrepareBody(string Modele, string SenderName, KeyValuePair<string, string>[] Valeurs)
        {
            string Body = Modele.Replace("{0}", SenderName);
            foreach (KeyValuePair<string, string> Valeur in Valeurs)
                Body = Body.Replace(Valeur.Key, Valeur.Value);
            return Body;
        }

        public void Send(ContexteMetier Context)
        {
            Dictionary<string, string> Noms = _NomsProfils(Context, _NosDestinataires);
            List<string> NomsDest = new List<string>();
            foreach (string No in _NosDestinataires)
                if (Noms.ContainsKey(No))
                    NomsDest.Add(Noms[No]);
            _Destinataires = string.Join(";", NomsDest.ToArray());
            _DateSent = DateTime.UtcNow;

            Instructions Envoi = new Instructions();
            InstructionInsert Message = new InstructionInsert("imessage",
                new Field("fromname", _SenderName),
                new Field("subject", _Subject),
                new Field("message", _Body.ToString()),
                new Field("priority", (int)Priority),
                new Field("havepj", HavePJ ? 1 : 0),
                new Field("dateposted", StringSQL.FormatSQLDateTime(_DateSent)),
                new Field("destinataires", _Destinataires));
            string Expediteur = Context.UserParam == null ? "" : Context.UserParam.No_Profil;
            if (Expediteur != "")
                Message.Instructions.Add(new InstructionInsert("imessageprofil",
                    new Field("no_profil", Expediteur), new Field("directory", "SENT"), new Field("shown", 1)));
            foreach (string No in _NosDestinataires)
                Message.Instructions.Add(new InstructionInsert("imessageprofil",
                    new Field("no_profil", No), new Field("directory", "INBOX"), new Field("shown", 0)));

            foreach (MetierMsgAttachement Pj in _Attachments)
            {
                InstructionInsert Lien = new InstructionInsert("piece_jointe_imessage", new Field("nom", Pj.Name));
                if (Pj.NoAttachment != "")
                    Lien.Fields.Add(new Field("no_piece_jointe", Pj.NoAttachment));
                else
                {
                    byte[] Donnees = _Contenu(Pj);
                    int NbBlocs = Math.Max(1, (Donnees.Length + TailleBloc - 1) / TailleBloc);
                    InstructionInsert PieceJointe = new InstructionInsert("piece_jointe",
                        new Field("total_block", NbBlocs), new Field("taille", Donnees.Length));
                    for (int i = 0; i < NbBlocs; i++)
                    {
                        int Debut = i * TailleBloc;
                        PieceJointe.Instructions.Add(new InstructionInsert("piece_jointe_data",
                            new Field("ordre", i),
                            new Field("data", Convert.ToBase64String(Donnees, Debut, Math.Min(TailleBloc, Donnees.Length - Debut)))));
                    }
                    // The piece_jointe row is written first and gives its number to the link.
                    PieceJointe.Liens.Add(Lien.IdInsttruction);
                    Envoi.Add(PieceJointe);
                }
                Message.Instructions.Add(Lien);
            }
            Envoi.Add(Message);

            NoReturns Retour = Context.SendToReplicateur(Envoi, RepPriorities.Medium, null);
            _NoIMessage = Retour.ReturnNo_Interne("imessage");
        }

        static byte[] _Contenu(MetierMsgAttachement Pj)
        {
            if (Pj.AttachmentDataSource != null)
            {
                MemoryStream Copie = new MemoryStream();
                if (Pj.AttachmentDataSource.CanSeek)
                    Pj.AttachmentDataSource.Seek(0, SeekOrigin.Begin);
                Pj.AttachmentDataSource.CopyTo(Copie);
                return Copie.ToArray();
            }
            return File.ReadAllBytes(Pj.AttachmentDataSourceFilename);
        }

        /// <summary>utilisateur of each profile number.</summary>
        static Dictionary<string, string> _NomsProfils(ContexteMetier Context, List<string> Nos)
        {
            Dictionary<string, string> Noms = new Dictionary<string, string>();
            foreach (string No in Nos)
                _Lire(Context, "SELECT utilisateur FROM profil WHERE no_profil = @no", new object[] { "no", No },
                    delegate (IDataReader R) { Noms[No] = R.GetString(0); });
            return Noms;
        }
        #endregion

        #region Lecture
        public void Load(ContexteMetier Context, string NoMail)
        {
            long No = Convert.ToInt64(NoMail, CultureInfo.InvariantCulture);
            bool Trouve = false;
            _NoIMessage = NoMail;
            _Body = new StringBuilder();
            _Attachments = new List<MetierMsgAttachement>();
            _Profils = new List<MsgProfil>();
            _Lire(Context, "SELECT fromname, subject, message, priority, dateposted, destinataires FROM imessage WHERE no_imessage = @no",
                new object[] { "no", No },
                delegate (IDataReader R)
                {
                    Trouve = true;
                    _SenderName = R.GetString(0) ?? "";
                    _Subject = R.GetString(1) ?? "";
                    _Body.Append(R.GetString(2) ?? "");
                    Priority = (IMailPriorities)R.GetInt32(3);
                    _DateSent = R.IsDBNull(4) ? DateTime.MinValue : DateTime.SpecifyKind(R.GetDateTime(4), DateTimeKind.Utc);
                    _Destinataires = R.GetString(5) ?? "";
                });
            if (!Trouve)
                throw new logger.UEG_Exception(logger.UEG_Exception.Erreurs.erreur, LoadResources.LoadPack.StringFormat("Le message n°{0} n'existe pas.", NoMail));
            _Lire(Context, "SELECT no_imessageprofil, no_profil, directory, shown FROM imessageprofil WHERE no_imessage = @no ORDER BY no_imessageprofil",
                new object[] { "no", No },
                delegate (IDataReader R)
                {
                    _Profils.Add(new MsgProfil { NoIMessageProfil = R.GetString(0), NoProfil = R.GetString(1), Directory = R.GetString(2), Shown = R.GetInt32(3) });
                });
            _Lire(Context, "SELECT pji.no_piece_jointe, pji.nom, pj.taille FROM piece_jointe_imessage AS pji LEFT JOIN piece_jointe AS pj ON (pj.no_piece_jointe = pji.no_piece_jointe) WHERE pji.no_imessage = @no ORDER BY pji.no_piece_jointe_imessage",
                new object[] { "no", No },
                delegate (IDataReader R)
                {
                    _Attachments.Add(MetierMsgAttachement.CreateFromDatabase(R.GetString(0), R.GetString(1), R.GetInt32(2)));
                });
        }

        /// <summary>
        /// Name as the message shows it when its sender is a profile: the profile's picture (column
        /// icon, "" when it has none); "-1" when no profile has that name.
        /// </summary>
        public static string LoadProfilIcon(ContexteMetier Context, string SenderName)
        {
            string Icone = "-1";
            _Lire(Context, "SELECT icon FROM profil WHERE utilisateur = @nom", new object[] { "nom", SenderName },
                delegate (IDataReader R) { Icone = R.GetString(0) ?? ""; });
            return Icone;
        }
        #endregion

        #region Boîtes
        /// <summary>
        /// Marks the message read for the profile of the context; true when it was unread.
        /// </summary>
        public bool MarkReaded(ContexteMetier Context)
        {
            Instructions Lu = new Instructions();
            foreach (MsgProfil P in _Profils)
                if (P.NoProfil == Context.UserParam.No_Profil && P.Shown == 0)
                {
                    P.Shown = 1;
                    Lu.Add(new InstructionUpdate("imessageprofil", new Field[] { new Field("shown", 1) }, P.NoIMessageProfil));
                }
            if (Lu.Count == 0)
                return false;
            Context.SendToReplicateur(Lu, RepPriorities.Medium, null);
            return true;
        }

        /// <summary>Puts the message in the box Box of the profile NoProfil (written by Sauvegarde).</summary>
        public void SetDirectory(string Box, string NoProfil)
        {
            foreach (MsgProfil P in _Profils)
                if (P.NoProfil == NoProfil && P.Directory != Box)
                {
                    P.Directory = Box;
                    P.Modifie = true;
                }
        }

        public void Sauvegarde(ContexteMetier Context)
        {
            Instructions Modifs = new Instructions();
            foreach (MsgProfil P in _Profils)
                if (P.Modifie)
                    Modifs.Add(new InstructionUpdate("imessageprofil", new Field[] { new Field("directory", P.Directory), new Field("shown", P.Shown) }, P.NoIMessageProfil));
            if (Modifs.Count > 0)
                Context.SendToReplicateur(Modifs, RepPriorities.Medium, null);
            foreach (MsgProfil P in _Profils)
                P.Modifie = false;
        }

        /// <summary>Moves the messages NoMails to the box Box of the profile of the context.</summary>
        public static void MultiMove(ContexteMetier Context, string Box, IEnumerable<string> NoMails)
        {
            Instructions Deplacement = new Instructions();
            foreach (string No in NoMails)
                Deplacement.Add(new InstructionUpdateWithCondition("imessageprofil", new Field[] { new Field("directory", Box) },
                    "no_imessage = '{0}' AND no_profil = '{1}'",
                    new Field("no_imessage", No), new Field("no_profil", Context.UserParam.No_Profil)) { Erreur = false });
            if (Deplacement.Count > 0)
                Context.SendToReplicateur(Deplacement, RepPriorities.Medium, null);
        }

        /// <summary>Deletes the messages of the trash of NoProfil.</summary>
        public static void EmptyTrash(ContexteMetier Context, string NoProfil)
        {
            Context.SendToReplicateur(new Instructions { new InstructionDeleteWithCondition("imessageprofil",
                "no_profil = '{0}' AND directory = 'TRASH'", new Field[] { new Field("no_profil", NoProfil) }, false) }, RepPriorities.Medium, null);
        }

        /// <summary>Deletes the rows NosIMessageProfil (imessageprofil) of NoProfil.</summary>
        public static void DeleteFromTrash(ContexteMetier Context, string NoProfil, IEnumerable<string> NosIMessageProfil)
        {
            Instructions Suppression = new Instructions();
            foreach (string No in NosIMessageProfil)
                Suppression.Add(new InstructionDeleteWithCondition("imessageprofil", "no_imessageprofil = '{0}' AND no_profil = '{1}'",
                    new Field[] { new Field("no_imessageprofil", No), new Field("no_profil", NoProfil) }, false));
            if (Suppression.Count > 0)
                Context.SendToReplicateur(Suppression, RepPriorities.Medium, null);
        }
        #endregion

        #region Pièces jointes
        /// <summary>
        /// Writes the attachment to Filename: from its blocks in the base (the client's pool) when
        /// it is stored there, else from its stream or file.
        /// </summary>
        public static void DownloadAttachment(ProgressTraitment Traitment, MetierMsgAttachement Attachment, string Filename)
        {
            if (Attachment.NoAttachment == "")
            {
                File.WriteAllBytes(Filename, _Contenu(Attachment));
                return;
            }
            IDbConnection Conn = LienSGBDM.SGBDM.ListeConnexions.GetConnection(Traitment);
            try
            {
                IDbCommand Cmd = Conn.CreateCommand();
                Cmd.CommandText = "SELECT data FROM piece_jointe_data WHERE no_piece_jointe = @no ORDER BY ordre";
                _Parametre(Cmd, "no", Convert.ToInt64(Attachment.NoAttachment, CultureInfo.InvariantCulture));
                using (FileStream Fichier = File.Create(Filename))
                using (IDataReader R = new RepGestionSQL.TextDataReader(Cmd.ExecuteReader()))
                    while (R.Read())
                    {
                        byte[] Bloc = Convert.FromBase64String(R.GetString(0));
                        Fichier.Write(Bloc, 0, Bloc.Length);
                    }
            }
            finally
            {
                LienSGBDM.SGBDM.ListeConnexions.Delock(Conn);
            }
        }
        #endregion

        #region SQL
        static void _Parametre(IDbCommand Cmd, string Nom, object Valeur)
        {
            IDbDataParameter P = Cmd.CreateParameter();
            P.ParameterName = Nom;
            P.Value = Valeur;
            Cmd.Parameters.Add(P);
        }

        /// <summary>Runs Query (parameters given as name, value, ...) on the pool of the context.</summary>
        static void _Lire(ContexteMetier Context, string Query, object[] Parametres, Action<IDataReader> Ligne)
        {
            IDbConnection Conn = Context.Pool.GetConnection(Context.ProgressTraitment);
            try
            {
                IDbCommand Cmd = Conn.CreateCommand();
                Cmd.CommandText = Query;
                for (int i = 0; i < Parametres.Length; i += 2)
                    _Parametre(Cmd, (string)Parametres[i], Parametres[i + 1]);
                using (IDataReader R = new RepGestionSQL.TextDataReader(Cmd.ExecuteReader()))
                    while (R.Read())
                        Ligne(R);
            }
            finally
            {
                Context.Pool.Delock(Conn);
            }
        }
        #endregion
    }
}

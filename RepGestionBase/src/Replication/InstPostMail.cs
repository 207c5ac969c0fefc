/*
 * Queues an email, built from the instruction's public fields, on the daemon's work queue when the
 * instruction is written during replication. _WriteSql copies the sender, recipient, subject, body
 * and paired attachment arrays into a RepEMail and enqueues it. It then sets Sended and clears the
 * body and attachments, so a later write of the same instance queues nothing. Queueing happens
 * only when the operation's OrignalNUR equals the instruction's NUR. Either way a NoReturn for the
 * table is added and the instruction is marked Replicateur.
 */
using System;
using System.Xml.Serialization;

using logger;
using RepCommon;
using RepGestionBase.Replication.Utilities;
using RepGestionSQL;
using RepClient;
using TemplateObjet;

namespace RepGestionBase.Replication
{
    public class InstPostMail : Instruction
    {
        public bool Sended = false;
        public string ToName = "";
        public string ToEmail = "";
        public string FromName = "";
        public string FromEmail = "";
        public string Subject = "";
        public string MsgBody = "";
        /// <summary>
        /// PiecesJointes and PiecesJointesName are read pairwise by index, so the names array must
        /// be at least as long as the data array or the write fails.
        /// </summary>
        public string[] PiecesJointes = new string[] { };
        public string[] PiecesJointesName =new string[] { };

        /// <summary>
        /// Builds a translated message naming the SMTP host and keeps the cause as the inner
        /// exception.
        /// </summary>
        public class SMTPException : Exception
        {
            public SMTPException(string Host, Exception InnerException) 
                : base(LoadResources.LoadPack.StringFormat("Erreur à l'envoi du message mail par la passerelle SMTP «{0}»", Host), InnerException)
            {

            }
        }

        [Obsolete("Utilisez RepEMail dorénavant pour vos envois de messagerie !")]
        public InstPostMail()
            : base("imessage")
        {
        }

        protected internal override string _SqlQuery()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            try
            {
                _InitEnvironement(Operation);

                /* Construction d'un retour en cas de succès
                 * .Contient le numéro interne qui vient en plus des champs (Table.Champ.Valeur)
                 * .Contient la Table
                 * .Contient un tableau de champs dit valeur, valeur-valeur, valeur-valeur-valeur autorisé
                 */

                NoReturn Return = new NoReturn(this, Table);

                // When this is false nothing is queued, but the NoReturn is still added below.
                if (!Sended && _Operation.OrignalNUR == NUR)
                {
                    RepGestionBase.Utilitaire.RepEMail mail = new RepGestionBase.Utilitaire.RepEMail();
                    mail.FromEmail = FromEmail;
                    mail.FromName = FromName;
                    mail.ToEmail = ToEmail;
                    mail.ToName = ToName;
                    mail.Subject = Subject;
                    mail.MsgBody = MsgBody;

                    for (int i = 0; i < PiecesJointes.Length; i++)
                    {
                        var att = new RepGestionBase.Utilitaire.RepEMail.Attachment();
                        att.Name = PiecesJointesName[i];
                        att.Data = PiecesJointes[i];
                        mail.AddAttachment(att);
                    }

                    _Operation.Environment.Daemon.EnqueueWork(_Operation.OperationProgressTraitment, mail);

                    Sended = true;
                    // Emptied only after the hand-off succeeds, so a failure leaves the payload in
                    // place.
                    MsgBody = "";
                    PiecesJointes = new string[] { };
                    PiecesJointesName = new string[] { };
                }
                TypeInstruction = TypeInstruction.Replicateur;

                NoReturns.Add(Return);

            }
            catch (Exception ex)
            {
                // Any failure, such as a short names array, is rethrown with a translated message
                // and the cause kept inside.
                throw new Exception(LoadResources.LoadPack.Translate("Erreur à l'envoi du message mail"), ex);
            }
        }
    }

}

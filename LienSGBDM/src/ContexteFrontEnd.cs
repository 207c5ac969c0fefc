/*
 * Runs replication work through SGBDM.Replicateur inside a server-side transaction. Transaction
 * asks the server for a transaction name and keeps it in _NomFile. Both SendToReplicateur
 * overloads send that name with their work. Commit and RollBack send it back and then clear it.
 * One mutex serializes every method that reads or writes _NomFile. A failed send also clears the
 * name, so the caller must open a new transaction before committing again.
 */
using RepGestionSQL;
using System.Data;
using RepGestionBase;
using Replication = RepGestionBase.Replication;
using TemplateObjet;
using logger;
using RepClient;
using NetworkLayer.Comm;
using RepCommon;
using RepCommon.Constantes;
using System.Threading;
using System.Windows.Forms;
using ObnoTor;

namespace LienSGBDM
{
    public class ContexteFrontEnd : ContexteMetier
    {
        /// <summary>
        /// Every transaction and send method takes this unnamed Mutex with WaitOne and releases it
        /// in a finally, so begin, send and commit steps from different threads on the same context
        /// do not interleave. A Mutex belongs to the thread that acquired it, so the release must
        /// happen on that same thread.
        /// </summary>
        System.Threading.Mutex _Mutex = new Mutex();
        /// <summary>
        /// Holds the name of the open server transaction, set from the TRANSACTION reply. An empty
        /// string is the only marker for "no transaction open" that the other methods test.
        /// </summary>
        string _NomFile = "";

        public ContexteFrontEnd(ProgressTraitment ProgressTraitment)
            : base(ProgressTraitment, SGBDM.ListeConnexions, Parametre.CurrentUser.Params, SGBDM.Replicateur.CurrentRights)
        {

        }

        /// <summary>
        /// Builds the base context on a SqlDirectConnection over the given connection, together
        /// with the shared connection list.
        /// </summary>
        public ContexteFrontEnd(ProgressTraitment ProgressTraitment, IDbConnection SQLConnection)
            : base(ProgressTraitment, new SqlDirectConnection(SGBDM.ListeConnexions, SQLConnection), Parametre.CurrentUser.Params, SGBDM.Replicateur.CurrentRights)
        {

        }

        /// <summary>
        /// Reuses the reader's own SQLConnection, so work done through this context runs on the
        /// same connection as that reader.
        /// </summary>
        public ContexteFrontEnd(SQLDirectReader Source)
            : base(Source, new SqlDirectConnection(SGBDM.ListeConnexions, Source.SQLConnection), Parametre.CurrentUser.Params, SGBDM.Replicateur.CurrentRights)
        {

        }

        #region Implementation de ContexteMetier

        /// <summary>
        /// Sends the instructions with the current transaction name. A non-OK answer becomes a
        /// RepException; on success, StrErr holds the XML of the returned NoReturns.
        /// </summary>
        public override Replication.NoReturns SendToReplicateur(Replication.Instructions Instructions, RepPriorities RepPriorities, string[] No_Magasins)
        {
            #region Préparation de l'envoi du job
            _Mutex.WaitOne();

            try
            {
                //Création du message
                RepMessage Message = SGBDM.SendToReplicateur(ProgressTraitment, _NomFile, RepPriorities, Instructions, No_Magasins);
                if (Message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                    throw new RepException(Message);
                return SerializableXml<Replication.NoReturns>.LoadFromXML(Message.StrErr);
            }
            catch
            {
                // Any failure drops the transaction name, so a later Commit throws UEG_Exception
                // and Transaction can open a new one.
                _NomFile = "";
                throw;
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
            #endregion
        }

        public override Replication.NoReturns SendToReplicateur(Replication.RepJob Job)
        {
            #region Préparation de l'envoi du job
            _Mutex.WaitOne();

            try
            {
                // Stamps the job with the open transaction name before sending it; the name is
                // empty when no transaction is open.
                Job.NomDeTransation = _NomFile;

                //Création du message
                RepMessage Message = SGBDM.SendToReplicateur(ProgressTraitment, Job);
                if (Message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                    throw new RepException(Message);
                return SerializableXml<Replication.NoReturns>.LoadFromXML(Message.StrErr);
            }
            catch
            {
                _NomFile = "";
                throw;
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
            #endregion
        }

        public override void EnqueueWork(RepQueuedWork Work)
        {
            // Queues the work directly, without taking the mutex and without the transaction name.
            SGBDM.Replicateur.EnqueueWork(ProgressTraitment, Work);
        }

        public override Replication.NoReturns Commit()
        {
            _Mutex.WaitOne();
            try
            {
                // Commit needs a name obtained from Transaction; without one it fails before
                // anything is sent.
                if (_NomFile == "")
                    throw new UEG_Exception(16777375);

                VNWPacket Query = VNWPacket.BuildQuery("COMMIT", _NomFile);
                Query.SetEncryption(VNWCrypting.Clear);
                RepMessage Message = SGBDM.Replicateur.Send(ProgressTraitment, Query);
                if (Message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                    throw new RepException(Message);
                return SerializableXml<Replication.NoReturns>.LoadFromXML(Message.StrErr);
            }
            finally
            {
                // The name is cleared whether the commit succeeds or throws, so on this side the
                // transaction is over either way.
                _NomFile = "";
                _Mutex.ReleaseMutex();
            }
        }

        public override void RollBack()
        {
            _Mutex.WaitOne();
            try
            {
                // There is no check on _NomFile here, so an empty name is sent as it is when no
                // transaction is open.
                VNWPacket Query = VNWPacket.BuildQuery("ROLLBACK", _NomFile);
                Query.SetEncryption(VNWCrypting.Clear);
                RepMessage Message = SGBDM.Replicateur.Send(ProgressTraitment, Query);
                if (Message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                    throw new RepException(Message);
            }
            finally
            {
                _NomFile = "";
                _Mutex.ReleaseMutex();
            }
        }

        public override void Transaction()
        {
            _Mutex.WaitOne();
            try
            {
                // Transactions do not nest: calling this while a name is held throws the same code
                // that Commit uses.
                if (_NomFile != "")
                    throw new UEG_Exception(16777375);

                try
                {
                    VNWPacket Query = VNWPacket.BuildQuery("TRANSACTION", "");
                    Query.SetEncryption(VNWCrypting.Clear);
                    RepMessage Message = SGBDM.Replicateur.Send(ProgressTraitment, Query);
                    if (Message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                        throw new RepException(Message);
                    // For TRANSACTION, the reply's StrErr carries the new transaction name rather
                    // than XML.
                    _NomFile = Message.StrErr;
                }
                catch
                {
                    _NomFile = "";
                    throw;
                }
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }
        #endregion
    }
}

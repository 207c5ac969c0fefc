/*
 * Holds the process-wide database connection pool and replication client, and sends every data
 * write to the replication service as an encrypted "WRITEBASE" packet. Each write overload wraps
 * the given instruction, instruction array or instruction collection in a RepJob and sets its
 * priority, optional store list, optional transaction name and, for the DiffOp variants, the
 * ONLY_INSERTREPLACE flag. Every path then calls ComputeSecurity, serialises the job to XML,
 * builds the query and encrypts it with the job's RS before sending. The Form-based overloads do
 * the same work inside a background progress treatment and pass the reply to a callback; the
 * ProgressTraitment overloads send and return the reply directly. When a login succeeds, the
 * client's handler points the connection pool at the database described by the user's parameters.
 */
using System;
using System.Windows.Forms;
using NetworkLayer.Utilitaires;
using InfosReaders;
using RepGestionSQL;
using TemplateObjet;
using RepCommon;
using logger;
using LoadResources;

namespace LienSGBDM
{
    public class SGBDM
    {
        /// <summary>
        /// Shared by all callers; its DbURL is replaced on each successful login (see
        /// Replicateur_LoadUserInfos), so connections taken afterwards use the new target.
        /// </summary>
        public static SqlConnectionsPool ListeConnexions = new SqlConnectionsPool();
        /// <summary>
        /// Public and writable; this initial value holds until some caller assigns another database
        /// type.
        /// </summary>
        public static TypeSGBDM TypeSGBDM = TypeSGBDM.PostgreSql8;
        /// <summary>
        /// The single replication client every send in this class goes through; the static
        /// constructor hooks its AfterLogin event.
        /// </summary>
        public static RepClient.RepStream Replicateur = new RepClient.RepStream();
        /// <summary>
        /// Starts as the Empty instance rather than null, so readers can use it before any store
        /// list is loaded.
        /// </summary>
        public static InfosMagasins Magasins = InfosMagasins.Empty; 

        /// <summary>
        /// Parses text by splitting on '-', space and ':'. "YYYY-MM-DD hh:mm:ss" gives six parts
        /// and a full date-time; "YYYY-MM-DD" gives three parts and midnight. Any failure,
        /// including null input or a part that is not an integer, is rethrown as one Exception
        /// whose message carries the input and the original error text.
        /// </summary>
        public static DateTime DateFromSQL(string DateSQL)
        {
            try
            {
                // No split on '.', so fractional seconds such as "ss.fff" stay in the last part
                // and make Convert.ToInt32 throw, which ends in the catch below.
                string[] split = DateSQL.Split("- :".ToCharArray());
                // Any count above 3 takes the six-part branch; text with four or five parts reads
                // past the end of the array, and that error is caught and rethrown like any other.
                if (split.Length > 3)
                    return new DateTime(Convert.ToInt32(split[0]), Convert.ToInt32(split[1]), Convert.ToInt32(split[2]), Convert.ToInt32(split[3]), Convert.ToInt32(split[4]), Convert.ToInt32(split[5]));
                else
                    return new DateTime(Convert.ToInt32(split[0]), Convert.ToInt32(split[1]), Convert.ToInt32(split[2]));
            }
            catch (Exception ex)
            {
      // The original exception is not kept as InnerException; only its message is copied into the
      // new text.
      throw new System.Exception(LoadPack.StringFormat("La date '{0}' ne semble pas être une date SQL reconnue par le système (err. {1})!", new object[] { DateSQL, ex.Message }));
            }
        }

        /// <summary>
        /// Runs once, before the first use of any static member and after the field initialisers,
        /// so Replicateur and ListeConnexions already exist here.
        /// </summary>
        static SGBDM()
        {
            // Without this subscription a login would not point the connection pool at the user's
            // database.
            Replicateur.AfterLogin += new RepClient.RepClientLoginEventHandler(Replicateur_LoadUserInfos);
            // Applied to the pool before any connection can be requested through this class.
            ListeConnexions.ConnectionLifeTime = 14400;
        }

        /// <summary>
        /// Called after each successful login. It takes the database URL from the user's BaseParams
        /// and assigns it to the pool, then reads BaseSchema and asks it for the "operations"
        /// object, throwing the result away. Any failure in these steps is wrapped in a
        /// UEG_Exception with a fixed error code.
        /// </summary>
        static void Replicateur_LoadUserInfos(ProgressTraitment Traitment, RepClient.RepStream Replicateur, RepClient.RepMessaging.RepConnectedUser UserInfos)
        {
            try
            {
                // Parsing happens before the pool is changed, so a BaseParams string that fails to
                // parse leaves the previous DbURL as it was.
                ListeConnexions.DbURL = VNWURL.FromString(UserInfos.BaseParams);
                // Reading BaseSchema after the URL change makes the schema come from the new
                // database.
                InfoTables dd = ListeConnexions.BaseSchema;

                if (dd != null)
                    dd.ReturnObject("operations");
            }
            catch (Exception e)
            {
                // The caught exception is passed in, so the original error stays available to
                // whoever handles the login failure.
                throw new UEG_Exception(e, ErrorCodes.LETPROX_70N);
            }
        }
        /// <summary>
        /// Sends a job the caller built itself: nothing is changed on it apart from what
        /// ComputeSecurity does. The call blocks until Replicateur.Send returns and hands back its
        /// reply.
        /// </summary>
        public static RepClient.RepMessage SendToReplicateur(ProgressTraitment SendTraitment, RepGestionBase.Replication.RepJob Job)
        {
            // In every send path ComputeSecurity comes before ToXml, and SetEncryption uses the
            // same job's RS after the packet is built.
            Job.ComputeSecurity();
            NetworkLayer.Comm.VNWPacket Query = NetworkLayer.Comm.VNWPacket.BuildQuery("WRITEBASE", Job.ToXml());
            Query.SetEncryption(Job.RS);
            return Replicateur.Send(SendTraitment, Query);
        }

        /// <summary>
        /// Runs a prepared job in a background progress window. The delegates share the local
        /// 'answer', which the treatment fills and the completion handler reads. FinishMethod is
        /// called only when the treatment ended without an exception.
        /// </summary>
        private static void SendToReplicateur(Form Parent, string Title, SendToReplicateurEndOperationHandler FinishMethod, RepGestionBase.Replication.RepJob Job)
        {
            DesignProgress.Traitment Traitment = new DesignProgress.Traitment();
            RepClient.RepMessage answer = null;

            Traitment.Title = LoadPack.Translate("Envoi au service de réplication...");
            // An empty Title is replaced by a translated default; a null Title is passed on
            // unchanged.
            if(Title == "")
                Title = LoadPack.Translate("Enregistrement des données");
            Traitment.Stats.AddStep(new ProgressStep(Title, LoadPack.Translate("Le programme communique avec le service de réplication en vue de propager vos modifications, veuillez patienter..."), false));
            
            // This is the body of the background treatment; Source is the running treatment and is
            // passed to Send so the send can use it as its progress context.
            Traitment.TraitmentProc += delegate (DesignProgress.Traitment Source, ProgressStats ProgressView)
            {
                ProgressView.ChangeToStep(0, 2);
                Job.ComputeSecurity();
                NetworkLayer.Comm.VNWPacket Query = NetworkLayer.Comm.VNWPacket.BuildQuery("WRITEBASE", Job.ToXml());
                // Marks one unit of progress once the packet is built, before the send itself.
                ProgressView.CurrentNbMade++;
                Query.SetEncryption(Job.RS);
                answer = Replicateur.Send(Source, Query);
            };
            Traitment.TraitmentComplete += delegate (DesignProgress.Traitment Source, Exception ex, ref bool HandledEx)
            {
                // When an exception occurred or no callback was given, nothing is called and the
                // reply is dropped.
                if (ex == null && FinishMethod != null)
                    FinishMethod(answer);
            };
            // Returns right after starting the treatment; the caller receives the reply only
            // through FinishMethod.
            Traitment.BeginExecute(Parent);
        }
        /// <summary>
        /// The DiffOp overloads differ from the plain ones only by OR-ing ONLY_INSERTREPLACE into
        /// the job flags, which keeps any flags the RepJob constructor already set.
        /// </summary>
        public static RepClient.RepMessage SendToReplicateurDiffOp(ProgressTraitment SendTraitment, RepCommon.Constantes.RepPriorities Priority, RepGestionBase.Replication.Instruction instruction)
        {
            RepGestionBase.Replication.RepJob Job = new RepGestionBase.Replication.RepJob(instruction);
            Job.F |= RepCommon.OperationFlag.ONLY_INSERTREPLACE;
            Job.Priority = Priority;
            Job.ComputeSecurity();
            NetworkLayer.Comm.VNWPacket Query = NetworkLayer.Comm.VNWPacket.BuildQuery("WRITEBASE", Job.ToXml());
            Query.SetEncryption(Job.RS);
            return Replicateur.Send(SendTraitment, Query);
        }
        public static RepClient.RepMessage SendToReplicateurDiffOp(ProgressTraitment SendTraitment, RepCommon.Constantes.RepPriorities Priority, RepGestionBase.Replication.Instructions instructions)
        {
            RepGestionBase.Replication.RepJob Job = new RepGestionBase.Replication.RepJob(instructions);
            Job.F |= RepCommon.OperationFlag.ONLY_INSERTREPLACE;
            Job.Priority = Priority;
            Job.ComputeSecurity();
            NetworkLayer.Comm.VNWPacket Query = NetworkLayer.Comm.VNWPacket.BuildQuery("WRITEBASE", Job.ToXml());
            Query.SetEncryption(Job.RS);
            return Replicateur.Send(SendTraitment, Query);
        }
        /// <summary>
        /// Same sequence as the DiffOp overloads, but the job's flags are left as the RepJob
        /// constructor set them.
        /// </summary>
        public static RepClient.RepMessage SendToReplicateur(ProgressTraitment SendTraitment, RepCommon.Constantes.RepPriorities Priority, RepGestionBase.Replication.Instruction instruction)
        {
            RepGestionBase.Replication.RepJob Job = new RepGestionBase.Replication.RepJob(instruction);
            Job.Priority = Priority;
            Job.ComputeSecurity();
            NetworkLayer.Comm.VNWPacket Query = NetworkLayer.Comm.VNWPacket.BuildQuery("WRITEBASE", Job.ToXml());
            Query.SetEncryption(Job.RS);
            return Replicateur.Send(SendTraitment, Query);
        }
        /// <summary>
        /// The array is copied into a new Instructions collection first, since the job is built
        /// from a collection.
        /// </summary>
        public static RepClient.RepMessage SendToReplicateur(ProgressTraitment SendTraitment, RepCommon.Constantes.RepPriorities Priority, RepGestionBase.Replication.Instruction[] instructions)
        {
            RepGestionBase.Replication.Instructions instrsToSend = new RepGestionBase.Replication.Instructions();
            instrsToSend.Add(instructions);
            RepGestionBase.Replication.RepJob Job = new RepGestionBase.Replication.RepJob( instrsToSend);
            Job.Priority = Priority;
            Job.ComputeSecurity();
            NetworkLayer.Comm.VNWPacket Query = NetworkLayer.Comm.VNWPacket.BuildQuery("WRITEBASE", Job.ToXml());
            Query.SetEncryption(Job.RS);
            return Replicateur.Send(SendTraitment, Query);
        }
        public static RepClient.RepMessage SendToReplicateur(ProgressTraitment SendTraitment, RepCommon.Constantes.RepPriorities Priority, RepGestionBase.Replication.Instructions instructions)
        {
            RepGestionBase.Replication.RepJob Job = new RepGestionBase.Replication.RepJob(instructions);
            Job.Priority = Priority;
            Job.ComputeSecurity();
            NetworkLayer.Comm.VNWPacket Query = NetworkLayer.Comm.VNWPacket.BuildQuery("WRITEBASE", Job.ToXml());
            Query.SetEncryption(Job.RS);
            return Replicateur.Send(SendTraitment, Query);
        }

        /// <summary>
        /// Store-number overloads: No_Magasins is a params array, so a call that lists no stores
        /// assigns an empty array, not null.
        /// </summary>
        public static RepClient.RepMessage SendToReplicateurDiffOp(ProgressTraitment SendTraitment, RepCommon.Constantes.RepPriorities Priority, RepGestionBase.Replication.Instruction instruction, params string[] No_Magasins)
        {
            RepGestionBase.Replication.RepJob Job = new RepGestionBase.Replication.RepJob(instruction);
            Job.F |= RepCommon.OperationFlag.ONLY_INSERTREPLACE;
            Job.Priority = Priority;
            Job.ComputeSecurity();
            Job.No_Magasins = No_Magasins;
            NetworkLayer.Comm.VNWPacket Query = NetworkLayer.Comm.VNWPacket.BuildQuery("WRITEBASE", Job.ToXml());
            Query.SetEncryption(Job.RS);
            return Replicateur.Send(SendTraitment, Query);
        }
        public static RepClient.RepMessage SendToReplicateurDiffOp(ProgressTraitment SendTraitment, RepCommon.Constantes.RepPriorities Priority, RepGestionBase.Replication.Instructions instructions, params string[] No_Magasins)
        {
            RepGestionBase.Replication.RepJob Job = new RepGestionBase.Replication.RepJob(instructions);
            Job.F |= RepCommon.OperationFlag.ONLY_INSERTREPLACE;
            Job.Priority = Priority;
            Job.ComputeSecurity();
            Job.No_Magasins = No_Magasins;
            NetworkLayer.Comm.VNWPacket Query = NetworkLayer.Comm.VNWPacket.BuildQuery("WRITEBASE", Job.ToXml());
            Query.SetEncryption(Job.RS);
            return Replicateur.Send(SendTraitment, Query);
        }
        /// <summary>
        /// Priority and No_Magasins are set after ComputeSecurity here; only ToXml, which runs
        /// after them, has to reflect all the fields.
        /// </summary>
        public static RepClient.RepMessage SendToReplicateur(ProgressTraitment SendTraitment, RepCommon.Constantes.RepPriorities Priority, RepGestionBase.Replication.Instruction instruction, params string[] No_Magasins)
        {
            RepGestionBase.Replication.RepJob Job = new RepGestionBase.Replication.RepJob(instruction);
            Job.ComputeSecurity();
            Job.Priority = Priority;
            Job.No_Magasins = No_Magasins;
            NetworkLayer.Comm.VNWPacket Query = NetworkLayer.Comm.VNWPacket.BuildQuery("WRITEBASE", Job.ToXml());
            Query.SetEncryption(Job.RS);
            return Replicateur.Send(SendTraitment, Query);
        }
        public static RepClient.RepMessage SendToReplicateur(ProgressTraitment SendTraitment, RepCommon.Constantes.RepPriorities Priority, RepGestionBase.Replication.Instruction[] instructions, params string[] No_Magasins)
        {
            RepGestionBase.Replication.Instructions instrsToSend = new RepGestionBase.Replication.Instructions();
            instrsToSend.Add(instructions);
            RepGestionBase.Replication.RepJob Job = new RepGestionBase.Replication.RepJob( instrsToSend);
            Job.Priority = Priority;
            Job.ComputeSecurity();
            Job.No_Magasins = No_Magasins;
            NetworkLayer.Comm.VNWPacket Query = NetworkLayer.Comm.VNWPacket.BuildQuery("WRITEBASE", Job.ToXml());
            Query.SetEncryption(Job.RS);
            return Replicateur.Send(SendTraitment, Query);
        }
        /// <summary>
        /// The only overload that also sets a transaction name on the job before it is serialised.
        /// </summary>
        public static RepClient.RepMessage SendToReplicateur(ProgressTraitment SendTraitment, string NomDeTransaction, RepCommon.Constantes.RepPriorities Priority, RepGestionBase.Replication.Instructions Instructions, params string[] No_Magasins)
        {
            RepGestionBase.Replication.RepJob Job = new RepGestionBase.Replication.RepJob(Instructions);
            Job.Priority = Priority;
            Job.ComputeSecurity();
            Job.No_Magasins = No_Magasins;
            Job.NomDeTransation = NomDeTransaction;
            NetworkLayer.Comm.VNWPacket Query = NetworkLayer.Comm.VNWPacket.BuildQuery("WRITEBASE", Job.ToXml());
            Query.SetEncryption(Job.RS);
            return Replicateur.Send(SendTraitment, Query);
        }
        public static RepClient.RepMessage SendToReplicateur(ProgressTraitment SendTraitment, RepCommon.Constantes.RepPriorities Priority, RepGestionBase.Replication.Instructions Instructions, params string[] No_Magasins)
        {
            RepGestionBase.Replication.RepJob Job = new RepGestionBase.Replication.RepJob(Instructions);
            Job.Priority = Priority;
            Job.ComputeSecurity();
            Job.No_Magasins = No_Magasins;
            NetworkLayer.Comm.VNWPacket Query = NetworkLayer.Comm.VNWPacket.BuildQuery("WRITEBASE", Job.ToXml());
            Query.SetEncryption(Job.RS);
            return Replicateur.Send(SendTraitment, Query);
        }

        /// <summary>
        /// The overloads without a priority argument send at RepPriorities.Medium and otherwise
        /// behave like the overload they forward to.
        /// </summary>
        public static RepClient.RepMessage SendToReplicateurDiffOp(ProgressTraitment SendTraitment, RepGestionBase.Replication.Instruction instruction)
        {
            return SendToReplicateurDiffOp(SendTraitment, RepCommon.Constantes.RepPriorities.Medium, instruction);
        }
        public static RepClient.RepMessage SendToReplicateurDiffOp(ProgressTraitment SendTraitment, RepGestionBase.Replication.Instructions instructions)
        {
            return SendToReplicateurDiffOp(SendTraitment, RepCommon.Constantes.RepPriorities.Medium, instructions);
        }
        /// <summary>
        /// A call made with only a treatment and an instruction binds here rather than to the
        /// params form below, because C# prefers the normal form; the difference is that
        /// No_Magasins is not assigned.
        /// </summary>
        public static RepClient.RepMessage SendToReplicateur(ProgressTraitment SendTraitment, RepGestionBase.Replication.Instruction instruction)
        {
            return SendToReplicateur(SendTraitment, RepCommon.Constantes.RepPriorities.Medium, instruction);
        }
        public static RepClient.RepMessage SendToReplicateur(ProgressTraitment SendTraitment, RepGestionBase.Replication.Instruction[] instructions)
        {
            return SendToReplicateur(SendTraitment, RepCommon.Constantes.RepPriorities.Medium, instructions);
        }
        public static RepClient.RepMessage SendToReplicateur(ProgressTraitment SendTraitment, RepGestionBase.Replication.Instructions instructions)
        {
            return SendToReplicateur(SendTraitment, RepCommon.Constantes.RepPriorities.Medium, instructions);
        }

        public static RepClient.RepMessage SendToReplicateurDiffOp(ProgressTraitment SendTraitment, RepGestionBase.Replication.Instruction instruction, params string[] No_Magasins)
        {
            return SendToReplicateurDiffOp(SendTraitment, RepCommon.Constantes.RepPriorities.Medium, instruction, No_Magasins);
        }
        public static RepClient.RepMessage SendToReplicateurDiffOp(ProgressTraitment SendTraitment, RepGestionBase.Replication.Instructions instructions, params string[] No_Magasins)
        {
            return SendToReplicateurDiffOp(SendTraitment, RepCommon.Constantes.RepPriorities.Medium, instructions, No_Magasins);
        }
        public static RepClient.RepMessage SendToReplicateur(ProgressTraitment SendTraitment, RepGestionBase.Replication.Instruction instruction, params string[] No_Magasins)
        {
            return SendToReplicateur(SendTraitment, RepCommon.Constantes.RepPriorities.Medium, instruction, No_Magasins);
        }
        public static RepClient.RepMessage SendToReplicateur(ProgressTraitment SendTraitment, RepGestionBase.Replication.Instruction[] instructions, params string[] No_Magasins)
        {
            return SendToReplicateur(SendTraitment, RepCommon.Constantes.RepPriorities.Medium, instructions, No_Magasins);
        }
        public static RepClient.RepMessage SendToReplicateur(ProgressTraitment SendTraitment, string NomDeTransaction, RepGestionBase.Replication.Instructions Instructions, params string[] No_Magasins)
        {
            return SendToReplicateur(SendTraitment, NomDeTransaction, RepCommon.Constantes.RepPriorities.Medium, Instructions, No_Magasins);
        }
        public static RepClient.RepMessage SendToReplicateur(ProgressTraitment SendTraitment, RepGestionBase.Replication.Instructions Instructions, params string[] No_Magasins)
        {
            return SendToReplicateur(SendTraitment, RepCommon.Constantes.RepPriorities.Medium, Instructions, No_Magasins);
        }

        /// <summary>
        /// Background DiffOp send: the array is stored as an object in TraitmentParams with IsDiff
        /// set to true, and SendToReplicateurOperation picks the array branch when it runs.
        /// </summary>
        public static void SendToReplicateurDiffOp(Form Parent, string Title, RepCommon.Constantes.RepPriorities Priority, SendToReplicateurEndOperationHandler FinishMethod, params RepGestionBase.Replication.Instruction[] Instructions)
        {
            DesignProgress.Traitment Traitment = new DesignProgress.Traitment();
            Traitment.Title = LoadPack.Translate("Envoi au service de réplication...");
            if (Title == "")
                Title = LoadPack.Translate("Enregistrement des données");
            Traitment.Stats.AddStep(new ProgressStep(Title, LoadPack.Translate("Le programme communique avec le service de réplication en vue de propager vos modifications, veuillez patienter..."), false));
            // ContextData is how the parameters reach the static treatment and completion
            // handlers, which get only the treatment object.
            Traitment.ContextData = new TraitmentParams(FinishMethod, true, Priority, Instructions);
            Traitment.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(SendToReplicateurOperation);
            Traitment.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(SendTraitment_TraitmentComplete);
            Traitment.BeginExecute(Parent);
        }


        /// <summary>
        /// Same as the previous overload, except that the instructions arrive already as a
        /// collection.
        /// </summary>
        public static void SendToReplicateurDiffOp(Form Parent, string Title, RepCommon.Constantes.RepPriorities Priority, SendToReplicateurEndOperationHandler FinishMethod, RepGestionBase.Replication.Instructions Instructions)
        {
            DesignProgress.Traitment Traitment = new DesignProgress.Traitment();
            Traitment.Title = LoadPack.Translate("Envoi au service de réplication...");
            if (Title == "")
                Title = LoadPack.Translate("Enregistrement des données");
            Traitment.Stats.AddStep(new ProgressStep(Title, LoadPack.Translate("Le programme communique avec le service de réplication en vue de propager vos modifications, veuillez patienter..."), false));
            Traitment.ContextData = new TraitmentParams(FinishMethod, true, Priority, Instructions);
            Traitment.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(SendToReplicateurOperation);
            Traitment.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(SendTraitment_TraitmentComplete);
            Traitment.BeginExecute(Parent);
        }
        /// <summary>
        /// The (object) cast makes the call bind to the private object overload below; without it,
        /// this call would resolve to this same method and recurse forever. The two overloads that
        /// follow use the same cast.
        /// </summary>
        public static void SendToReplicateur(Form Parent, string Title, RepCommon.Constantes.RepPriorities Priority, SendToReplicateurEndOperationHandler FinishMethod, RepGestionBase.Replication.Instruction Instruction)
        {
            SendToReplicateur(Parent, Title, Priority, FinishMethod, (object)Instruction);
        }
        public static void SendToReplicateur(Form Parent, string Title, RepCommon.Constantes.RepPriorities Priority, SendToReplicateurEndOperationHandler FinishMethod, RepGestionBase.Replication.Instruction[] Instructions)
        {
            SendToReplicateur(Parent, Title, Priority, FinishMethod, (object)Instructions);
        }
        public static void SendToReplicateur(Form Parent, string Title, RepCommon.Constantes.RepPriorities Priority, SendToReplicateurEndOperationHandler FinishMethod, RepGestionBase.Replication.Instructions Instructions)
        {
            SendToReplicateur(Parent, Title, Priority, FinishMethod, (object)Instructions);
        }

        /// <summary>
        /// Common body of the non-DiffOp background sends; this TraitmentParams constructor leaves
        /// IsDiff at false.
        /// </summary>
        private static void SendToReplicateur(Form Parent, string Title, RepCommon.Constantes.RepPriorities Priority, SendToReplicateurEndOperationHandler FinishMethod, object Instructions)
        {
            DesignProgress.Traitment Traitment = new DesignProgress.Traitment();
            Traitment.Title = LoadPack.Translate("Envoi au service de réplication...");
            if (Title == "")
                Title = LoadPack.Translate("Enregistrement des données");
            Traitment.Stats.AddStep(new ProgressStep(Title, LoadPack.Translate("Le programme communique avec le service de réplication en vue de propager vos modifications, veuillez patienter..."), false));
            // The instructions keep their runtime type inside the object field;
            // SendToReplicateurOperation checks that type to decide how to add them.
            Traitment.ContextData = new TraitmentParams(FinishMethod, Priority, Instructions);
            Traitment.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(SendToReplicateurOperation);
            Traitment.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(SendTraitment_TraitmentComplete);
            Traitment.BeginExecute(Parent);

        }
        /// <summary>
        /// Completion handler shared by the background sends. It calls the stored callback with the
        /// reply only when no exception occurred and a callback was given; the 'as' cast gives null
        /// when ContextReturnData is not a RepMessage.
        /// </summary>
        private static void SendTraitment_TraitmentComplete(DesignProgress.Traitment Source, Exception ex, ref bool HandledEx)
        {
            if (ex == null && ((TraitmentParams)Source.ContextData).EndOpHandler != null)
                ((TraitmentParams)Source.ContextData).EndOpHandler(Source.ContextReturnData as RepClient.RepMessage);
        }

        /// <summary>
        /// Treatment body shared by the background sends. It rebuilds an Instructions collection
        /// from whatever type was stored, makes the job, applies priority and the diff flag, sends
        /// it and stores the reply in ContextReturnData for the completion handler.
        /// </summary>
        private static void SendToReplicateurOperation(DesignProgress.Traitment Source, ProgressStats ProgressView)
        {
            // Cleared first, so a run that fails before the send has no reply left from an earlier
            // run.
            Source.ContextReturnData = null;
            ProgressView.ChangeToStep(0, 2);

            // Every caller in this class stores a TraitmentParams in ContextData before starting
            // the treatment.
            TraitmentParams ParsedParams = Source.ContextData as TraitmentParams;

            RepGestionBase.Replication.Instructions instrsToSend = new RepGestionBase.Replication.Instructions();
            // Matches one of three stored types; any other value, including null, matches no
            // branch and an empty collection is still sent.
            if (ParsedParams.Instructions is RepGestionBase.Replication.Instruction)
                instrsToSend.Add(ParsedParams.Instructions as RepGestionBase.Replication.Instruction);
            else if (ParsedParams.Instructions is RepGestionBase.Replication.Instruction[])
                instrsToSend.Add(ParsedParams.Instructions as RepGestionBase.Replication.Instruction[]);
            else if (ParsedParams.Instructions is RepGestionBase.Replication.Instructions)
                instrsToSend.Add(ParsedParams.Instructions as RepGestionBase.Replication.Instructions);

            RepGestionBase.Replication.RepJob Job = new RepGestionBase.Replication.RepJob(instrsToSend);
            Job.Priority = ParsedParams.Priority;
            Job.ComputeSecurity();
            // ONLY_INSERTREPLACE is added after ComputeSecurity but before ToXml, so the
            // serialised job carries the flag.
            if(ParsedParams.IsDiff)
                Job.F |= RepCommon.OperationFlag.ONLY_INSERTREPLACE;
            NetworkLayer.Comm.VNWPacket Query = NetworkLayer.Comm.VNWPacket.BuildQuery("WRITEBASE", Job.ToXml());
            ProgressView.CurrentNbMade++;
            Query.SetEncryption(Job.RS);

            // Blocks the treatment's worker until the reply comes back; an exception thrown here
            // goes to the completion handler as 'ex', so the callback is skipped.
            RepClient.RepMessage Answer = Replicateur.Send(Source, Query);

            // Read by SendTraitment_TraitmentComplete, which runs after this procedure ends.
            Source.ContextReturnData = Answer;
        }

        /// <summary>
        /// Carries the arguments of a background send from the public overloads to the treatment
        /// and completion handlers through the treatment's ContextData.
        /// </summary>
        private class TraitmentParams
        {
            public bool IsDiff = false;
            public SendToReplicateurEndOperationHandler EndOpHandler;

            /// <summary>
            /// Typed as object so that one field can hold a single Instruction, an array or an
            /// Instructions collection.
            /// </summary>
            public object Instructions;
            public RepCommon.Constantes.RepPriorities Priority = RepCommon.Constantes.RepPriorities.Medium;

            /// <summary>
            /// Sets IsDiff to nothing, so it keeps its default of false.
            /// </summary>
            public TraitmentParams(SendToReplicateurEndOperationHandler EndOpHandler, RepCommon.Constantes.RepPriorities Priority, object Instr)
            {
                this.EndOpHandler = EndOpHandler;
                this.Instructions = Instr;
                this.Priority = Priority;
            }

            /// <summary>
            /// Reuses the three-argument constructor, then sets the diff flag.
            /// </summary>
            public TraitmentParams(SendToReplicateurEndOperationHandler EndOpHandler, bool DiffOp, RepCommon.Constantes.RepPriorities Priority, object Instr)
                :this(EndOpHandler, Priority, Instr)
            {
                this.IsDiff = DiffOp;
            }
        }


        /// <summary>
        /// Receives the service's reply once a background send finishes without an exception.
        /// </summary>
        public delegate void SendToReplicateurEndOperationHandler(RepClient.RepMessage Message);
        /// <summary>
        /// The overloads without a priority argument send at RepPriorities.Medium. Each forwards to
        /// the typed overload above with the same argument types, which in turn reaches the private
        /// object overload.
        /// </summary>
        public static void SendToReplicateurDiffOp(Form Parent, string Title, SendToReplicateurEndOperationHandler FinishMethod, params RepGestionBase.Replication.Instruction[] Instructions)
        {
            SendToReplicateurDiffOp(Parent, Title, RepCommon.Constantes.RepPriorities.Medium, FinishMethod, Instructions);
        }
        public static void SendToReplicateurDiffOp(Form Parent, string Title, SendToReplicateurEndOperationHandler FinishMethod, RepGestionBase.Replication.Instructions Instructions)
        {
            SendToReplicateurDiffOp(Parent, Title, RepCommon.Constantes.RepPriorities.Medium, FinishMethod, Instructions);
        }
        public static void SendToReplicateur(Form Parent, string Title, SendToReplicateurEndOperationHandler FinishMethod, RepGestionBase.Replication.Instruction Instruction)
        {
            SendToReplicateur(Parent, Title, RepCommon.Constantes.RepPriorities.Medium, FinishMethod, Instruction);
        }
        public static void SendToReplicateur(Form Parent, string Title, SendToReplicateurEndOperationHandler FinishMethod, RepGestionBase.Replication.Instruction[] Instructions)
        {
            SendToReplicateur(Parent, Title, RepCommon.Constantes.RepPriorities.Medium, FinishMethod, Instructions);
        }
        public static void SendToReplicateur(Form Parent, string Title, SendToReplicateurEndOperationHandler FinishMethod, RepGestionBase.Replication.Instructions Instructions)
        {
            SendToReplicateur(Parent, Title, RepCommon.Constantes.RepPriorities.Medium, FinishMethod, Instructions);
        }
        /// <summary>
        /// Forwards to the private object overload at Medium priority, keeping the object type so
        /// no typed overload is chosen.
        /// </summary>
        private static void SendToReplicateur(Form Parent, string Title, SendToReplicateurEndOperationHandler FinishMethod, object Instructions)
        {
            SendToReplicateur(Parent, Title, RepCommon.Constantes.RepPriorities.Medium, FinishMethod, Instructions);
        }

        /// <summary>
        /// Starts a background treatment that asks the replication service for a modification date
        /// of the given tables. The caller's completion handler, when given, finds the result as
        /// the single element of ContextReturnData.
        /// </summary>
        public static void ModificationFichier(Form Form, string Tables, DesignProgress.Traitment.TraitmentCompleteEventHandler TraitmentCompleteEventHandler)
        {
            DesignProgress.Traitment Traitment = new DesignProgress.Traitment();
            Traitment.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(traiment_TraitmentProc);
            if(TraitmentCompleteEventHandler != null)
                Traitment.TraitmentComplete += TraitmentCompleteEventHandler;
            // The procedure below reads the tables string back from ContextDatas as the first
            // element of an object array.
            Traitment.BeginExecute(Form, Tables);
        }

        /// <summary>
        /// Sends a "querycache" query with the tables string, reads elements 1 and 2 of the reply
        /// and keeps whichever date is later; element 0 is not used. For example, if element 1
        /// parses to an earlier time than element 2, the result is element 2's date.
        /// </summary>
        static void traiment_TraitmentProc(DesignProgress.Traitment Source, ProgressStats Stats)
        {
            // Stays DateTime.MinValue when no client is set or the reply has fewer than three
            // strings.
            DateTime ModificationDate = DateTime.MinValue;
            // The field is public and can be reassigned to null; in that case nothing is sent and
            // MinValue is returned.
            if (Replicateur != null)
            {
                RepClient.RepMessage answer = Replicateur.Send(Source, NetworkLayer.Comm.VNWPacket.BuildQuery("querycache", (string)((object[])Source.ContextDatas)[0]));
                // At least three strings are needed because index 2 is read.
                if (answer.StringDatas.Length > 2)
                {
                    ModificationDate = RepCommon.StringSQL.FromSQLDateTime(answer.StringDatas[1]);
                    DateTime modifdate = RepCommon.StringSQL.FromSQLDateTime(answer.StringDatas[2]);
                    if (modifdate > ModificationDate)
                        ModificationDate = modifdate;
                }                    
            }

            // Wrapped in a one-element object array; readers of the result must unbox element 0 as
            // a DateTime.
            Source.ContextReturnData = new object[] { ModificationDate };

        }
    }
}

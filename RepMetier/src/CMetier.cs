#region Using

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using RepCommon;
using RepCommon.Constantes;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire;
using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.ParamsControl;

#endregion

namespace RepMetier
{
    /// <summary>
    /// Classe de base d'un objet métier composé de tables
    /// </summary>
    public abstract class CMetier : IMetier
    {
        /// <summary>
        /// Null until InitialiseLog runs; the AddLog methods assume it has been set.
        /// </summary>
        LogWriter _LogWriter;
        private RepPriorities _RepPriorities = RepPriorities.Medium;
        private bool _TransactionClient = true;

        /// <summary>
        /// Verrou des lectures et sauvegardes
        /// </summary>
        protected readonly Mutex MutexRead = new Mutex();

        // Méthodes des classes fills
        //-------------------------------------------------------------------------------

        /// <summary>
        /// Création des tables de l'objet métier
        /// </summary>
        protected abstract TClassTable[] NewClass();
        // Les méthodes protected sont utilisable dans la classe fille

        // Evenements
        //-------------------------------------------------------------------------------

        /// <summary>
        /// Déclenché après la préparation du log applicatif
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
        public event EventHandler EvPostLog;
        //-------------------------------------------------------------------------------
        // Propriétés public
        //-------------------------------------------------------------------------------
        /// <summary>
        /// Tables de l'objet métier
        /// </summary>
        protected TClassTable[] ClassTables;

        /// <summary>
        /// Priorité de réplication
        /// </summary>
        protected RepPriorities RepPriorities { get { return _RepPriorities; } set { _RepPriorities = value; } }

        /// <summary>
        /// 0 sends each store's instructions in a single call; a positive value splits them into
        /// blocks of at most that many.
        /// </summary>
        private int _TailleBlockInstructions = 0;

        /// <summary>
        /// Nombre maximal d'instructions par bloc envoyé (0 : pas de découpage)
        /// </summary>
        protected int TailleBlockInstructions
        {
            get { return this._TailleBlockInstructions; }
            set { this._TailleBlockInstructions = value; }
        }

        /// <summary>
        /// Indique si la sauvegarde est faite dans une transaction
        /// </summary>
        protected bool TransactionClient { get { return this._TransactionClient; } set { this._TransactionClient = value; } }
        //-------------------------------------------------------------------------------
        // Constructeur / Finaliseur
        //-------------------------------------------------------------------------------
        /// <summary>
        /// Constructeur
        /// </summary>
        public CMetier()
        {
            // A virtual method is called from the base constructor, so an override of NewClass
            // runs before the derived constructor has set its own fields.
            NewMetier();
        }
        //-------------------------------------------------------------------------------
        // Méthodes public
        //-------------------------------------------------------------------------------
        /// <summary>
        /// Sauvegarde sans rechargement
        /// </summary>
        public void Sauvegarde(ContexteMetier ContexteMetier)
        {
            this.Sauvegarde(ContexteMetier, false);
        }

        /// <summary>
        /// Called before a commit
        /// </summary>
        /// <returns>Le no returns spécifique qui servira à restoré des informations après le commit</returns>
        public virtual NoReturns SauvegardeAvantCommit()
        {
            return new NoReturns();
        }

        /// <summary>
        /// Called after a commit
        /// </summary>
        public virtual void SauvegardeApresCommit()
        {
        }

        /// <summary>
        /// Sauvegarde des modifications des tables
        /// </summary>
        public virtual void Sauvegarde(ContexteMetier ContexteMetier, bool Reload)
        {
            // Save and load share one mutex, so a save never overlaps a load on the same object. A
            // Mutex belongs to the thread that took it, so it must be released on that same
            // thread.
            this.MutexRead.WaitOne();

            try
            {
                NoReturns Replication = new NoReturns();
                List<BlockInstructions> InformationsInstructionsCollection = new List<BlockInstructions>();

                // With TransactionClient off, every send is applied with no commit or rollback
                // from here.
                if (this._TransactionClient) ContexteMetier.Transaction();

                try
                {
                    foreach (TClassTable Table in this.ClassTables)
                    {
                        // Aucune modification, on passe
                        if (!Table.IsModification) continue;

                        // Récupêre les instructions de la table en cours, permet le chargement depuis la base
                        // si InformationsInstructions est différent de null, c'est que des modifications ont eu lieu depuis la base
                        // Dans ce cas, on post les informations à repmachine pour MAJ
                        BlockInstructions InformationsInstructions = Table.Write();
                        if (InformationsInstructions != null)
                        {
                            InformationsInstructionsCollection.Add(InformationsInstructions);
                            foreach (BlockInstructions.InformationBlock BlockInstructions in InformationsInstructions)
                            {
                                // Stores with no instructions send nothing.
                                if (BlockInstructions.Instructions.Count == 0) continue; // Aucune instruction a implémenter
                                // Tailles des instructions non spécifiée ou supérieur on la taille de bloc généré
                                if (this._TailleBlockInstructions == 0)
                                    Replication.Add(ContexteMetier.SendToReplicateur(BlockInstructions.GetInstuctions(), this._RepPriorities, BlockInstructions.Magasins));
                                else
                                {
                                    Instructions Block = new Instructions();
                                    foreach (Instruction Instruction in BlockInstructions.Instructions)
                                    {
                                        Block.Add(Instruction);
                                        // La taille de bloc est inférieur au nbr d'instruction, on replicate
                                        if (Block.Count >= this._TailleBlockInstructions)
                                        {
                                            Replication.Add(ContexteMetier.SendToReplicateur(Block, this._RepPriorities, BlockInstructions.Magasins));
                                            Block = new Instructions();
                                        }
                                    }
                                    if (Block.Count > 0)
                                    {
                                        Replication.Add(ContexteMetier.SendToReplicateur(Block, this._RepPriorities, BlockInstructions.Magasins));
                                        Block = new Instructions();
                                    }
                                }
                            }
                        }
                    }

                    // Execution des traitements de sauvegarde avant Commit
                    Replication.Add(this.SauvegardeAvantCommit());

                    // LogApplicatif
                    if (this._LogWriter != null)
                    {
                        // The log is sent in the same transaction, so a rollback also discards it.
                        Replication.Add(ContexteMetier.SendToReplicateur(this._LogWriter.InstructionsWrite(), this._RepPriorities, null));
                        // Récupération d'un niveau d'erreur en retour
                        NoReturn noReturn = Replication.ReturnNoReturn("logapplicatif");
                        if (noReturn != null)
                            noReturn.Tag = this._LogWriter.NiveauErreur;
                    }

                    if (this._LogWriter != null)
                    {
                        // Nettoyage du log (évite l'enregistrement MULTIPLE !)
                        if (Reload) this._LogWriter.LigneWriters.Clear();
                        if (this.EvPostLog != null)
                            this.EvPostLog(this, EventArgs.Empty);
                    }

                    if (this._TransactionClient) Replication.Add(ContexteMetier.Commit());
                }
                catch
                {
                    // A failed rollback is ignored so the first exception is the one rethrown.
                    try { if (this._TransactionClient) ContexteMetier.RollBack(); } catch { }
                    throw;
                }

                // Runs only after a successful commit; the magic numbers returned by replication
                // are written back before the read values are resynchronised.
                if (Reload)
                {
                    // Mise à jour des magicnumber pour les tables où les instructions ont été générées
                    foreach (BlockInstructions Block in InformationsInstructionsCollection)
                    {
                        Block.SetMagic(Replication);
                    }

                    // Mise à jour de la valeur de lecture avec les valeurs en écritures (qui doivent avoir été modifiés lors de la réponse de la réplication)
                    foreach (TClassTable Table in this.ClassTables)
                    {
                        // Makes the written values the new read values, so IsModification is false
                        // until the next change.
                        Table.SetLectureAll();
                    }
                }

                // Execution des traitements de sauvegarde aprés Commit
                this.SauvegardeApresCommit();
            }
            finally
            {
                this.MutexRead.ReleaseMutex();
            }
        }

        /// <summary>
        /// Chargement de toutes les tables
        /// </summary>
        public void Load(ContexteMetier ContexteMetier, params ChampWhere[] ChampWheres)
        {
            this.MutexRead.WaitOne();

            try
            {
                // Returns without clearing the log when no tables are defined.
                if (this.ClassTables == null) return;
                // Log lines from an earlier session are dropped on each full load.
                if (this._LogWriter != null) this._LogWriter.LigneWriters.Clear();

                // One context for the whole load, so cached column ordinals and read state are
                // shared by every table.
                ContexteDeLecture ContexteDeLecture = new ContexteDeLecture();
                foreach (TClassTable ClassTable in this.ClassTables)
                {
                    ClassTable.Read(ContexteMetier.ProgressTraitment, ContexteMetier.Pool, ContexteDeLecture, ChampWheres);
                }
            }
            finally
            {
                this.MutexRead.ReleaseMutex();
            }
        }

        //-------------------------------------------------------------------------------
        // Méthodes protected
        //-------------------------------------------------------------------------------
        /// <summary>
        /// Chargement d'une table
        /// </summary>
        protected void Load(ContexteMetier ContexteMetier, TClassTable ClassTable, params ChampWhere[] ChampWheres)
        {
            this.MutexRead.WaitOne();

            try
            {
                // A new context here, so nothing is shared with a full load that happened before.
                ContexteDeLecture ContexteDeLecture = new ContexteDeLecture();
                ClassTable.Read(ContexteMetier.ProgressTraitment, ContexteMetier.Pool, ContexteDeLecture, ChampWheres);
            }
            finally
            {
                this.MutexRead.ReleaseMutex();
            }
        }

        /// <summary>
        /// Initialisation du log applicatif
        /// </summary>
        protected void InitialiseLog(ContexteMetier ContexteMetier, string Nom, TypeLogApplicatif TypeLogApplicatif)
        {
            // The context is not used; any log created earlier is replaced, and its unsent lines
            // are lost.
            this._LogWriter = new LogWriter(Nom, TypeLogApplicatif);
        }

        /// <summary>
        /// Initialisation du log applicatif
        /// </summary>
        protected void InitialiseLog(ParamsValues UserParam, string Nom, TypeLogApplicatif TypeLogApplicatif)
        {
            this._LogWriter = new LogWriter(Nom, TypeLogApplicatif);
        }

        /// <summary>
        /// Ajoute une ligne d'information au log
        /// </summary>
        protected void AddLogInformation(string Text)
        {
            this._LogWriter.Add(Text, Typeligne.Information);
        }

        /// <summary>
        /// Ajoute une ligne d'avertissement au log
        /// </summary>
        protected void AddLogWarning(string Text)
        {
            this._LogWriter.Add(Text, Typeligne.Warning);
        }

        /// <summary>
        /// Ajoute une ligne d'erreur au log
        /// </summary>
        protected void AddLogErreur(string Text)
        {
            this._LogWriter.Add(Text, Typeligne.Erreur);
        }

        /// <summary>
        /// Ajoute une ligne critique au log
        /// </summary>
        protected void AddLogCritique(string Text)
        {
            this._LogWriter.Add(Text, Typeligne.Critique);
        }
        //-------------------------------------------------------------------------------
        // Méthodes virtual
        //-------------------------------------------------------------------------------

        /// <summary>
        /// Création des tables de l'objet métier
        /// </summary>
        public virtual void NewMetier()
        {
            // Called from the constructor and can be called again; calling again replaces every
            // table and drops unsaved changes.
            this.ClassTables = this.NewClass();
        }
        //-------------------------------------------------------------------------------
        // Méthodes override
        //-------------------------------------------------------------------------------

        /// <summary>
        /// Retourne vrai si au moins une table doit être modifiée
        /// </summary>
        public bool IsModification()
        {
            // Throws if NewClass returned null.
            foreach (TClassTable TClassTable in this.ClassTables)
            {
                if (TClassTable.IsModification) return true;
            }
            return false;
        }

        /// <summary>
        /// Mise en quarantaine
        /// </summary>
        public virtual Instruction MiseEnQuarantaine(string No_Interne, TypeQuarantaine TypeQuarantaine)
        {
            return null;
        }
        /// <summary>
        /// Mise en quarantaine
        /// </summary>
        public virtual Instruction MiseEnQuarantaine(string[] No_Interne, TypeQuarantaine TypeQuarantaine)
        {
            return null;
        }

        /// <summary>
        /// Retourne la référence
        /// </summary>
        public virtual string RetourRefBrouse()
        {
            return "";
        }
    }
}

/*
 * Reads import lines into a dictionary keyed by supplier code, then writes them to a table and its
 * ref_ mapping table through the replicator. Init clears state and looks up the supplier of the
 * current param_referencier. Import runs once per line and keeps the first line for each supplier
 * code. Fin writes everything through Enregistrement when there are no errors and the extractor is
 * graphical. Subclasses supply the table and column names and can add fields or data through the
 * virtual hooks.
 */
using System;
using RepGestionSQL;
using RepCommon;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using logger;
using LoadResources;
using mellaNia.Common;
using RepGestionBase.Replication;

namespace mellaNia.Importateur
{
	public abstract class IBaseGeneral : mellaNia.Utilitaire.Extracteur
	{
        #region Class
        /// <summary>
        /// One kept import line: its supplier code, its Rensaren code and any extra data returned
        /// by ImportSuite.
        /// </summary>
        protected class _ImportBase
        {
            public string Code_Fournisseur = "";
            public string Code_Rensaren = "";
            public _DonneeSup DonneeSup=null;
        }
        /// <summary>
        /// Empty here; subclasses derive from it to carry extra data per line.
        /// </summary>
        protected class _DonneeSup
        {

        }

		#endregion

	    #region Propriété

		/// <summary>
		/// Table name; it is also used to build the no_{Table} column and the ref_{Table} table, so
		/// the schema must follow that naming.
		/// </summary>
		public abstract string Table
		{
			get;
		}

		public abstract string Nom
		{
			get;
		}

		public abstract string Code
		{
			get;
		}

		    
		public abstract string TitreTraitement
		{
			get;
		}

		public abstract string ActionTraitement
		{
			get;
		}
		#endregion

        #region Variable
        protected string _No_Fournisseur = "";
        #endregion

        #region Variable
        /// <summary>
        /// _DicBase holds kept lines under a supplier-Rensaren key, while _DicBase2 records
        /// supplier codes already seen, so only one line per supplier code is kept.
        /// </summary>
        protected System.Collections.Generic.Dictionary<string, _ImportBase> _DicBase = new System.Collections.Generic.Dictionary<string, _ImportBase>();
        protected System.Collections.Generic.Dictionary<string, bool> _DicBase2 = new System.Collections.Generic.Dictionary<string, bool>();

		#endregion

		public IBaseGeneral(mellaNia.Utilitaire.IExtracteur IExtracteur,ParamsValues UserParams,OptionImp OptionImp,string No_Param_Referencier)
            :base(IExtracteur,UserParams,OptionImp,No_Param_Referencier,"",false,"")
        {
        }

        /// <summary>
        /// Hook called only for lines that are kept; its result is stored in DonneeSup, and it
        /// returns null by default.
        /// </summary>
        protected virtual _DonneeSup ImportSuite(ProgressTraitment Source, int Cpt, string Ligne)
        {
            return null;
        }
        /// <summary>
        /// Adds fields sent on both insert and update; an existing row is updated only when this
        /// leaves at least one field.
        /// </summary>
        protected virtual void GenerationField(_ImportBase ImportBase, RepGestionBase.Replication.Fields Fields)
        {
        }
        protected virtual void GenerationFieldInsert(_ImportBase ImportBase, RepGestionBase.Replication.Fields Fields)
        {
        }
        protected virtual void AddInsert(_ImportBase ImportBase, Instruction Instruction)
        {
        }
		/// <summary>
		/// Both columns must be active in the import mapping; otherwise the line fails with a
		/// UEG_Exception naming the missing field.
		/// </summary>
		protected override void Import(ProgressTraitment Source, int  Cpt, string Ligne)
		{
            _ImportBase ImportBase = new _ImportBase();

            InfoChamp LigneEnrg = this._InfoImportation[ChampDImportation.Code_Fournisseur];

            if (LigneEnrg.Actif)
            {
                ImportBase.Code_Fournisseur = LigneEnrg.Champ;
            }
            else
            {
                throw new UEG_Exception(16777319, LoadResources.LoadPack.Translate("Code Fournisseur"));
            }


            LigneEnrg = this._InfoImportation[ChampDImportation.Code_Rensaren];

             if (LigneEnrg.Actif)
            {
                ImportBase.Code_Rensaren = LigneEnrg.Champ;
            }
            else
            {
                throw new UEG_Exception(16777319, LoadResources.LoadPack.Translate("Code Rensaren"));
            }

            // A line is kept only when its supplier code is new. For example, lines A/X, A/Y and
            // B/X keep A/X and B/X, and A/Y is ignored.
            string Cle = string.Format("{0}-{1}",ImportBase.Code_Fournisseur ,ImportBase.Code_Rensaren );

            if (!_DicBase.ContainsKey(Cle) && !_DicBase2.ContainsKey(ImportBase.Code_Fournisseur))
            {
                _DicBase2.Add(ImportBase.Code_Fournisseur,true);
                _DicBase.Add(Cle, ImportBase);
                ImportBase.DonneeSup=ImportSuite(Source, Cpt, Ligne);
            }
        }
        /// <summary>
        /// Clears both dictionaries so each run starts empty, then reads the supplier number of the
        /// current param_referencier into _No_Fournisseur.
        /// </summary>
        protected override void Init(ProgressTraitment Source)
        {
            Source.Stats.ClearSteps();
            Source.Stats.AddStep(new ProgressStep(TitreTraitement, LoadPack.Translate("Traitement du fichier"), false));
            Source.Stats.Invalidate();
            IExtracteur.Message(ActionTraitement);

            _DicBase.Clear();
            _DicBase2.Clear();
            _No_Fournisseur = IExtracteur.DonneeMoiLeNoDe(Source,
                string.Format("SELECT no_fournisseur FROM param_referencier WHERE no_param_referencier = '{0}'", (_No_Param_Referencier ?? "").Replace("'", "''")));
        }

        /// <summary>
        /// Any counted error stops further processing instead of writing; with no errors, writing
        /// happens here only in graphical mode.
        /// </summary>
        protected override void Fin(ProgressTraitment Source)
		{
            if (CptError != 0)
            {
                _ToBeContinue = false;
            }
            else
            {

                if (this._IExtracteur.Graphique)
                {
                    Enregistrement(Source);
                }
            }
        }

        /// <summary>
        /// For each kept line, looks up the row of Table whose Nom column equals the Rensaren code.
        /// It inserts the row when absent, or updates it when GenerationField produced fields, then
        /// links the supplier code to that row in ref_{Table}. Progress advances by one per line.
        /// </summary>
        public override void Enregistrement(ProgressTraitment Source)
        {
            Source.Stats.ClearSteps();
            
            Source.Stats.AddStep(new ProgressStep(TitreTraitement, LoadPack.Translate("Ecriture dans la base"), true));
            Source.Stats.ChangeToStep(0, _DicBase.Count);
            Source.Stats.Invalidate();

            InfoTable LigneEnrg = this._IExtracteur.InfoTables.ReturnObject(Table);
            InfoTable LigneEnrg2 = this._IExtracteur.InfoTables.ReturnObject("ref_" + Table);
            DescriptionChamp Champ = LigneEnrg.Champs.ReturnObject(Nom);
            DescriptionChamp Champ2 = LigneEnrg2.Champs.ReturnObject(Code);

            foreach (_ImportBase ImportBase in _DicBase.Values)
            {
                // Code_Fournisseur is sized to the Code column of ref_{Table} and Code_Rensaren to
                // the Nom column of Table, so the lookups below compare against values of the
                // stored length.
                ImportBase.Code_Fournisseur = this.ALaBonneTaille(ImportBase.Code_Fournisseur, Champ2);
                ImportBase.Code_Rensaren = this.ALaBonneTaille(ImportBase.Code_Rensaren, Champ);

                string SelRequest = string.Format("SELECT no_{0} FROM {0} WHERE {1} = '{2}'", Table, Nom, ImportBase.Code_Rensaren.Replace("'", "''"));
                string No_Table=_IExtracteur.DonneeMoiLeNoDe(Source, SelRequest);

                Fields Fileds=new Fields();
                this.GenerationField(ImportBase ,Fileds);


                // An empty result means no row exists; the new internal number returned by the
                // replicator becomes No_Table for the mapping step.
                if (No_Table == "")
                {
                    this.GenerationFieldInsert(ImportBase ,Fileds);
                    Fileds.Add(new Field(Nom, ImportBase.Code_Rensaren));
                    Instruction PInstruction = new InstructionInsert(Table, Fileds);
                    AddInsert(ImportBase,PInstruction);
                    IExtracteur.Message(LoadPack.StringFormat("Création de : {0}", ImportBase.Code_Rensaren));
                    NoReturns NoReturns = _IExtracteur.SendToReplicateur(Source, PInstruction);

                    No_Table = NoReturns.ReturnNo_Interne(Table);
                }
                else if (Fileds.Count > 0)
                {
                    // Nom is added so the update also writes the possibly truncated Rensaren code.
                    Fileds.Add(new Field(Nom, ImportBase.Code_Rensaren));
                    Instruction PInstruction = new InstructionUpdate(Table, Fileds, No_Table);
                    _IExtracteur.SendToReplicateur(Source, PInstruction);
                }

                // Runs for new, updated and unchanged rows alike.
                MappageAuto(Source, ImportBase, No_Table);
                    
                 Source.Stats.CurrentNbMade++;
            }
        }

        /// <summary>
        /// Finds the ref_{Table} entry for this supplier code under the current param_referencier.
        /// It inserts one when none exists, repoints it when it refers to another row, and sends
        /// nothing when it already points to No_Table.
        /// </summary>
        protected void MappageAuto(ProgressTraitment Source, _ImportBase ImportBase, string No_Table)
        {
            // regarde si le mapping auto
            string SelRequest = string.Format("SELECT no_ref_{0}, no_{0} FROM ref_{0} WHERE no_param_referencier = '{3}' AND {1} = '{2}'",
                                                Table, Code, ImportBase.Code_Fournisseur.Replace("'", "''"),(_No_Param_Referencier ?? "").Replace("'", "''"));

            SQLDirectReader Reader = new SQLDirectReader(_IExtracteur.SqlConnection, SelRequest);

            Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
            Reader.Execute(Source);

            // Both values are empty strings when no mapping row matched.
            string No_Ref_ = (string)((object[])Reader.ContextReturnDatas)[0];
            string No_Table2 = (string)((object[])Reader.ContextReturnDatas)[1];


            Instruction PInstruction = null;
            if (No_Ref_ == "")
            {
                PInstruction = new InstructionInsert("ref_" + Table, new Field(Code, ImportBase.Code_Fournisseur),
                                                new Field("no_" + Table, No_Table), new Field("no_param_referencier", _No_Param_Referencier));
            }
            else if (No_Table2 != No_Table)
            {
                PInstruction = new InstructionUpdate("ref_" + Table, new Field[] { new Field(Code, ImportBase.Code_Fournisseur),
                                                new Field("no_" + Table, No_Table) }, No_Ref_);
            }

            if (PInstruction != null)
            {
                _IExtracteur.SendToReplicateur(Source, PInstruction);
            }
        }

        /// <summary>
        /// Reads all returned rows and keeps the values of the last one; with no rows, both stay
        /// empty, which MappageAuto reads as no mapping.
        /// </summary>
        void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            string No_Ref = "";
            string No_ = "";
            while (SqlDataResult.DataReader.Read())
            {
                No_Ref = SqlDataResult.DataReader.GetString(0);
                No_ = SqlDataResult.DataReader.GetString(1);
            }
            Reader.ContextReturnData = new object[] { No_Ref, No_};
        }
    }
}

/*
 * Imports vouchers or gift cheques from a file. Importer keeps the file name as the label, then
 * the base class calls Init, calls Import for each line and finally calls Fin. Import turns each
 * line into an _ImportBase keyed by barcode in _DicBase. Enregistrement skips codes that already
 * exist in the database, builds a TBon for each new code, and sends its write instructions to the
 * replicator in batches. _DicBase is shared state between these steps: Init clears it, Import
 * fills it and Enregistrement reads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using GestionBase.ClassWrite;
using LoadResources;
using logger;
using quaveZa;
using mellaNia.Common;
using mellaNia.Utilitaire;
using RepCommon;
using RepCommon.Constantes;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using TemplateObjet.ParamsControl.TypeParametre;

namespace mellaNia.Importateur
{
    public class IChequeCad : Extracteur
    {
        /// <summary>
        /// Keyed by the raw barcode read from the file. When several lines share a barcode, only
        /// the first one is kept.
        /// </summary>
        protected Dictionary<string, _ImportBase> _DicBase = new Dictionary<string, _ImportBase>();
        /// <summary>
        /// Set to the file name in Importer and copied onto every voucher as its label.
        /// </summary>
        protected string _Libelle = string.Empty;
        protected DateTime _Date = DateTime.Today;
        protected string _No_Magasin = "%nil%";
        public IChequeCad(IExtracteur IExtracteur, ParamsValues UserParams, OptionImp OptionImp, string No_Param_Referencier)
            : base(IExtracteur, UserParams, OptionImp, No_Param_Referencier, "", false, "") { }

        public override TImp TypeImport { get { return TImp.ChequeCad; } }

        /// <summary>
        /// The barcode and the amount are mandatory. An inactive barcode field, or an empty barcode
        /// column, throws; an inactive amount field also throws. The dates and the client code are
        /// read only when their fields are active, and otherwise keep their defaults.
        /// </summary>
        protected override void Import(ProgressTraitment Source, int Cpt, string Ligne)
        {
            _ImportBase ImportBase = new _ImportBase();
            InfoChamp InfoChamp;
            InfoChamp = _InfoImportation[ChampDImportation.Ean];
            if (InfoChamp.Actif)
                if (InfoChamp.Champ != "")
                    ImportBase.Code_Barres = Ean(Ligne);
                else throw new UEG_Exception(16777319, LoadPack.Translate("Code barres"));
            else throw new UEG_Exception(16777319, LoadPack.Translate("Code barres"));

            InfoChamp = _InfoImportation[ChampDImportation.MontantBon];
            if (InfoChamp.Actif)
                ImportBase.Montant = InfoChamp.ChampNumeric;
            else throw new UEG_Exception(16777319, LoadPack.Translate("Montant"));

            InfoChamp = _InfoImportation[ChampDImportation.DateBonEmis];
            if (InfoChamp.Actif)
                ImportBase.DateEmis = DeFormatDate(InfoChamp.Champ, OptionImportion.TypeDate);

            InfoChamp = _InfoImportation[ChampDImportation.DateBonValidite];
            if (InfoChamp.Actif)
                ImportBase.DateValidite = DeFormatDate(InfoChamp.Champ, OptionImportion.TypeDate);
            
            InfoChamp = _InfoImportation[ChampDImportation.CodeClient];
            if (InfoChamp.Actif)
                ImportBase.CodeClient = InfoChamp.Champ;
            
            // The voucher type comes from the import option data, cast to TType_Bon, and replaces
            // the ChequeCadeaux default.
            ImportBase.TypeBon = (TType_Bon)_InfoImportation[OptionImportion.TChequeCad].Donnee;
            ImportBase.Libelle = _Libelle;
            if (!_DicBase.ContainsKey(ImportBase.Code_Barres))
                _DicBase.Add(ImportBase.Code_Barres, ImportBase);
        }

        /// <summary>
        /// Resets the progress display to a single file step and empties the dictionary, so a new
        /// run never carries over rows from an earlier file.
        /// </summary>
        protected override void Init(ProgressTraitment Source)
        {
            Source.Stats.ClearSteps();
            Source.Stats.AddStep(new ProgressStep(LoadPack.Translate("Importation de bons ou de chèques"), LoadPack.Translate("Traitement du fichier"), false));
            Source.Stats.Invalidate();
            IExtracteur.Message(LoadPack.Translate("Importation de bons ou de chèques"));
            _DicBase.Clear();
        }

        /// <summary>
        /// Any counted error stops further processing (_ToBeContinue false) and nothing is written.
        /// Otherwise the vouchers are written here only in graphical mode.
        /// </summary>
        protected override void Fin(ProgressTraitment Source)
        {
            if (CptError != 0)
            {
                _ToBeContinue = false;
                return;
            }

            if (_IExtracteur.Graphique)
            {
                Enregistrement(Source);
            }
        }

        /// <summary>
        /// Runs one database query per entry to check for existing codes and, when needed, a second
        /// query to resolve the client. Each new voucher adds a write instruction to a shared
        /// batch. Progress advances once per dictionary entry.
        /// </summary>
        public override void Enregistrement(ProgressTraitment Source)
        {
            Source.Stats.ClearSteps();
            Source.Stats.AddStep(new ProgressStep(LoadPack.Translate("Importation de bons ou de chèques"), LoadPack.Translate("Ecriture dans la base"), true));
            Source.Stats.ChangeToStep(0, _DicBase.Count);
            Source.Stats.Invalidate();

            InfoTable InfoTableBon = _IExtracteur.InfoTables.ReturnObject("bon");
            InfoTable InfoTableCode = _IExtracteur.InfoTables.ReturnObject("code");
            DescriptionChamp DescriptionChampLibelle = InfoTableBon.Champs.ReturnObject("libelle");
            DescriptionChamp DescriptionChampCode = InfoTableCode.Champs.ReturnObject("code");
            Instructions Instructions = new Instructions();

            int CptBon = 0;
            HashSet<string> CodesGeneres = new HashSet<string>();
            foreach (_ImportBase ImportBase in _DicBase.Values)
            {
                // The barcode is fitted to the code column width, trimmed, then stripped of
                // leading zeros. For example " 000123" becomes "123" if it fits the column.
                ImportBase.Code_Barres = ALaBonneTaille(ImportBase.Code_Barres,DescriptionChampCode).Trim().TrimStart(new char[] { '0' });
                #region On vérifie que le bon n'existe pas déjà
                // Counts existing code rows equal to the stripped barcode that also meet the
                // voucher condition from ConditionCode.
                string strsql = "SELECT count(*) " +
                            "FROM code AS co " +
                            "WHERE co.code = '" + EchappeSql(ImportBase.Code_Barres) + "' AND (" + ConditionCode.RetourWhereBon("co") + ")";
                long nbLine = 0;
                SQLDirectReader SqlDirectReader = new SQLDirectReader(_IExtracteur.SqlConnection, strsql);
                SqlDirectReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler((SQLDirectReader Reader, SQLReaderResult SqlDataResult) =>
                {
                    if (SqlDataResult.DataReader.Read())
                        nbLine = SqlDataResult.DataReader.GetInt64(0);
                });
                SqlDirectReader.Execute(Source);
                #endregion

                // A voucher is created only if the code is not already in the database and was not
                // generated earlier in this run. Lines such as "0123" and "123" differ in the
                // dictionary but strip to the same code, so the HashSet keeps only the first.
                if (nbLine == 0 && CodesGeneres.Add(ImportBase.Code_Barres))
                {
                    #region Génération du bon
                    TBon Bon = new TBon();
                    // A missing issue date (MinValue) falls back to the current time.
                    if (ImportBase.DateEmis != DateTime.MinValue) Bon.Date_Emis = ImportBase.DateEmis;
                    else Bon.Date_Emis = DateTime.Now;
                    Bon.Montant = ImportBase.Montant;
                    Bon.No_Monnaies = _UserParams.Comportement.MonnaieDefaut;
                    Bon.Type_Bon = ImportBase.TypeBon;
                    Bon.Libelle = ALaBonneTaille(ImportBase.Libelle, DescriptionChampLibelle);

                    // The validity date comes from the file when it is given. Otherwise it is the
                    // issue date plus the day count configured for the voucher type, for example
                    // issue date plus 30 days. When that count is zero or less, the validity date
                    // stays MinValue.
                    if (ImportBase.DateValidite != DateTime.MinValue) Bon.Date_Validite = ImportBase.DateValidite;
                    else
                    {
                        Bon.Date_Validite = DateTime.MinValue;
                        OptionsBon OptionsBon = ParamVente.OptionVente.SelectParamBon(Bon.Type_Bon);
                        if (OptionsBon.NombreJours > 0)
                            Bon.Date_Validite = Bon.Date_Emis.AddDays(OptionsBon.NombreJours);
                    }
                    
                    // The client code is stripped of leading zeros and looked up through card and
                    // code links. The member number comes from the first row; when nothing
                    // matches, No_Membre is left unset.
                    if (ImportBase.CodeClient != "")
                    {
                        strsql = "SELECT c.no_membre "+
                                 "FROM carte AS c " +
                                 "LEFT JOIN codecarte AS cc ON(cc.no_carte = c.no_carte) "+
                                 "LEFT JOIN code AS co ON(co.no_code = cc.no_code) "+
                                 "WHERE co.code = '" + EchappeSql(ImportBase.CodeClient.Trim().TrimStart(new char[] { '0' })) + "' AND (" + ConditionCode.RetourWhereClient("co") + ")";
                        SqlDirectReader = new SQLDirectReader(_IExtracteur.SqlConnection, strsql);
                        SqlDirectReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler((SQLDirectReader Reader, SQLReaderResult SqlDataResult) =>
                        {
                            if (SqlDataResult.DataReader.Read())
                                Bon.No_Membre = SqlDataResult.DataReader.GetString(0);
                        });
                        SqlDirectReader.Execute(Source);
                    }

                    Bon.Code.Code = ALaBonneTaille(ImportBase.Code_Barres,DescriptionChampCode);
                    Instructions InstructionWrite = (Instructions)Bon.InstructionWrite();
                    Instructions.Add(InstructionWrite);
                    #endregion
                    // The batch is sent at Medium priority once it holds more than 20 entries,
                    // that is on the 21st, and then cleared.
                    if (Instructions.Count > 20)
                    {
                        _IExtracteur.SendToReplicateur(Source, Instructions, RepCommon.Constantes.RepPriorities.Medium);
                        Instructions.Clear();
                    }
                    CptBon++;
                }
                // Advances progress for every entry, whether it was created or skipped.
                Source.Stats.CurrentNbMade++;
            }

            // The remainder is sent through the overload without an explicit priority.
            if (Instructions.Count > 0)
                _IExtracteur.SendToReplicateur(Source, Instructions);

            IExtracteur.Message(LoadPack.StringFormat("{0} bons d'importés", CptBon));
        }

        /// <summary>
        /// Escapes a value for a quoted SQL literal by doubling backslashes and single quotes, so
        /// "l'été" becomes "l''été". Null or empty input is returned unchanged.
        /// </summary>
        private static string EchappeSql(string Valeur)
        {
            if (string.IsNullOrEmpty(Valeur))
                return Valeur;
            return Valeur.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Only the file name, without its directory, is kept as the label. It must be set before
        /// base.Importer runs, because Import copies it onto each line.
        /// </summary>
        public override void Importer(string FileName, ProgressTraitment Source) 
        {
            FileInfo FileInfo = new FileInfo(FileName);
            _Libelle = FileInfo.Name;
            base.Importer(FileName, Source);
        }

        /// <summary>
        /// MinValue dates mean the date was not given in the file. An empty CodeClient skips the
        /// client lookup.
        /// </summary>
        protected class _ImportBase
        {
            public decimal Montant;
            public DateTime DateEmis = DateTime.MinValue;
            public DateTime DateValidite = DateTime.MinValue;
            public string Code_Barres = string.Empty;
            public string Libelle = string.Empty;
            public TType_Bon TypeBon = TType_Bon.ChequeCadeaux;
            public string CodeClient = string.Empty;
        }
    }
}

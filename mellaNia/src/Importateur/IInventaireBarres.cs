/*
 * Imports a barcode inventory file. Init resets the buffer; each line is offered to
 * TraitmentEntete, where a tagged header line sets the inventory date, store or label and any
 * other line is parsed by Import into _DicBase, keyed by barcode, with quantities summed for
 * repeated codes. Fin stops when any line failed and otherwise writes to the base only for a
 * graphical extracteur. Enregistrement groups consecutive entries by label, store and date: the
 * first entry of each group creates an inventory header row through the replicator, and the rest
 * become lines under that header, sent in batches. The file name is the default label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using TemplateObjet.ParamsControl;
using RepGestionSQL;
using LoadResources;
using RepGestionBase.Replication;
using logger;
using TemplateObjet;
using RepCommon;
using RepGestionBase.Utilitaire;
using TemplateObjet.API;
using RepCommon.Constantes;

namespace mellaNia.Importateur
{
    public class IInventaireBarres : Utilitaire.Extracteur
    {
        #region Variables
        /// <summary>
        /// Base de données intermédiaire entre le fichier et la BDD de destination
        /// </summary>
        protected Dictionary<string, _ImportBase> _DicBase = new Dictionary<string, _ImportBase>();
  
        /// <summary>
        /// Libellé utiliser pour l'inventaire
        /// </summary>
        protected string _Libelle = "";

        /// <summary>
        /// Date de l'inventaire
        /// </summary>
        protected DateTime _Date = DateTime.Today;

        /// <summary>
        /// No_Magasin à utiliser pour l'inventaire
        /// </summary>
        protected string _No_Magasin = "%nil%";
        #endregion

        #region Constructor
        /// <summary>
        /// Inventaire par code barres
        /// </summary>
        /// <param name="UserParams"></param>
        /// <param name="OptionImp"></param>
        /// <param name="No_Param_Referencier"></param>
        public IInventaireBarres(mellaNia.Utilitaire.IExtracteur IExtracteur, ParamsValues UserParams, mellaNia.Common.OptionImp OptionImp, string No_Param_Referencier)
            : base(IExtracteur, UserParams, OptionImp, No_Param_Referencier, "", false, "")
        {
            // Construction fails with InvalidOperationException when the licence lacks the
            // inventory import option, so no file is ever read without it.
            if (!UserParams.Licence.HaveOption(JaldaNex.JaldaNexOptions.OptionImportInvent))
                throw new InvalidOperationException(LoadPack.Translate("L'importation d'inventaires est disponible sur option, si vous souhaitez utiliser ce module contactez votre revendeur."));
        }
        #endregion
      
        #region Properties
        /// <summary>
        /// Type d'importation
        /// </summary>
        public override mellaNia.Common.TImp TypeImport
        {
            get { return mellaNia.Common.TImp.Inventaire; }
        }
        #endregion

        #region Import
        /// <summary>
        /// Analyse la ligne et prépare le résutat à appliquer
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Cpt"></param>
        /// <param name="Ligne"></param>
        protected override void Import(ProgressTraitment Source, int Cpt, string Ligne)
        {
            // Every line starts a fresh entry; only its barcode and quantity come from the line
            // itself, and the header values are copied in afterwards.
            _ImportBase ImportBase = new _ImportBase();

            // Code_Barres
            mellaNia.Common.InfoChamp InfoChamp = _InfoImportation[mellaNia.Common.ChampDImportation.Ean];
            // The barcode is required: an inactive Ean field, or an active one with an empty
            // column, throws ImportImpossible naming the barcode.
            if (InfoChamp.Actif)
                if (InfoChamp.Champ != "")
                    ImportBase.Code_Barres = this.Ean(Ligne);
                else
                    throw new UEG_Exception((UInt32)RalrifenProduitsError.ImportImpossible, LoadPack.Translate("Code barres"));
            else
                throw new UEG_Exception((UInt32)RalrifenProduitsError.ImportImpossible, LoadPack.Translate("Code barres"));
            
            // Qte
            InfoChamp = _InfoImportation[mellaNia.Common.ChampDImportation.Qte];
            // Quantity is required too; an inactive field throws, and an active one is read as
            // ChampInt.
            if (InfoChamp.Actif)
                ImportBase.Qte = InfoChamp.ChampInt;
            else
                throw new UEG_Exception((UInt32)RalrifenProduitsError.ImportImpossible, LoadPack.Translate("Quantité"));



            // Repeated barcodes merge: lines 'A;3' and 'A;2' leave one entry with Qte 5, and the
            // entry from the first line is the one kept.
            if (!_DicBase.ContainsKey(ImportBase.Code_Barres))
                _DicBase.Add(ImportBase.Code_Barres, ImportBase);
            else
                _DicBase[ImportBase.Code_Barres].Qte += ImportBase.Qte;

            // le magasin et la date sont utilisé pour l'entete
            ImportBase.No_Magasin = _No_Magasin;
            // These are set after the entry is stored. Because the dictionary holds this same
            // object, a new barcode takes the current header values; for a repeated barcode they
            // land on the discarded entry, and the kept one keeps the values from its first line.
            ImportBase.Date = _Date;
            ImportBase.Libelle = _Libelle;
        }

        #endregion
        
        #region Methode de cron
        /// <summary>
        /// Préparation de l'analyse du fichier d'inventaire par code barres
        /// </summary>
        /// <param name="Source"></param>
        protected override void Init(ProgressTraitment Source)
        {
            #region Stats Cron*
                
                // Progress is reset to a single step for analysing the file.
                Source.Stats.ClearSteps();
                Source.Stats.AddStep(new ProgressStep(LoadPack.Translate("Importation d'inventaire par code barres"), LoadPack.Translate("Traitement du fichier"), false));
                Source.Stats.Invalidate();
                #endregion

            IExtracteur.Message(LoadPack.Translate("Importation d'inventaire par code barres"));
            // Clearing the buffer keeps entries from an earlier run from carrying over.
            _DicBase.Clear();
        }

        /// <summary>
        /// Fin de l'analyse du fichier
        /// Déclenche l'enregistrement 
        /// </summary>
        /// <param name="Source"></param>
        protected override void Fin(ProgressTraitment Source)
        {
            // Any counted error stops the chain, and nothing is written to the base.
            if (CptError != 0)
            {
                _ToBeContinue = false;
                return;
            }
            // With a non-graphical extracteur, Fin itself writes nothing.
            if (_IExtracteur.Graphique)
                Enregistrement(Source);
        }

        /// <summary>
        /// En fonction des options des balises sélectionne le libelle et la date
        /// </summary>
        /// <param name="Ligne"></param>
        protected override void TraitmentEntete(ProgressTraitment Source, string Ligne)
        {
            //Parcour les balises dans les champs de l'article
            bool IGen = true;

            // When the header tag field is active, a line is a header only if its tag equals the
            // lowercased option value; option 'ENT' needs the field to read 'ent'. Date and store
            // are then read from that line, and it is not imported as data.
            mellaNia.Common.InfoChamp InfoChamp = _InfoImportation[mellaNia.Common.ChampDImportation.TagEnteteInv];
            if (InfoChamp != null && InfoChamp.Actif)
            {
                if (InfoChamp.Champ == _InfoImportation[mellaNia.Common.OptionImportion.TagEnteteInv]
                    .String.ToLower())
                {
                    IGen = false;

                    // DateInv
                    InfoChamp = _InfoImportation[mellaNia.Common.ChampDImportation.DateInv];
                    // The date text is parsed with the configured date type and applies to every
                    // entry imported after it.
                    if (InfoChamp.Actif)
                        _Date = this.DeFormatDate(InfoChamp.Champ, mellaNia.Common.OptionImportion.TypeDate);


                    // Magasin
                    InfoChamp = _InfoImportation[mellaNia.Common.ChampDImportation.Magasin];
                    if (InfoChamp.Actif)
                    {
                        // The store code is passed through ALaBonneTaille with the code_magasin
                        // column description and resolved by _CalculNo into _No_Magasin, along
                        // with a message for an undefined code.
                        string NewValue = "";
                        InfoTable InfoTable = _IExtracteur.InfoTables.ReturnObject("ref_magasin");
                        DescriptionChamp DescriptionChamp = InfoTable.Champs.ReturnObject("code_magasin");
                        _No_Magasin = this._CalculNo(Source, ALaBonneTaille(InfoChamp.Champ, DescriptionChamp), this._ErrMagasin, _RMagasin, ref this._OpenMagasin, ref InfoChamp.Champ, "ref_magasin", "code_magasin", LoadPack.Translate("Le code magasin ({0}) n'est pas défini"), ref NewValue);
                    }
                }
            }
            else
            {
                //DateInv
                InfoChamp = _InfoImportation[mellaNia.Common.ChampDImportation.DateInv];
                // Without an active header tag field, the date and store are read from this line,
                // whatever kind of line it is.
                if (InfoChamp.Actif)
                    _Date = this.DeFormatDate(InfoChamp.Champ, mellaNia.Common.OptionImportion.TypeDate);

                // Magasin
                InfoChamp = _InfoImportation[mellaNia.Common.ChampDImportation.Magasin];
                if (InfoChamp.Actif)
                {
                    string NewValue = "";
                    InfoTable InfoTable = _IExtracteur.InfoTables.ReturnObject("ref_magasin");
                    DescriptionChamp DescriptionChamp = InfoTable.Champs.ReturnObject("code_magasin");
                    // Same store resolution as for a tagged header line.
                    _No_Magasin = this._CalculNo(Source, ALaBonneTaille(InfoChamp.Champ, DescriptionChamp), this._ErrMagasin, _RMagasin, ref this._OpenMagasin, ref InfoChamp.Champ, "ref_magasin", "code_magasin", LoadPack.Translate("Le code magasin ({0}) n'est pas défini"), ref NewValue);
                }
            }

            // The label tag is checked independently of the header tag: a matching label line sets
            // _Libelle and is also kept out of the data.
            InfoChamp = _InfoImportation[mellaNia.Common.ChampDImportation.TagLibelleInv];
            if (InfoChamp != null && InfoChamp.Actif)
            {
                if (InfoChamp.Champ == _InfoImportation[mellaNia.Common.OptionImportion.TagLibelleInv]
                    .String.ToLower())
                {
                    IGen = false;

                    // Libelle
                    InfoChamp = _InfoImportation[mellaNia.Common.ChampDImportation.LibelleInv];
                    if (InfoChamp.Actif)
                        _Libelle = InfoChamp.Champ;
                }
            }
            else
            {
                //Libelle
                InfoChamp = _InfoImportation[mellaNia.Common.ChampDImportation.LibelleInv];
                // Without an active label tag, the active label column of this line replaces the
                // file-name default.
                if (InfoChamp.Actif)
                    _Libelle = InfoChamp.Champ;
            }

            // A line that matched neither tag is treated as data and imported with line number 0.
            if (IGen)
                this.Import(Source, 0, Ligne);
        }
        #endregion

        #region Enregistrement
        /// <summary>
        /// Enregistrement des information dans la base
        /// </summary>
        /// <param name="Source"></param>
        public override void Enregistrement(ProgressTraitment Source)
        {
            #region Stats Cron
            // Progress is sized to the number of distinct barcodes, not to the number of file
            // lines.
            Source.Stats.ClearSteps();
            Source.Stats.AddStep(new ProgressStep(LoadPack.Translate("Importation d'inventaire par code barres"), LoadPack.Translate("Ecriture dans la base"), true));
            Source.Stats.ChangeToStep(0, _DicBase.Count); 
            Source.Stats.Invalidate();
            #endregion

            // Table descriptions for the header (entinvbar) and line (invcode) tables; the invcode
            // code column is used below to fit barcodes.
            InfoTable InfoEntInvBar = _IExtracteur.InfoTables.ReturnObject("entinvbar");
            InfoTable InfoInvCode = _IExtracteur.InfoTables.ReturnObject("invcode");
   
            DescriptionChamp DescriptionChampLibelle = InfoEntInvBar.Champs.ReturnObject("libelle");
            DescriptionChamp DescriptionChampEAN = InfoInvCode.Champs.ReturnObject("code");

            string No_EntInvBar = "";
            Instructions Instructions = new Instructions();

            // Pour gère le changement de balise
            string OldLibelle = "";
            // Tracks the previous entry's header key, so a change of label, store or date starts a
            // new header.
            string OldNo_Magasin = "";
            DateTime OldDate = DateTime.MinValue;

            Instruction Instruction;
            NoReturns Noreturns;

            foreach (_ImportBase ImportBase in _DicBase.Values)
            {
                // Each barcode is passed through ALaBonneTaille with the invcode code column
                // description before it is sent.
                ImportBase.Code_Barres = ALaBonneTaille(ImportBase.Code_Barres, DescriptionChampEAN);

                // Si le type d'entéte change, ou la date change ou le magasin change, change d'entete
                if (OldLibelle != ImportBase.Libelle || 
                    OldNo_Magasin != ImportBase.No_Magasin ||
                    OldDate != ImportBase.Date)
                {
                    OldLibelle = ImportBase.Libelle;
                    OldNo_Magasin = ImportBase.No_Magasin;
                    OldDate = ImportBase.Date;
                    // Clearing the header number makes the next step create a new header row for
                    // this group.
                    No_EntInvBar = "";
                }

                if (No_EntInvBar == "")
                {
                    // The first entry of a group goes into the header creation itself, with its
                    // barcode and quantity, and the returned internal number becomes the parent of
                    // the following lines.
                    Instruction = GestionBase.Add.EntInvBar(ImportBase.Libelle, "%nil%", ImportBase.No_Magasin, ImportBase.Date, ImportBase.Code_Barres, ImportBase.Qte);
                    IExtracteur.Message(LoadPack.StringFormat("Création de : {0}", ImportBase.Libelle));
                    Noreturns = _IExtracteur.SendToReplicateur(Source, Instruction);
                    No_EntInvBar = Noreturns.ReturnNo_Interne("entinvbar");
                }
                else
                {
                    // Insertion de la ligne d'inventaire par code barres
                    Instructions.Add(GestionBase.Add.InvCode( ImportBase.Code_Barres
                                                            , ImportBase.Qte
                                                            , No_EntInvBar));
                    // Lines are sent once the batch exceeds 20, so each send carries 21
                    // instructions; the remainder waits for the final send.
                    if (Instructions.Count > 20)
                    {
                        _IExtracteur.SendToReplicateur(Source, Instructions);
                        Instructions.Clear();
                    }
                }

                // Progress advances once per entry, including those that created a header.
                Source.Stats.CurrentNbMade += 1;
            }

            // Inscrit le fichier de controle
            Instructions.Add(AddControlFile());

            // The control file instruction is always added just before this check, so the final
            // send always happens and carries any unsent lines with it.
            if (Instructions.Count > 0)
                _IExtracteur.SendToReplicateur(Source, Instructions);
        }
        #endregion

        #region Other
        /// <summary>
        /// Analyse le fichier pour l'importer
        /// </summary>
        /// <param name="FileName">Nom du fichier à analyser inclus le chemin</param>
        /// <param name="Source">TemplateTraitment en cours</param>
        public override void Importer(string FileName, ProgressTraitment Source)
        {
            // The file name, extension included, becomes the default label before the base import
            // reads the lines, e.g. 'stock.txt'.
            FileInfo FileInfo = new FileInfo(FileName);
            _Libelle = FileInfo.Name;
            base.Importer(FileName, Source);
        }

        /// <summary>
        /// Classe représentant une information à inclure dans la base de donné pour l'import des inventaire code barres
        /// </summary>
        protected class _ImportBase
        {
            /// <summary>
            /// Code barres : requis
            /// </summary>
            public string Code_Barres = "";

            /// <summary>
            /// Quantité : requis
            /// </summary>
            public int Qte= 0;

            /// <summary>
            /// No_Magasin : clef de Entet inv bar
            /// </summary>
            public string No_Magasin = "%nil%";

            /// <summary>
            /// Date : clef de Entet inv bar
            /// </summary>
            public DateTime Date = DateTime.MinValue;

            /// <summary>
            /// Libelle : clef de Entet inv bar
            /// </summary>
            public string Libelle = "";
        }
        #endregion
    }
}

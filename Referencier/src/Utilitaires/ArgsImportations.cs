/*
 * Edits the arguments of a scheduled import task. LoadFromString deserializes a
 * CronArgsImportation from XML into the controls and the bType list; SaveToString validates the
 * inputs and writes them back into that same object before serializing it. Choosing an
 * avReferencier entry starts a background Traitment that reads the referencier's OptionImp, brand
 * count, single brand and supplier; its completion filters avMarque and calls _ControlAffichage.
 * _ControlAffichage enables inputs from the checked types in _OptionImport.TypeImportations and
 * the OptionImp. LoadFromString must run before the handlers, which all read _OptionImport.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using LanveTo;
using RenraLix;

using MelnoBex;

using LienSGBDM;
using TemplateObjet;
using RepGestionSQL;
using DesignProgress;

using Listes;
using LoadResources;
using Parametrage;
using RepCommon;
using RepGestionBase.Utilitaire.TacheCron;
using JaldaNex;

using logger;
using LienSGBDM.UIs;
using mellaNia.Common;
using mellaNia.TacheCron;

namespace Referencier.Utilitaires
{
    public partial class ArgsImportations : VUserControl, ICronConfControl
    {
        ObnoTor.VCtrlHotSpot _VCtrlHotSpot1 = null;
        /// <summary>
        /// Settings being edited: replaced by each LoadFromString, then updated in place by
        /// bType_EvCheckBoxChange and SaveToString.
        /// </summary>
        CronArgsImportation _OptionImport = null;
        /// <summary>
        /// Import definition of the selected referencier, set by Traitement_TraitmentComplete;
        /// while it is null, _ControlAffichage leaves every control as it is.
        /// </summary>
        OptionImp _OptionImp = null;

        /// <summary>
        /// Hold the last three values of the referencier query: the lowest brand number, the
        /// supplier and the brand count. A count of 1 makes avMarque take that single brand and
        /// stay disabled.
        /// </summary>
        string _MarqueSiUnique = "";
        string _No_Fournisseur = "";
        int _NombreMarque = 0;

        public ArgsImportations()
        {
            InitializeComponent();


            avTypeCde.Filter(TypeCde.RCD);

            // Starts the purchase-price coefficient at 1, a value SaveToString accepts; it refuses
            // 0.
            this.vCoef_PaCde.Value = new decimal(1);

            avOptra.Filter(OpTra.DT, OpTra.CI);
        }

        #region ICronConfControl Membres

        /// <summary>
        /// Pushes each saved setting into its control, then rebuilds the bType rows. If LoadFromXML
        /// returns null, a new CronArgsImportation is used, so later code always has an object to
        /// write back to.
        /// </summary>
        public void LoadFromString(string XML)
        {
            _OptionImport = SerializableXml<CronArgsImportation>.LoadFromXML(XML);

            if (_OptionImport == null)
            {
                _OptionImport = new CronArgsImportation();
            }

            this.vNameFiles.Text = _OptionImport.NameFiles;
            this.ftpConfigurator1.URL = _OptionImport.URL;
            this.vSupFile.Checked = _OptionImport.DeleteServeur;
            this.vArchive.Checked = _OptionImport.Archive;
            this.avReferencier.Choix = _OptionImport.No_Param_Referencier;
            avMarque.Choix = _OptionImport.No_Marque;

            this.avSaison.Choix = _OptionImport.No_Saison;
            this.avMagasinRec.Choix = _OptionImport.No_Magasin;
            this.vCoef_PaCde.Value = _OptionImport.Coef_Pa;
            this.avTypeCde.SelectedItem = _OptionImport.TypeCde;
            this.avMultiMagModele.LoadListMags(_OptionImport.ListMagasin);
            // The saved store list is applied again once the multi-store browse has been
            // generated; the handler detaches itself after its first call.
            this.avMultiMagModele.BrowseGenerated += new EventHandler(avMultiMagModele_BrowseGenerated);
            // Stored paths use forward slashes. They are shown with backslashes here and turned
            // back in SaveToString, e.g. "D:/arch/in" is shown as "D:\arch\in".
            this.avRepertoire1.Repertoire = _OptionImport.CheminArchive.Replace('/', '\\');
            this.avRechSousFamille.Choix = _OptionImport.No_Sous_Famille;
            this.avVendeur.Choix = _OptionImport.No_Vendeur;
            this.vCheckVente.Checked = _OptionImport.ForceMaj;
            this.vSansModifStock.Checked = _OptionImport.SansModifStock;
            this.vCheckModif.Checked = _OptionImport.UpdateExistant;
            this.vCheckMonnaies.Checked = _OptionImport.ForcerMonnaies;
            this.avRechMonnaies.Choix = _OptionImport.No_Monnaies;

            this.avMagasinE.Choix = _OptionImport.No_MagasinE;
            this.avMagasinR.Choix = _OptionImport.No_MagasinR;
            this.avOptra.SelectedItem = _OptionImport.OpTra;

            // Maps each saved import type to its file type. Dictionary.Add throws if
            // TypeFileImport holds the same TImp twice.
            Dictionary<TImp, string> dic = new Dictionary<TImp, string>();

            foreach (CronArgsImportation.ImportFile i in _OptionImport.TypeFileImport)
            {
                dic.Add(i.TImp, i.TypeFile);
            }

            List<CronArgsImportation.ImportFile> listType = new List<CronArgsImportation.ImportFile>();

            // Builds one row per TImp value except Aucun, in enum order. Types missing from the
            // saved XML still get a row, with no file type; saved file types are reattached by
            // key.
            foreach (TImp t in Enum.GetValues(typeof(TImp)))
            {
                if (t == TImp.Aucun)
                {
                    continue;
                }

                CronArgsImportation.ImportFile File = new CronArgsImportation.ImportFile();
                File.TImp = t;

                if (dic.ContainsKey(t))
                {
                    File.TypeFile = dic[t];
                }
                
                listType.Add(File);                
            }

            bType.Liste = listType;
            bType.GeneListeNonThread();

            // Checks a row when its flag is set, e.g. TypeImportations = Modele|Vente checks those
            // two rows and unchecks the rest. A row's ImportFile sits in the data slot at index
            // bType.Columns.Count, and slot 0 holds its check box.
            foreach (BListViewItem Item in bType.Items)
            {
                TImp Flag01 = ((CronArgsImportation.ImportFile)Item.data[bType.Columns.Count].donnee).TImp;
                if ((_OptionImport.TypeImportations & Flag01) != TImp.Aucun)
                {
                    // The GestionRayons row is left unchecked when HaveOption returns false, which
                    // is the same condition bType_EvCheckBoxChange uses to refuse the tick.
                    if (Flag01 == TImp.Inventaire && !SGBDM.Replicateur.CurrentLicence.HaveOption(JaldaNexOptions.OptionImportInvent))
                    {
                        Item.data[0].Check = CheckState.Unchecked;
                    }
                    else
                    {
                        Item.data[0].Check = CheckState.Checked;
                    }
                }
                else
                {
                    Item.data[0].Check = CheckState.Unchecked;
                }
            }
        }

        /// <summary>
        /// Runs once. It reapplies the saved store list, then detaches itself; removing a new
        /// delegate instance works because delegates compare by target and method.
        /// </summary>
        void avMultiMagModele_BrowseGenerated(object sender, EventArgs e)
        {
            this.avMultiMagModele.LoadListMags(_OptionImport.ListMagasin);
            this.avMultiMagModele.BrowseGenerated -= new EventHandler(avMultiMagModele_BrowseGenerated);
        }

        /// <summary>
        /// Has no body, so the profile number passed in is not used here.
        /// </summary>
        public void PostData(string NoProfil)
        {
        }

        //ici seront effectués les contrôles de saisie éventuels
        public string SaveToString()
        {
            // Closes any hotspot recorded from an earlier pass before validating again.
            if (this._VCtrlHotSpot1 != null)
            {
                this._VCtrlHotSpot1.Close();
            }

            this._VCtrlHotSpot1 = null;

            // Every check below is evaluated even after one fails, so all failing inputs are
            // processed in one pass. A single failure makes the method return an empty string
            // instead of XML.
            bool IsNotValid = false;

            //On commence les controles

            if (this.avMarque.Enabled == true && this.avMarque.CheckMustExist(true) == false)
            {
                IsNotValid = true;
            }

            // The referencier is checked even when disabled. The other lookups are checked only
            // while enabled.
            if (this.avReferencier.CheckMustExist(true) == false)
            {
                IsNotValid = true;
            }

            // ControlSaisie signals an error by returning true, the opposite sense of
            // CheckMustExist.
            if (this.avMultiMagModele.Enabled == true && this.avMultiMagModele.ControlSaisie(true) == true)
            {
                IsNotValid = true;
            }

            if (this.avSaison.Enabled == true && this.avSaison.CheckMustExist(true) == false)
            {
                IsNotValid = true;
            }

            if (this.avMagasinRec.Enabled == true && this.avMagasinRec.CheckMustExist(true) == false)
            {
                IsNotValid = true;
            }

            // Zero is refused whether or not the coefficient field is enabled.
            if (this.vCoef_PaCde.Value == 0)
            {
                new ObnoTor.VCtrlHotSpot(this.vCoef_PaCde, 150994945);
                IsNotValid = true;
            }

            // Archiving needs a directory. An empty path is flagged; otherwise a DirectoryInfo is
            // built only to see whether the path is accepted, and any exception flags it.
            if (this.vArchive.Checked && this.avRepertoire1.Repertoire == "")
            {
                new ObnoTor.VCtrlHotSpot(this.avRepertoire1, 150994945);
                IsNotValid = true;
            }
            else if (this.vArchive.Checked)
            {
                try
                {
                    new System.IO.DirectoryInfo(this.avRepertoire1.Repertoire);
                }
                catch
                {
                    new ObnoTor.VCtrlHotSpot(this.avRepertoire1, 150994999);
                    IsNotValid = true;
                }
            }
            // The seller and sub-family lookups are required only when the Vente row is checked;
            // the loop stops at that row.
            foreach (BListViewItem item in this.bType.Items)
            {
                if (item.data[0].Check == CheckState.Checked)
                {
                    if (((CronArgsImportation.ImportFile)item.data[this.bType.Columns.Count].donnee).TImp == TImp.Vente)
                    {
                        if (avVendeur.CheckMustExist(true) == false)
                        {
                            IsNotValid = true;
                        }

                        if (avRechSousFamille.CheckMustExist(true) == false)
                        {
                            IsNotValid = true;
                        }

                        break;
                    }
                }
            }
            
            if (this.vCheckMonnaies.Checked && !this.avRechMonnaies.CheckMustExist(true))
            {
                IsNotValid = true;
            }

            // On failure nothing is copied into _OptionImport, so the object keeps its previous
            // values and the caller gets an empty string.
            if (IsNotValid)
            {
                return "";
            }

            //On termine les controles et l'on passe les valeurs

            _OptionImport.NameFiles = vNameFiles.Text;
            _OptionImport.URL = ftpConfigurator1.URL;
            _OptionImport.DeleteServeur = vSupFile.Checked;
            _OptionImport.Archive = vArchive.Checked;
            _OptionImport.No_Param_Referencier = avReferencier.Choix;
            _OptionImport.No_Marque = avMarque.Choix;
            _OptionImport.No_Saison = avSaison.Choix;
            _OptionImport.No_Magasin = this.avMagasinRec.Choix;
            _OptionImport.Coef_Pa = this.vCoef_PaCde.Value;
            _OptionImport.TypeCde = (TypeCde)this.avTypeCde.SelectedItem;
            _OptionImport.ListMagasin = this.avMultiMagModele.GetListMags();
            // Turns backslashes back into the forward slashes used in storage.
            _OptionImport.CheminArchive = this.avRepertoire1.Repertoire.Replace('\\', '/');
            _OptionImport.No_Sous_Famille = avRechSousFamille.Choix;
            _OptionImport.No_Vendeur = avVendeur.Choix;
            _OptionImport.ForceMaj = vCheckVente.Checked;
            _OptionImport.SansModifStock = vSansModifStock.Checked;
            _OptionImport.UpdateExistant = vCheckModif.Checked;
            _OptionImport.ForcerMonnaies = vCheckMonnaies.Checked;
            _OptionImport.No_Monnaies = avRechMonnaies.Choix;
            _OptionImport.No_MagasinE = this.avMagasinE.Choix;
            _OptionImport.No_MagasinR = this.avMagasinR.Choix;
            _OptionImport.OpTra = (OpTra)this.avOptra.SelectedItem;

            // Rebuilds flags and file list from the rows. Every row's ImportFile is kept, so file
            // types typed on unchecked rows survive, but only checked rows add their flag, e.g.
            // checked Commande and Reception give Commande|Reception.
            _OptionImport.TypeImportations = TImp.Aucun;
            _OptionImport.TypeFileImport.Clear();

            foreach (BListViewItem item in this.bType.Items)
            {
                if (item.data[0].Check == CheckState.Checked)
                {
                    _OptionImport.TypeImportations |= ((CronArgsImportation.ImportFile)item.data[this.bType.Columns.Count].donnee).TImp;
                }

                _OptionImport.TypeFileImport.Add((CronArgsImportation.ImportFile)item.data[this.bType.Columns.Count].donnee);
            }

            return _OptionImport.ToXml();
        }

        /// <summary>
        /// Copies the value from the first edit control into the row's ImportFile, where
        /// SaveToString later collects it.
        /// </summary>
        private void bType_ValideEdit(object sender, EventArgsEdit e)
        {
            CronArgsImportation.ImportFile File = (CronArgsImportation.ImportFile)this.bType.Items[e.Ligne].data[this.bType.Columns.Count].donnee;
            File.TypeFile = (string)this.bType.ControlSaisies[0].Donnee;
        }
        #endregion

        /// <summary>
        /// Runs the lookup in a Traitment with the chosen referencier number as context:
        /// TraitmentProc queries the database, and TraitmentComplete applies the result to the
        /// form.
        /// </summary>
        private void avReferencier_DataValidated(object sender, EventArgs e)
        {
            // On récupère le nom de la table de stockage xml
            Traitment T = new Traitment();
            T.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(Traitement_TraitmentComplete);
            T.TraitmentProc += new Traitment.TraitmentEventHandler(Traitement_TraitmentProc);

            T.BeginExecute(this.FindForm(), this.avReferencier.Choix);
        }

        private void Traitement_TraitmentProc(Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            // The context is an object array whose first item is the referencier number.
            string NoParamReferencier = (string)((object[])Source.ContextDatas)[0];
            // Returns, per referencier, its XML definition, the count of brands linked to its
            // supplier, the lowest such brand number and the supplier. Single quotes are doubled
            // so the value sits inside the SQL literal.
            string Request = string.Format("SELECT pr.donneexml, count(m.no_marque), min(m.no_marque), pr.no_fournisseur FROM param_referencier AS pr LEFT JOIN lienfourmarque AS m ON(m.no_fournisseur " +
                " = pr.no_fournisseur ) " +
                " WHERE pr.no_param_referencier = '{0}' GROUP BY pr.donneexml, pr.no_fournisseur", NoParamReferencier == null ? null : NoParamReferencier.Replace("'", "''"));

            SQLDirectReader Reader = new SQLDirectReader(SGBDM.ListeConnexions, Request);
            Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);

            Reader.Execute(Source);

            // Passes the reader's result array on to TraitmentComplete through the Traitment.
            Source.ContextReturnData = Reader.ContextReturnData;
        }

        /// <summary>
        /// When Error is set, nothing is applied. Otherwise the four values are stored in query
        /// order and avMarque is limited to the supplier's brands. The brand is then the single
        /// brand when the count is 1, cleared when none was saved, or else the saved brand.
        /// </summary>
        private void Traitement_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                this._OptionImp = (OptionImp)((object[])Source.ContextReturnDatas)[0];
                this._NombreMarque = (int)((object[])Source.ContextReturnDatas)[1];
                this._MarqueSiUnique = (string)((object[])Source.ContextReturnDatas)[2];
                this._No_Fournisseur = (string)((object[])Source.ContextReturnDatas)[3];

                this.avMarque.Filtre = _No_Fournisseur;
                this.avMarque.SQLAddCondition = string.Format("AND lfm.no_fournisseur = '{0}'", _No_Fournisseur == null ? null : _No_Fournisseur.Replace("'", "''"));

                if (_NombreMarque == 1)
                {
                    this.avMarque.Choix = _MarqueSiUnique;
                }
                else if (this._OptionImport.No_Marque == "")
                {
                    this.avMarque.ResetObject();
                }
                else
                {
                    this.avMarque.Choix = _OptionImport.No_Marque;
                }

                _ControlAffichage();
            }
        }

        void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // Reads only the first row. No row raises one UEG_Exception and unreadable XML
            // another; the result array is filled in the order TraitmentComplete reads it.
            if (SqlDataResult.DataReader.Read())
            {
                OptionImp ResultXML = SerializableXml<OptionImp>.LoadFromXML(SqlDataResult.DataReader.GetString(0));
                Reader.ContextReturnData = new object[] { ResultXML, SqlDataResult.DataReader.GetInt32(1), SqlDataResult.DataReader.GetString(2), SqlDataResult.DataReader.GetString(3) };

                if (ResultXML == null)
                {
                    throw new UEG_Exception(16777322);
                }
            }
            else
            {
                throw new UEG_Exception(16777320);
            }
        }

        /// <summary>
        /// Disables a field when the referencier's OptionImp marks it Actif, or when its import
        /// type is unchecked. Must rerun whenever TypeImportations or _OptionImp changes.
        /// </summary>
        private void _ControlAffichage()
        {
            if (_OptionImp == null)
            {
                return;
            }

            InfoImportation i = _OptionImp[TImp.Modele];

            if (i[ChampDImportation.Saison].Actif || (_OptionImport.TypeImportations & TImp.Modele) != TImp.Modele)
            {
                avSaison.Enabled = false;
            }
            else
            {
                avSaison.Enabled = true;
            }

            if (i[ChampDImportation.Marque].Actif || _NombreMarque == 1 || (_OptionImport.TypeImportations & TImp.Modele) != TImp.Modele)
            {
                avMarque.Enabled = false;
            }
            else
            {
                avMarque.Enabled = true;
            }

            // ActivationType01 counts types that use default stores in avMultiMagModele: Modele
            // here, ChangementPrix further down. ActivationType02 counts those using avMagasinRec:
            // Commande, RecCde and Reception. E.g. Reception checked with its Magasin field
            // inactive gives ActivationType02 = 1, which enables avMagasinRec.
            int ActivationType01 = 0;
            if (!i[ChampDImportation.Magasin].Actif && (_OptionImport.TypeImportations & TImp.Modele) == TImp.Modele)
            {
                ActivationType01++;
            }

            int ActivationType02 = 0;

            i = _OptionImp[TImp.Commande];
            if (!i[ChampDImportation.Magasin].Actif && (_OptionImport.TypeImportations & TImp.Commande) == TImp.Commande)
            {
                ActivationType02++;
            }

            if ((_OptionImport.TypeImportations & TImp.Commande) != TImp.Commande)
            {
                avTypeCde.Enabled = false;
            }
            else
            {
                avTypeCde.Enabled = true;
            }


            i = _OptionImp[TImp.RecCde];
            if (!i[ChampDImportation.Magasin].Actif && (_OptionImport.TypeImportations & TImp.RecCde) == TImp.RecCde)
            {
                ActivationType02++;
            }

            i = _OptionImp[TImp.Reception];
            if (!i[ChampDImportation.Magasin].Actif && (_OptionImport.TypeImportations & TImp.Reception) == TImp.Reception)
            {
                ActivationType02++;
            }

            if (ActivationType02 == 0)
            {
                avMagasinRec.Enabled = false;
            }
            else
            {
                avMagasinRec.Enabled = true;
            }

            // Enabled when any of Reception, RecCde or Commande is checked, whatever the OptionImp
            // says.
            vCoef_PaCde.Enabled = (_OptionImport.TypeImportations & TImp.Reception) == TImp.Reception ||
                (_OptionImport.TypeImportations & TImp.RecCde) == TImp.RecCde ||
                (_OptionImport.TypeImportations & TImp.Commande) == TImp.Commande;

            // Both transfer stores depend on the Transfert flag and on the MagasinE and MagasinR
            // fields of the Modele definition.
            i = _OptionImp[TImp.Modele];
            if (i[ChampDImportation.MagasinE].Actif || (_OptionImport.TypeImportations & TImp.Transfert) != TImp.Transfert)
            {
                avMagasinE.Enabled = false;
            }
            else
            {
                avMagasinE.Enabled = true;
            }

            if (i[ChampDImportation.MagasinR].Actif || (_OptionImport.TypeImportations & TImp.Transfert) != TImp.Transfert)
            {
                avMagasinR.Enabled = false;
            }
            else
            {
                avMagasinR.Enabled = true;
            }

            if ((_OptionImport.TypeImportations & TImp.Transfert) != TImp.Transfert)
            {
                avOptra.Enabled = false;
            }
            else
            {
                avOptra.Enabled = true;
            }

            i = _OptionImp[TImp.ChangementPrix];
            if (!i[ChampDImportation.Magasin].Actif && (_OptionImport.TypeImportations & TImp.ChangementPrix) == TImp.ChangementPrix)
            {
                ActivationType01++;
            }

            // Enabled when at least one of Modele or ChangementPrix was counted.
            avMultiMagModele.Enabled = !(ActivationType01 == 0);
        }

        /// <summary>
        /// Unticks Inventaire rows and shows a message when the licence lacks OptionImportInvent.
        /// Then it recomputes TypeImportations from every row and refreshes which inputs are
        /// enabled.
        /// </summary>
        private void bType_EvCheckBoxChange(object sender, EventArgsCheckBox e)
        {
            bool CanGereRayons = true;
            if (!SGBDM.Replicateur.CurrentLicence.HaveOption(JaldaNexOptions.OptionImportInvent))
            {
                CanGereRayons = false;
            }

            foreach (BListViewItem Item in e.Items)
            {
                if (((CronArgsImportation.ImportFile)Item.data[bType.Columns.Count].donnee).TImp == TImp.Inventaire && CanGereRayons == false)
                {
                    Item.data[0].Check = CheckState.Unchecked;
                    MessageBox.Show(FindForm(), LoadPack.Translate("Ce module est disponible sur option, si vous souhaitez utiliser ce module contactez votre revendeur."), LoadPack.Translate("Option indisponible"));
                }
            }

            _OptionImport.TypeImportations = TImp.Aucun;
            foreach (BListViewItem item in this.bType.Items)
            {
                if (item.data[0].Check == CheckState.Checked)
                {
                    _OptionImport.TypeImportations |= ((CronArgsImportation.ImportFile)item.data[this.bType.Columns.Count].donnee).TImp;
                }
            }

            _ControlAffichage();
        }

        /// <summary>
        /// The archive folder can be edited only while archiving is checked; SaveToString validates
        /// it only then too.
        /// </summary>
        private void vArchive_CheckedChanged(object sender, EventArgs e)
        {
            this.avRepertoire1.Enabled = this.vArchive.Checked;
        }

        /// <summary>
        /// The currency lookup follows its check box; SaveToString requires it only while the box
        /// is checked.
        /// </summary>
        private void vCheckMonnaies_CheckedChanged(object sender, EventArgs e)
        {
            this.avRechMonnaies.Enabled = this.vCheckMonnaies.Checked;
        }
    }
}

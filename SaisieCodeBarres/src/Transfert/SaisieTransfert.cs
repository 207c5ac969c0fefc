/*
 * Drives the entry of barcode lines for one transfer: a header (type, date, label, collection,
 * coefficient) plus a list of scanned codes, each with a quantity and a sending and receiving
 * shop. The constructor receives a DatasTra that holds the header and the transfer reference.
 * Scans and quantity validation go through CheckDatas, then RecordCB, which builds an add or
 * update instruction and sends it with SGBDM.SendToReplicateur. The answer comes back in
 * ApresSauvegardeCB, which stores a newly created reference and reloads the list.
 * _DatasTra.Reference, _RefCodeBarres and _Valide are shared between these steps, and closing the
 * form flags the header for update through a background Traitment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using LanveTo;
using DesignProgress;
using GestionBase;
using JaldaNex;
using LectureCodeBarres;
using LienSGBDM;
using LienSGBDM.UIs;
using LoadResources;
using RepCommon;
using RepGestionBase.Replication;
using RepClient;
using TemplateObjet;

namespace SaisieCodeBarres.Transfert
{
	/// <summary>
	/// Saisie des codes barres de transfert.
	/// </summary>
	public class SaisieTransfert : ObnoTor.VForm
	{
        private MelnoBex.VSeparator vSeparator1;
        private MelnoBex.VGroupBox vGroupBoxNewCB;
        private MelnoBex.VGroupBox vGroupBoxListCB;
        private Browse.BrowseColumnHeader bColCode;
        private Browse.BrowseColumnHeader bColQteD;
        private Browse.BrowseColumnHeader bColMagE;
        private Browse.BrowseColumnHeader bColMagR;
        private Browse.BrowseColumnHeader bColCodeModele;
        private Browse.BrowseColumnHeader bColLibModele;
        private Browse.BrowseColumnHeader bColLibCritere;
        private Browse.BrowseColumnHeader bColNiv1;
        private Browse.BrowseColumnHeader bColNiv2;
        private Browse.BrowseColumnHeader bColNiv3;
        private Browse.BrowseColumnHeader bColNiv4;
        private Browse.BrowseColumnHeader bColTaille;
        private Browse.BrowseColumnHeader bColMarque;
        private Browse.BrowseColumnHeader bColRFS;
        private Browse.BrowseColumnHeader bColCat1;
        private Browse.BrowseColumnHeader bColCat2;
        private Browse.BrowseColumnHeader bColCat3;
        private Browse.BrowseColumnHeader bColCat4;
        private MelnoBex.VRetractGroup2 vRetractGroup21;
        private MelnoBex.AvComboBoxEnum vComboBoxTypeTra;
        private ObnoTor.AvDate avDate;
        private LienSGBDM.UIs.SchemaTextBox schemaTextBoxLib;
        private RenraLix.AvRechFile AvRechFileCollection;
        private MelnoBex.VLabel vLabelCoef;
        private LienSGBDM.UIs.SchemaNumericUpDown schemaNumUpDownCoef;
        private MelnoBex.VLabel vLabelColl;
        private MelnoBex.VLabel vLabelType;
        private MelnoBex.VLabel vLabelLib;
        private MelnoBex.VLabel vLabelDate;
        private LienSGBDM.UIs.SchemaNumericUpDown schemaNumSaisieQte;
        private MelnoBex.Templates.VButtonTemplate vButtonBrowseModif;
        private MelnoBex.Templates.VButtonTemplate vButtonBrowseDel;
        private Browse.Browse browseCb;
        private MelnoBex.VLabel vLabelCB;
        private MelnoBex.VCheckBox vCheckBoxQteAuto;
        private MelnoBex.VLabel vLabelQte;
        private MelnoBex.VPanel vPanelSaisieCB;
        private MelnoBex.VButton vButtonEntSave;
        private LectureCodeBarres.ControlCode controlCodeBarres;
        private MelnoBex.VButton vButtonEntModif;
        private MelnoBex.VPanel vPanelEnteteFields;
        private MelnoBex.Templates.VButtonTemplate vButtonFermer;
        private LienSGBDM.UIs.FileSchema fileSchemaCode;
        private RenraLix.AvRechFile avRechFileMagRec;
        private RenraLix.AvRechFile avRechFileMagEme;
        private MelnoBex.VLabel vLabelMagR;
        private MelnoBex.VLabel vLabelMagE;
        private MelnoBex.VSeparator vSeparator2;
        private MelnoBex.VPanel vPanelMain;
        private FileSchema fileEntTraBar;
        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// Replaced in the constructor by the caller's instance, which holds the header values and
        /// the transfer reference; an empty Reference means the transfer has not been written yet.
        /// </summary>
        private DatasTra _DatasTra = new DatasTra();
        /// <summary>
        /// Internal number of the list line chosen for editing. It is empty when the next save
        /// should add a new line and set when it should update that line.
        /// </summary>
        private string _RefCodeBarres = "";
        /// <summary>
        /// The two hotspots raised by the same-shop check are kept so TestMags can close them once
        /// the shops differ; they stay null until that check first fails.
        /// </summary>
        private ObnoTor.VCtrlHotSpot _ErrorEmet;
        private ObnoTor.VCtrlHotSpot _ErrorRec;
        /// <summary>
        /// Set only by schemaNumSaisieQte_Validated, so the search it starts records the line even
        /// when auto quantity is off; it is cleared by CheckDatas and after each search result.
        /// </summary>
        private bool _Valide = false;


		/// <summary>
		/// The datas object is shared, not copied: later header edits and the reference returned by
		/// the first save are written back into it, so the caller can see them.
		/// </summary>
		public SaisieTransfert(DatasTra datas) : base()
		{
            // Nécessaire pour la prise en charge du Concepteur Windows Form
			InitializeComponent();

            _DatasTra = datas;

            // Mise à jour filtre ComboBox
            Rights currentRight = SGBDM.Replicateur.CurrentRights;
            // Types in this list are hidden from the combo. The anomaly type is always hidden;
            // each other type is hidden only when the user lacks the matching right.
            List<object> filter = new List<object>();
            filter.Add(OpTra.TA);
            if(!currentRight.ContainsAtLeastOne(CSTRights.NonConformite))
                filter.Add(OpTra.TD);
            if(!currentRight.ContainsAtLeastOne(CSTRights.Casse))
                filter.Add(OpTra.DT);
            if(!currentRight.ContainsAtLeastOne(CSTRights.Vol))
                filter.Add(OpTra.CI);
            if(!currentRight.ContainsAtLeastOne(CSTRights.SaisieParCodeBarre_TraC0))
                filter.Add(OpTra.CO);
            if(!currentRight.ContainsAtLeastOne(CSTRights.Saconsommer))
                filter.Add(OpTra.VV);
            if(!currentRight.ContainsAtLeastOne(CSTRights.SaisieParCodeBarre_TraVD))
                filter.Add(OpTra.VD);

            vComboBoxTypeTra.IFilter(filter.ToArray());

            // Copies the incoming header values into the header controls, which start disabled in
            // the designer.
            RefreshEntete();

            // With no reference yet, the list filters on '0' so it starts empty; the real filter
            // is set once the first save returns a reference.
            if (_DatasTra.Reference == "")
            {
                browseCb.SqlAddWhere = "no_enttrabar = '0'";
            }else
            {
                // Only lines of this header are listed, restricted by the article condition or
                // lines with no code type, and never lines in quarantine.
                browseCb.SqlAddWhere = string.Format("no_enttrabar = '{0}' AND ({1} OR c.type IS NULL) " +
                 " AND t.quarantaine = 0", (datas.Reference ?? "").Replace("'", "''"), ConditionCode.RetourWhereArticle("c"));
            }

            // On ajoute l'évenement de sortie d'écran
            this.Shown += new EventHandler(SaisieReception_Shown);

            // The shop columns are given the shop format with their code and label aliases, then
            // their header text is set afterwards so the translated plural label is what shows.
            Browse.AutoFormat.ForceFormat(bColMagE, Browse.FormatHeaderType.Magasin, "emag", "eso");
            bColMagE.Text = LoadPack.Translate("Magasins émetteurs");
            Browse.AutoFormat.ForceFormat(bColMagR, Browse.FormatHeaderType.Magasin, "rmag", "rso");
            bColMagR.Text = LoadPack.Translate("Magasins récepteurs");
            // Hack pour surcharger le format origninal de gestionartic 3
            Browse.AutoFormat.ForceFormat(bColCodeModele, Browse.FormatHeaderType.Code_Modele, "mod");
            // Each alias here matches the table alias used by the column's ChampSQL in
            // InitializeComponent, for example "mod" for mod.code_modele and mod.libelle.
            Browse.AutoFormat.ForceFormat(bColLibModele, Browse.FormatHeaderType.Modele, "mod");
            Browse.AutoFormat.ForceFormat(bColLibCritere, Browse.FormatHeaderType.Critere, "crit");
            Browse.AutoFormat.ForceFormat(bColRFS, Browse.FormatHeaderType.Sous_famille, "rfs");
            Browse.AutoFormat.ForceFormat(bColMarque, Browse.FormatHeaderType.Marque, "marq");
            Browse.AutoFormat.ForceFormat(bColNiv1, Browse.FormatHeaderType.Niveau1, "n1");
            Browse.AutoFormat.ForceFormat(bColNiv2, Browse.FormatHeaderType.Niveau2, "n2");
            Browse.AutoFormat.ForceFormat(bColNiv3, Browse.FormatHeaderType.Niveau3, "n3");
            Browse.AutoFormat.ForceFormat(bColNiv4, Browse.FormatHeaderType.Niveau4, "n4");
            Browse.AutoFormat.ForceFormat(bColCat1, Browse.FormatHeaderType.Categorie1, "c1");
            Browse.AutoFormat.ForceFormat(bColCat2, Browse.FormatHeaderType.Categorie2, "c2");
            Browse.AutoFormat.ForceFormat(bColCat3, Browse.FormatHeaderType.Categorie3, "c3");
            Browse.AutoFormat.ForceFormat(bColCat4, Browse.FormatHeaderType.Categorie4, "c4");

            // Without the inter-shop right the sending shop is fixed to the current service's shop
            // and locked.
            if (!SGBDM.Replicateur.CurrentRights.ContainsAll(CSTRights.Mouvement_Tra))
            {
                // The sending shop becomes the current service's shop and cannot be changed, so a
                // user without that right can only send from their own shop.
                avRechFileMagEme.Choix = SGBDM.Replicateur.CurrentService.NoMagasin;
                avRechFileMagEme.Locked = true;
            }
		}

        #region Events

        /// <summary>
        /// The list is first loaded here, with the filter chosen in the constructor, so a new
        /// transfer shows an empty list until its first save.
        /// </summary>
        private void SaisieReception_Shown(object sender, EventArgs e)
        {
            browseCb.GeneListe();
            avRechFileMagEme.Focus();
        }

        /// <summary>
        /// Affichage d'erreur lors de l'écriture
        /// </summary>
        /// <param name="Message"></param>
        private void WritingResult(RepMessage Message)
        {
            // Any answer other than OK is raised as an exception carrying the server message.
            if (Message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
            {
                // The exception carries the whole message, so its answer code and server text
                // reach whoever handles it.
                throw new RepGestionBase.RepException(Message);

            }
        }

        /// <summary>
        /// Copies _DatasTra into the header fields; ModifEntete does the reverse copy when the
        /// header is saved.
        /// </summary>
        private void RefreshEntete()
        {
            // Remplissage
            vComboBoxTypeTra.SelectedItem = _DatasTra.Type;
            // The combo is owner-drawn (DrawMode OwnerDrawFixed in the designer), so it is
            // repainted to show the selection just set.
            vComboBoxTypeTra.Invalidate();
            avDate.Date = _DatasTra.Date;
            // An empty collection number resets the search field instead of searching for an empty
            // code.
            if (_DatasTra.No_Collection == "")
            {
                AvRechFileCollection.ResetObject();
            }else
            {
                AvRechFileCollection.Choix = _DatasTra.No_Collection;
            }
            schemaTextBoxLib.Text = _DatasTra.Libelle;
            schemaNumUpDownCoef.Value = _DatasTra.Coeff;
            // Focus goes to the sending shop field, which is where barcode entry starts.
            avRechFileMagEme.Focus();
        }

        /// <summary>
        /// The designer starts the box checked with the quantity field disabled at 1. Unchecking
        /// enables the field without changing its value, so manual entry starts from the last
        /// value.
        /// </summary>
        private void vChkBxAuto_CheckedChanged(object sender, EventArgs e)
        {
            // In auto mode every scan counts as quantity 1, so the field is disabled and forced to
            // 1.
            if (vCheckBoxQteAuto.Checked)
            {
                vLabelQte.Enabled = false;
                schemaNumSaisieQte.Enabled = false;
                schemaNumSaisieQte.Value = 1;
            }
            else
            {
                vLabelQte.Enabled = true;
                schemaNumSaisieQte.Enabled = true;
            }
            // Focus goes back to the barcode field so scanning can continue without a click.
            controlCodeBarres.Focus();
        }

        /// <summary>
        /// Any change of selection drops a pending edit, so a new selection never updates the line
        /// chosen before it.
        /// </summary>
        private void browseCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReInitCBFields();
        }

        /// <summary>
        /// Loads the selected list line into the entry fields. Setting _RefCodeBarres makes the
        /// next RecordCB build an update for this line rather than add a new one.
        /// </summary>
        private void browseCb_EventModification(object sender, Listes.BrowseEventDataArgs e)
        {
            Listes.BListViewItem item = browseCb.Items[browseCb.Selected];
            // Column 0 is the barcode (t.code) and column 1 the quantity (t.qte_d), following the
            // column order in InitializeComponent.
            controlCodeBarres.Text = item.data[0].donnee.ToString();
            // Column 1 holds the quantity; custom data 0 and 1 hold the sending and receiving
            // shops, selected in the list's extra columns.
            schemaNumSaisieQte.Value = Convert.ToInt32(item.data[1].donnee);

            // Remplir les autres informations
            avRechFileMagEme.Choix = Convert.ToString(browseCb.GetCustomData(0));
            // Custom data 0 and 1 come from SqlAddColSelect, in order t.no_magasinD then
            // t.no_magasinC.
            avRechFileMagRec.Choix = Convert.ToString(browseCb.GetCustomData(1));
            // ChampDeReference is the value of SqlChampDeReference, t.no_tracode, which is the
            // internal number of the line.
            _RefCodeBarres = Convert.ToString(browseCb.ChampDeReference);
        }

        /// <summary>
        /// Builds one delete instruction per selected line, each pairing the line's internal number
        /// with its barcode.
        /// </summary>
        private void browseCb_EventSuppression(object sender, Listes.BrowseEventDataArgs e)
        {
            Instructions instructions = new Instructions();
            foreach (string noInterne in browseCb.GetSelectedNoInterne())
            {
                string codeBarres = "";
                // Only loaded rows are searched, so a selected number is matched against what the
                // list currently holds.
                for (int i = 0; i < browseCb.Items.Count; i++)
                {
                    // Hidden data follow the visible columns: index Columns.Count holds the
                    // internal number and Columns.Count + 1 the barcode; if no row matches, the
                    // barcode stays empty.
                    if (browseCb.Items[i].data[browseCb.Columns.Count].donnee.ToString() == noInterne)
                    {
                        codeBarres = Convert.ToString(browseCb.Items[i].data[browseCb.Columns.Count + 1].donnee);
                        break;
                    }
                }

                Instruction instruction = Delete.TraCode(noInterne, codeBarres);
                instructions.Add(instruction);
            }
            // All selected lines are deleted in one batch, and the same callback as for a save
            // refreshes the list.
            SGBDM.SendToReplicateur(this, LoadPack.Translate("Suppression de codes barres"),
                ApresSauvegardeCB,
                instructions);
        }

        /// <summary>
        /// Runs when a barcode search ends. For article results it may rewrite the barcode field
        /// before the line is checked and recorded.
        /// </summary>
        private void controlCodeBarres_EvRechercheTerminee(object sender, EventArgsSelect e)
        {
            if (e.Parametre.TypeInformation == LectureCodeBarres.QueVeuxTu.TypeInformation.Article)
            {
                LectureCodeBarres.QueVeuxTu.RetourArticle retourArticle =
                    (LectureCodeBarres.QueVeuxTu.RetourArticle)e.Parametre;

                // Any one of the three conditions is enough: an edit action, a group-type code, or
                // the partial barcode option being on.
                if (retourArticle.Action == LectureCodeBarres.QueVeuxTu.TAction.Modification ||
                    retourArticle.TypeCode == TTypeDeCode.Collectivite ||
                    ParamCodeBarres.OptionCodeBarres.Partiel)
                {
                    // For edited, group or partial codes the field is replaced by the found code
                    // with leading zeros removed, e.g. "000123" becomes "123".
                    controlCodeBarres.Text = retourArticle.Code.TrimStart('0').Trim();
                }
            }

            // A line is recorded automatically only in auto quantity mode, or when the quantity
            // field has just validated and set _Valide; the flag is cleared afterwards so a later
            // scan does not reuse it.
            if (vCheckBoxQteAuto.Checked || _Valide)
            {
                // CheckDatas runs even in auto mode, so an empty code, equal shops or unknown
                // shops stop the line from being recorded.
                if (CheckDatas())
                {
                    RecordCB();
                }
            }
            // Cleared whether or not a line was recorded, so a manual validation only counts for
            // the search it started.
            _Valide = false;
        }

        /// <summary>
        /// Fires when focus leaves the quantity field, which is only enabled when auto quantity is
        /// off.
        /// </summary>
        private void schemaNumSaisieQte_Validated(object sender, EventArgs e)
        {
            if (CheckDatas())
            {
                // CheckDatas clears _Valide, so the flag must be set after the check and just
                // before the search that raises EvRechercheTerminee.
                _Valide = true;
                // The search is run again on the current text so EvRechercheTerminee fires and
                // records the line with the quantity just typed.
                controlCodeBarres.RechercheParCode(controlCodeBarres.Text);
            }
        }

        #region Contrôles d'intégrité

        /// <summary>
        /// Returns false when the barcode is empty, the manual quantity is below 1, both shops are
        /// the same, or either shop does not exist. Every check runs so that all faulty fields are
        /// marked at once.
        /// </summary>
        private bool CheckDatas()
        {
            // Starts true and is only ever set to false, so one failing check is enough to reject
            // the line.
            bool ret = true;

            // On vérifie que le champ contient quelque chose
            if (controlCodeBarres.Text.Trim().Length > 0)
            {
                // Si Quantité n'est pas sur auto, on vérifie que champs QTé > 0
                if (!vCheckBoxQteAuto.Checked && schemaNumSaisieQte.Value < 1)
                {
                    // The quantity check comes first only in manual mode, because in auto mode the
                    // value is forced to 1.
                    new ObnoTor.VCtrlHotSpot(schemaNumSaisieQte, 150994946);
                    ret = false;
                }

                // On vérifie que les magasins ne sont pas les même
                if(avRechFileMagEme.Choix == avRechFileMagRec.Choix)
                {
                    // Both shop fields are marked, since either one may be the wrong choice.
                    _ErrorEmet = new ObnoTor.VCtrlHotSpot(avRechFileMagEme, 150994946);
                    _ErrorRec = new ObnoTor.VCtrlHotSpot(avRechFileMagRec, 150994946);
                    ret = false;
                }

                // On vérifie que les magasins existent
                if (!avRechFileMagEme.CheckMustExist(true))
                {
                    // Existence is checked for each shop even after an earlier failure, so every
                    // faulty field is shown at once.
                    ret = false;
                }
                if (!avRechFileMagRec.CheckMustExist(true))
                {
                    ret = false;
                }
            }else
            {
                // An empty or all-blank barcode fails with no hotspot and skips every other check.
                ret = false;
            }

            // Cleared on each call, whatever the result, which is why schemaNumSaisieQte_Validated
            // sets the flag again after calling this.
            _Valide = false;
            return ret;
        }

        private void avRechFileMagEme_DataValidated(object sender, EventArgs e)
        {
            TestMags();
        }

        private void avRechFileMagRec_DataValidated(object sender, EventArgs e)
        {
            TestMags();
        }

        /// <summary>
        /// Runs after either shop is validated. Both hotspots are closed together once the two
        /// choices differ; before the first same-shop error the fields are null and nothing
        /// happens.
        /// </summary>
        private void TestMags()
        {
            // Voir quel hotspot à ne plus afficher
            if (_ErrorRec != null && _ErrorEmet != null)
            {
                 if (avRechFileMagEme.Choix != avRechFileMagRec.Choix)
                {
                    _ErrorEmet.Close();
                    _ErrorRec.Close();
                }
            }
        }

        #endregion

        /// <summary>
        /// Enregistrer un code barres
        /// </summary>
        private void RecordCB()
        {
            // Three cases: first line of a new transfer, new line of an existing transfer, or
            // update of the line chosen in the list.
            Instruction paquetSQLCb;
            // An empty _RefCodeBarres means a new line; otherwise the line chosen for editing is
            // updated. With no transfer reference, the header comes from _DatasTra so the transfer
            // is created together with its first line.
            if (_RefCodeBarres == "")
            {
                if (_DatasTra.Reference == "")
                {
                    // The header values in _DatasTra go into this instruction, so the transfer
                    // header is created in the same send as its first line.
                    paquetSQLCb = _DatasTra.GetInstructionAdd(controlCodeBarres.Text,
                    Convert.ToInt32(schemaNumSaisieQte.Value), avRechFileMagEme.Choix, avRechFileMagRec.Choix);
                }
                else
                {
                    // The line is attached to the existing header through _DatasTra.Reference.
                    paquetSQLCb = Add.TraCode(controlCodeBarres.Text,
                    Convert.ToInt32(schemaNumSaisieQte.Value), avRechFileMagEme.Choix, avRechFileMagRec.Choix, _DatasTra.Reference);
                }
            }else
            {
                // Both the header reference and the line's own number are passed, so the update
                // targets exactly the line loaded by browseCb_EventModification.
                paquetSQLCb = GestionBase.Update.TraCode(controlCodeBarres.Text,
                Convert.ToInt32(schemaNumSaisieQte.Value), avRechFileMagEme.Choix, avRechFileMagRec.Choix, _DatasTra.Reference, _RefCodeBarres);
            }

            // The send is asynchronous through the replicator; ApresSauvegardeCB handles the
            // answer for all three cases and for deletes.
            SGBDM.SendToReplicateur(this, LoadPack.Translate("Ajout du code barres à la réception"),
                ApresSauvegardeCB, paquetSQLCb);
        }

        /// <summary>
        /// Mise à jour de l'affichage après une sauvegarde de code barres
        /// </summary>
        /// <param name="Message"></param>
        private void ApresSauvegardeCB(RepMessage Message)
        {
            // Handles answers for saves and for deletes. On failure WritingResult raises the
            // error, and the entry fields are left as typed.
            if (Message.AnswerCode == RepClient.RepMessaging.RepProtocol.OK)
            {
                // On success StrErr holds the XML list of internal numbers created or touched by
                // the instructions.
                NoReturns lesRetours = SerializableXml<NoReturns>.LoadFromXML(Message.StrErr);
                // A new transfer has no reference until its first line is saved; the header number
                // returned by the server is kept so later lines are added to the same transfer
                // instead of creating another.
                if(_DatasTra.Reference == "" && lesRetours.ListReturn.Count > 0)
                {
                    //Raffraichir les Infos de l'entête
                    _DatasTra.Reference = lesRetours.ReturnNo_Interne("enttrabar");
                }
                
                // The filter is rebuilt after each save because the reference may have just been
                // assigned; quotes are doubled so the value cannot end the SQL literal early.
                browseCb.SqlAddWhere = string.Format("no_enttrabar = '{0}' AND ({1} OR c.type IS NULL)" +
                    " AND t.quarantaine = 0", (_DatasTra.Reference ?? "").Replace("'", "''"), ConditionCode.RetourWhereArticle("c"));

                // On désactive le focus et donne au Browse le code barres auquel se placer
                browseCb.ActiveFocus = false;
                // The list is told which line to reselect after reloading, without taking focus
                // away from the barcode field.
                browseCb.SelectReference = lesRetours.ReturnNo_Interne("tracode");
                // Reloads the list with the new filter and places it on the line just saved.
                browseCb.GeneListe();
                // The edit reference is cleared so the next scan adds a new line rather than
                // overwriting the one just edited.
                _RefCodeBarres = "";

                // L'entête devient modifiable
                vButtonEntModif.Enabled = true;
                // Gestion des champs de la saisie
                controlCodeBarres.Text = "";
                // Focus goes back to the barcode field ready for the next scan; the shops are
                // kept, so several codes can be entered for the same pair.
                controlCodeBarres.Focus();
                // Reset to 1 so the next manual entry does not reuse the previous quantity.
                schemaNumSaisieQte.Value = 1;
            }
            else
            {
                WritingResult(Message);
            }
        }

        /// <summary>
        /// Clears the barcode, the edit reference and the quantity, but leaves both shops as they
        /// are.
        /// </summary>
        private void ReInitCBFields()
        {
            _RefCodeBarres = "";
            controlCodeBarres.Text = "";
            schemaNumSaisieQte.Value = 1;
        }

        #endregion

        #region Events entête

        /// <summary>
        /// The header button starts disabled and is only enabled by ApresSauvegardeCB, so the
        /// header can be edited only once a first line has been saved.
        /// </summary>
        private void vButtonEntModif_Click(object sender, EventArgs e)
        {
            vPanelEnteteFields.Enabled = true;
            vButtonEntSave.Enabled = true;
            // Barcode entry is disabled while the header is being edited and enabled again once it
            // is saved.
            vPanelSaisieCB.Enabled = false;
        }

        /// <summary>
        /// Requires a non-empty label and a set date. When either is missing, the fields stay
        /// editable and barcode entry stays disabled.
        /// </summary>
        private void vButtonEntSave_Click(object sender, EventArgs e)
        {
            bool OKSave = true;
            // On vérifie que les champs sont bons
            if (schemaTextBoxLib.Text == "")
            {
                new ObnoTor.VCtrlHotSpot(schemaTextBoxLib, 150994945);
                OKSave = false;
            }
            // Years below 1800 are treated as an unset date.
            if (avDate.Date.Year < 1800)
            {
                new ObnoTor.VCtrlHotSpot(avDate, 150994945);
                OKSave = false;
            }

            // Only a valid header locks its fields again and is sent.
            if (OKSave)
            {
                vPanelEnteteFields.Enabled = false;
                vButtonEntSave.Enabled = false;

                ModifEntete();
            }
        }

        /// <summary>
        /// Copies the header controls back into _DatasTra. Since the caller holds the same object,
        /// it sees the new values too.
        /// </summary>
        private void ModifEntete()
        {
            _DatasTra.Coeff = schemaNumUpDownCoef.Value;
            _DatasTra.Date = avDate.Date;
            _DatasTra.Libelle = schemaTextBoxLib.Text;
            _DatasTra.No_Collection = AvRechFileCollection.Choix;
            // The combo is bound to the RepCommon.OpTra enumeration in the designer, so the
            // selected item is an OpTra value.
            _DatasTra.Type = (OpTra)vComboBoxTypeTra.SelectedItem;

            // Barcode entry is enabled again before the answer arrives, so the user can keep
            // scanning during the send.
            vPanelSaisieCB.Enabled = true;
            avRechFileMagEme.Focus();

            // The header fields are copied into _DatasTra first, since the update instruction is
            // built from them.
            Instruction paquetSQLEntete = _DatasTra.GetInstructionUpdate(false);

            // WritingResult is the callback, so a failed update raises an error and a successful
            // one changes nothing more on screen.
            SGBDM.SendToReplicateur(this, LoadPack.Translate("Mise à jour de l'entête"),
                WritingResult, paquetSQLEntete);
        }
        #endregion Events entête
        /// <summary>
        /// Nous demande de mettre à jour le transfert 
        /// </summary>
        private void AskMaJTransfert()
        {
            // Signaler à la mise à jour automatique que la transfert doit passer en clienttodo
            if(_DatasTra.Reference != "")
            {
                // Nothing is sent when the transfer was never saved, since there is no header to
                // flag.
                Traitment traitement = new Traitment();
                traitement.TraitmentProc += new Traitment.TraitmentEventHandler(updateEntete_TraitmentProc);
                traitement.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(updateEntete_TraitmentComplete);
                // On the window that stays open (the list): this one closes, which would cancel it.
                traitement.BeginExecute(Owner ?? this, new object[0]);
            }
        }

        /// <summary>
        /// Receives the running Traitment as Source and sends through it a single update of the
        /// header's maj field, keyed by the transfer reference.
        /// </summary>
        private void updateEntete_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            // Runs inside the background task; it sets maj to 0 on the header so the transfer is
            // picked up for update.
            SGBDM.SendToReplicateur(Source,
                new InstUpdateNoInterne("enttrabar",
                                new Field[] { new Field("maj", 0) },
                                _DatasTra.Reference));
        }
        /// <summary>
        /// When Error is set this handler does nothing and leaves ExceptionHandled as it was.
        /// </summary>
        private void updateEntete_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                // The calling list is refreshed only if one was given and the update succeeded.
                if (this._DatasTra.ToRefresh != null)
                {
                    // The caller's transfer list is reloaded and then asked to update this
                    // transfer by its reference.
                    _DatasTra.ToRefresh.browseTra.GeneListe();
                    _DatasTra.ToRefresh.AskForMAJ(ListeSaisie.ListeSaisieType.Transfert, this._DatasTra.Reference);
                }
            }
        }

        private void vButtonFermer_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which is where the header is flagged for update.
            this.Close();
        }

        /// <summary>
        /// Runs for every close path, including the Cancel button set as CancelButton in the
        /// designer.
        /// </summary>
        private void SaisieTransfert_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Flagging happens on every close, whatever the close path, so it lives here and not
            // in the close button handler.
            AskMaJTransfert();
        }
        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Only managed components are released, and only on an explicit dispose; the base form
			// then releases its own resources.
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}
		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaisieTransfert));
            this.vSeparator1 = new MelnoBex.VSeparator();
            this.vGroupBoxNewCB = new MelnoBex.VGroupBox();
            this.vSeparator2 = new MelnoBex.VSeparator();
            this.vLabelMagR = new MelnoBex.VLabel();
            this.vLabelMagE = new MelnoBex.VLabel();
            this.avRechFileMagRec = new RenraLix.AvRechFile();
            this.avRechFileMagEme = new RenraLix.AvRechFile();
            this.controlCodeBarres = new LectureCodeBarres.ControlCode();
            this.fileSchemaCode = new LienSGBDM.UIs.FileSchema(this.components);
            this.vCheckBoxQteAuto = new MelnoBex.VCheckBox();
            this.schemaNumSaisieQte = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vLabelQte = new MelnoBex.VLabel();
            this.vLabelCB = new MelnoBex.VLabel();
            this.vButtonBrowseModif = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonBrowseDel = new MelnoBex.Templates.VButtonTemplate();
            this.browseCb = new Browse.Browse();
            this.bColCode = new Browse.BrowseColumnHeader();
            this.bColQteD = new Browse.BrowseColumnHeader();
            this.bColMagE = new Browse.BrowseColumnHeader();
            this.bColMagR = new Browse.BrowseColumnHeader();
            this.bColCodeModele = new Browse.BrowseColumnHeader();
            this.bColLibModele = new Browse.BrowseColumnHeader();
            this.bColLibCritere = new Browse.BrowseColumnHeader();
            this.bColNiv1 = new Browse.BrowseColumnHeader();
            this.bColNiv2 = new Browse.BrowseColumnHeader();
            this.bColNiv3 = new Browse.BrowseColumnHeader();
            this.bColNiv4 = new Browse.BrowseColumnHeader();
            this.bColTaille = new Browse.BrowseColumnHeader();
            this.bColMarque = new Browse.BrowseColumnHeader();
            this.bColRFS = new Browse.BrowseColumnHeader();
            this.bColCat1 = new Browse.BrowseColumnHeader();
            this.bColCat2 = new Browse.BrowseColumnHeader();
            this.bColCat3 = new Browse.BrowseColumnHeader();
            this.bColCat4 = new Browse.BrowseColumnHeader();
            this.vGroupBoxListCB = new MelnoBex.VGroupBox();
            this.vRetractGroup21 = new MelnoBex.VRetractGroup2();
            this.vPanelEnteteFields = new MelnoBex.VPanel();
            this.vComboBoxTypeTra = new MelnoBex.AvComboBoxEnum();
            this.vLabelDate = new MelnoBex.VLabel();
            this.vLabelLib = new MelnoBex.VLabel();
            this.vLabelType = new MelnoBex.VLabel();
            this.avDate = new ObnoTor.AvDate();
            this.vLabelColl = new MelnoBex.VLabel();
            this.schemaTextBoxLib = new LienSGBDM.UIs.SchemaTextBox();
            this.schemaNumUpDownCoef = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.fileEntTraBar = new LienSGBDM.UIs.FileSchema(this.components);
            this.AvRechFileCollection = new RenraLix.AvRechFile();
            this.vLabelCoef = new MelnoBex.VLabel();
            this.vButtonEntModif = new MelnoBex.VButton();
            this.vButtonEntSave = new MelnoBex.VButton();
            this.vPanelSaisieCB = new MelnoBex.VPanel();
            this.vButtonFermer = new MelnoBex.Templates.VButtonTemplate();
            this.vPanelMain = new MelnoBex.VPanel();
            this.vGroupBoxNewCB.SuspendLayout();
            this.vGroupBoxListCB.SuspendLayout();
            this.vRetractGroup21.vPanelContainer.SuspendLayout();
            this.vRetractGroup21.SuspendLayout();
            this.vPanelEnteteFields.SuspendLayout();
            this.vPanelSaisieCB.SuspendLayout();
            this.vPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator1
            // 
            this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator1.Dock = System.Windows.Forms.DockStyle.Top;
            this.vSeparator1.Location = new System.Drawing.Point(0, 139);
            this.vSeparator1.Name = "vSeparator1";
            this.vSeparator1.Size = new System.Drawing.Size(549, 10);
            this.vSeparator1.TabIndex = 1;
            this.vSeparator1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vGroupBoxNewCB
            // 
            this.vGroupBoxNewCB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxNewCB.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxNewCB.Controls.Add(this.vSeparator2);
            this.vGroupBoxNewCB.Controls.Add(this.vLabelMagR);
            this.vGroupBoxNewCB.Controls.Add(this.vLabelMagE);
            this.vGroupBoxNewCB.Controls.Add(this.avRechFileMagRec);
            this.vGroupBoxNewCB.Controls.Add(this.avRechFileMagEme);
            this.vGroupBoxNewCB.Controls.Add(this.controlCodeBarres);
            this.vGroupBoxNewCB.Controls.Add(this.vCheckBoxQteAuto);
            this.vGroupBoxNewCB.Controls.Add(this.schemaNumSaisieQte);
            this.vGroupBoxNewCB.Controls.Add(this.vLabelQte);
            this.vGroupBoxNewCB.Controls.Add(this.vLabelCB);
            this.vGroupBoxNewCB.Location = new System.Drawing.Point(0, 193);
            this.vGroupBoxNewCB.Name = "vGroupBoxNewCB";
            this.vGroupBoxNewCB.Size = new System.Drawing.Size(549, 73);
            this.vGroupBoxNewCB.TabIndex = 0;
            this.vGroupBoxNewCB.TabStop = false;
            this.vGroupBoxNewCB.Text = "Nouveau code barres";
            this.vToolTip.SetToolTip(this.vGroupBoxNewCB, "");
            // 
            // vSeparator2
            // 
            this.vSeparator2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.vSeparator2.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator2.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator2.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator2.Location = new System.Drawing.Point(264, 19);
            this.vSeparator2.Name = "vSeparator2";
            this.vSeparator2.Size = new System.Drawing.Size(20, 48);
            this.vSeparator2.TabIndex = 4;
            this.vSeparator2.TabStop = false;
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            this.vSeparator2.VerticalSeparator = true;
            // 
            // vLabelMagR
            // 
            this.vLabelMagR.BackColor = System.Drawing.Color.Transparent;
            this.vLabelMagR.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelMagR.Location = new System.Drawing.Point(6, 46);
            this.vLabelMagR.Name = "vLabelMagR";
            this.vLabelMagR.Size = new System.Drawing.Size(87, 21);
            this.vLabelMagR.TabIndex = 2;
            this.vLabelMagR.Text = "Mag. &récepteur";
            this.vLabelMagR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabelMagR, "");
            // 
            // vLabelMagE
            // 
            this.vLabelMagE.BackColor = System.Drawing.Color.Transparent;
            this.vLabelMagE.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelMagE.Location = new System.Drawing.Point(6, 19);
            this.vLabelMagE.Name = "vLabelMagE";
            this.vLabelMagE.Size = new System.Drawing.Size(87, 21);
            this.vLabelMagE.TabIndex = 0;
            this.vLabelMagE.Text = "Mag. émette&ur";
            this.vLabelMagE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabelMagE, "");
            // 
            // avRechFileMagRec
            // 
            this.avRechFileMagRec.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileMagRec.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileMagRec.IgnoreRef = "";
            this.avRechFileMagRec.Location = new System.Drawing.Point(93, 46);
            this.avRechFileMagRec.Name = "avRechFileMagRec";
            this.avRechFileMagRec.PreActiveRechereche = false;
            this.avRechFileMagRec.Size = new System.Drawing.Size(134, 21);
            this.avRechFileMagRec.TabIndex = 3;
            this.avRechFileMagRec.TableToUse = RenraLix.AvRechFile.table.Magasin;
            this.avRechFileMagRec.Titre = "";
            this.vToolTip.SetToolTip(this.avRechFileMagRec, "");
            this.avRechFileMagRec.DataValidated += new System.EventHandler(this.avRechFileMagRec_DataValidated);
            // 
            // avRechFileMagEme
            // 
            this.avRechFileMagEme.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileMagEme.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileMagEme.IgnoreRef = "";
            this.avRechFileMagEme.Location = new System.Drawing.Point(93, 19);
            this.avRechFileMagEme.Name = "avRechFileMagEme";
            this.avRechFileMagEme.PreActiveRechereche = false;
            this.avRechFileMagEme.Size = new System.Drawing.Size(134, 21);
            this.avRechFileMagEme.TabIndex = 1;
            this.avRechFileMagEme.TableToUse = RenraLix.AvRechFile.table.Magasin;
            this.avRechFileMagEme.Titre = "";
            this.vToolTip.SetToolTip(this.avRechFileMagEme, "");
            this.avRechFileMagEme.DataValidated += new System.EventHandler(this.avRechFileMagEme_DataValidated);
            // 
            // controlCodeBarres
            // 
            this.controlCodeBarres.Champs = "code";
            this.controlCodeBarres.FileSchema = this.fileSchemaCode;
            this.controlCodeBarres.ForceColor = false;
            this.controlCodeBarres.KeepDisplay = true;
            this.controlCodeBarres.Location = new System.Drawing.Point(392, 20);
            this.controlCodeBarres.Name = "controlCodeBarres";
            this.controlCodeBarres.Size = new System.Drawing.Size(140, 20);
            this.controlCodeBarres.TabIndex = 6;
            this.vToolTip.SetToolTip(this.controlCodeBarres, "");
            this.controlCodeBarres.TypeRecherche = LectureCodeBarres.TypeRecherche.Article;
            this.controlCodeBarres.EvRechercheTerminee += new System.EventHandler<LectureCodeBarres.EventArgsSelect>(this.controlCodeBarres_EvRechercheTerminee);
            // 
            // fileSchemaCode
            // 
            this.fileSchemaCode.Table = "code";
            // 
            // vCheckBoxQteAuto
            // 
            this.vCheckBoxQteAuto.AutoSize = true;
            this.vCheckBoxQteAuto.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxQteAuto.Checked = true;
            this.vCheckBoxQteAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxQteAuto.ImageFromIconPack = null;
            this.vCheckBoxQteAuto.Location = new System.Drawing.Point(456, 50);
            this.vCheckBoxQteAuto.Name = "vCheckBoxQteAuto";
            this.vCheckBoxQteAuto.Size = new System.Drawing.Size(73, 17);
            this.vCheckBoxQteAuto.TabIndex = 9;
            this.vCheckBoxQteAuto.TabStop = false;
            this.vCheckBoxQteAuto.Text = "Qté. &auto.";
            this.vToolTip.SetToolTip(this.vCheckBoxQteAuto, "Cocher pour appliquer automatiquement une quantité au code barres");
            this.vCheckBoxQteAuto.UseVisualStyleBackColor = true;
            this.vCheckBoxQteAuto.CheckedChanged += new System.EventHandler(this.vChkBxAuto_CheckedChanged);
            // 
            // schemaNumSaisieQte
            // 
            this.schemaNumSaisieQte.BackColor = System.Drawing.SystemColors.Window;
            this.schemaNumSaisieQte.Enabled = false;
            this.schemaNumSaisieQte.ForeColor = System.Drawing.SystemColors.WindowText;
            this.schemaNumSaisieQte.Location = new System.Drawing.Point(392, 47);
            this.schemaNumSaisieQte.Name = "schemaNumSaisieQte";
            this.schemaNumSaisieQte.Size = new System.Drawing.Size(58, 20);
            this.schemaNumSaisieQte.TabIndex = 8;
            this.vToolTip.SetToolTip(this.schemaNumSaisieQte, "");
            this.schemaNumSaisieQte.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.schemaNumSaisieQte.Validated += new System.EventHandler(this.schemaNumSaisieQte_Validated);
            // 
            // vLabelQte
            // 
            this.vLabelQte.AutoSize = true;
            this.vLabelQte.BackColor = System.Drawing.Color.Transparent;
            this.vLabelQte.Enabled = false;
            this.vLabelQte.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelQte.Location = new System.Drawing.Point(311, 50);
            this.vLabelQte.Name = "vLabelQte";
            this.vLabelQte.Size = new System.Drawing.Size(47, 13);
            this.vLabelQte.TabIndex = 7;
            this.vLabelQte.Text = "&Quantité";
            this.vToolTip.SetToolTip(this.vLabelQte, "");
            // 
            // vLabelCB
            // 
            this.vLabelCB.AutoSize = true;
            this.vLabelCB.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCB.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCB.Location = new System.Drawing.Point(311, 23);
            this.vLabelCB.Name = "vLabelCB";
            this.vLabelCB.Size = new System.Drawing.Size(64, 13);
            this.vLabelCB.TabIndex = 5;
            this.vLabelCB.Text = "Code &barres";
            this.vToolTip.SetToolTip(this.vLabelCB, "");
            // 
            // vButtonBrowseModif
            // 
            this.vButtonBrowseModif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonBrowseModif.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
            this.vButtonBrowseModif.IconSize = 32;
            this.vButtonBrowseModif.Image = null;
            this.vButtonBrowseModif.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonBrowseModif.ImageFromIconPack = "Modifier";
            this.vButtonBrowseModif.Location = new System.Drawing.Point(6, 158);
            this.vButtonBrowseModif.MultiLineLabel = true;
            this.vButtonBrowseModif.Name = "vButtonBrowseModif";
            this.vButtonBrowseModif.Size = new System.Drawing.Size(75, 23);
            this.vButtonBrowseModif.TabIndex = 1;
            this.vButtonBrowseModif.Text = "&Modifier";
            this.vToolTip.SetToolTip(this.vButtonBrowseModif, "Modifie l\'enregistrement actuellement sélectionné");
            this.vButtonBrowseModif.UseVisualStyleBackColor = true;
            // 
            // vButtonBrowseDel
            // 
            this.vButtonBrowseDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonBrowseDel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vButtonBrowseDel.IconSize = 32;
            this.vButtonBrowseDel.Image = null;
            this.vButtonBrowseDel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonBrowseDel.ImageFromIconPack = "Supprimer";
            this.vButtonBrowseDel.Location = new System.Drawing.Point(87, 158);
            this.vButtonBrowseDel.MultiLineLabel = true;
            this.vButtonBrowseDel.Name = "vButtonBrowseDel";
            this.vButtonBrowseDel.Size = new System.Drawing.Size(83, 23);
            this.vButtonBrowseDel.TabIndex = 2;
            this.vButtonBrowseDel.Text = "&Supprimer";
            this.vToolTip.SetToolTip(this.vButtonBrowseDel, "Supprime l\'enregistrement actuellement sélectionné");
            this.vButtonBrowseDel.UseVisualStyleBackColor = true;
            // 
            // browseCb
            // 
            this.browseCb.ActiveLecture = false;
            this.browseCb.AllowDrop = true;
            this.browseCb.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.browseCb.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseCb.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseCb.BCreer = null;
            this.browseCb.BLien = null;
            this.browseCb.BModifier = this.vButtonBrowseModif;
            this.browseCb.BSelect = null;
            this.browseCb.BSupprimer = this.vButtonBrowseDel;
            this.browseCb.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseCb.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseCb.ColorGrille = System.Drawing.Color.LightGray;
            this.browseCb.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseCb.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseCb.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseCb.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseCb.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColCode,
            this.bColQteD,
            this.bColMagE,
            this.bColMagR,
            this.bColCodeModele,
            this.bColLibModele,
            this.bColLibCritere,
            this.bColNiv1,
            this.bColNiv2,
            this.bColNiv3,
            this.bColNiv4,
            this.bColTaille,
            this.bColMarque,
            this.bColRFS,
            this.bColCat1,
            this.bColCat2,
            this.bColCat3,
            this.bColCat4});
            this.browseCb.DesActiveFiltre = true;
            this.browseCb.FenetrePop = false;
            this.browseCb.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseCb.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseCb.LigneTotal = true;
            this.browseCb.LinkedTabForms = null;
            this.browseCb.Location = new System.Drawing.Point(9, 19);
            this.browseCb.Name = "browseCb";
            this.browseCb.SelectNiveauTree = 0;
            this.browseCb.SelectParClickDroit = true;
            this.browseCb.Size = new System.Drawing.Size(534, 133);
            this.browseCb.SqlAddColSelect = "t.no_magasinD, t.no_magasinC";
            this.browseCb.SqlAddOrder = "t.no_tracode";
            this.browseCb.SqlAddTable = resources.GetString("browseCb.SqlAddTable");
            this.browseCb.SqlAddWhereAvancer = "";
            this.browseCb.SqlChampDeReference = "t.no_tracode";
            this.browseCb.SqlHavingFiltre = "";
            this.browseCb.SQLLien = "";
            this.browseCb.SupportLocalization = false;
            this.browseCb.TabIndex = 0;
            this.browseCb.TailleHeader = 20;
            this.browseCb.Tailleligne = 18;
            this.browseCb.TailleSupHeader = 20;
            this.browseCb.Text = "browseCb";
            this.vToolTip.SetToolTip(this.browseCb, "");
            this.browseCb.TreeColumn = null;
            this.browseCb.TypeFormSaisie = "";
            this.browseCb.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browseCb_SelectedIndexChanged);
            this.browseCb.EventModification += new Listes.EventData(this.browseCb_EventModification);
            this.browseCb.EventSuppression += new Listes.EventData(this.browseCb_EventSuppression);
            // 
            // bColCode
            // 
            this.bColCode.ChampSQL = "t.code";
            this.bColCode.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCode.ColForeColor = System.Drawing.Color.Black;
            this.bColCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCode.FormatChamp = Listes.ColumnCasing.Code;
            this.bColCode.IconPackImg = null;
            this.bColCode.ListView = this.browseCb;
            this.bColCode.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCode.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCode.Text = "Codes barres";
            this.bColCode.Width = 100;
            // 
            // bColQteD
            // 
            this.bColQteD.AutoTotal = true;
            this.bColQteD.ChampSQL = "t.qte_d";
            this.bColQteD.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColQteD.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColQteD.ColForeColor = System.Drawing.Color.Black;
            this.bColQteD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColQteD.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColQteD.FormatChamp = Listes.ColumnCasing.Entier;
            this.bColQteD.IconPackImg = null;
            this.bColQteD.ListView = this.browseCb;
            this.bColQteD.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColQteD.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColQteD.Text = "Quantité";
            this.bColQteD.Width = 60;
            // 
            // bColMagE
            // 
            this.bColMagE.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagE.ColForeColor = System.Drawing.Color.Black;
            this.bColMagE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagE.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColMagE.IconPackImg = null;
            this.bColMagE.ListView = this.browseCb;
            this.bColMagE.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColMagE.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagE.Text = "Magasin émetteur";
            this.bColMagE.Width = 80;
            // 
            // bColMagR
            // 
            this.bColMagR.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagR.ColForeColor = System.Drawing.Color.Black;
            this.bColMagR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagR.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColMagR.IconPackImg = null;
            this.bColMagR.ListView = this.browseCb;
            this.bColMagR.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColMagR.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagR.Text = "Magasin récepteur";
            this.bColMagR.Width = 80;
            // 
            // bColCodeModele
            // 
            this.bColCodeModele.ChampSQL = "mod.code_modele";
            this.bColCodeModele.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCodeModele.ColForeColor = System.Drawing.Color.Black;
            this.bColCodeModele.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCodeModele.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCodeModele.IconPackImg = null;
            this.bColCodeModele.ListView = this.browseCb;
            this.bColCodeModele.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCodeModele.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCodeModele.Text = "Code modèle";
            this.bColCodeModele.Width = 70;
            // 
            // bColLibModele
            // 
            this.bColLibModele.ChampSQL = "mod.libelle";
            this.bColLibModele.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibModele.ColForeColor = System.Drawing.Color.Black;
            this.bColLibModele.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibModele.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColLibModele.IconPackImg = null;
            this.bColLibModele.ListView = this.browseCb;
            this.bColLibModele.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColLibModele.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibModele.Text = "Libellé modèle";
            this.bColLibModele.Width = 70;
            // 
            // bColLibCritere
            // 
            this.bColLibCritere.ChampSQL = "crit.libelle";
            this.bColLibCritere.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibCritere.ColForeColor = System.Drawing.Color.Black;
            this.bColLibCritere.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibCritere.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColLibCritere.IconPackImg = null;
            this.bColLibCritere.ListView = this.browseCb;
            this.bColLibCritere.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColLibCritere.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibCritere.Text = "Libellé critère";
            this.bColLibCritere.Width = 70;
            // 
            // bColNiv1
            // 
            this.bColNiv1.ChampSQL = "n1.libelle";
            this.bColNiv1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv1.ColForeColor = System.Drawing.Color.Black;
            this.bColNiv1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiv1.IconPackImg = null;
            this.bColNiv1.ListView = this.browseCb;
            this.bColNiv1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiv1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv1.Text = "Niveau 1";
            this.bColNiv1.Width = 60;
            // 
            // bColNiv2
            // 
            this.bColNiv2.ChampSQL = "n2.libelle";
            this.bColNiv2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv2.ColForeColor = System.Drawing.Color.Black;
            this.bColNiv2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiv2.IconPackImg = null;
            this.bColNiv2.ListView = this.browseCb;
            this.bColNiv2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiv2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv2.Text = "Niveau 2";
            this.bColNiv2.Width = 60;
            // 
            // bColNiv3
            // 
            this.bColNiv3.ChampSQL = "n3.libelle";
            this.bColNiv3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv3.ColForeColor = System.Drawing.Color.Black;
            this.bColNiv3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiv3.IconPackImg = null;
            this.bColNiv3.ListView = this.browseCb;
            this.bColNiv3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiv3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv3.Text = "Niveau 3";
            this.bColNiv3.Width = 60;
            // 
            // bColNiv4
            // 
            this.bColNiv4.ChampSQL = "n4.libelle";
            this.bColNiv4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv4.ColForeColor = System.Drawing.Color.Black;
            this.bColNiv4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiv4.IconPackImg = null;
            this.bColNiv4.ListView = this.browseCb;
            this.bColNiv4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiv4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv4.Text = "Niveau 4";
            this.bColNiv4.Width = 60;
            // 
            // bColTaille
            // 
            this.bColTaille.ChampSQL = "lt.libelle";
            this.bColTaille.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColTaille.ColForeColor = System.Drawing.Color.Black;
            this.bColTaille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColTaille.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColTaille.IconPackImg = null;
            this.bColTaille.ListView = this.browseCb;
            this.bColTaille.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColTaille.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColTaille.Text = "Taille";
            this.bColTaille.Width = 50;
            // 
            // bColMarque
            // 
            this.bColMarque.ChampSQL = "marq.nom";
            this.bColMarque.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMarque.ColForeColor = System.Drawing.Color.Black;
            this.bColMarque.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMarque.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColMarque.IconPackImg = null;
            this.bColMarque.ListView = this.browseCb;
            this.bColMarque.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColMarque.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMarque.Text = "Marque";
            this.bColMarque.Width = 60;
            // 
            // bColRFS
            // 
            this.bColRFS.ChampSQL = "rfs.libelle";
            this.bColRFS.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColRFS.ColForeColor = System.Drawing.Color.Black;
            this.bColRFS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColRFS.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColRFS.IconPackImg = null;
            this.bColRFS.ListView = this.browseCb;
            this.bColRFS.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColRFS.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColRFS.Text = "Sous famille";
            this.bColRFS.Width = 60;
            // 
            // bColCat1
            // 
            this.bColCat1.ChampSQL = "c1.libelle";
            this.bColCat1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat1.ColForeColor = System.Drawing.Color.Black;
            this.bColCat1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCat1.IconPackImg = null;
            this.bColCat1.ListView = this.browseCb;
            this.bColCat1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCat1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat1.Text = "Catégorie 1";
            this.bColCat1.Width = 60;
            // 
            // bColCat2
            // 
            this.bColCat2.ChampSQL = "c2.libelle";
            this.bColCat2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat2.ColForeColor = System.Drawing.Color.Black;
            this.bColCat2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCat2.IconPackImg = null;
            this.bColCat2.ListView = this.browseCb;
            this.bColCat2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCat2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat2.Text = "Catégorie 2";
            this.bColCat2.Width = 60;
            // 
            // bColCat3
            // 
            this.bColCat3.ChampSQL = "c3.libelle";
            this.bColCat3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat3.ColForeColor = System.Drawing.Color.Black;
            this.bColCat3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCat3.IconPackImg = null;
            this.bColCat3.ListView = this.browseCb;
            this.bColCat3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCat3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat3.Text = "Catégorie 3";
            this.bColCat3.Width = 60;
            // 
            // bColCat4
            // 
            this.bColCat4.ChampSQL = "c4.libelle";
            this.bColCat4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat4.ColForeColor = System.Drawing.Color.Black;
            this.bColCat4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCat4.IconPackImg = null;
            this.bColCat4.ListView = this.browseCb;
            this.bColCat4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCat4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat4.Text = "Catégorie 4";
            this.bColCat4.Width = 60;
            // 
            // vGroupBoxListCB
            // 
            this.vGroupBoxListCB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxListCB.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxListCB.Controls.Add(this.browseCb);
            this.vGroupBoxListCB.Controls.Add(this.vButtonBrowseDel);
            this.vGroupBoxListCB.Controls.Add(this.vButtonBrowseModif);
            this.vGroupBoxListCB.Location = new System.Drawing.Point(0, 0);
            this.vGroupBoxListCB.Name = "vGroupBoxListCB";
            this.vGroupBoxListCB.Size = new System.Drawing.Size(549, 187);
            this.vGroupBoxListCB.TabIndex = 0;
            this.vGroupBoxListCB.TabStop = false;
            this.vGroupBoxListCB.Text = "Codes barres déjà saisis";
            this.vToolTip.SetToolTip(this.vGroupBoxListCB, "");
            // 
            // vRetractGroup21
            // 
            this.vRetractGroup21.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup21.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup21.Dock = System.Windows.Forms.DockStyle.Top;
            this.vRetractGroup21.Location = new System.Drawing.Point(0, 0);
            this.vRetractGroup21.MinimumSize = new System.Drawing.Size(1, 1);
            this.vRetractGroup21.Name = "vRetractGroup21";
            this.vRetractGroup21.Size = new System.Drawing.Size(549, 139);
            this.vRetractGroup21.TabIndex = 0;
            this.vRetractGroup21.Title = "Entête de la saisie";
            this.vToolTip.SetToolTip(this.vRetractGroup21, "");
            // 
            // vRetractGroup21.vPanelContainer
            // 
            this.vRetractGroup21.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vPanelEnteteFields);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vButtonEntModif);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vButtonEntSave);
            this.vRetractGroup21.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vRetractGroup21.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup21.vPanelContainer.Size = new System.Drawing.Size(531, 118);
            this.vRetractGroup21.vPanelContainer.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vRetractGroup21.vPanelContainer, "");
            // 
            // vPanelEnteteFields
            // 
            this.vPanelEnteteFields.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelEnteteFields.Controls.Add(this.vComboBoxTypeTra);
            this.vPanelEnteteFields.Controls.Add(this.vLabelDate);
            this.vPanelEnteteFields.Controls.Add(this.vLabelLib);
            this.vPanelEnteteFields.Controls.Add(this.vLabelType);
            this.vPanelEnteteFields.Controls.Add(this.avDate);
            this.vPanelEnteteFields.Controls.Add(this.vLabelColl);
            this.vPanelEnteteFields.Controls.Add(this.schemaTextBoxLib);
            this.vPanelEnteteFields.Controls.Add(this.schemaNumUpDownCoef);
            this.vPanelEnteteFields.Controls.Add(this.AvRechFileCollection);
            this.vPanelEnteteFields.Controls.Add(this.vLabelCoef);
            this.vPanelEnteteFields.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelEnteteFields.Enabled = false;
            this.vPanelEnteteFields.Location = new System.Drawing.Point(0, 0);
            this.vPanelEnteteFields.Name = "vPanelEnteteFields";
            this.vPanelEnteteFields.Size = new System.Drawing.Size(531, 85);
            this.vPanelEnteteFields.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vPanelEnteteFields, "");
            // 
            // vComboBoxTypeTra
            // 
            this.vComboBoxTypeTra.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.vComboBoxTypeTra.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.vComboBoxTypeTra.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.vComboBoxTypeTra.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vComboBoxTypeTra.DropDownWidth = 263;
            this.vComboBoxTypeTra.Enumeration = "RepCommon.OpTra, RepCommon";
            this.vComboBoxTypeTra.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxTypeTra.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxTypeTra.FormattingEnabled = true;
            this.vComboBoxTypeTra.Location = new System.Drawing.Point(0, 17);
            this.vComboBoxTypeTra.Name = "vComboBoxTypeTra";
            this.vComboBoxTypeTra.Size = new System.Drawing.Size(160, 21);
            this.vComboBoxTypeTra.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vComboBoxTypeTra, "");
            // 
            // vLabelDate
            // 
            this.vLabelDate.AutoSize = true;
            this.vLabelDate.BackColor = System.Drawing.Color.Transparent;
            this.vLabelDate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelDate.Location = new System.Drawing.Point(181, 0);
            this.vLabelDate.Name = "vLabelDate";
            this.vLabelDate.Size = new System.Drawing.Size(30, 13);
            this.vLabelDate.TabIndex = 2;
            this.vLabelDate.Text = "&Date";
            this.vToolTip.SetToolTip(this.vLabelDate, "");
            // 
            // vLabelLib
            // 
            this.vLabelLib.AutoSize = true;
            this.vLabelLib.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLib.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLib.Location = new System.Drawing.Point(-3, 43);
            this.vLabelLib.Name = "vLabelLib";
            this.vLabelLib.Size = new System.Drawing.Size(37, 13);
            this.vLabelLib.TabIndex = 6;
            this.vLabelLib.Text = "&Libellé";
            this.vToolTip.SetToolTip(this.vLabelLib, "");
            // 
            // vLabelType
            // 
            this.vLabelType.AutoSize = true;
            this.vLabelType.BackColor = System.Drawing.Color.Transparent;
            this.vLabelType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelType.Location = new System.Drawing.Point(-3, 0);
            this.vLabelType.Name = "vLabelType";
            this.vLabelType.Size = new System.Drawing.Size(31, 13);
            this.vLabelType.TabIndex = 0;
            this.vLabelType.Text = "&Type";
            this.vToolTip.SetToolTip(this.vLabelType, "");
            // 
            // avDate
            // 
            this.avDate.BackColor = System.Drawing.SystemColors.Control;
            this.avDate.DateMin = null;
            this.avDate.Location = new System.Drawing.Point(184, 17);
            this.avDate.Name = "avDate";
            this.avDate.Size = new System.Drawing.Size(160, 21);
            this.avDate.TabIndex = 3;
            this.vToolTip.SetToolTip(this.avDate, "");
            // 
            // vLabelColl
            // 
            this.vLabelColl.AutoSize = true;
            this.vLabelColl.BackColor = System.Drawing.Color.Transparent;
            this.vLabelColl.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelColl.Location = new System.Drawing.Point(365, 0);
            this.vLabelColl.Name = "vLabelColl";
            this.vLabelColl.Size = new System.Drawing.Size(53, 13);
            this.vLabelColl.TabIndex = 4;
            this.vLabelColl.Text = "&Collection";
            this.vToolTip.SetToolTip(this.vLabelColl, "");
            // 
            // schemaTextBoxLib
            // 
            this.schemaTextBoxLib.ForceColor = false;
            this.schemaTextBoxLib.Location = new System.Drawing.Point(0, 60);
            this.schemaTextBoxLib.Name = "schemaTextBoxLib";
            this.schemaTextBoxLib.Size = new System.Drawing.Size(160, 20);
            this.schemaTextBoxLib.TabIndex = 7;
            this.vToolTip.SetToolTip(this.schemaTextBoxLib, "");
            // 
            // schemaNumUpDownCoef
            // 
            this.schemaNumUpDownCoef.BackColor = System.Drawing.SystemColors.Window;
            this.schemaNumUpDownCoef.Champs = "coef_pa";
            this.schemaNumUpDownCoef.FileSchema = this.fileEntTraBar;
            this.schemaNumUpDownCoef.ForeColor = System.Drawing.SystemColors.WindowText;
            this.schemaNumUpDownCoef.Increment = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.schemaNumUpDownCoef.Location = new System.Drawing.Point(184, 60);
            this.schemaNumUpDownCoef.Name = "schemaNumUpDownCoef";
            this.schemaNumUpDownCoef.Size = new System.Drawing.Size(83, 20);
            this.schemaNumUpDownCoef.TabIndex = 9;
            this.vToolTip.SetToolTip(this.schemaNumUpDownCoef, "");
            // 
            // fileEntTraBar
            // 
            this.fileEntTraBar.Table = "enttrabar";
            // 
            // AvRechFileCollection
            // 
            this.AvRechFileCollection.BackColor = System.Drawing.SystemColors.Control;
            this.AvRechFileCollection.FormSize = new System.Drawing.Size(0, 0);
            this.AvRechFileCollection.IgnoreRef = "";
            this.AvRechFileCollection.Location = new System.Drawing.Point(368, 17);
            this.AvRechFileCollection.Name = "AvRechFileCollection";
            this.AvRechFileCollection.PreActiveRechereche = false;
            this.AvRechFileCollection.Size = new System.Drawing.Size(164, 21);
            this.AvRechFileCollection.TabIndex = 5;
            this.AvRechFileCollection.TableToUse = RenraLix.AvRechFile.table.Collection;
            this.AvRechFileCollection.Titre = "";
            this.vToolTip.SetToolTip(this.AvRechFileCollection, "");
            // 
            // vLabelCoef
            // 
            this.vLabelCoef.AutoSize = true;
            this.vLabelCoef.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCoef.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCoef.Location = new System.Drawing.Point(181, 42);
            this.vLabelCoef.Name = "vLabelCoef";
            this.vLabelCoef.Size = new System.Drawing.Size(57, 13);
            this.vLabelCoef.TabIndex = 8;
            this.vLabelCoef.Text = "Coe&fficient";
            this.vToolTip.SetToolTip(this.vLabelCoef, "");
            // 
            // vButtonEntModif
            // 
            this.vButtonEntModif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonEntModif.Enabled = false;
            this.vButtonEntModif.IconSize = 32;
            this.vButtonEntModif.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonEntModif.ImageFromIconPack = "Modifier";
            this.vButtonEntModif.Location = new System.Drawing.Point(331, 92);
            this.vButtonEntModif.MultiLineLabel = true;
            this.vButtonEntModif.Name = "vButtonEntModif";
            this.vButtonEntModif.Size = new System.Drawing.Size(108, 23);
            this.vButtonEntModif.TabIndex = 1;
            this.vButtonEntModif.Text = "M&odifier l\'entête";
            this.vToolTip.SetToolTip(this.vButtonEntModif, "");
            this.vButtonEntModif.UseVisualStyleBackColor = true;
            this.vButtonEntModif.Click += new System.EventHandler(this.vButtonEntModif_Click);
            // 
            // vButtonEntSave
            // 
            this.vButtonEntSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonEntSave.Enabled = false;
            this.vButtonEntSave.IconSize = 32;
            this.vButtonEntSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonEntSave.ImageFromIconPack = "Ok";
            this.vButtonEntSave.Location = new System.Drawing.Point(445, 92);
            this.vButtonEntSave.MultiLineLabel = true;
            this.vButtonEntSave.Name = "vButtonEntSave";
            this.vButtonEntSave.Size = new System.Drawing.Size(87, 23);
            this.vButtonEntSave.TabIndex = 2;
            this.vButtonEntSave.Text = "&Enregistrer";
            this.vToolTip.SetToolTip(this.vButtonEntSave, "");
            this.vButtonEntSave.UseVisualStyleBackColor = true;
            this.vButtonEntSave.Click += new System.EventHandler(this.vButtonEntSave_Click);
            // 
            // vPanelSaisieCB
            // 
            this.vPanelSaisieCB.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelSaisieCB.Controls.Add(this.vGroupBoxListCB);
            this.vPanelSaisieCB.Controls.Add(this.vGroupBoxNewCB);
            this.vPanelSaisieCB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanelSaisieCB.Location = new System.Drawing.Point(0, 149);
            this.vPanelSaisieCB.Name = "vPanelSaisieCB";
            this.vPanelSaisieCB.Size = new System.Drawing.Size(549, 266);
            this.vPanelSaisieCB.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vPanelSaisieCB, "");
            // 
            // vButtonFermer
            // 
            this.vButtonFermer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonFermer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButtonFermer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonFermer.IconSize = 32;
            this.vButtonFermer.Image = null;
            this.vButtonFermer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonFermer.ImageFromIconPack = "Fermer";
            this.vButtonFermer.Location = new System.Drawing.Point(489, 433);
            this.vButtonFermer.MultiLineLabel = true;
            this.vButtonFermer.Name = "vButtonFermer";
            this.vButtonFermer.Size = new System.Drawing.Size(75, 23);
            this.vButtonFermer.TabIndex = 3;
            this.vButtonFermer.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonFermer, "Ferme la fenêtre");
            this.vButtonFermer.UseVisualStyleBackColor = true;
            this.vButtonFermer.Click += new System.EventHandler(this.vButtonFermer_Click);
            // 
            // vPanelMain
            // 
            this.vPanelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vPanelMain.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelMain.Controls.Add(this.vPanelSaisieCB);
            this.vPanelMain.Controls.Add(this.vSeparator1);
            this.vPanelMain.Controls.Add(this.vRetractGroup21);
            this.vPanelMain.Location = new System.Drawing.Point(15, 12);
            this.vPanelMain.Name = "vPanelMain";
            this.vPanelMain.Size = new System.Drawing.Size(549, 415);
            this.vPanelMain.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vPanelMain, "");
            // 
            // SaisieTransfert
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vButtonFermer;
            this.ClientSize = new System.Drawing.Size(576, 468);
            this.Controls.Add(this.vPanelMain);
            this.Controls.Add(this.vButtonFermer);
            this.MinimumSize = new System.Drawing.Size(592, 506);
            this.Name = "SaisieTransfert";
            this.Text = "Saisie des codes barres de transfert";
            this.vToolTip.SetToolTip(this, "");
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SaisieTransfert_FormClosing);
            this.vGroupBoxNewCB.ResumeLayout(false);
            this.vGroupBoxNewCB.PerformLayout();
            this.vGroupBoxListCB.ResumeLayout(false);
            this.vRetractGroup21.vPanelContainer.ResumeLayout(false);
            this.vRetractGroup21.ResumeLayout(false);
            this.vRetractGroup21.PerformLayout();
            this.vPanelEnteteFields.ResumeLayout(false);
            this.vPanelEnteteFields.PerformLayout();
            this.vPanelSaisieCB.ResumeLayout(false);
            this.vPanelMain.ResumeLayout(false);
            this.ResumeLayout(false);

      }
		#endregion
		#endregion
	}
}

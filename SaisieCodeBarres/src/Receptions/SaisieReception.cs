/*
 * Records scanned barcodes of one receipt through the replicator. Each line carries a quantity, a
 * purchase price and a sale price. A scan is recorded either at once in automatic-quantity mode or
 * after the add button re-runs the search. The first save sends the header and the line in one
 * instruction and stores the returned header number in the shared DatasRec. Later saves add lines
 * to that number. The line list is filtered on that number and is reloaded after each save.
 * Closing releases the header and refreshes the owning list only if something was saved.
 */
using System;
using System.Windows.Forms;
using GestionBase;
using LectureCodeBarres;
using LienSGBDM;
using LoadResources;
using MelnoBex;
using MelnoBex.Templates;
using ObnoTor;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using TemplateObjet;
using DesignProgress;

namespace SaisieCodeBarres.Receptions
{
    /// <summary>
    /// Barcode entry of a receipt (entrecbar/reccode), opened by EnteteRec on the header data, as
    /// SaisieRetour is for returns: each scanned code is recorded with its quantity and its
    /// purchase and sale prices; the first line of a new receipt also creates its header (with
    /// the linked orders). On closing, the header is released (maj = 0) and the receipt list is
    /// refreshed and offers the stock update.
    /// </summary>
    public class SaisieReception : VForm
    {
        /// <summary>
        /// Shared with the caller. Its Reference is empty until the first save, and it drives the
        /// choice between creating the header and adding a line, the list filter, and the closing
        /// step.
        /// </summary>
        private DatasRec _DatasRec;
        private ControlCode controlCodeBarres;
        private NumericUpDown schemaNumSaisieQte;
        private NumericUpDown schemaNumSaisiePA;
        private NumericUpDown schemaNumSaisiePV;
        private VCheckBox vCheckBoxQteAuto;
        private VButtonTemplate vButtonAjouter;
        private VButtonTemplate vButtonFermer;
        private Browse.Browse browseCb;
        /// <summary>
        /// Set by the add button just before it runs the search, so the search-completion handler
        /// records the line even outside automatic mode. The handler resets it after every
        /// completion.
        /// </summary>
        private bool _Valide = false;

        public SaisieReception(DatasRec datas)
        {
            _DatasRec = datas;
            Text = LoadPack.Translate("Saisie d'une réception par codes barres") + " - " + _DatasRec.Libelle;
            ClientSize = new System.Drawing.Size(640, 420);

            controlCodeBarres = new ControlCode();
            controlCodeBarres.TypeRecherche = TypeRecherche.Article;
            controlCodeBarres.KeepDisplay = true;
            controlCodeBarres.EvRechercheTerminee += new EventHandler<EventArgsSelect>(controlCodeBarres_EvRechercheTerminee);
            AjouteChamp(LoadPack.Translate("Code barres"), controlCodeBarres, 10, 10);
            // The quantity has no decimals and starts at 1. The prices have two decimals and start
            // at 0. All of them are capped at 1,000,000.
            schemaNumSaisieQte = Nombre(0, 1);
            AjouteChamp(LoadPack.Translate("Quantité"), schemaNumSaisieQte, 10, 40);
            schemaNumSaisiePA = Nombre(2, 0);
            AjouteChamp(LoadPack.Translate("Prix d'achat"), schemaNumSaisiePA, 250, 10);
            schemaNumSaisiePV = Nombre(2, 0);
            AjouteChamp(LoadPack.Translate("Prix de vente"), schemaNumSaisiePV, 250, 40);
            vCheckBoxQteAuto = new VCheckBox();
            vCheckBoxQteAuto.Text = LoadPack.Translate("Quantité automatique");
            vCheckBoxQteAuto.Location = new System.Drawing.Point(10, 70);
            vCheckBoxQteAuto.Size = new System.Drawing.Size(200, 20);
            vCheckBoxQteAuto.CheckedChanged += delegate
            {
                // Automatic mode locks the quantity at 1, so each scan records one unit.
                schemaNumSaisieQte.Enabled = !vCheckBoxQteAuto.Checked;
                if (vCheckBoxQteAuto.Checked) schemaNumSaisieQte.Value = 1;
            };
            Controls.Add(vCheckBoxQteAuto);

            vButtonAjouter = new VButtonTemplate();
            vButtonAjouter.ButtonTemplate = VButtonTemplateType.Add;
            vButtonAjouter.Text = LoadPack.Translate("Ajouter");
            vButtonAjouter.Location = new System.Drawing.Point(500, 40);
            vButtonAjouter.Size = new System.Drawing.Size(120, 23);
            vButtonAjouter.Click += new EventHandler(vButtonAjouter_Click);
            Controls.Add(vButtonAjouter);

            browseCb = new Browse.Browse();
            browseCb.Columns.AddRange(new Listes.BColumnHeader[] {
                Colonne("r.code", LoadPack.Translate("Code barres"), Listes.ColumnCasing.Code),
                Colonne("r.qte_d", LoadPack.Translate("Quantité"), Listes.ColumnCasing.Entier),
                Colonne("r.pa", LoadPack.Translate("Prix d'achat"), Listes.ColumnCasing.Prix),
                Colonne("r.pv", LoadPack.Translate("Prix de vente"), Listes.ColumnCasing.Prix) });
            browseCb.SqlAddTable = "reccode AS r";
            browseCb.SqlChampDeReference = "r.no_reccode";
            browseCb.SqlAddOrder = "r.no_reccode";
            browseCb.Location = new System.Drawing.Point(10, 100);
            browseCb.Size = new System.Drawing.Size(620, 270);
            browseCb.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(browseCb);
            // Must run before the first GeneListe on Shown. With no reference yet, the filter
            // targets header '0' and lists nothing.
            FiltreLignes();

            vButtonFermer = new VButtonTemplate();
            vButtonFermer.ButtonTemplate = VButtonTemplateType.Close;
            vButtonFermer.Text = LoadPack.Translate("Fermer");
            vButtonFermer.Location = new System.Drawing.Point(545, 385);
            vButtonFermer.Size = new System.Drawing.Size(75, 23);
            vButtonFermer.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            vButtonFermer.Click += delegate { Close(); };
            Controls.Add(vButtonFermer);

            Shown += delegate { browseCb.GeneListe(); controlCodeBarres.Focus(); };
            FormClosing += new FormClosingEventHandler(SaisieReception_FormClosing);
        }

        private void AjouteChamp(string Libelle, Control Champ, int X, int Y)
        {
            VLabel label = new VLabel();
            label.Text = Libelle;
            label.Location = new System.Drawing.Point(X, Y + 3);
            label.Size = new System.Drawing.Size(90, 20);
            Champ.Location = new System.Drawing.Point(X + 95, Y);
            Champ.Size = new System.Drawing.Size(130, 20);
            Controls.Add(label);
            Controls.Add(Champ);
        }

        private static NumericUpDown Nombre(int Decimales, decimal Valeur)
        {
            NumericUpDown num = new NumericUpDown();
            num.DecimalPlaces = Decimales;
            num.Maximum = 1000000;
            num.Value = Valeur;
            return num;
        }

        private Browse.BrowseColumnHeader Colonne(string ChampSQL, string Titre, Listes.ColumnCasing Format)
        {
            Browse.BrowseColumnHeader col = new Browse.BrowseColumnHeader();
            col.ChampSQL = ChampSQL;
            col.Text = Titre;
            col.FormatChamp = Format;
            col.Width = 120;
            col.ListView = browseCb;
            return col;
        }

        /// <summary>
        /// Lines of this receipt only; a receipt not saved yet lists nothing.
        /// </summary>
        private void FiltreLignes()
        {
            // For example, Reference 12 gives r.no_entrecbar = '12' AND r.quarantaine = 0. A quote
            // in the reference is doubled for the SQL literal.
            browseCb.SqlAddWhere = string.Format("r.no_entrecbar = '{0}' AND r.quarantaine = 0",
                _DatasRec.Reference == "" ? "0" : _DatasRec.Reference.Replace("'", "''"));
        }

        private void controlCodeBarres_EvRechercheTerminee(object sender, EventArgsSelect e)
        {
            // A scan records at once in automatic mode; otherwise only after the add button.
            if (vCheckBoxQteAuto.Checked || _Valide)
            {
                // An invalid entry only highlights the field. _Valide is still cleared below, so a
                // later scan does not record a stale add.
                if (CheckDatas())
                    RecordCB();
            }
            _Valide = false;
        }

        private void vButtonAjouter_Click(object sender, EventArgs e)
        {
            if (CheckDatas())
            {
                _Valide = true;
                controlCodeBarres.RechercheParCode(controlCodeBarres.Text);
            }
        }

        private bool CheckDatas()
        {
            bool valide = true;
            // The checks use else-if, so only the first failing field is highlighted: an empty
            // code is reported before a zero quantity.
            if (controlCodeBarres.Text.Trim().Length == 0)
            {
                new VCtrlHotSpot(controlCodeBarres, 150994945);
                valide = false;
            }
            else if (schemaNumSaisieQte.Value < 1)
            {
                new VCtrlHotSpot(schemaNumSaisieQte, 150994946);
                valide = false;
            }
            return valide;
        }

        private void RecordCB()
        {
            Instruction instr;
            // The first line of a new receipt goes out with the header in one instruction. Later
            // lines are added under the stored reference.
            if (_DatasRec.Reference == "")
                instr = _DatasRec.GetInstructionAdd(controlCodeBarres.Text, Convert.ToInt32(schemaNumSaisieQte.Value), schemaNumSaisiePA.Value, schemaNumSaisiePV.Value);
            else
                instr = Add.RecCode(controlCodeBarres.Text, Convert.ToInt32(schemaNumSaisieQte.Value), schemaNumSaisiePA.Value, schemaNumSaisiePV.Value, _DatasRec.Reference);

            // ApresSauvegardeCB receives the replicator's answer for this instruction.
            SGBDM.SendToReplicateur(this, LoadPack.Translate("Ajout du code barres à la réception"), new SGBDM.SendToReplicateurEndOperationHandler(ApresSauvegardeCB), instr);
        }

        private void ApresSauvegardeCB(RepClient.RepMessage Message)
        {
            // Any answer code other than 250 is raised as a RepException. The fields are then not
            // cleared and the reference stays unchanged.
            if ((int)Message.AnswerCode != 250)
                throw new RepException(Message);

            NoReturns l = SerializableXml<NoReturns>.LoadFromXML(Message.StrErr);
            // The reference is taken only from the first save, and only when the answer lists
            // returned numbers. If nothing comes back, the next scan sends a header again.
            if (_DatasRec.Reference == "" && l.ListReturn.Count > 0)
                _DatasRec.Reference = l.ReturnNo_Interne("entrecbar");
            // The filter is rebuilt before reloading, because the reference may have just changed
            // from empty to the new header number.
            FiltreLignes();
            browseCb.GeneListe();
            controlCodeBarres.Text = "";
            // The quantity goes back to 1, which also keeps automatic mode consistent.
            schemaNumSaisieQte.Value = 1;
            controlCodeBarres.Focus();
        }

        private void SaisieReception_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When nothing was saved there is no header to release and no list to refresh.
            if (_DatasRec.Reference == "") return;
            Traitment traitment = new Traitment();
            traitment.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                // Sets maj to 0 on the header identified by the reference, which releases it.
                SGBDM.SendToReplicateur(Source, new InstUpdateNoInterne("entrecbar", new Field[] { new Field("maj", 0) }, _DatasRec.Reference));
            };
            traitment.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
            {
                // The list is refreshed and the stock update offered only on success and when a
                // list to refresh was supplied.
                if (Error == null && _DatasRec.ToRefresh != null)
                {
                    _DatasRec.ToRefresh.browseRec.GeneListe();
                    _DatasRec.ToRefresh.AskForMAJ(ListeSaisie.ListeSaisieType.Reception, _DatasRec.Reference);
                }
            };
            // On the window that stays open (the list): this one closes, which would cancel it.
            traitment.BeginExecute(Owner ?? this);
        }
    }
}

/*
 * Fills the entered quantity and purchase value (qtesai, pasai) of a plan's detplan rows from
 * reference sums (orders, stock movement or sales), grouped by the entry elements chosen for the
 * plan. The constructor hides filters for elements outside that selection. vOk_Click then builds a
 * grouped query with CalculBorne and starts a Traitment with the query and settings packed into an
 * object array. traitment_TraitmentProc runs the query through an SQLReader, whose callback
 * reader_DatasTraitment turns each row into a DonneeAuto. The proc then sends one conditional
 * update per row to the replicator in batches, framed by maj updates on entplan. The selection
 * (_ElementDeSaisie) and the plan number (_No_EntPlan) are shared by all these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using RepClient;
using RepCommon;
using RepGestionSQL;
using RepGestionBase;
using logger;
using Filters;
using LoadResources;
using TemplateObjet;
using DesignProgress;
using RepGestionBase.Replication;
using LienSGBDM;

namespace PlanAchat
{
    /// <summary>
    /// Dialog for automatic entry on one plan; the entry-element selection and the plan number it
    /// receives at construction drive both the filters shown and the grouping used to target
    /// detplan rows.
    /// </summary>
    public class SaisieAuto : ObnoTor.VForm
    {
        /// <summary>
        /// Flag value combined with each enum item through &amp;; it decides which filters are
        /// excluded and which grouping columns CalculBorne adds.
        /// </summary>
        private ElementDeSaisie _ElementDeSaisie;
        private System.ComponentModel.IContainer components;
        private MelnoBex.Templates.VButtonTemplate vAnnuler;
        private MelnoBex.Templates.VButtonTemplate vOk;
        private MelnoBex.VTabControl vTabControl1;
        private MelnoBex.VTabPage vTabPage1;
        private MelnoBex.AvComboBoxEnum avTypeReport;
        private MelnoBex.VLabel vLabel1;
        private ExtractionWindow.FiltersControl vFiltre;
        private ExtractionWindow.FrontEndFilterComponent frontPlan;
        private MelnoBex.VCheckBox vCheckMoinsStock;
        private MelnoBex.VGroupBox vGroupBox1;
        private MelnoBex.VRadioButton vP100;
        private MelnoBex.VRadioButton vPlusmoins;
        private MelnoBex.VRadioButton vIndentique;
        private MelnoBex.VNumericUpDown vNP100;
        private MelnoBex.VNumericUpDown vNPlusMoins;
        private MelnoBex.VSeparator vSeparator1;
        /// <summary>
        /// Plan number used in the query's WHERE clause with single quotes doubled, as the key of
        /// the entplan maj updates, and tested against "" before the plan is released after an
        /// error.
        /// </summary>
        private string _No_EntPlan = "";

        public SaisieAuto(ElementDeSaisie ElementDeSaisie, string No_EntPlan)
        {
            // Must run before the loop below, because frontPlan is created inside
            // InitializeComponent.
            InitializeComponent();

            _ElementDeSaisie = ElementDeSaisie;
            _No_EntPlan = No_EntPlan;
            
            // Enum.GetValues yields every declared value of the enum; Aucun and barreTra are
            // skipped and all others are tested against the selection.
            foreach (ElementDeSaisie item in System.Enum.GetValues(typeof(ElementDeSaisie)))
            {
                switch (item)
                {
                    case ElementDeSaisie.Aucun:
                        break;

                    case ElementDeSaisie.barreTra:
                        break;

                    default:
                        // Filters are offered only for the entry elements fully included in the
                        // plan's selection. Aucune and Affectation never cause an exclusion.
                        if ((ElementDeSaisie & item) != item)
                            this.frontPlan.ExcludeId.Add(TagFiltre.Return(item));
                        break;
                }
            }

            // The filter component is given the same FROM clause and alias dp as the query in
            // vOk_Click, so its SQLFilter text can be appended to that query's WHERE clause.
            this.frontPlan.FilterQuery("FROM detplan AS dp");
        }

        /// <summary>
        /// Only closes the form; no data has been sent at this point, and the designer also gives
        /// this button DialogResult.Cancel.
        /// </summary>
        private void vAnnuler_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void vIndentique_CheckedChanged(object sender, EventArgs e)
        {
            this._ControlCheck();
        }

        private void vPlusmoins_CheckedChanged(object sender, EventArgs e)
        {
            this._ControlCheck();
        }

        /// <summary>
        /// Attached to vP100's CheckedChanged in InitializeComponent; all three radio handlers
        /// delegate to _ControlCheck.
        /// </summary>
        private void vRadioButton3_CheckedChanged(object sender, EventArgs e)
        {
            this._ControlCheck();
        }

        /// <summary>
        /// Enables only the number box that belongs to the selected mode. Identique needs neither
        /// box.
        /// </summary>
        private void _ControlCheck()
        {
            // The form starts with vIndentique checked and both boxes disabled, which already
            // matches this method's result. If no button is checked, neither box changes.
            if (this.vIndentique.Checked)
            {
                this.vNP100.Enabled = false;
                this.vNPlusMoins.Enabled = false;
                return;
            }

            if (this.vPlusmoins.Checked)
            {
                this.vNP100.Enabled = false;
                this.vNPlusMoins.Enabled = true;
                return;
            }

            if (this.vP100.Checked)
            {
                this.vNP100.Enabled = true;
                this.vNPlusMoins.Enabled = false;
                return;
            }
        }

        /// <summary>
        /// Builds the query, reads the percentage mode, and starts the background processing. The
        /// form is closed later by traitment_TraitmentComplete, not here.
        /// </summary>
        private void vOk_Click(object sender, EventArgs e)
        {
            String Fields = "";
            // Every case yields four sums in the same order: reference quantity, reference value,
            // end-stock quantity, end-stock value. reader_DatasTraitment reads them by position 0
            // to 3.
            switch ((ListReport)this.avTypeReport.SelectedItem)
            {
                case ListReport.Commandes:
                    Fields = "SUM(dp.qtecde), SUM(dp.pacde), SUM(dp.qtestofin), SUM(dp.pastofin)";
                    break;

                case ListReport.Liv:
                    // Stock movement is end stock minus starting stock plus sales, for both
                    // quantity and value.
                    Fields = "SUM(dp.qtestofin - dp.qtestodeb + dp.qtevte), SUM(dp.pastofin - dp.pastodeb + dp.pavte), SUM(dp.qtestofin), SUM(dp.pastofin)";
                    break;

                case ListReport.Ventes:
                    Fields = "SUM(dp.qtevte), SUM(dp.pavte), SUM(dp.qtestofin), SUM(dp.pastofin)";
                    break;
            }

            // CalculBorne appends to these, so they must start empty, as its summary requires.
            List<String> ListChamp= new List<string>();
            String Condition = "";
            String Reference = "";

            CalculBorne(ListChamp, ref Condition, ref Reference, _ElementDeSaisie);

            // The reference columns are appended after the four sums, so columns 0 to 3 are always
            // the sums and column 4 onward are the grouping keys. The reader relies on this
            // layout.
            String Requete = string.Format("SELECT {0}{2} FROM detplan AS dp WHERE dp.no_entplan = '{1}'", Fields, (_No_EntPlan ?? "").Replace("'", "''"), Reference);

            // An empty string means the user set no filter, and nothing is appended.
            String Filtre = this.frontPlan.SQLFilter;
            if (Filtre != "")
                Requete += " AND " + Filtre;

            // Reference starts with ", ", so Substring(2) drops it. Reference stays empty when no
            // entry element is selected, and then no GROUP BY is added.
            if (Reference.Length > 2)
                Requete += " GROUP BY " + Reference.Substring(2);

            // Mode 0 is copy, 1 is plus or minus a percentage, and 2 is a percentage of the
            // reference. Valeur stays 0 in mode 0.
            int Mode = 0;
            decimal Valeur = 0;
            if (this.vPlusmoins.Checked)
            {
                Mode = 1;
                Valeur = this.vNPlusMoins.Value;
            }
            else if (this.vP100.Checked)
            {
                Mode = 2;
                Valeur = this.vNP100.Value;
            }

            // Two progress steps: step 0 covers reading and computing, and step 1, which
            // traitment_TraitmentProc switches to, covers sending. Both handlers are attached
            // before BeginExecute starts the work.
            Traitment traitment = new Traitment();
            traitment.Stats.ClearSteps();
            traitment.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Calculs"), LoadResources.LoadPack.Translate("Contrôle"), false));
            traitment.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Enregistrement"), LoadResources.LoadPack.Translate("Enregistrement"), true));
            traitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(this.traitment_TraitmentComplete);
            traitment.TraitmentProc += new Traitment.TraitmentEventHandler(this.traitment_TraitmentProc);
            // The arguments after "this" become Source.ContextDatas in traitment_TraitmentProc, so
            // their order here must match the indexes read there.
            traitment.BeginExecute(this, Requete, (ListReport)this.avTypeReport.SelectedItem, Mode, Valeur, this.vCheckMoinsStock.Checked, Condition, ListChamp, _No_EntPlan);
        }

        /// <summary>
        /// Builds three things in matching order: the WHERE template with numbered placeholders,
        /// the extra SELECT and GROUP BY columns, and the field names for the placeholders.
        /// ListChamp must be empty and Condition and Reference must be empty strings on entry.
        /// </summary>
        static public void CalculBorne(List<string> ListChamp, ref String Condition, ref String Reference, ElementDeSaisie ElementDeSaisie)
        {
            int I = 0;
            // Each placeholder index matches the position of its field in ListChamp. Index 0 is
            // always no_entplan, which is why the reader puts NoPlan first in No_Insternes.
            // Changing either order would bind values to the wrong columns.
            Condition += "no_entplan = '{" + I.ToString() + "}'";
            I++;
            ListChamp.Add("no_entplan");

            // Reference, Condition and ListChamp are extended in the same iteration, so their
            // column order follows the enum's declaration order and stays aligned across all
            // three.
            foreach (ElementDeSaisie item in System.Enum.GetValues(typeof(ElementDeSaisie)))
            {
                switch (item)
                {
                    case ElementDeSaisie.Aucun:
                        break;

                    case ElementDeSaisie.barreTra:
                        break;

                    default:
                        // Any bit shared with the selection adds a grouping column. The
                        // constructor excludes a filter only when the item is not fully contained
                        // in the selection.
                        if ((ElementDeSaisie & item) != ElementDeSaisie.Aucun)
                        {
                            // The tag is taken from the intersection of the selection and the
                            // item, not from the item alone, so it matches the bits actually
                            // selected.
                            Reference += String.Format(", dp.{0}", TagNInterne.Return(ElementDeSaisie & item));
                            Condition += String.Format(" AND {0} = '{1}'", TagNInterne.Return(ElementDeSaisie & item), "{" + I.ToString() + "}");
                            I++;
                            ListChamp.Add(TagNInterne.Return(ElementDeSaisie & item));
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Runs in two phases. First it reads and computes the values under step 0, then it builds
        /// and sends every update under step 1.
        /// </summary>
        private void traitment_TraitmentProc(DesignProgress.Traitment Source, ProgressStats Stats)
        {
            // The ContextDatas slots follow the order of the arguments after "this" in the
            // BeginExecute call in vOk_Click.
            String Requete = (String)((Object[])Source.ContextDatas)[0];
            ListReport ListReport = (ListReport)((Object[])Source.ContextDatas)[1];
            int Mode = (int)((Object[])Source.ContextDatas)[2];
            decimal Valeur = (decimal)((Object[])Source.ContextDatas)[3];
            bool MoinsStock = (bool)((Object[])Source.ContextDatas)[4];
            String Condition = (String)((Object[])Source.ContextDatas)[5];
            List<String> ListChamp = (List<String>)((Object[])Source.ContextDatas)[6];
            String NoPlan = (String)((Object[])Source.ContextDatas)[7];

            // The reader runs Requete and hands the result to reader_DatasTraitment, which leaves
            // its list in ContextReturnData. That list is read right after Execute returns.
            LienSGBDM.SQLReader reader = new SQLReader(Requete);
            reader.DatasTraitment += new SQLReader.DataTraitmentEventHandler(reader_DatasTraitment);
            // The values after Source become Reader.ContextDatas slots 0 to 3 in
            // reader_DatasTraitment.
            reader.Execute(Source, Mode, Valeur, MoinsStock, NoPlan);
            List<DonneeAuto> ListDonneeAuto = (List<DonneeAuto>)reader.ContextReturnData;

            Instructions instructions = new Instructions();

            // The plan's maj is set to -1 before the detail updates and to 2 once they are all
            // sent. If anything fails, the catch block sets it to 1.
            instructions.Add(new InstructionUpdate("entplan", new[] { new Field("maj", -1) }, _No_EntPlan));

            foreach (var DonneeAuto in ListDonneeAuto)
            {
                Source.CancelCheck();

                // One field per grouping value, so the placeholders in Condition are filled with
                // this row's keys.
                Field[] fields = new Field[DonneeAuto.No_Insternes.Count];
                // No_Insternes holds NoPlan plus one value per column from index 4 onward, which
                // is one value per entry in ListChamp. ListChamp[i] relies on these counts
                // matching.
                for (int i = 0; i < DonneeAuto.No_Insternes.Count; i++)
                {
                    fields[i] = new Field(ListChamp[i], DonneeAuto.No_Insternes[i]);
                }

                // A plan with no line yet (a new plan without entry levels still reads one row of
                // empty sums) has nothing to update, as in InfoPlan.CalculPlan.
                InstructionUpdateWithCondition update = new InstructionUpdateWithCondition("detplan", new[] { new Field("qtesai", DonneeAuto.Qte), new Field("pasai", DonneeAuto.PA) }, Condition, fields);
                update.Erreur = false;
                instructions.Add(update);
            }

            // The total is the number of rows plus two. With 10 rows there are 12 instructions,
            // and that count becomes the size of step 1.
            instructions.Add(new InstructionUpdate("entplan", new[] { new Field("maj", 2) }, _No_EntPlan));

            Stats.ChangeToStep(1, instructions.Count);
            RepMessage Answer;
            Instructions NewInstructions = new Instructions();
            try
            {
                // With 12 instructions, a batch of six is sent after the sixth and another after
                // the twelfth, and nothing is left for after the loop. With 8 instructions, one
                // batch of six is sent in the loop and two are sent after it. The first batch
                // always carries the maj -1 update.
                foreach (Instruction instruction in instructions)
                {
                    // Cancellation is checked before each instruction is queued, so work can stop
                    // between batches. Batches already accepted stay sent.
                    Source.CancelCheck();

                    NewInstructions.Add(instruction);

                    // Instructions are sent in groups once more than five have been queued.
                    // Whatever remains is sent after the loop.
                    if (NewInstructions.Count > 5)
                    {
                        // Answer code 250 is the only reply treated as success. Any other code
                        // throws, which sends control to the plan release in the catch block.
                        Answer = SGBDM.SendToReplicateur(Source, RepCommon.Constantes.RepPriorities.High, NewInstructions);
                        if ((int)Answer.AnswerCode != 250)
                            throw new RepException(Answer);
                        Source.Stats.CurrentNbMade += 5;

                        NewInstructions.Clear();
                    }
                }

                if (NewInstructions.Count > 0)
                {
                    Source.CancelCheck();
                    Answer = SGBDM.SendToReplicateur(Source, RepCommon.Constantes.RepPriorities.High, NewInstructions);
                    if ((int)Answer.AnswerCode != 250)
                        throw new RepException(Answer);
                    Source.Stats.CurrentNbMade += NewInstructions.Count;

                    NewInstructions.Clear();
                }

                // Cached plan reads are reset only after every batch has been accepted.
                InfoPlan.ResetLecture();
            }
            catch (Exception ex)
            {
                // Releasing the plan is attempted only when a plan number was given.
                try
                {
                    if (_No_EntPlan != "")
                    {
                        //Libération du plan
                        InstructionUpdate Instruction = new InstructionUpdate("entplan", new[] { new Field("maj", 1) }, _No_EntPlan);

                        Answer = SGBDM.SendToReplicateur(Source, RepCommon.Constantes.RepPriorities.High, Instruction);
                        if ((int)Answer.AnswerCode != 250)
                            throw new RepException(Answer);
                    }
                }
                catch { }

                // Any failure of the release is swallowed by the empty catch, so the error
                // rethrown here always wraps the original exception ex.
                throw new UEG_Exception(ex, 16777312);
            }
        }

        /// <summary>
        /// Holds one grouped result row: the computed quantity and purchase value plus the key
        /// values used to target the matching detplan rows.
        /// </summary>
        private class DonneeAuto
        {
            public int Qte;
            public decimal PA;
            /// <summary>
            /// Filled in the same order as ListChamp, so index i here is the value for field
            /// ListChamp[i] in the update's condition.
            /// </summary>
            public List<String> No_Insternes = new List<string>();
        }

        /// <summary>
        /// Turns every result row into a DonneeAuto and returns the list through
        /// Reader.ContextReturnData. If there are no rows, the list is empty, and the proc then
        /// sends only the two entplan maj updates.
        /// </summary>
        void reader_DatasTraitment(LienSGBDM.SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            // The slots follow the order of the arguments after Source in reader.Execute.
            int Mode = (int)((Object[])Reader.ContextDatas)[0];
            decimal Valeur = (decimal)((Object[])Reader.ContextDatas)[1];
            bool MoinsStock = (bool)((Object[])Reader.ContextDatas)[2];
            string NoPlan = (String)((Object[])Reader.ContextDatas)[3];

            List<DonneeAuto> ListDonneeAuto = new List<DonneeAuto>();

            // Each row has columns 0 and 1 for the reference sums, 2 and 3 for the end stock, and
            // 4 onward for the grouping keys in CalculBorne's order.
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                DonneeAuto DonneeAuto = new DonneeAuto();
                DonneeAuto.Qte = SqlDataResult.DataReader.GetInt32(0);
                DonneeAuto.PA = SqlDataResult.DataReader.GetDecimal(1);

                //Calcul de la valeurs de saisies automatiques
                switch (Mode)
                {
                    case 0:
                        // In mode 0 the values are copied; only the purchase value is rounded to a
                        // whole number.
                        DonneeAuto.PA = Math.Round(DonneeAuto.PA);
                        break;

                    case 1:
                        // Mode 1 raises or lowers by Valeur percent. With Valeur 10 and Qte 37, 37
                        // × 110 / 100 = 40.7, which rounds to 41. Math.Round uses banker's
                        // rounding, so 2.5 becomes 2.
                        DonneeAuto.PA = (int)Math.Round(DonneeAuto.PA * (100 + Valeur) / 100);
                        DonneeAuto.Qte = (int)Math.Round(DonneeAuto.Qte * (100 + Valeur) / 100);
                        break;

                    case 2:
                        // Mode 2 scales to Valeur percent. With Valeur 50 and Qte 37, the result
                        // is 18.5, which rounds to 18. A Valeur of 0 gives zeros.
                        DonneeAuto.PA = Math.Round(DonneeAuto.PA * Valeur / 100, 0);
                        DonneeAuto.Qte = (int)Math.Round(DonneeAuto.Qte * Valeur / 100);
                        break;
                }

                // The end stock from columns 2 and 3 is subtracted after the percentage has been
                // applied. If either result is zero or negative, both are reset to 0 so that
                // quantity and value stay consistent.
                if (MoinsStock)
                {
                    // If mode 1 with Valeur 10 gives Qte 41 and the end stock is 50, then 41 − 50
                    // = −9, so Qte and PA are both set to 0. A value of 300 with a stock value of
                    // 120 leaves 180, provided the quantity stays positive.
                    DonneeAuto.Qte -= SqlDataResult.DataReader.GetInt32(2);
                    DonneeAuto.PA -= SqlDataResult.DataReader.GetDecimal(3);
                    if (DonneeAuto.Qte <= 0 || DonneeAuto.PA <= 0)
                    {
                        DonneeAuto.Qte = 0;
                        DonneeAuto.PA = 0;
                    }
                }

                // No_Insternes follows the same order as ListChamp: the plan number first, then
                // each grouping key from column 4 onward.
                DonneeAuto.No_Insternes.Add(NoPlan);

                for (int i = 4; i < SqlDataResult.DataReader.FieldCount; i++)
                {
                    // Keys are read as strings, because they are passed as condition values for
                    // the quoted placeholders.
                    DonneeAuto.No_Insternes.Add(SqlDataResult.DataReader.GetString(i));
                }

                ListDonneeAuto.Add(DonneeAuto);
            }

            Reader.ContextReturnData = ListDonneeAuto;
        }

        /// <summary>
        /// The dialog closes with OK only on success. On error it stays open.
        /// </summary>
        void traitment_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                // Setting DialogResult before Close lets the caller that opened the dialog see OK
                // only after a successful run.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// frontPlan is created with this.components, so disposing components here also disposes
        /// that filter component.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the initial state that _ControlCheck assumes: vIndentique checked and both number
        /// boxes disabled. vNP100 accepts 0 to 1000 and vNPlusMoins −100 to 100, both with two
        /// decimals, so mode 1 at −100 gives zeros and mode 2 at 1000 multiplies by ten.
        /// vFiltre.ExtractComponent links the filter UI to frontPlan, whose SQLFilter is read in
        /// vOk_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vAnnuler = new MelnoBex.Templates.VButtonTemplate();
            this.vOk = new MelnoBex.Templates.VButtonTemplate();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.vSeparator1 = new MelnoBex.VSeparator();
            this.vCheckMoinsStock = new MelnoBex.VCheckBox();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vNP100 = new MelnoBex.VNumericUpDown();
            this.vNPlusMoins = new MelnoBex.VNumericUpDown();
            this.vP100 = new MelnoBex.VRadioButton();
            this.vPlusmoins = new MelnoBex.VRadioButton();
            this.vIndentique = new MelnoBex.VRadioButton();
            this.vFiltre = new ExtractionWindow.FiltersControl();
            this.frontPlan = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.vLabel1 = new MelnoBex.VLabel();
            this.avTypeReport = new MelnoBex.AvComboBoxEnum();
            this.vTabControl1.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vAnnuler
            // 
            this.vAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vAnnuler.ButtonTemplate = (MelnoBex.Templates.VButtonTemplateType)2;
            this.vAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vAnnuler.IconSize = 32;
            this.vAnnuler.Image = null;
            this.vAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vAnnuler.ImageFromIconPack = "Annuler";
            this.vAnnuler.Location = new System.Drawing.Point(545, 354);
            this.vAnnuler.MultiLineLabel = true;
            this.vAnnuler.Name = "vAnnuler";
            this.vAnnuler.Size = new System.Drawing.Size(75, 23);
            this.vAnnuler.TabIndex = 2;
            this.vAnnuler.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vAnnuler, "Annule la modification des données et revient aux valeurs précédentes");
            this.vAnnuler.UseVisualStyleBackColor = true;
            this.vAnnuler.Click += new System.EventHandler(this.vAnnuler_Click);
            // 
            // vOk
            // 
            this.vOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vOk.ButtonTemplate = 0;
            this.vOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vOk.IconSize = 32;
            this.vOk.Image = null;
            this.vOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vOk.ImageFromIconPack = "Ok";
            this.vOk.Location = new System.Drawing.Point(464, 354);
            this.vOk.MultiLineLabel = true;
            this.vOk.Name = "vOk";
            this.vOk.Size = new System.Drawing.Size(75, 23);
            this.vOk.TabIndex = 1;
            this.vOk.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vOk, "Valide les modifications et ferme la fenêtre");
            this.vOk.UseVisualStyleBackColor = true;
            this.vOk.Click += new System.EventHandler(this.vOk_Click);
            // 
            // vTabControl1
            // 
            this.vTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControl1.Controls.Add(this.vTabPage1);
            this.vTabControl1.Location = new System.Drawing.Point(12, 12);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(608, 336);
            this.vTabControl1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.vSeparator1);
            this.vTabPage1.Controls.Add(this.vCheckMoinsStock);
            this.vTabPage1.Controls.Add(this.vGroupBox1);
            this.vTabPage1.Controls.Add(this.vFiltre);
            this.vTabPage1.Controls.Add(this.vLabel1);
            this.vTabPage1.Controls.Add(this.avTypeReport);
            this.vTabPage1.Location = new System.Drawing.Point(4, 22);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(600, 310);
            this.vTabPage1.TabIndex = 2;
            this.vTabPage1.Text = "Paramètres des saisies automatiques";
            this.vToolTip.SetToolTip(this.vTabPage1, "");
            // 
            // vSeparator1
            // 
            this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator1.Location = new System.Drawing.Point(6, 92);
            this.vSeparator1.Name = "vSeparator1";
            this.vSeparator1.Size = new System.Drawing.Size(585, 10);
            this.vSeparator1.TabIndex = 4;
            this.vSeparator1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vCheckMoinsStock
            // 
            this.vCheckMoinsStock.AutoSize = true;
            this.vCheckMoinsStock.BackColor = System.Drawing.Color.Transparent;
            this.vCheckMoinsStock.ImageFromIconPack = null;
            this.vCheckMoinsStock.Location = new System.Drawing.Point(6, 69);
            this.vCheckMoinsStock.Name = "vCheckMoinsStock";
            this.vCheckMoinsStock.Size = new System.Drawing.Size(297, 17);
            this.vCheckMoinsStock.TabIndex = 3;
            this.vCheckMoinsStock.Text = "Moins les quantités en stock de la collection de référence";
            this.vToolTip.SetToolTip(this.vCheckMoinsStock, "");
            this.vCheckMoinsStock.UseVisualStyleBackColor = true;
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vNP100);
            this.vGroupBox1.Controls.Add(this.vNPlusMoins);
            this.vGroupBox1.Controls.Add(this.vP100);
            this.vGroupBox1.Controls.Add(this.vPlusmoins);
            this.vGroupBox1.Controls.Add(this.vIndentique);
            this.vGroupBox1.Location = new System.Drawing.Point(330, 11);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(267, 75);
            this.vGroupBox1.TabIndex = 2;
            this.vGroupBox1.TabStop = false;
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // vNP100
            // 
            this.vNP100.BackColor = System.Drawing.SystemColors.Window;
            this.vNP100.DecimalPlaces = 2;
            this.vNP100.Enabled = false;
            this.vNP100.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNP100.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.vNP100.Location = new System.Drawing.Point(188, 48);
            this.vNP100.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.vNP100.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.vNP100.Name = "vNP100";
            this.vNP100.SelectionLength = 0;
            this.vNP100.SelectionStart = 0;
            this.vNP100.Size = new System.Drawing.Size(73, 21);
            this.vNP100.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vNP100, "");
            this.vNP100.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.vNP100.ValueDouble = 0D;
            this.vNP100.ValueInt = 0;
            // 
            // vNPlusMoins
            // 
            this.vNPlusMoins.BackColor = System.Drawing.SystemColors.Window;
            this.vNPlusMoins.DecimalPlaces = 2;
            this.vNPlusMoins.Enabled = false;
            this.vNPlusMoins.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNPlusMoins.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.vNPlusMoins.Location = new System.Drawing.Point(188, 23);
            this.vNPlusMoins.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.vNPlusMoins.Minimum = new decimal(new int[] { 100, 0, 0, int.MinValue });
            this.vNPlusMoins.Name = "vNPlusMoins";
            this.vNPlusMoins.SelectionLength = 0;
            this.vNPlusMoins.SelectionStart = 0;
            this.vNPlusMoins.Size = new System.Drawing.Size(73, 21);
            this.vNPlusMoins.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vNPlusMoins, "");
            this.vNPlusMoins.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.vNPlusMoins.ValueDouble = 0D;
            this.vNPlusMoins.ValueInt = 0;
            // 
            // vP100
            // 
            this.vP100.AutoSize = true;
            this.vP100.BackColor = System.Drawing.Color.Transparent;
            this.vP100.Location = new System.Drawing.Point(6, 49);
            this.vP100.Name = "vP100";
            this.vP100.Size = new System.Drawing.Size(170, 17);
            this.vP100.TabIndex = 3;
            this.vP100.Text = "X % des données de référence";
            this.vToolTip.SetToolTip(this.vP100, "");
            this.vP100.UseVisualStyleBackColor = true;
            this.vP100.CheckedChanged += new System.EventHandler(this.vRadioButton3_CheckedChanged);
            // 
            // vPlusmoins
            // 
            this.vPlusmoins.AutoSize = true;
            this.vPlusmoins.BackColor = System.Drawing.Color.Transparent;
            this.vPlusmoins.Location = new System.Drawing.Point(6, 26);
            this.vPlusmoins.Name = "vPlusmoins";
            this.vPlusmoins.Size = new System.Drawing.Size(111, 17);
            this.vPlusmoins.TabIndex = 1;
            this.vPlusmoins.Text = "Plus ou moins X %";
            this.vToolTip.SetToolTip(this.vPlusmoins, "");
            this.vPlusmoins.UseVisualStyleBackColor = true;
            this.vPlusmoins.CheckedChanged += new System.EventHandler(this.vPlusmoins_CheckedChanged);
            // 
            // vIndentique
            // 
            this.vIndentique.AutoSize = true;
            this.vIndentique.BackColor = System.Drawing.Color.Transparent;
            this.vIndentique.Checked = true;
            this.vIndentique.Location = new System.Drawing.Point(6, 3);
            this.vIndentique.Name = "vIndentique";
            this.vIndentique.Size = new System.Drawing.Size(69, 17);
            this.vIndentique.TabIndex = 0;
            this.vIndentique.TabStop = true;
            this.vIndentique.Text = "Identique";
            this.vToolTip.SetToolTip(this.vIndentique, "");
            this.vIndentique.UseVisualStyleBackColor = true;
            this.vIndentique.CheckedChanged += new System.EventHandler(this.vIndentique_CheckedChanged);
            // 
            // vFiltre
            // 
            this.vFiltre.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vFiltre.BackColor = System.Drawing.SystemColors.Control;
            this.vFiltre.ExtractComponent = this.frontPlan;
            this.vFiltre.Location = new System.Drawing.Point(0, 105);
            this.vFiltre.MinimumSize = new System.Drawing.Size(507, 205);
            this.vFiltre.Name = "vFiltre";
            this.vFiltre.QuarantaineDisabled = true;
            this.vFiltre.Size = new System.Drawing.Size(600, 205);
            this.vFiltre.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vFiltre, "");
            // 
            // frontPlan
            // 
            this.frontPlan.IncludeQuarantineDatas = 0;
            this.frontPlan.Name_OwnedFilter = "";
            this.frontPlan.No_OwnedFilter = "";
            this.frontPlan.XMLFilter = "";
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(3, 14);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(113, 13);
            this.vLabel1.TabIndex = 1;
            this.vLabel1.Text = "Données de référence";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // avTypeReport
            // 
            this.avTypeReport.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            this.avTypeReport.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avTypeReport.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avTypeReport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avTypeReport.DropDownWidth = 147;
            this.avTypeReport.Enumeration = "RepCommon.ListReport, RepCommon";
            this.avTypeReport.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avTypeReport.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avTypeReport.FormattingEnabled = true;
            this.avTypeReport.Location = new System.Drawing.Point(137, 11);
            this.avTypeReport.Name = "avTypeReport";
            this.avTypeReport.Size = new System.Drawing.Size(172, 21);
            this.avTypeReport.TabIndex = 0;
            this.vToolTip.SetToolTip(this.avTypeReport, "");
            // 
            // SaisieAuto
            // 
            this.AcceptButton = this.vOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vAnnuler;
            this.ClientSize = new System.Drawing.Size(632, 389);
            this.Controls.Add(this.vTabControl1);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.vAnnuler);
            this.Name = "SaisieAuto";
            this.Text = "Saisie Automatique";
            this.vToolTip.SetToolTip(this, "");
            this.vTabControl1.ResumeLayout(false);
            this.vTabPage1.ResumeLayout(false);
            this.vTabPage1.PerformLayout();
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

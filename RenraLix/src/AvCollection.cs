/*
 * A user control for picking a collection: a search field bound to the collection table, a
 * checkbox meaning "all collections", and previous and next buttons that step through a list
 * loaded from the database. RemplissageTColl or RemplissageTCollNoThread runs a query ordered by
 * start date and fills HListeColl with keys 0 to n-1. The buttons do nothing until that load has
 * set _TableauCollPret. Checking the box saves the current choice and replaces it with "-1" and
 * the label text. Unchecking puts the saved choice back. The checkbox path ends in
 * avRechFileColl_DataValidated, which raises DataChanged only when Choix differs from the last
 * value it reported.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using MelnoBex;
using MelnoBex.Designers;

using LoadResources;
using LienSGBDM;

using GestionBase.ClassWrite;

using RepGestionSQL;
using RepCommon;
using RenraLix;
using ObnoTor;
using Listes;

using TemplateObjet;
using TemplateObjet.API;

using Parametre;

using DesignProgress;

namespace RenraLix
{
    public class AvCollection : VUserControl, IHotModifiableCtrl
    {
        private System.ComponentModel.IContainer components;
        private VCheckBox vCheckBox1;
        private VButton vPrecedent;
        private VButton vSuivant;
        public AvRechFile avRechFileColl;

        protected override void Dispose(bool disposing)
        {
            // Only the container is disposed here; the base Dispose handles the child controls
            // added to Controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// The default layout is the checkbox at x 0 (width 133), the search field at 133 (width
        /// 96), and the buttons at 231 and 252 (width 21 each), for a total of 273. The buttons are
        /// anchored top-right and the field stretches left to right.
        /// </summary>
        private void InitializeComponent()
        {
            this.vCheckBox1 = new MelnoBex.VCheckBox();
            this.vPrecedent = new MelnoBex.VButton();
            this.vSuivant = new MelnoBex.VButton();
            this.avRechFileColl = new AvRechFile();
            this.SuspendLayout();
            // 
            // vCheckBox1
            // 
            this.vCheckBox1.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBox1.ImageFromIconPack = null;
            this.vCheckBox1.Location = new System.Drawing.Point(0, 0);
            this.vCheckBox1.Name = "vCheckBox1";
            this.vCheckBox1.Size = new System.Drawing.Size(133, 21);
            this.vCheckBox1.TabIndex = 0;
            this.vCheckBox1.Text = "Toutes les collections";
            this.vCheckBox1.UseVisualStyleBackColor = false;
            this.vCheckBox1.CheckedChanged += new System.EventHandler(this.vCheckBox1_CheckedChanged);
            // 
            // vPrecedent
            // 
            this.vPrecedent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vPrecedent.IconSize = 32;
            this.vPrecedent.ImageFromIconPack = "sqlpc_slow";
            this.vPrecedent.Location = new System.Drawing.Point(231, 0);
            this.vPrecedent.MultiLineLabel = true;
            this.vPrecedent.Name = "vPrecedent";
            this.vPrecedent.Size = new System.Drawing.Size(21, 21);
            this.vPrecedent.TabIndex = 2;
            this.vPrecedent.TabStop = false;
            this.vPrecedent.Click += new System.EventHandler(this.vPrecedent_Click);
            // 
            // vSuivant
            // 
            this.vSuivant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vSuivant.IconSize = 32;
            this.vSuivant.ImageFromIconPack = "sqlpc_fast";
            this.vSuivant.Location = new System.Drawing.Point(252, 0);
            this.vSuivant.MultiLineLabel = true;
            this.vSuivant.Name = "vSuivant";
            this.vSuivant.Size = new System.Drawing.Size(21, 21);
            this.vSuivant.TabIndex = 3;
            this.vSuivant.TabStop = false;
            this.vSuivant.Click += new System.EventHandler(this.vSuivant_Click);
            // 
            // avRechFileColl
            // 
            this.avRechFileColl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFileColl.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileColl.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileColl.IgnoreRef = "";
            this.avRechFileColl.Location = new System.Drawing.Point(133, 0);
            this.avRechFileColl.Name = "avRechFileColl";
            this.avRechFileColl.Size = new System.Drawing.Size(96, 21);
            this.avRechFileColl.TabIndex = 4;
            this.avRechFileColl.TableToUse = AvRechFile.table.Collection;
            this.avRechFileColl.Titre = "";
            this.avRechFileColl.DataValidated += new System.EventHandler(this.avRechFileColl_DataValidated);
            // 
            // AvCollection
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.avRechFileColl);
            this.Controls.Add(this.vSuivant);
            this.Controls.Add(this.vPrecedent);
            this.Controls.Add(this.vCheckBox1);
            this.Name = "AvCollection";
            this.Size = new System.Drawing.Size(273, 21);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Changement de la sélection
        /// </summary>
        [Category("Rensaren Event")]
        [Browsable(true)]
        [Description("Evénement produit lors du changement de la sélection")]
        public event System.EventHandler DataChanged;

        #region Variables priver

        /// <summary>
        /// Shown as the checkbox label and, while checked, as the search field text; Intitule falls
        /// back to it when given an empty string.
        /// </summary>
        private string _DefaultValue = LoadPack.Translate("Toutes les co&llections");
        /// <summary>
        /// One row of the collection query: the collection number and its label.
        /// </summary>
        public struct ShemaColl { public string No_Collection; public string Nom_Collection; };
        /// <summary>
        /// Keys are row positions 0 to Count-1 in start-date order, so the previous and next
        /// buttons step by adding or subtracting one from a key.
        /// </summary>
        private Dictionary<int, ShemaColl> HListeColl = new Dictionary<int, ShemaColl>();

        /// <summary>
        /// _old_choix is the last Choix reported through DataChanged; _avt_check keeps the choice
        /// made before the box was checked, so unchecking can restore it.
        /// </summary>
        private string _old_choix = "",_avt_check="";
        /// <summary>
        /// Set only after the whole result set has been read; it is public and also exposed
        /// read-only through TableauCollPret.
        /// </summary>
        public bool _TableauCollPret;
        private bool _bHideCheckBox;

        #endregion

        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        public AvCollection()
        {
            InitializeComponent();
            // Marks the control as fixed in width and height for auto-scaling.
            SetStyle(ControlStyles.FixedWidth | ControlStyles.FixedHeight, true);
        }

        #region Prop


        /// <summary>
        /// Retourne si la liste des collections est disponible
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TableauCollPret
        {
            get { return _TableauCollPret; }
        }

        /// <summary>
        /// Retourne ou définit si toutes les collections sont sélectionnées
        /// </summary>
        [Category("Base"), Browsable(true), Description("Retourne ou définit si toutes les collections sont sélectionnées"), DefaultValue(false)]
        public bool Checked
        { get { return vCheckBox1.Checked; } set { vCheckBox1.Checked = value; } }

        /// <summary>
        /// Retourne ou définit si le checkbox de sélection de toutes les collections doit être caché
        /// </summary>
        [Category("Base"), Browsable(true), Description("Retourne ou définit si le checkbox de sélection de toutes les collections doit être caché"), DefaultValue(false)]
        public bool HideCheckBox
        {
            get { return _bHideCheckBox; }
            set
            {
                _bHideCheckBox = value;
                // A hidden checkbox lets the field start at x 0; otherwise the field starts after
                // the checkbox width. UpdateUI follows because a hidden checkbox keeps the field
                // enabled even when it is checked.
                if (_bHideCheckBox)
                {
                    vCheckBox1.Hide();
                    ResizeFromCheckBox(0);
                }
                else
                {
                    vCheckBox1.Show();
                    ResizeFromCheckBox(vCheckBox1.Width);
                }
                UpdateUI();
            }
        }

        /// <summary>
        /// Retourne ou définit l'intitulé du checkbox
        /// </summary>
        [Category("Base"), Browsable(true), Description("Retourne ou définit l'intitulé du checkbox"), DefaultValue("Toutes les collections")]
        public string Intitule
        {
            get { return vCheckBox1.Text; }
            set
            {
                if (value == "")
                    _DefaultValue = LoadPack.Translate("Toutes les co&llections");
                else
                _DefaultValue = value;
                vCheckBox1.Text = _DefaultValue;
                // While checked, the field displays the label, so it is refreshed in the same
                // format that vCheckBox1_CheckedChanged uses.
                if (vCheckBox1.Checked)
                    avRechFileColl.Text = FormatString.FiltreEtCommercial(_DefaultValue);  
            }
        }

        /// <summary>
        /// Retourne ou définit la longueur de l'intitulé du checkbox (en px)
        /// </summary>
        [Category("Base"), Browsable(true), Description("Retourne ou définit la longueur de l'intitulé du checkbox (en px)"), DefaultValue(124)]
        public int LongueurIntitule
        {
            get { return vCheckBox1.Width; }
            set
            {
                vCheckBox1.Width = value;
                // The controls are laid out again because the search field begins where the
                // checkbox ends.
                ResizeFromCheckBox(value);
            }
        }

        /// <summary>
        /// Retourne ou définit le noCollection du champ texte
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Choix
        {
            get { return avRechFileColl.Choix; }
            set { avRechFileColl.Choix = value; }
        }


        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Libelle
        {
            // While the box is checked, this returns the "all collections" label rather than a
            // collection name.
            get { return avRechFileColl.Text; }
        }


        #endregion

        #region Private 

        /// <summary>
        /// Redimentionne les controls du User control
        /// </summary>
        /// <param name="larg"></param>
        private void ResizeFromCheckBox(int larg)
        {
            // The hidden-checkbox layout puts the buttons flush right and lets the field fill the
            // rest, less 2 px. For example, at width 273 the next button sits at 252, the previous
            // button at 231, and the field is 229 wide.
            if (larg == 0)
            {
                int x =this.Width;
                x-=vSuivant.Width;
                vSuivant.Location = new Point(x, vSuivant.Location.Y);
                x -= vPrecedent.Width;
                vPrecedent.Location = new Point(x, vPrecedent.Location.Y);
                x -= 2;
                avRechFileColl.Location=new Point(0,avRechFileColl.Location.Y);
                avRechFileColl.Width = x;

            }
            else
            {

                // The minimum width keeps at least 10 px for the field. For example, with larg 133
                // and 21 px buttons, mindW is 187 and w is 86, so the field is 96 wide at x 133
                // and ends at 229, 2 px before the previous button at 231.
                int mindW = 10 + larg + vPrecedent.Width + vSuivant.Width + 2;
                int w = this.Width - mindW;
                this.MinimumSize = new Size(mindW, this.MinimumSize.Height);

                vCheckBox1.Width = larg;

                int x = this.Width;
                x -= vSuivant.Width;
                vSuivant.Location = new Point(x, vSuivant.Location.Y);
                x -= vPrecedent.Width;
                vPrecedent.Location = new Point(x, vPrecedent.Location.Y);
                x -= 2;
                avRechFileColl.Location = new Point(larg, avRechFileColl.Location.Y);
                avRechFileColl.Width = w + 10;
            }
        }

        /// <summary>
        /// Met à jour les controls de l'interface
        /// </summary>
        private void UpdateUI()
        {

            try
            {
                this.SuspendLayout();
                // The field and buttons are disabled only when the checkbox is both visible and
                // checked.
                bool b =  (_bHideCheckBox || (!vCheckBox1.Checked));
                avRechFileColl.Enabled =b;
                vPrecedent.Enabled = b;
                vSuivant.Enabled = b;
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        #endregion

        #region Evenement interne
        /// <summary>
        /// Remplissage des collection dans un thread
        /// </summary>
        public void RemplissageTColl(Form windows)
        {
            // The load is handed to a Traitment started with BeginExecute on the given form; its
            // procedure runs the same load as RemplissageTCollNoThread, using that Traitment.
            Traitment t = new Traitment();
            t.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                RemplissageTCollNoThread(Source);
            };
            t.BeginExecute(windows);
        }

        public void RemplissageTCollNoThread(Traitment InitTraitment)
        {
            SQLDirectReader DirectReader;
            DirectReader = InitTraitmentRemplissage();
            // ThrowErrors is switched on for the caller's Traitment before the reader executes
            // under it, and it stays on for that object afterwards.
            InitTraitment.ThrowErrors = true;
            DirectReader.Execute(InitTraitment);
        }

        //Initialise le traitement de remplissage de la table
        private SQLDirectReader InitTraitmentRemplissage()
        {
            // The ORDER BY date_debut sets the key order in HListeColl, and therefore the order
            // the buttons step through. A new reader and handler are created for each load.
            SQLDirectReader DirectReader = new SQLDirectReader(SGBDM.ListeConnexions, LoadPack.Translate("Récupération de la liste des collections"), "SELECT no_collection, libelle FROM collection ORDER BY date_debut");
            DirectReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(RemplissageTColl_DatasTraitment);
            return DirectReader;
        }

        //Traitement des résultat de la requête de remplissage de la table
        private void RemplissageTColl_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            int k = 0;
            #region Traitement
            // The list is cleared first, so a reload replaces the collections and does not add to
            // them.
            HListeColl.Clear();
            while (SqlDataResult.DataReader.Read())
            {
                // Checked on every row, so a cancelled Traitment can stop the read between rows.
                Reader.CancelCheck();

                ShemaColl SC;
                SC = new ShemaColl();
                // The column indexes follow the SELECT order: 0 is no_collection and 1 is libelle.
                SC.No_Collection = SqlDataResult.DataReader.GetString(0);
                SC.Nom_Collection = SqlDataResult.DataReader.GetString(1);
                // k is the row index, so keys stay contiguous from 0, which the key arithmetic in
                // the button handlers depends on.
                HListeColl.Add(k, SC);
                k++;
            }
            // Not reached if the read throws, so the buttons stay inactive after a failed first
            // load.
            _TableauCollPret = true;
            #endregion
        }

        #endregion

        private void vCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();

            // In design mode, only the enabled state of the controls is updated.
            if (!Params.DesignMode)
            {
                if (vCheckBox1.Checked)
                {
                    // "-1" stands for all collections; the real choice is saved so it can be
                    // restored when the box is unchecked.
                    _avt_check = avRechFileColl.Choix;
                    avRechFileColl.Choix = "-1";
                    avRechFileColl.Text = FormatString.FiltreEtCommercial(_DefaultValue);
                }
                else
                {
                    // The text is cleared before the saved choice is restored, and the text is
                    // then selected.
                    avRechFileColl.InitText("");
                    avRechFileColl.Choix = _avt_check;
                    avRechFileColl.SelectAll();
                }
                // Called directly so that checking or unchecking raises DataChanged whenever Choix
                // actually moved.
                avRechFileColl_DataValidated(avRechFileColl, EventArgs.Empty);
            }
        }

        private void vPrecedent_Click(object sender, EventArgs e)
        {
            if (_TableauCollPret)
            {
                if (HListeColl.Count == 0)
                    return;

                // j stays 0 when the current choice is not in the list, so an unknown choice is
                // treated like the first entry.
                int j = 0;
                foreach (KeyValuePair<int, ShemaColl> kvp in HListeColl)
                {
                    if (kvp.Value.No_Collection == avRechFileColl.Choix)
                    {
                        j = kvp.Key;
                        break;
                    }
                }
                // Steps back with wrap-around. With 5 entries, key 3 goes to 2 and key 0 (or no
                // match) goes to 4.
                if (j == 0)
                {
                    j = HListeColl.Count - 1;
                }
                else
                {
                    j--;
                }
                avRechFileColl.Choix=HListeColl[j].No_Collection;
            }
        }

        private void vSuivant_Click(object sender, EventArgs e)
        {

            if (_TableauCollPret)
            {
                if (HListeColl.Count == 0)
                    return;
                int j = 0;
                foreach (KeyValuePair<int, ShemaColl> kvp in HListeColl)
                {
                    if (kvp.Value.No_Collection == avRechFileColl.Choix)
                    {
                        j = kvp.Key;
                        break;
                    }
                }
                // Steps forward with wrap-around. With 5 entries, key 4 goes to 0, key 2 to 3, and
                // no match (j 0) goes to 1.
                if (j == HListeColl.Count - 1)
                {
                    j = 0;
                }
                else
                {
                    j++;
                }
             avRechFileColl.Choix = HListeColl[j].No_Collection;
            }
        }


        public void SelectToCorrect()
        {
            avRechFileColl.SelectToCorrect();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The keys are intercepted only while the box is unchecked. Home and End return true
            // even on an empty list, so the key is still consumed. PageUp moves to the next entry
            // and PageDown to the previous one.
            if (!vCheckBox1.Checked)
                switch (keyData)
                {
                    case Keys.Home:
                        if (HListeColl.Count > 0)
                            avRechFileColl.Choix = HListeColl[0].No_Collection;
                        return true;
                    case Keys.End:
                        if (HListeColl.Count > 0)
                            avRechFileColl.Choix = HListeColl[HListeColl.Count - 1].No_Collection;
                        return true;
                    case Keys.PageUp:
                        vSuivant.PerformClick();
                        return true;
                    case Keys.PageDown:
                        vPrecedent.PerformClick();
                        return true;
                }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void avRechFileColl_DataValidated(object sender, EventArgs e)
        {
            // If a DataChanged handler throws, _old_choix is not updated, so the next validation
            // reports the same change again.
            if (_old_choix != avRechFileColl.Choix)
            {
                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
                avRechFileColl.SelectAll();
                _old_choix = avRechFileColl.Choix;
            }
        }

        /// <summary>
        /// Raises DataChanged unconditionally, without comparing with or updating _old_choix.
        /// </summary>
        public void OnDataChanged()
        {
            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }
    }
}

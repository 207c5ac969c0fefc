/*
 * Edits a quantity-grid record: the user picks a size group, the matching size grids and their
 * size labels load from the database in the background, and one editable row shows a quantity per
 * size. Creation or modification builds the TGrille_Qte record and a working copy of its quantity
 * lines. DataLoaded fills the fields and calls _Init, whose completion feeds the grid picker and
 * rebuilds the list through _Construction. Cell edits update the working lines, and Implementation
 * copies them into the record. _Lecture keeps the group and grid change events from rebuilding
 * until data is ready.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using GestionBase;
using GestionBase.ClassWrite;
using RepGestionSQL;

using LienSGBDM;
using LienSGBDM.UIs;

using Listes;

using ObnoTor;
using RenraLix;
using MelnoBex;
using TemplateRecord;
using LoadResources;
using DesignProgress;
using TemplateObjet;

namespace BaseSetup
{
    public class ParamGestionQtesModif : RecordTClassWrite
    {
        /// <summary>
        /// Keyed by grid number; each entry holds the grid label and its size labels. _Init
        /// replaces it as a whole, and _Construction reads it by avGT1.Choix.
        /// </summary>
        Dictionary<string, AvGT.TDonneeGT> _DicListTailles = new Dictionary<string, AvGT.TDonneeGT>();
        TGrille_Qte _TGrille_Qte;
        /// <summary>
        /// Working quantity lines, one per size Ordre. ValideEdit edits them in place and
        /// Implementation copies them into the record.
        /// </summary>
        TListe_Grille_Qtes _Liste_Grille_Qtes;
        /// <summary>
        /// Fixed at NombreMaxTaille columns; column i shows the size whose Ordre is i + 1, so every
        /// Ordre must lie between 1 and NombreMaxTaille.
        /// </summary>
        BColumnHeader[] _BColumnHeader;
        /// <summary>
        /// Set true on creation and after a successful _Init. While false, the group and grid
        /// change handlers do nothing.
        /// </summary>
        bool _Lecture;

        private IContainer components;
        private VGroupBox vGroupBoxGT;
        private VLabel vLabelLibelle;
        private SchemaTextBox vTextBoxLibelle;
		private VLabel vLabelGroupeGT;
		private AvRechFile avRechercheGroupeGT;
        private VLabel vLabelGT;
        private ListeAvecBouton listeAvecBouton1;
        private AvGT avGT1;

        public ParamGestionQtesModif()
        {
            InitializeComponent();

            // Quantity cells are typed through this numeric control; ValideEdit finds it from the
            // column's TypeSaisie.
            listeAvecBouton1.ControlSaisies.Add(new RenraLix.AvRControlNumerique());

            // All columns are created hidden here; _Construction only renames, shows or hides them
            // for the chosen grid.
            _BColumnHeader = new BColumnHeader[Parametre.CurrentUser.Params.Comportement.NombreMaxTaille];
			for (int i = 0; i < Parametre.CurrentUser.Params.Comportement.NombreMaxTaille; i++)
			{
				BColumnHeader Col = new BColumnHeader();
				Col.Text = "";
                Col.Width = Parametre.CurrentUser.Params.Comportement.TailleDefaut;
				Col.SauvWidth = Parametre.CurrentUser.Params.Comportement.TailleDefaut;
				Col.FormatChamp = ColumnCasing.Upper;
				Col.ColonneEdit = true;
				Col.TypeSaisie = 0; // SBox : la zone de saisie de la liste (ControlSaisies[0])

                Col.Cacher();

				_BColumnHeader[i] = Col;
            }

            listeAvecBouton1.Columns.AddRange(_BColumnHeader);
            // _Construction runs whenever the list is regenerated, for example through
            // GeneListeNonThread.
            listeAvecBouton1.ThreadStart = _Construction;
        }

        protected override RepCommon.Constantes.RepPriorities GetOpPriority()
        {
            return RepCommon.Constantes.RepPriorities.Urgent;
        }

        /// <summary>
        /// Builds the list's single row. It maps the chosen grid's sizes onto columns, then fills
        /// the cells from the working lines.
        /// </summary>
        void _Construction(ref BListViewItem IndexDeSelection, BListViewItemCollection ItemsTrie)
        {
            listeAvecBouton1.BeginUpdate();
            try
            {
                Dictionary<int, TLibTaille> DicTailles = new Dictionary<int, TLibTaille>();
                // avGT1.Choix must be a key of _DicListTailles or the indexer throws. Two sizes
                // with the same Ordre make Add throw.
                foreach (TLibTaille tLibTaille in _DicListTailles[avGT1.Choix].LibTailles)
                {
                    DicTailles.Add(tLibTaille.Ordre - 1, tLibTaille);
                }

                // Example: a grid with S, M, L at Ordre 1 to 3 and NombreMaxTaille 10 shows
                // columns 0 to 2 titled S, M, L; columns 3 to 9 are blanked, hidden and made
                // read-only.
                for (int i = 0; i < _BColumnHeader.Length;i++)
                {
                    if (DicTailles.ContainsKey(i))
                    {
                        TLibTaille tLibTaille = DicTailles[i];

                        BColumnHeader c = listeAvecBouton1.Columns[tLibTaille.Ordre - 1];
                        c.Text = tLibTaille.Libelle.ToUpper();
                        // The size in Tag gives ValideEdit the Ordre for new lines and marks the
                        // column as a real size.
                        c.Tag = tLibTaille;
                        if (tLibTaille.Libelle != "")
                        {
                            c.Montrer();
                            c.ColonneEdit = true;
                        }
                        else
                        {
                            c.Cacher();
                            c.ColonneEdit = false;
                        }
                    }
                    else
                    {
                        listeAvecBouton1.Columns[i].Text = "";
                        listeAvecBouton1.Columns[i].Cacher();
                        listeAvecBouton1.Columns[i].ColonneEdit = false;
                    }
                }

                // Zero-filled so sizes with no stored quantity display 0.
                BListViewItem l = new BListViewItem(listeAvecBouton1.Columns.Count);
                for (int j = 0; j < listeAvecBouton1.Columns.Count; j++)
                {
                    l.data[j].donnee = 0;
                }

                // With no lines yet, one zero line per size of the current grid is added to the
                // working list, so each shown cell is backed by a line.
                if (_Liste_Grille_Qtes.Count == 0)
                {
                    for (int j = 0; j < _DicListTailles[avGT1.Choix].LibTailles.Count; j++)
                    {
                        TLibTaille Tmp = _DicListTailles[avGT1.Choix].LibTailles[j];
                        TListe_Grille_Qte TmpTListe_Grille_Qte = new TListe_Grille_Qte();
                        TmpTListe_Grille_Qte.Ordre = Tmp.Ordre;
                        TmpTListe_Grille_Qte.Qt_Liv = 0;
                        _Liste_Grille_Qtes.Add(TmpTListe_Grille_Qte);
                    }
                }
                // A line with Ordre 2 and Qt_Liv 5 shows 5 in cell 1. The line is kept as the
                // cell's Tag so edits reach it directly.
                foreach (TListe_Grille_Qte TMP in _Liste_Grille_Qtes)
                {
                    l.data[TMP.Ordre - 1].donnee = TMP.Qt_Liv;
                    l.data[TMP.Ordre - 1].Tag = TMP;
                }
                ItemsTrie.Add(l);
                // The one row built is also the selected row.
                IndexDeSelection = l;
            }
            finally
            {
                listeAvecBouton1.EndUpdate();
            }
        }

       protected override string GetSQLTableName()
       {
            return "grille_qte";
       }

        protected override string GetTitleOnCreate()
        {
            return LoadPack.Translate("Création d'une gestion de quantités");
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Modification d'une gestion de quantités");
        }

        protected override void OnOpeningCreation()
        {
            base.OnOpeningCreation();           
        }

        /// <summary>
        /// A new record has nothing to load, so _Lecture is true at once and the first group choice
        /// triggers _Init. The clone keeps edits apart from the record until Implementation.
        /// </summary>
        protected override TClassWrite CreationTClassWrite()
        {
            _Lecture = true;
            _TGrille_Qte = new TGrille_Qte();
            _Liste_Grille_Qtes = (TListe_Grille_Qtes)_TGrille_Qte.Liste_Grille_Qtes.Clone();
            return _TGrille_Qte;
        }

        protected override TClassWrite ModificationTClassWrite(SQLDirectReader LoadingTraitment)
        {
            // Loads the record named by _Reference, then clones its lines for editing.
            _TGrille_Qte = TGrille_Qte.CreateGrille_Qte(_Reference as string, LoadingTraitment);
            _Liste_Grille_Qtes = (TListe_Grille_Qtes)_TGrille_Qte.Liste_Grille_Qtes.Clone();
            return _TGrille_Qte;
        }

        protected override void DataLoaded(object LoadedData)
        {
            TGrille_Qte Tmp = (TGrille_Qte)LoadedData;
            vTextBoxLibelle.Text = Tmp.Libelle;
            avRechercheGroupeGT.Choix = Tmp.No_Groupe_Taille;
            // Takes the loaded record's own line list rather than a copy.
            _Liste_Grille_Qtes = Tmp.Liste_Grille_Qtes;
            // The group is locked after loading because the stored quantities belong to its grids.
            avRechercheGroupeGT.Enabled = false;
            _Init();
        }

		/// <summary>
		/// Only an empty label blocks saving; the hot spot marks the label field.
		/// </summary>
		protected override bool CheckData()
		{
			bool _return = true;

            if (vTextBoxLibelle.Text == "")
            {
                new VCtrlHotSpot(vTextBoxLibelle, 150994945);
                _return = false;
            }

            return _return;
        }

        /// <summary>
        /// Clears the record's lines and refills them from the working list, then links each line
        /// to the record through No_Interne.
        /// </summary>
        protected override void Implementation(TClassWrite TModule)
        {
            TGrille_Qte TGrille_Qte = (TGrille_Qte)TModule;

            TGrille_Qte.No_Groupe_Taille = avRechercheGroupeGT.Choix;
            TGrille_Qte.Libelle = vTextBoxLibelle.Text;

            TGrille_Qte.Liste_Grille_Qtes.Clear();
            TGrille_Qte.Liste_Grille_Qtes.Implementation(_Liste_Grille_Qtes);
            foreach (TListe_Grille_Qte TListe_Grille_Qte in TGrille_Qte.Liste_Grille_Qtes)
            {
                TListe_Grille_Qte.No_Grille_Qte = TGrille_Qte.No_Interne;
            }
        }

        protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
        {
            return Delete.Grille_QTE(reference, Quarantaine);
        }

        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The list, the grid picker and its label start disabled until _Init
		/// finds grids for the group.
		/// </summary>
		private void InitializeComponent()
        {
            this.vGroupBoxGT = new MelnoBex.VGroupBox();
            this.listeAvecBouton1 = new Listes.ListeAvecBouton();
            this.avGT1 = new RenraLix.AvGT();
            this.vLabelGT = new MelnoBex.VLabel();
            this.avRechercheGroupeGT = new RenraLix.AvRechFile();
            this.vLabelGroupeGT = new MelnoBex.VLabel();
            this.vLabelLibelle = new MelnoBex.VLabel();
            this.vTextBoxLibelle = new LienSGBDM.UIs.SchemaTextBox();
            this.vGroupBoxGT.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupBoxGT
            // 
            this.vGroupBoxGT.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxGT.Controls.Add(this.listeAvecBouton1);
            this.vGroupBoxGT.Controls.Add(this.avGT1);
            this.vGroupBoxGT.Controls.Add(this.vLabelGT);
            this.vGroupBoxGT.Controls.Add(this.avRechercheGroupeGT);
            this.vGroupBoxGT.Controls.Add(this.vLabelGroupeGT);
            this.vGroupBoxGT.Controls.Add(this.vLabelLibelle);
            this.vGroupBoxGT.Controls.Add(this.vTextBoxLibelle);
            this.vGroupBoxGT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupBoxGT.Location = new System.Drawing.Point(0, 0);
            this.vGroupBoxGT.Name = "vGroupBoxGT";
            this.vGroupBoxGT.Size = new System.Drawing.Size(505, 291);
            this.vGroupBoxGT.TabIndex = 0;
            this.vGroupBoxGT.TabStop = false;
            this.vGroupBoxGT.Text = "Groupe de tailles";
            // 
            // listeAvecBouton1
            // 
            this.listeAvecBouton1.ActiveLecture = false;
            this.listeAvecBouton1.AllowDrop = true;
            this.listeAvecBouton1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listeAvecBouton1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((byte)(220)), ((byte)(232)), ((byte)(255)));
            this.listeAvecBouton1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.listeAvecBouton1.BCreer = null;
            this.listeAvecBouton1.BModifier = null;
            this.listeAvecBouton1.BSelect = null;
            this.listeAvecBouton1.BSupprimer = null;
            this.listeAvecBouton1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.listeAvecBouton1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.listeAvecBouton1.ColorGrille = System.Drawing.Color.LightGray;
            this.listeAvecBouton1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((byte)(233)), ((byte)(242)), ((byte)(250)));
            this.listeAvecBouton1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.listeAvecBouton1.ColorSelectFond = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(219)), ((byte)(248)));
            this.listeAvecBouton1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.listeAvecBouton1.Enabled = false;
            this.listeAvecBouton1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.listeAvecBouton1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.listeAvecBouton1.Location = new System.Drawing.Point(6, 112);
            this.listeAvecBouton1.Name = "listeAvecBouton1";
            this.listeAvecBouton1.Quarantaine = false;
            this.listeAvecBouton1.SaisieBox = true;
            this.listeAvecBouton1.SelectNiveauTree = 0;
            this.listeAvecBouton1.Size = new System.Drawing.Size(493, 173);
            this.listeAvecBouton1.TabIndex = 6;
            this.listeAvecBouton1.TailleHeader = 6;
            this.listeAvecBouton1.Tailleligne = 4;
            this.listeAvecBouton1.Text = "listeAvecBouton1";
            this.listeAvecBouton1.TreeColumn = null;
            this.listeAvecBouton1.TypeFormSaisie = "";
            this.listeAvecBouton1.ValideEdit += new Listes.BListView.PEdit(this.listeAvecBouton1_ValideEdit);
            // 
            // avGT1
            // 
            this.avGT1.BackColor = System.Drawing.SystemColors.Control;
            this.avGT1.Enabled = false;
            this.avGT1.Location = new System.Drawing.Point(97, 75);
            this.avGT1.Name = "avGT1";
            this.avGT1.Size = new System.Drawing.Size(279, 21);
            this.avGT1.TabIndex = 5;
            this.avGT1.DataChanged += new System.EventHandler(this.avGT1_DataChanged);
            // 
            // vLabelGT
            // 
            this.vLabelGT.AutoSize = true;
            this.vLabelGT.BackColor = System.Drawing.Color.Transparent;
            this.vLabelGT.Enabled = false;
            this.vLabelGT.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelGT.Location = new System.Drawing.Point(6, 79);
            this.vLabelGT.Name = "vLabelGT";
            this.vLabelGT.Size = new System.Drawing.Size(79, 13);
            this.vLabelGT.TabIndex = 4;
            this.vLabelGT.Text = "Grilles de &tailles";
            // 
            // avRechercheGroupeGT
            // 
            this.avRechercheGroupeGT.BackColor = System.Drawing.SystemColors.Control;
            this.avRechercheGroupeGT.FormSize = new System.Drawing.Size(0, 0);
            this.avRechercheGroupeGT.IgnoreRef = "";
            this.avRechercheGroupeGT.Location = new System.Drawing.Point(190, 39);
            this.avRechercheGroupeGT.Name = "avRechercheGroupeGT";
            this.avRechercheGroupeGT.Size = new System.Drawing.Size(186, 21);
            this.avRechercheGroupeGT.TabIndex = 3;
            this.avRechercheGroupeGT.TableToUse = RenraLix.AvRechFile.table.GroupeTaille;
            this.avRechercheGroupeGT.Titre = "";
            this.avRechercheGroupeGT.DataValidated += new System.EventHandler(this.avRechercheGroupeGT_DataValidated);
            // 
            // vLabelGroupeGT
            // 
            this.vLabelGroupeGT.AutoSize = true;
            this.vLabelGroupeGT.BackColor = System.Drawing.Color.Transparent;
            this.vLabelGroupeGT.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelGroupeGT.Location = new System.Drawing.Point(187, 22);
            this.vLabelGroupeGT.Name = "vLabelGroupeGT";
            this.vLabelGroupeGT.Size = new System.Drawing.Size(130, 13);
            this.vLabelGroupeGT.TabIndex = 2;
            this.vLabelGroupeGT.Text = "&Groupe de grilles de tailles";
            this.vLabelGroupeGT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabelGroupeGT, "Désignation de la grille de tailles");
            // 
            // vLabelLibelle
            // 
            this.vLabelLibelle.AutoSize = true;
            this.vLabelLibelle.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLibelle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLibelle.Location = new System.Drawing.Point(3, 22);
            this.vLabelLibelle.Name = "vLabelLibelle";
            this.vLabelLibelle.Size = new System.Drawing.Size(37, 13);
            this.vLabelLibelle.TabIndex = 0;
            this.vLabelLibelle.Text = "&Libellé";
            this.vLabelLibelle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabelLibelle, "Désignation de la grille de tailles");
            // 
            // vTextBoxLibelle
            // 
            this.vTextBoxLibelle.Champs = "libelle";
            this.vTextBoxLibelle.FileSchema = TableSchema;
            this.vTextBoxLibelle.ForceColor = false;
            this.vTextBoxLibelle.Location = new System.Drawing.Point(6, 40);
            this.vTextBoxLibelle.Name = "vTextBoxLibelle";
            this.vTextBoxLibelle.Size = new System.Drawing.Size(172, 20);
            this.vTextBoxLibelle.TabIndex = 1;
            // 
            // ParamGestionQtesModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vGroupBoxGT);
            this.Name = "ParamGestionQtesModif";
            this.ParentResizable = true;
            this.Size = new System.Drawing.Size(505, 291);
            this.vGroupBoxGT.ResumeLayout(false);
            this.vGroupBoxGT.PerformLayout();
            this.ResumeLayout(false);

		}

        /// <summary>
        /// Reloads grids for a newly validated group only once _Lecture is set.
        /// </summary>
        private void avRechercheGroupeGT_DataValidated(object sender, EventArgs e)
        {
            if (_Lecture)
            {
                _Init();
            }
        }

        /// <summary>
        /// These fields are shared between _Init and its background delegates; no_grille_qte is
        /// read from _Reference before the work starts.
        /// </summary>
        string no_grille_qte;
        StringBuilder getGrilles;
        Dictionary<string, AvGT.TDonneeGT> liste_grilles;
        /// <summary>
        /// Runs two queries in a background Traitment: first the stored quantities if needed, then
        /// the group's grids. On completion it publishes the grids and enables or disables the
        /// controls.
        /// </summary>
        private void _Init()
        {
            no_grille_qte = Convert.ToString(_Reference);
            getGrilles = new StringBuilder();
            getGrilles.Append("SELECT gt.no_grille_taille, gt.libelle, lt.no_libtaille, lt.libelle, lt.ordre ");
            getGrilles.Append("FROM grille_taille AS gt LEFT JOIN libtaille AS lt ON (gt.no_grille_taille = lt.no_grille_taille) ");
            // Single quotes are doubled to embed the group number as an SQL literal; a null choice
            // gives an empty literal. The condition on lt.ordre drops grids with no size labels,
            // and the sort keeps each grid's rows together in Ordre.
            getGrilles.AppendFormat("WHERE gt.no_groupe_taille = '{0}' AND lt.ordre IS NOT NULL ORDER BY gt.libelle, gt.no_grille_taille, lt.ordre", (avRechercheGroupeGT.Choix ?? "").Replace("'", "''"));
            liste_grilles = new Dictionary<string, AvGT.TDonneeGT>();
            
            Traitment trfiche = new Traitment();
            trfiche.TraitmentProc += new Traitment.TraitmentEventHandler(
                delegate(Traitment Source, ProgressStats Stats)
                {
                    // Stored quantities are fetched only for an existing record whose working list
                    // is still empty. For a new record, a null _Reference converts to "".
                    if (no_grille_qte != "" && _Liste_Grille_Qtes.Count == 0)
                    {
                        StringBuilder build = new StringBuilder();
                        build.Append("SELECT l.ordre, l.qt_liv ");
                        build.Append("FROM grille_qte AS gq LEFT JOIN liste_grille_qte AS l ON (gq.no_grille_qte = l.no_grille_qte) ");
                        build.AppendFormat("WHERE gq.no_grille_qte = '{0}' ORDER BY l.ordre", (this.no_grille_qte ?? "").Replace("'", "''"));
                        SQLDirectReader LoadingTraitment = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, build.ToString());
                        LoadingTraitment.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(
                            delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                            {
                                TListe_Grille_Qtes TListe_Grille_Qtes = new TListe_Grille_Qtes();
                                while (SqlDataResult.DataReader.Read())
                                {
                                    Reader.CancelCheck();
                                    // The LEFT JOIN returns a row with a null ordre when the
                                    // record has no lines; that row is skipped.
                                    if (SqlDataResult.DataReader.IsDBNull(0))
                                    {
                                        continue;
                                    }
                                    TListe_Grille_Qte TListe_Grille_Qte = new TListe_Grille_Qte();
                                    TListe_Grille_Qte.Ordre = SqlDataResult.DataReader.GetInt32(0);
                                    TListe_Grille_Qte.Qt_Liv = SqlDataResult.DataReader.GetInt32(1);
                                    TListe_Grille_Qtes.Add(TListe_Grille_Qte);
                                }
                                // The loaded lines replace the working list as a whole.
                                _Liste_Grille_Qtes = TListe_Grille_Qtes;
                            }
                        );
                        LoadingTraitment.Execute(Source);
                    }
                    
                    SQLDirectReader TraitmentData = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, getGrilles.ToString());
                    TraitmentData.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(
                        delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                        {
                            string key = "";
                            while (SqlDataResult.DataReader.Read())
                            {
                                Reader.CancelCheck();
                                // A new grid number starts a new entry. This relies on the ORDER
                                // BY grouping each grid's rows; if a grid came back
                                // non-consecutively, Add would throw on the repeated key.
                                if (SqlDataResult.DataReader.GetString(0) != key)
                                {
                                    key = SqlDataResult.DataReader.GetString(0);
                                    liste_grilles.Add(key, new AvGT.TDonneeGT(SqlDataResult.DataReader.GetString(1)));
                                }
                                // Arguments are size label, Ordre, size number and grid number,
                                // taken from columns 3, 4, 2 and 0.
                                TLibTaille lbTaille = new TLibTaille(SqlDataResult.DataReader.GetString(3), SqlDataResult.DataReader.GetInt32(4), SqlDataResult.DataReader.GetString(2), SqlDataResult.DataReader.GetString(0));
                                liste_grilles[key].LibTailles.Add(lbTaille);
                            }
                        }
                    );
                    TraitmentData.Execute(Source);
                });
            trfiche.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(
                delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
                {
                    // On error, the grids and controls are left as they were.
                    if (Error == null)
                    {
                        _DicListTailles = liste_grilles;

                        // A group with no grids is flagged on the group field, and the grid
                        // controls stay disabled.
                        if (_DicListTailles.Count == 0)
                        {
                            new VCtrlHotSpot(avRechercheGroupeGT, 150994990);
                            vLabelGT.Enabled = false;
                            avGT1.Enabled = false;
                            listeAvecBouton1.Enabled = false;
                            return;
                        }

                        vLabelGT.Enabled = true;
                        avGT1.Enabled = true;
                        listeAvecBouton1.Enabled = true;
                        // The picker is filled first, then the row is built. _Lecture is set last,
                        // so later group or grid changes trigger rebuilds.
                        avGT1.InitListeGT(_DicListTailles, avRechercheGroupeGT.Choix);
                        listeAvecBouton1.GeneListeNonThread();
                        _Lecture = true;
                    }
                }
            );
            trfiche.BeginExecute(WindowsManager.Manager.MainWindow);
        }

        /// <summary>
        /// Changing the grid rebuilds the row with that grid's columns; the working lines stay
        /// matched to cells by Ordre.
        /// </summary>
        private void avGT1_DataChanged(object sender, EventArgs e)
        {
            if (_Lecture)
            {
                listeAvecBouton1.GeneListeNonThread();
            }                
        }

        /// <summary>
        /// Applies a validated cell edit to the working lines. It acts only when the column's entry
        /// control validates and the column carries a size.
        /// </summary>
        private void listeAvecBouton1_ValideEdit(object sender, EventArgsEdit e)
        {
            BColumnHeader BColumnHeader = listeAvecBouton1.Columns[e.Colonne];
            Listes.ControlSaisie controlSaisie = listeAvecBouton1.ControlSaisies[(int)BColumnHeader.TypeSaisie];
            if (controlSaisie.OnValidating() && BColumnHeader.Tag != null)
            {
                // A cell with no line yet gets a new one with the column's Ordre, which is also
                // added to the working list.
                if (listeAvecBouton1.Items[e.Ligne].data[e.Colonne].Tag == null)
                {
                    TListe_Grille_Qte TListe_Grille_Qte = new TListe_Grille_Qte();
                    TListe_Grille_Qte.Ordre = ((TLibTaille)BColumnHeader.Tag).Ordre;
                    listeAvecBouton1.Items[e.Ligne].data[e.Colonne].Tag = TListe_Grille_Qte;
                    _Liste_Grille_Qtes.Add(TListe_Grille_Qte);
                }
                                
                ((TListe_Grille_Qte)listeAvecBouton1.Items[e.Ligne].data[e.Colonne].Tag).Qt_Liv = Convert.ToInt32(controlSaisie.Donnee);
            }
        }
    }
}

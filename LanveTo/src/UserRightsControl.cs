/*
 * Shows the application's rights as a checkbox tree grouped by category and lets the user edit the
 * rights of one profile. Rights come in through LoadUserRights, which reads the profile and its
 * non-quarantined groups from the database inside a treatment and passes them to bf, or through
 * SetUserRights. Both paths end in SetUserRightsDirectCpy, which stores the current, group and
 * licensed rights and regenerates the list. Regeneration runs FillList to build the tree, then
 * posts RefreshRights to the form to set each checkbox's look and state. Checkbox edits update
 * _CurrentRights, and UserRightsString and UserRights read them back through PrepareData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using LienSGBDM;
using TemplateObjet;
using PlugIns;
using Listes;
using System.Threading;
using RepGestionSQL;
using DesignProgress;
using MelnoBex;
using MelnoBex.Templates;
using LoadResources;
using JaldaNex;

namespace LanveTo
{
	/// <summary>
	/// Description résumée de UserRightsControl.
	/// </summary>
	public class UserRightsControl : VUserControl
	{              
		#region Propriétés
		/// <summary>
		/// The getter serializes PrepareData's result, not _CurrentRights directly. The setter
		/// replaces only the current rights and regenerates the list, leaving the group and
		/// licensed rights as they were.
		/// </summary>
		public string UserRightsString
		{
			get 
			{
				JaldaNex.Rights rs = PrepareData();
				return rs.SaveToString();
			}
			set 
			{
				_CurrentRights = JaldaNex.Rights.FromString(value, false);
				bListViewRights.GeneListe();
			}
		}

		public JaldaNex.Rights UserRights
		{
			// Both directions go through the string form, so each get returns a newly parsed
			// object and changing it has no effect on the control.
			get { return JaldaNex.Rights.FromString(UserRightsString, false);}
			set { UserRightsString = value.SaveToString(); }
		}

		TokenKind _RestrictToToken = TokenKind.Central;
        /// <summary>
        /// Outside design mode, setting this recomputes the licensed rights from the current
        /// licence and regenerates the list. Without a replicator, every right counts as
        /// unlicensed. SetUserRightsDirectCpy writes the field directly and does not use this
        /// setter.
        /// </summary>
        public TokenKind RestrictToToken
		{
			get { return _RestrictToToken; }
			set 
			{
                _RestrictToToken = value;
                if (!Parametre.Params.DesignMode)
                {
                    if (LienSGBDM.SGBDM.Replicateur != null)
                        _TokenRights = JaldaNex.OriginalToken.GetMasterRights(LienSGBDM.SGBDM.Replicateur.CurrentLicence, _RestrictToToken);
                    else _TokenRights = new JaldaNex.Rights(false);
                    bListViewRights.GeneListe();
                }
			}
        }
        /// <summary>
        /// _CurrentRights holds the rights being edited. _TokenRights holds the rights the licence
        /// allows for the token kind; a right missing from it is shown unchecked and saved as
        /// false.
        /// </summary>
        Rights _CurrentRights = new JaldaNex.Rights(false);
        Rights _TokenRights = new Rights(false);

        #endregion

        /// <summary>
        /// Rights of each group the profile belongs to, keyed by group number. Their union is shown
        /// as inherited but is never merged into _CurrentRights.
        /// </summary>
        private Dictionary<string, Rights> _GroupsRights = new Dictionary<string, Rights>();

        /// <summary>
        /// This counter stays above zero while the control changes check states itself, so
        /// bListViewRights_CheckBoxChange ignores those events. It is a counter so that nested
        /// increments from FillList, RefreshRights and the handler unwind correctly.
        /// </summary>
        private int _AntiReentrance;

        private System.ComponentModel.IContainer components;
        private MelnoBex.Templates.VExplainations vExplainations2;
        private Listes.ListeAvecBouton bListViewRights;
        private Listes.BColumnHeader bColumnHeader1;
        private Listes.BStyle bStyle1;
        private Listes.BStyle bStyle2;
        private Listes.BStyle bStyle3;
        private MelnoBex.VLabel vLabel10;
        private MelnoBex.VPictureBox vPictureBox1;
        private MelnoBex.VButton vButton1;
        private Listes.BStyle bStyle4;


        public UserRightsControl()
		{
			// Cet appel est requis par le Concepteur Windows Form.
			InitializeComponent();

			// GeneListe fills the list by calling FillList through this delegate.
			bListViewRights.ThreadStart = new ListeAvecBouton.ListDelegateOrder(FillList);
		}
        private class MiniTreeItem : IComparer<MiniTreeItem>
        {
            public string Title = "";
            public string Category = "";
            public JaldaNex.CSTRights Right;

            /// <summary>
            /// Sorting by category and then by title puts rights of the same category next to each
            /// other. FillList relies on that order to create a category node only when the path
            /// changes from the previous item.
            /// </summary>
            public int Compare(MiniTreeItem x, MiniTreeItem y)
            {
                int res = x.Category.CompareTo(y.Category);
                if (res == 0)
                    res = x.Title.CompareTo(y.Title);
                return res;
            }
        }
        /// <summary>
        /// Builds the tree in Collect: one node per category path segment, with one leaf per
        /// displayable right under its deepest segment.
        /// </summary>
        private void FillList(ref BListViewItem Selected, BListViewItemCollection Collect)
        {
            _AntiReentrance++;
            try
            {
                String other = LoadResources.LoadPack.Translate("Droits divers");

                List<MiniTreeItem> sortedItems = new List<MiniTreeItem>();

                // We select the enum members in JaldaNex.CSTRights.
                foreach (JaldaNex.CSTRights value in System.Enum.GetValues(typeof(JaldaNex.CSTRights)))
                {
                    PlugIns.Plugin plugin = null;
                    bool havePlugin = PlugIns.PluginManager.DefaultManager.HavePluginNameAttribute(value);
                    if (havePlugin)
                        plugin = PlugIns.PluginManager.DefaultManager.GetPluginByPluginNameAttribute(value);

                    // A right bound to a plugin is listed only if that plugin is found and accepts
                    // the current licence. Rights with no plugin attribute are always considered.
                    if (havePlugin == false || (plugin != null && plugin.ControlLicence(LienSGBDM.SGBDM.Replicateur.CurrentLicence)))
                    {
                        // we retrieve the right description
                        string libelle = EnumDescription.ReturnDescription(value);

                        // Rights with no description are not shown; PrepareData saves them as
                        // granted.
                        if(libelle != "")
                        {
                            string categorie = EnumDescription.ReturnCategory(value);
                            if (categorie == "") categorie = other; // no category found, we use "other"

                            MiniTreeItem mti = new MiniTreeItem();
                            mti.Title = libelle;
                            mti.Right = value;
                            mti.Category = categorie;
                            sortedItems.Add(mti);
                        }
                    }
                }
                sortedItems.Sort(new MiniTreeItem());

                // These arrays hold the category path and its nodes for the previous item, up to
                // four levels. For example, "A\B" followed by "A\C": level 0 "A" matches and is
                // reused, level 1 differs so a new "C" node is added under "A", and levels 2 and 3
                // are cleared.
                string[] parents = new string[4];
                BListViewItem[] branches = { null, null, null, null };

                foreach (MiniTreeItem mti in sortedItems)
                {
                    // The split is limited to 4 parts, so a deeper path keeps its extra
                    // backslashes in the fourth segment and the indexes stay within the arrays.
                    string[] splitted = mti.Category.Split(new char[] { '\\' }, 4);
                    for (int i = 0; i < splitted.Length; i++)
                    {
                        // parents starts out null, so the first item always creates its whole
                        // path.
                        if (splitted[i] != parents[i]) // a new category: we reset all following parents
                        {
                            for (int j = i + 1; j < 4; j++)
                            {
                                parents[j] = "";
                                branches[j] = null;
                            }
                            // Category nodes carry the enum's default value, which converts to 0.
                            // RefreshRights and the checkbox handler skip any item whose value is
                            // not positive.
                            branches[i] = new BListViewItem(
                                new BListViewModule(splitted[i]),
                                new BListViewModule(default(JaldaNex.CSTRights))
                            );
                            if(i == 0) 
                                Collect.AddTree(branches[i], null as BListViewItem);
                            else Collect.AddTree(branches[i], branches[i-1]);

                            parents[i] = splitted[i];
                        }
                    }

                    BListViewItem newItem = new BListViewItem(new BListViewModule(mti.Title), new BListViewModule(mti.Right));
                    // ajouter un sous-élément
                    Collect.AddTree(newItem, branches[splitted.Length - 1]);
                }

                // BeginInvoke runs RefreshRights on the form's thread after FillList returns. If
                // the control has no form, no check state or appearance is applied.
                Form fc = FindForm();
                if (fc != null)
                    fc.BeginInvoke(new RefreshRightsDelegate(RefreshRights), Collect);

            }
            finally
            {
                _AntiReentrance--;
            }
        }

        int Sorter(PlugIns.PluginEntry Entry1, PlugIns.PluginEntry Entry2)
		{
			return Entry1.ToString().CompareTo(Entry2.ToString());
		}

        private delegate void RefreshRightsDelegate(Listes.BListViewItemCollection Collect);


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur de composants

		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            Listes.ORecherche oRecherche1 = new Listes.ORecherche();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserRightsControl));
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.bListViewRights = new Listes.ListeAvecBouton();
            this.bStyle1 = new Listes.BStyle();
            this.bStyle2 = new Listes.BStyle();
            this.bStyle3 = new Listes.BStyle();
            this.bStyle4 = new Listes.BStyle();
            this.vExplainations2 = new MelnoBex.Templates.VExplainations();
            this.vLabel10 = new MelnoBex.VLabel();
            this.vPictureBox1 = new MelnoBex.VPictureBox();
            this.vButton1 = new MelnoBex.VButton();
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.CheckBox = true;
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ListView = this.bListViewRights;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.Text = "Droits de l\'application";
            this.bColumnHeader1.Width = 400;
            // 
            // bListViewRights
            // 
            this.bListViewRights.AllowDrop = true;
            this.bListViewRights.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bListViewRights.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bListViewRights.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListViewRights.BCreer = null;
            this.bListViewRights.BModifier = null;
            this.bListViewRights.BSelect = null;
            this.bListViewRights.BSupprimer = null;
            oRecherche1.ColonneRecherche = this.bColumnHeader1;
            oRecherche1.OrdreCroissant = true;
            this.bListViewRights.ColonnesRecherche.Add(oRecherche1);
            this.bListViewRights.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListViewRights.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListViewRights.ColorGrille = System.Drawing.Color.LightGray;
            this.bListViewRights.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bListViewRights.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListViewRights.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bListViewRights.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListViewRights.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader1});
            this.bListViewRights.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListViewRights.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListViewRights.HeaderCliquable = false;
            this.bListViewRights.Location = new System.Drawing.Point(0, 36);
            this.bListViewRights.Name = "bListViewRights";
            this.bListViewRights.SelectNiveauTree = 0;
            this.bListViewRights.Size = new System.Drawing.Size(655, 393);
            this.bListViewRights.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyle1,
            this.bStyle2,
            this.bStyle3,
            this.bStyle4});
            this.bListViewRights.TabIndex = 0;
            this.bListViewRights.TailleHeader = 20;
            this.bListViewRights.Tailleligne = 18;
            this.bListViewRights.TailleSupHeader = 20;
            this.bListViewRights.Text = "bListView1";
            this.bListViewRights.TreeColumn = this.bColumnHeader1;
            this.bListViewRights.TypeFormSaisie = "";
            this.bListViewRights.TreeCheckStateChange += new Listes.BListView.TreeCheckStateChangeEventHandler(this.bListViewRights_CheckBoxChange);
            // 
            // bStyle1
            // 
            this.bStyle1.BackColor = System.Drawing.Color.White;
            this.bStyle1.CadreColor = System.Drawing.Color.Black;
            this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle1.IconPackImg = null;
            this.bStyle1.IconSize = 16;
            this.bStyle1.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle1.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle1.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle2
            // 
            this.bStyle2.BackColor = System.Drawing.Color.White;
            this.bStyle2.CadreColor = System.Drawing.Color.Black;
            this.bStyle2.EcritureStyleDefaut = false;
            this.bStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle2.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.bStyle2.IconPackImg = null;
            this.bStyle2.IconSize = 16;
            this.bStyle2.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle2.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle2.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle3
            // 
            this.bStyle3.BackColor = System.Drawing.Color.White;
            this.bStyle3.CadreColor = System.Drawing.Color.Black;
            this.bStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle3.IconPackImg = "Coche16";
            this.bStyle3.IconSize = 16;
            this.bStyle3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bStyle3.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle3.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle3.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle4
            // 
            this.bStyle4.BackColor = System.Drawing.Color.White;
            this.bStyle4.CadreColor = System.Drawing.Color.Black;
            this.bStyle4.EcritureStyleDefaut = false;
            this.bStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle4.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.bStyle4.IconPackImg = "Coche16";
            this.bStyle4.IconSize = 16;
            this.bStyle4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bStyle4.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle4.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle4.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // vExplainations2
            // 
            this.vExplainations2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.vExplainations2.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations2.ColorFix = true;
            this.vExplainations2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations2.Image = null;
            this.vExplainations2.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations2.Location = new System.Drawing.Point(3, 0);
            this.vExplainations2.Name = "vExplainations2";
            this.vExplainations2.Size = new System.Drawing.Size(649, 33);
            this.vExplainations2.TabIndex = 1;
            this.vExplainations2.Text = resources.GetString("vExplainations2.Text");
            this.vExplainations2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vLabel10
            // 
            this.vLabel10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vLabel10.AutoSize = true;
            this.vLabel10.BackColor = System.Drawing.Color.Transparent;
            this.vLabel10.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel10.Location = new System.Drawing.Point(21, 438);
            this.vLabel10.Name = "vLabel10";
            this.vLabel10.Size = new System.Drawing.Size(280, 13);
            this.vLabel10.TabIndex = 5;
            this.vLabel10.Text = "= Droits hérités des groupes auxquels ce profil est membre";
            // 
            // vPictureBox1
            // 
            this.vPictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vPictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.vPictureBox1.ImageFromIconPack = "Coche16";
            this.vPictureBox1.Location = new System.Drawing.Point(0, 435);
            this.vPictureBox1.Name = "vPictureBox1";
            this.vPictureBox1.Size = new System.Drawing.Size(18, 16);
            this.vPictureBox1.TabIndex = 6;
            this.vPictureBox1.TabStop = false;
            // 
            // vButton1
            // 
            this.vButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButton1.IconSize = 32;
            this.vButton1.ImageFromIconPack = null;
            this.vButton1.Location = new System.Drawing.Point(436, 431);
            this.vButton1.MultiLineLabel = true;
            this.vButton1.Name = "vButton1";
            this.vButton1.Size = new System.Drawing.Size(219, 23);
            this.vButton1.TabIndex = 7;
            this.vButton1.Text = "Copier les droits depuis un autre profil";
            this.vButton1.UseVisualStyleBackColor = true;
            this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
            // 
            // UserRightsControl
            // 
            this.Controls.Add(this.vButton1);
            this.Controls.Add(this.vPictureBox1);
            this.Controls.Add(this.vLabel10);
            this.Controls.Add(this.bListViewRights);
            this.Controls.Add(this.vExplainations2);
            this.Name = "UserRightsControl";
            this.Size = new System.Drawing.Size(655, 454);
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion


		/// <summary>
		/// Load rights of an employee
		/// </summary>
		public void LoadUserRights(string NoProfil)
		{
			// Create the treatment object that loads the rights
			Traitment tr = new Traitment(LoadPack.Translate("Chargement des droits"));
			// The body runs as a treatment and places its results in ContextData; bf applies them
			// when the treatment completes.
			tr.TraitmentProc += new Traitment.TraitmentEventHandler((Traitment Source, ProgressStats Stats) => 
			{
				JaldaNex.Rights userRights = null;
				Dictionary<string, JaldaNex.Rights> groups = new Dictionary<string, Rights>();
				TokenKind tokenKind = TokenKind.Central;
				// Single quotes are doubled so the profile number can sit inside an SQL string
				// literal. A null profile is searched as an empty string.
				string escapedProfil = (NoProfil ?? "").Replace("'", "''");

				// query the DB to get the user rights
				SQLDirectReader sqldr = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, "SELECT type_prog, rights FROM profil WHERE no_profil = '" + escapedProfil + "'");
				sqldr.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler((SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult) => 
				{
					// If several rows match, the last row read sets both the token kind and the
					// rights.
					while(SqlDataResult.DataReader.Read())
					{
						Reader.CancelCheck();

						tokenKind = (JaldaNex.TokenKind)SqlDataResult.DataReader.GetInt32(0);
						userRights = JaldaNex.Rights.FromString(SqlDataResult.DataReader.GetString(1), false);
					}
				});
				sqldr.Execute(Source);

				// If no profile row was found, the exception reaches bf as an error, and the
				// control keeps its previous state.
				if(userRights == null) throw new Exception(LoadPack.StringFormat("Utilisateur «{0}» non trouvé", NoProfil));
				
				// query the DB to get the user group dependencies
				SQLDirectReader sqldr2 = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, "SELECT gp.no_groupe_profils, gp.rights FROM groupe_profils_composition gpc LEFT JOIN groupe_profils AS gp ON (gp.no_groupe_profils = gpc.no_groupe_profils) WHERE gp.quarantaine = 0 AND gpc.no_profil = '" + escapedProfil + "'");
				sqldr2.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler((SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult) => 
				{
					while(SqlDataResult.DataReader.Read())
					{
						Reader.CancelCheck();
						
						// Only groups with quarantaine = 0 are read. A group number returned twice
						// would make Add throw.
						groups.Add(SqlDataResult.DataReader.GetString(0), JaldaNex.Rights.FromString(SqlDataResult.DataReader.GetString(1), false));
					}
				});
				sqldr2.Execute(Source);

				// bf reads this array by position: 0 is the user rights, 1 is the groups, 2 is the
				// token kind.
				Source.ContextData = new object[]{userRights, groups, tokenKind};
			});
			tr.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(bf);
			tr.Execute();
		}

        /// <summary>
        /// Set the control to a given Rights object, and a set of equally given group rights
        /// </summary>
        public void SetUserRights(JaldaNex.Rights Rights, JaldaNex.TokenKind TokenRestrict, Dictionary<string, JaldaNex.Rights> GroupRights)
        {
            // Every Rights object is copied through its string form, so later edits in the control
            // never change the caller's objects. GroupRights may be null, which counts as no
            // groups; Rights must not be null.
            Dictionary<string, JaldaNex.Rights> copyDico = new Dictionary<string, Rights>();
            if(GroupRights != null)
                foreach(KeyValuePair<string, JaldaNex.Rights> kv in GroupRights)
                    copyDico.Add(kv.Key, JaldaNex.Rights.FromString(kv.Value.SaveToString(), false));
            SetUserRightsDirectCpy(JaldaNex.Rights.FromString(Rights.SaveToString(), false), TokenRestrict, copyDico);
        }
        /// <summary>
        /// Keeps the given objects as they are, without copying; bf passes freshly loaded ones.
        /// </summary>
        private void SetUserRightsDirectCpy(JaldaNex.Rights Rights, JaldaNex.TokenKind TokenRestrict, Dictionary<string, JaldaNex.Rights> GroupRights)
        {
            _GroupsRights = GroupRights;
            _RestrictToToken = TokenRestrict;
            _TokenRights = JaldaNex.OriginalToken.GetMasterRights(LienSGBDM.SGBDM.Replicateur.CurrentLicence, _RestrictToToken);
            _CurrentRights = Rights; 
            // The inherited-rights legend is shown only when the profile belongs to at least one
            // group.
            if(_GroupsRights.Count == 0)
            {
                vLabel10.Visible = false;
                vPictureBox1.Visible = false;
            }
            else
            {
                vLabel10.Visible = true;
                vPictureBox1.Visible = true;
            }
            bListViewRights.GeneListe();
        }

        private JaldaNex.Rights PrepareData()
        {
            JaldaNex.Rights returner = new JaldaNex.Rights(false);
            // For each enum value: hidden rights are always true, unlicensed rights are always
            // false, and every other right takes its value from _CurrentRights. For example, a
            // right that was checked earlier but has become unlicensed is saved as false.
            foreach(JaldaNex.CSTRights value in System.Enum.GetValues(typeof(JaldaNex.CSTRights)))
                if(EnumDescription.ReturnDescription(value) == "") // we cannot display this right, we take it whatsoever is is in the "granted" rights
                    returner[value] = true;
                else if(!_TokenRights.ContainsAll(value)) // the right is not licensed, we keep it false
                    returner[value] = false;
                else returner[value] = _CurrentRights[value]; // well, a normal right, either it's present or not add it as it is
            return returner;
        }

        /// <summary>
        /// refresh can be checkbox according to the _TokenRights and _CurrentRights content
        /// </summary>
        private void RefreshCheckBox(BListViewItem Item)
        {
            // The check state follows the data, not the user's click. Unlicensed rights show
            // unchecked even if _CurrentRights holds them.
            if (!_TokenRights.ContainsAll((JaldaNex.CSTRights)Item.data[1].donnee))
                Item.data[0].Check = System.Windows.Forms.CheckState.Unchecked;
            else
            {
                if (_CurrentRights[(JaldaNex.CSTRights)Item.data[1].donnee])
                    Item.data[0].Check = System.Windows.Forms.CheckState.Checked;
                else Item.data[0].Check = System.Windows.Forms.CheckState.Unchecked;
            }
        }

		private void RefreshRights(BListViewItemCollection Collect)
		{
			_AntiReentrance++;
			try
			{
				// we first generate an union of all rights coming from the groups we belong to
				Rights groupRights = new Rights(false);
				
				// LogicalOr builds the union of all group rights. A right held by any group is
				// shown as inherited.
				foreach(Rights rt in _GroupsRights.Values)
					groupRights.LogicalOr(rt);

                List<BListViewItem> completedItem = new List<BListViewItem>();
				// enable or disable check boxes, and provide correct formatting
				bool supAdm = LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil == "16384";
				foreach(BListViewItem it in Collect)
				{
					// Category nodes are skipped, because their value converts to 0.
					if(it.data[1].donnee != null && Convert.ToInt32(it.data[1].donnee) > 0)
					{
						// we disable the check boxes that are not licensed
						CSTRights itRights = (CSTRights)it.data[1].donnee;
						// A right is editable when it is licensed and the current user either
						// passes the check above or holds both Admin_ChangeOtherRigths and that
						// right. Editable rights get appearance 0, or 4 if inherited. Locked
						// rights get 3, or 5 if inherited; the checkbox handler treats 3 and 5 as
						// locked.
						if(_TokenRights[itRights] && (supAdm || (LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(CSTRights.Admin_ChangeOtherRigths) && LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(itRights))))
						{
							if(groupRights.ContainsAll(itRights))
								it.data[0].Apparence = 4; // checked box and grey
							else it.data[0].Apparence = 0; // check box and normal
						}
						else
						{
							if(groupRights.ContainsAll(itRights))
								it.data[0].Apparence = 5; // checked box and grey
							else it.data[0].Apparence = 3;
						}
						RefreshCheckBox(it);
					}
                    if (it.Niveau > 0)
                        completedItem.Add(it);
				}
                foreach (BListViewItem comp in completedItem)
                    comp.CloseTree();
			}
			finally
			{
				_AntiReentrance--;
			}
		}

        /// <summary>
        /// The copy window is owned by this control's form. Its result is applied in
        /// cpWin_ApresParentReactive.
        /// </summary>
        private void vButton1_Click(object sender, EventArgs e)
        {
            BaseSetup.Profils.CopyRights cpWin = new BaseSetup.Profils.CopyRights();
            cpWin.ApresParentReactive += new EventHandler(cpWin_ApresParentReactive);
            cpWin.ShowOwned(FindForm());
        }
        private void cpWin_ApresParentReactive(object sender, EventArgs e)
        {
            BaseSetup.Profils.CopyRights cpWin = (BaseSetup.Profils.CopyRights)sender;
            // An empty string means nothing was loaded. The copy only adds rights and never
            // removes any, using the same permission filter as RefreshRights. For example, if the
            // source has rights X and Y but only X is licensed, only X gets checked.
            if (cpWin.LoadedRights != "")
            {
                bool supAdm = LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil == "16384";
                JaldaNex.Rights newRight = JaldaNex.Rights.FromString(cpWin.LoadedRights, false);
                foreach (JaldaNex.CSTRights enRights in System.Enum.GetValues(typeof(JaldaNex.CSTRights)))
                {
                    if (newRight[enRights] && _TokenRights[enRights])
                    {
                        if (!supAdm)
                        {
                            if (!LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(CSTRights.Admin_ChangeOtherRigths))
                                continue;
                            if (!LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(enRights))
                                continue;
                        }
                        _CurrentRights[enRights] = true;
                    }
                }
                bListViewRights.GeneListe();
            }
        }

		/// <summary>
		/// Stores the user's checkbox toggles in _CurrentRights. Changes made while _AntiReentrance
		/// is above zero come from the control itself and are ignored.
		/// </summary>
		private void bListViewRights_CheckBoxChange(Listes.BListView sender, Listes.BListView.TreeCheckStateChangeEventArgs e)
		{
			if(_AntiReentrance == 0)
			{
				if(e.ItemChanged != null)
				{
					BListViewModule toCheck = e.ItemChanged.data[0];
					// A click on a locked item is undone by reapplying the state from
					// _CurrentRights. The counter keeps that change from re-entering this handler.
					if((toCheck.Apparence == 3 || toCheck.Apparence == 5))
					{
						_AntiReentrance++;
						try
						{
							RefreshCheckBox(e.ItemChanged);
						}
						finally
						{
							_AntiReentrance--;
						}
					}
					else if(e.ItemChanged.data[1].donnee != null && Convert.ToInt32(e.ItemChanged.data[1].donnee) > 0)
					{
						if(toCheck.Check == CheckState.Checked)
							_CurrentRights[(JaldaNex.CSTRights)e.ItemChanged.data[1].donnee] = true;
						else _CurrentRights[(JaldaNex.CSTRights)e.ItemChanged.data[1].donnee] = false;
					}
				}
			}
		}

        /// <summary>
        /// On success, applies the profile rights, groups and token kind that the treatment stored.
        /// On error, the control is left unchanged and ExceptionHandled is not set.
        /// </summary>
        private void bf(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                Rights rt = (Rights)((object[])Source.ContextDatas)[0];
                Dictionary<string, JaldaNex.Rights> dico = (Dictionary<string, JaldaNex.Rights>)((object[])Source.ContextDatas)[1];
                TokenKind tok = (TokenKind)((object[])Source.ContextDatas)[2];
                SetUserRightsDirectCpy(rt, tok, dico);                
                bListViewRights.GeneListe();
            }
        }
	}
}

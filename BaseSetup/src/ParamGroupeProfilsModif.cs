/*
 * Provides the edit form for one profile group: its name, its member profiles and its rights.
 * Either CreationTClassWrite builds an empty group or ModificationTClassWrite loads one by
 * reference, and both leave it in _Groupe. DataLoaded dereferences _Groupe, so it needs the load
 * step to have run first. Members are edited on a clone held in _Membres and bound to the list
 * control. Before each list generation, CalculWhere turns that clone into a filter on no_profil.
 * On save, CheckData requires a non-blank name, and Implementation copies the name, rights and
 * member clone into the group record.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using GestionBase;
using GestionBase.ClassWrite;
using GestionBase.ClassWrite.Profils;
using RepCommon;
using RepCommon.Constantes;
using RepGestionSQL;
using RepGestionBase;
using RepGestionBase.Replication;
using MelnoBex;
using ObnoTor;
using ObnoTor.FormFlottante;
using Listes ;
using LoadResources ;
using JaldaNex;

using LienSGBDM ;
using LienSGBDM.UIs ;

namespace BaseSetup
{
	/// <summary>
	/// Saisie des groupes de profils
	/// </summary>
	public class ParamGroupeProfilsModif : TemplateRecord.RecordTClassWrite
	{
		#region Variables privées
		/// <summary>
		/// Group being created or edited, set by CreationTClassWrite or ModificationTClassWrite;
		/// DataLoaded reads it without a null check.
		/// </summary>
		GestionBase.ClassWrite.Profils.TGroupe_Profils _Groupe;
        private System.ComponentModel.IContainer components;
        private Listes.BColumnHeader bColumnHeader1;
        private Listes.BStyle bStyle1;
        private Listes.BStyle bStyle2;
        private MelnoBex.VTabPage vTabPage3;
        private MelnoBex.VTabPage tabPage1;
        private ObnoTor.FormFlottante.ConteneurTabForm vContainer;
        private MelnoBex.VGroupBox vGroupBox1;
        private MelnoBex.VLabel vLabel1;
        private LienSGBDM.UIs.SchemaTextBox schemaTextBoxGroupName;
        private LanveTo.AvAddList avAddListMembres;
        private LanveTo.UserRightsControl userRightsControl1;
        private Browse.BrowseColumnHeader browseColumnHeader1;
        /// <summary>
        /// Working copy of the members. Creation and loading replace it with a clone, and
        /// Implementation writes it into the group being saved.
        /// </summary>
        GestionBase.ClassWrite.Profils.TGroupeProfilsMembres _Membres = new TGroupeProfilsMembres();
        /// <summary>
        /// Last WHERE clause given to the browse. It starts empty, so the first computed clause
        /// always differs from it and is applied.
        /// </summary>
        string _cacheRef = "";
		#endregion

        #region Constructeur
        /// <summary>
        /// The designer code sets these same two values on AvRechFilePlus; here they are set on
        /// Browse.
        /// </summary>
        public ParamGroupeProfilsModif()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

            // Member rows come from the profil table and are keyed by no_profil, the same field
            // CalculWhere filters on.
            avAddListMembres.Browse.SqlAddTable = "profil";
            avAddListMembres.Browse.SqlChampDeReference = "no_profil";

		}
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Builds two tabs: "Généralités" holds the name box bound to the groupname field and the
        /// member list, and "Droits" holds the rights control. The schema table matches
        /// GetSQLTableName.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParamGroupeProfilsModif));
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.bStyle1 = new Listes.BStyle();
            this.bStyle2 = new Listes.BStyle();
            this.vTabPage3 = new MelnoBex.VTabPage();
            this.tabPage1 = new MelnoBex.VTabPage();
            this.schemaTextBoxGroupName = new LienSGBDM.UIs.SchemaTextBox();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.avAddListMembres = new LanveTo.AvAddList();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vContainer = new ObnoTor.FormFlottante.ConteneurTabForm();
            this.userRightsControl1 = new LanveTo.UserRightsControl();
            this.vTabPage3.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.vGroupBox1.SuspendLayout();
            this.vContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableSchema
            // 
            this.TableSchema.Table = "groupe_profils";
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.CheckBox = true;
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.Width = 400;
            // 
            // bStyle1
            // 
            this.bStyle1.BackColor = System.Drawing.Color.White;
            this.bStyle1.CadreColor = System.Drawing.Color.Black;
            this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle1.IconPackImg = null;
            this.bStyle1.IconSize = 32;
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
            this.bStyle2.IconSize = 32;
            this.bStyle2.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle2.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle2.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // vTabPage3
            // 
            this.vTabPage3.Controls.Add(this.userRightsControl1);
            this.vTabPage3.Location = new System.Drawing.Point(4, 23);
            this.vTabPage3.Name = "vTabPage3";
            this.vTabPage3.Size = new System.Drawing.Size(647, 427);
            this.vTabPage3.TabIndex = 3;
            this.vTabPage3.Text = "Droits";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.schemaTextBoxGroupName);
            this.tabPage1.Controls.Add(this.vGroupBox1);
            this.tabPage1.Controls.Add(this.vLabel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(647, 427);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Généralités";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // schemaTextBoxGroupName
            // 
            this.schemaTextBoxGroupName.Champs = "groupname";
            this.schemaTextBoxGroupName.ForceColor = false;
            this.schemaTextBoxGroupName.Location = new System.Drawing.Point(14, 27);
            this.schemaTextBoxGroupName.Name = "schemaTextBoxGroupName";
            this.schemaTextBoxGroupName.Size = new System.Drawing.Size(192, 20);
            this.schemaTextBoxGroupName.TabIndex = 2;
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.avAddListMembres);
            this.vGroupBox1.Location = new System.Drawing.Point(14, 67);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(616, 343);
            this.vGroupBox1.TabIndex = 1;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Membres du groupe";
            // 
            // avAddListMembres
            // 
            this.avAddListMembres.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // avAddListMembres.AvRechFilePlus
            // 
            this.avAddListMembres.AvRechFilePlus.BackColor = System.Drawing.SystemColors.Control;
            this.avAddListMembres.AvRechFilePlus.FormSize = new System.Drawing.Size(0, 0);
            this.avAddListMembres.AvRechFilePlus.IgnoreRef = "";
            this.avAddListMembres.AvRechFilePlus.Location = new System.Drawing.Point(0, 0);
            this.avAddListMembres.AvRechFilePlus.Name = "avRechFilePlus1";
            this.avAddListMembres.AvRechFilePlus.PreActiveRechereche = false;
            this.avAddListMembres.AvRechFilePlus.Size = new System.Drawing.Size(220, 21);
            this.avAddListMembres.AvRechFilePlus.SqlAddTable = "profil";
            this.avAddListMembres.AvRechFilePlus.SqlChampDeReference = "no_profil";
            this.avAddListMembres.AvRechFilePlus.TabIndex = 4;
            this.avAddListMembres.AvRechFilePlus.TableToUse = RenraLix.AvRechFile.table.PROFIL;
            this.avAddListMembres.AvRechFilePlus.Titre = "";
            this.avAddListMembres.BackColor = System.Drawing.SystemColors.Control;
            // 
            // avAddListMembres.Browse
            // 
            this.avAddListMembres.Browse.ActiveLecture = false;
            this.avAddListMembres.Browse.AllowDrop = true;
            this.avAddListMembres.Browse.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avAddListMembres.Browse.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avAddListMembres.Browse.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avAddListMembres.Browse.BCreer = null;
            this.avAddListMembres.Browse.BLien = null;
            this.avAddListMembres.Browse.BModifier = null;
            this.avAddListMembres.Browse.BSelect = null;
            this.avAddListMembres.Browse.BSupprimer = null;
            this.avAddListMembres.Browse.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.avAddListMembres.Browse.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.avAddListMembres.Browse.ColorGrille = System.Drawing.Color.LightGray;
            this.avAddListMembres.Browse.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.avAddListMembres.Browse.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.avAddListMembres.Browse.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.avAddListMembres.Browse.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.avAddListMembres.Browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1});
            this.avAddListMembres.Browse.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avAddListMembres.Browse.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avAddListMembres.Browse.LinkedTabForms = null;
            this.avAddListMembres.Browse.Location = new System.Drawing.Point(0, 27);
            this.avAddListMembres.Browse.Name = "browse1";
            this.avAddListMembres.Browse.SelectNiveauTree = 0;
            this.avAddListMembres.Browse.Size = new System.Drawing.Size(604, 291);
            this.avAddListMembres.Browse.SqlAddWhereAvancer = "";
            this.avAddListMembres.Browse.SqlHavingFiltre = "";
            this.avAddListMembres.Browse.SQLLien = "";
            this.avAddListMembres.Browse.SupportLocalization = false;
            this.avAddListMembres.Browse.TabIndex = 3;
            this.avAddListMembres.Browse.TailleHeader = 20;
            this.avAddListMembres.Browse.Tailleligne = 18;
            this.avAddListMembres.Browse.TailleSupHeader = 20;
            this.avAddListMembres.Browse.Text = "browse1";
            this.avAddListMembres.Browse.TreeColumn = null;
            this.avAddListMembres.Browse.TypeFormSaisie = "";
            this.avAddListMembres.Browse.EventAvantGesliste += new System.EventHandler(this.avAddListMembres_Browse_EventAvantGesliste);
            this.avAddListMembres.Location = new System.Drawing.Point(6, 19);
            this.avAddListMembres.Name = "avAddListMembres";
            this.avAddListMembres.Size = new System.Drawing.Size(604, 318);
            this.avAddListMembres.TabIndex = 0;
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "utilisateur";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.FormatChamp = Listes.ColumnCasing.Normal;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ImageIndex = 0;
            this.browseColumnHeader1.ListView = this.avAddListMembres.Browse;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Text = "Utilisateur";
            this.browseColumnHeader1.Width = 160;
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(11, 11);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(86, 13);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Nom du groupe :";
            // 
            // vContainer
            // 
            this.vContainer.Controls.Add(this.tabPage1);
            this.vContainer.Controls.Add(this.vTabPage3);
            this.vContainer.Location = new System.Drawing.Point(0, 0);
            this.vContainer.Name = "vContainer";
            this.vContainer.SelectedIndex = 0;
            this.vContainer.Size = new System.Drawing.Size(655, 454);
            this.vContainer.TabIndex = 0;
            // 
            // userRightsControl1
            // 
            this.userRightsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userRightsControl1.Location = new System.Drawing.Point(0, 0);
            this.userRightsControl1.Name = "userRightsControl1";
            this.userRightsControl1.RestrictToToken = JaldaNex.TokenKind.Central;
            this.userRightsControl1.Size = new System.Drawing.Size(647, 427);
            this.userRightsControl1.TabIndex = 0;
            this.userRightsControl1.UserRightsString = resources.GetString("userRightsControl1.UserRightsString");
            // 
            // ParamGroupeProfilsModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.vContainer);
            this.Name = "ParamGroupeProfilsModif";
            this.Size = new System.Drawing.Size(655, 454);
            this.vTabPage3.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.vGroupBox1.ResumeLayout(false);
            this.vContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region GetOpPriority
        /// <summary>
        /// Unconditional: every call returns Medium, whatever the record's state.
        /// </summary>
        protected override RepPriorities GetOpPriority()
        {
            return RepPriorities.Medium;
        }
        #endregion

        #region CreateTClassWrite
        /// <summary>
        /// Gives a new, empty group. The list control is bound to a clone of its members, not to
        /// the group's own collection.
        /// </summary>
        protected override TClassWrite CreationTClassWrite()
		{
			_Groupe = new GestionBase.ClassWrite.Profils.TGroupe_Profils();
            // Same clone rule as on load, so a new group and an edited group follow one path in
            // Implementation.
            _Membres = (TGroupeProfilsMembres)_Groupe.Membres.Clone();
            avAddListMembres.ClassWrites = _Membres;
			return _Groupe;
        }
        #endregion

        #region ModificationTClassWrite
		protected override TClassWrite ModificationTClassWrite(RepGestionSQL.SQLDirectReader LoadingTraitment)
		{
			// The reference is passed as a string; if _Reference holds another type, the "as" cast
			// passes null.
			_Groupe = TGroupe_Profils.CreateGroupeProfils(_Reference as string,LoadingTraitment);
			return _Groupe;
        }
        #endregion

        #region DataLoaded
        protected override void DataLoaded(object LoadedData)
		{
			base.DataLoaded(LoadedData);

			// Shows the stored name unchanged; any trimming happens only in CheckData's test.
			schemaTextBoxGroupName.Text = _Groupe.Nom;

            // Members are edited on a clone, and _Groupe.Membres stays untouched until
            // Implementation copies the clone back.
            _Membres = (TGroupeProfilsMembres)_Groupe.Membres.Clone();
			avAddListMembres.ClassWrites = _Membres;
            // Must run after ClassWrites is set, otherwise the list is built from the previous
            // member set.
            avAddListMembres.Browse.GeneListe();

            // Rights are shown restricted to the Central token, with an empty dictionary as the
            // third argument.
            userRightsControl1.SetUserRights(_Groupe.Rights, TokenKind.Central, new Dictionary<string, Rights>()) ;
        }
        #endregion

        #region CheckData
        /// <summary>
        /// Only the name is validated; an empty member list or empty rights do not block the save.
        /// </summary>
        protected override bool CheckData()
		{
			bool okcheck = true;
			// Trim makes a name made only of spaces count as empty.
			if (schemaTextBoxGroupName.Text.Trim() == "")
			{
				// Flags the name field to the user, and the save is refused.
				new VCtrlHotSpot(schemaTextBoxGroupName, 150994945);
				okcheck = false;
			}
			return okcheck;
        }
        #endregion

        #region GetTitleOnCreate && GetTitleOnUpdate
        /// <summary>
        /// Both titles pass their French text through LoadPack.Translate.
        /// </summary>
        protected override string GetTitleOnCreate() { return LoadPack.Translate("Création d'un groupe de profils") ; }

		protected override string GetTitleOnUpdate() { return LoadPack.Translate("Modification d'un groupe de profils") ; }

		#endregion

        #region GetSQLTableName
        /// <summary>
        /// Must stay equal to TableSchema.Table and to the table named in InstructionDelete.
        /// </summary>
        protected override string GetSQLTableName()
		{
			return "groupe_profils";
        }
        #endregion

        #region CalculWhere
        /// <summary>
        /// Builds the filter that limits the member list to the profiles held in the working copy
        /// of members. For members 3 and 7 it yields "no_profil IN (3,7)".
        /// </summary>
        private void CalculWhere()
		{
			// Reads the list's ClassWrites rather than _Membres. Both creation and loading assign
			// _Membres to it, so the two are the same object after either.
			int nb = ((TGroupeProfilsMembres)avAddListMembres.ClassWrites).Count;
			StringBuilder strwhere = new StringBuilder();
            strwhere.Append("no_profil IN (");
			// An empty list still needs one value, because "IN ()" is not valid SQL. It yields
			// "no_profil IN (0)", which is expected to match no profile.
			if (nb == 0)
			{
				strwhere.Append("0,");
			}else
			{
				for (int i = 0; i < nb; i++)
				{
					// Each No_Profil is written straight into the clause text in list order, so a
					// repeated member appears twice, as in "no_profil IN (3,3)".
					strwhere.Append(((TGroupeProfilsMembres)avAddListMembres.ClassWrites)[i].No_Profil);
					strwhere.Append(",");
				}
			}
			// Drops the trailing comma, which is always present after the loop or the empty-list
			// branch.
			strwhere.Remove(strwhere.Length - 1, 1);
			strwhere.Append(")");
			string strClauseWhere = strwhere.ToString();
			// SqlAddWhere is set only when the clause has changed since the last call, so an
			// unchanged list keeps its current filter.
			if (strClauseWhere != "" && strClauseWhere != _cacheRef)
			{
				_cacheRef = strClauseWhere;
				avAddListMembres.Browse.SqlAddWhere = strClauseWhere;
			}
        }
        #endregion

        #region Implementation
        protected override void Implementation(TClassWrite TModule)
		{
			TGroupe_Profils ModuleGroupe = (TGroupe_Profils)TModule;
			// Saved exactly as typed, including any leading or trailing spaces.
			ModuleGroupe.Nom = schemaTextBoxGroupName.Text;
			// Rights are read back from the control's string form, the form in which the rights
			// tab holds them.
			ModuleGroupe.Rights = Rights.FromString(userRightsControl1.UserRightsString, false);
			// Writes the edited member clone back into the group being saved.
			ModuleGroupe.Membres.Implementation(_Membres);
        }
        #endregion

        #region InstructionDelete
        /// <summary>
        /// Builds the delete as a quarantine instruction on groupe_profils. The reference is passed
        /// through unchanged.
        /// </summary>
        protected override Instruction InstructionDelete(string reference, string Quarantaine)
		{
			TypeQuarantaine typeQuarantaine = TypeQuarantaine.Enable;
			// Only the exact value "0" gives a non-progressive quarantine. Any other value,
			// including an empty string, gives a progressive one.
			if (Quarantaine != "0")
				typeQuarantaine = TypeQuarantaine.RAF;

			return new InstructionQuarantaine("groupe_profils",reference,typeQuarantaine);
        }
        #endregion

        #region Evenements de 'avAddListMembres'
        /// <summary>
        /// Runs before each list generation so the filter always reflects the current members.
        /// </summary>
        private void avAddListMembres_Browse_EventAvantGesliste(object sender, EventArgs e)
		{
			CalculWhere();
        }
        #endregion

    }
}

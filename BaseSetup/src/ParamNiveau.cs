/*
 * Lists rows of a level table in a ManagingWindow browse that shows the libelle column, filters
 * out empty labels, and opens an edit form by type name. ParamNiveau targets table niveau keyed by
 * no_niveau. The four subclasses override SetHandledNiveauSpecifics to switch the table, key and
 * edit form to niveau1 through niveau4, and to show the user's configured level name. That hook
 * runs in the constructor and again after each base.UpdateIU outside design mode.
 */
using LoadResources;
using MelnoBex;
using Browse;
using Listes;
using JaldaNex;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BaseSetup
{
	/// <summary>
	/// List window over table niveau, showing rows with a non-empty libelle and opening
	/// ParamNiveauModif for edits. Subclasses retarget it to one of four level tables.
	/// </summary>
	public class ParamNiveau : Templates.ManagingWindow
	{ 
        /// <summary>
        /// This is the only column, and the subclasses keep it along with the libelle filter, so
        /// every level table needs a libelle column.
        /// </summary>
        private BrowseColumnHeader browseColumnHeader1;
        private System.ComponentModel.IContainer components;
        #region Constructeur/destructeur

        public ParamNiveau()
        {
            InitializeComponent();
            // Called after InitializeComponent so subclass settings replace the designer values
            // for table, key column and edit form type.
            SetHandledNiveauSpecifics();
        }
        #endregion

        public override void UpdateIU()
        {
            // Skipped in design mode, where the user parameters read by subclasses are not
            // available.
            if (Parametre.Params.DesignMode) return;
            base.UpdateIU();
            // Reapplied after base.UpdateIU so a refresh does not leave the designer values in
            // place.
            SetHandledNiveauSpecifics();
        }
        /// <summary>
        /// Empty by default, so a plain ParamNiveau keeps the niveau table.
        /// </summary>
        protected virtual void SetHandledNiveauSpecifics()
        { }
        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Mostly resizes and relabels controls inherited from ManagingWindow; only the column
        /// header and the container are created here. The Rights value and window title set here
        /// also apply to all four subclasses, since none overrides them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
            this.vTabControl.SuspendLayout();
            this.vTabPageMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator1
            // 
            this.vSeparator1.Size = new System.Drawing.Size(449, 16);
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vSeparator2
            // 
            this.vSeparator2.Location = new System.Drawing.Point(8, 245);
            this.vSeparator2.Size = new System.Drawing.Size(505, 16);
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabelTxt
            // 
            this.vLabelTxt.Size = new System.Drawing.Size(449, 40);
            this.vLabelTxt.Text = "Gérer ici les niveaux.";
            this.vToolTip.SetToolTip(this.vLabelTxt, "");
            // 
            // vButtonClose
            // 
            this.vButtonClose.Location = new System.Drawing.Point(438, 261);
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            // 
            // vButtonSelect
            // 
            this.vButtonSelect.Location = new System.Drawing.Point(341, 261);
            this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
            // 
            // vButtonCreate
            // 
            this.vButtonCreate.Location = new System.Drawing.Point(8, 261);
            this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
            // 
            // vButtonModify
            // 
            this.vButtonModify.Location = new System.Drawing.Point(88, 261);
            this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
            // 
            // vButtonDelete
            // 
            this.vButtonDelete.Location = new System.Drawing.Point(168, 261);
            this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
            // 
            // vPictureBox
            // 
            this.vPictureBox.ImageFromIconPack = "paramNiveau";
            this.vToolTip.SetToolTip(this.vPictureBox, "");
            // 
            // vTabControl
            // 
            this.vTabControl.Size = new System.Drawing.Size(509, 183);
            this.vToolTip.SetToolTip(this.vTabControl, "");
            // 
            // vTabPageMain
            // 
            this.vTabPageMain.Size = new System.Drawing.Size(501, 157);
            this.vToolTip.SetToolTip(this.vTabPageMain, "");
            // 
            // browse
            // 
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1});
            this.browse.SauveIcone = true;
            this.browse.Size = new System.Drawing.Size(501, 157);
            this.browse.SqlAddTable = "niveau";
            this.browse.SqlAddWhere = "libelle != \'\'";
            this.browse.SqlChampDeReference = "no_niveau";
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.browse.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browse, "");
            this.browse.TypeFormSaisie = "BaseSetup.ParamNiveauModif, BaseSetup";
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "libelle";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ImageIndex = 0;
            this.browseColumnHeader1.ListView = this.browse;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Text = "Libellé";
            this.browseColumnHeader1.Width = 180;
            // 
            // ParamNiveau
            // 
            this.ClientSize = new System.Drawing.Size(521, 291);
            this.Intro = "Gérer ici les niveaux.";
            this.MinimumSize = new System.Drawing.Size(529, 325);
            this.Name = "ParamNiveau";
            this.Picture = "paramNiveau";
            this.Rights = JaldaNex.CSTRights.Params_WriteNiveau;
            this.Text = "Fenêtre des niveaux";
            this.vToolTip.SetToolTip(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
            this.vTabControl.ResumeLayout(false);
            this.vTabPageMain.ResumeLayout(false);
            this.ResumeLayout(false);
 
        }
        #endregion
    }
    public class ParamNiveau1 : ParamNiveau
    {        
        /// <summary>
        /// Names level 1 with the user-configured label; the table, key column and edit form type
        /// must stay matched, all suffixed 1.
        /// </summary>
        protected override void SetHandledNiveauSpecifics()
        {
            // StringFormat puts the configured name in place of {0}; with a level named Secteur,
            // the label reads Gérer ici les niveaux 'Secteur'.
            vLabelTxt.Text = LoadResources.LoadPack.StringFormat("Gérer ici les niveaux '{0}'.",Parametre.CurrentUser.Params.Comportement.Niveau1);
            this.Intro = LoadResources.LoadPack.StringFormat("Gérer ici les niveaux '{0}'.", Parametre.CurrentUser.Params.Comportement.Niveau1);
            this.browse.SqlAddTable = "niveau1";
            this.browse.SqlChampDeReference = "no_niveau1";
            // The edit form is named by a type and assembly string, not a type reference, so
            // renaming ParamNiveau1Modif is not caught by the compiler.
            this.browse.TypeFormSaisie = "BaseSetup.ParamNiveau1Modif, BaseSetup";
        }
    }

    /// <summary>
    /// The browse table, key column and form type string here must all carry the same suffix 2.
    /// </summary>
    public class ParamNiveau2 : ParamNiveau
    {
        /// <summary>
        /// Same pattern as level 1, with every name suffixed 2.
        /// </summary>
        protected override void SetHandledNiveauSpecifics()
        {
            vLabelTxt.Text = LoadResources.LoadPack.StringFormat("Gérer ici les niveaux '{0}'.", Parametre.CurrentUser.Params.Comportement.Niveau2);
            this.Intro = LoadResources.LoadPack.StringFormat("Gérer ici les niveaux '{0}'.", Parametre.CurrentUser.Params.Comportement.Niveau2);
            this.browse.SqlAddTable = "niveau2";
            this.browse.SqlChampDeReference = "no_niveau2";
            this.browse.TypeFormSaisie = "BaseSetup.ParamNiveau2Modif, BaseSetup";
        }
    }

    /// <summary>
    /// The browse table, key column and form type string here must all carry the same suffix 3.
    /// </summary>
    public class ParamNiveau3 : ParamNiveau
    {
        /// <summary>
        /// Same pattern as level 1, with every name suffixed 3.
        /// </summary>
        protected override void SetHandledNiveauSpecifics()
        {
            vLabelTxt.Text = LoadResources.LoadPack.StringFormat("Gérer ici les niveaux '{0}'.", Parametre.CurrentUser.Params.Comportement.Niveau3);
            this.Intro = LoadResources.LoadPack.StringFormat("Gérer ici les niveaux '{0}'.", Parametre.CurrentUser.Params.Comportement.Niveau3);
            this.browse.SqlAddTable = "niveau3";
            this.browse.SqlChampDeReference = "no_niveau3";
            this.browse.TypeFormSaisie = "BaseSetup.ParamNiveau3Modif, BaseSetup";
        }
    }

    /// <summary>
    /// The browse table, key column and form type string here must all carry the same suffix 4.
    /// </summary>
    public class ParamNiveau4 : ParamNiveau
    {
        /// <summary>
        /// Same pattern as level 1, with every name suffixed 4.
        /// </summary>
        protected override void SetHandledNiveauSpecifics()
        {
            vLabelTxt.Text = LoadResources.LoadPack.StringFormat("Gérer ici les niveaux '{0}'.", Parametre.CurrentUser.Params.Comportement.Niveau4);
            this.Intro = LoadResources.LoadPack.StringFormat("Gérer ici les niveaux '{0}'.", Parametre.CurrentUser.Params.Comportement.Niveau4);
            this.browse.SqlAddTable = "niveau4";
            this.browse.SqlChampDeReference = "no_niveau4";
            this.browse.TypeFormSaisie = "BaseSetup.ParamNiveau4Modif, BaseSetup";
        }
    }
}

/*
 * Sets up a managing window for accounting journals, whose browse joins each journal to its store,
 * the store's company and the journal's own company. The constructor reshapes two columns after
 * InitializeComponent: the company column reads one extra field and is formatted row by row by
 * _Transform, and the type column goes through an enum formatting procedure.
 */
using Browse;
using JaldaNex;
using Listes;
using LoadResources;
using RepCommon;
using TemplateObjet.API;

namespace BaseSetup
{
    public class ParamJournal : Templates.ManagingWindow
    {
        #region Variables locales
        Browse.BrowseColumnHeader bJournal;
        Browse.BrowseColumnHeader bSociete;
        Browse.BrowseColumnHeader bType2;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructeurs
        public ParamJournal()
        {
            InitializeComponent();

            // ForceFormat runs after InitializeComponent, because the designer would otherwise
            // overwrite the column setup.
            AutoFormat.ForceFormat(bSociete, FormatHeaderType.Magasin, new string[] { "m", "s" });

            // Adds the journal's own company name as the last read field, which _Transform expects
            // at index 4.
            bSociete.ChampSQL += ", s1.nom";
            // _Transform reads Reader by position: indexes 0 to 3 go to PMagasin and index 4 is
            // s1.nom, so the field order built above must not change.
            bSociete.procStyle = _Transform;
            bSociete.Text = LoadPack.Translate("Société ou Magasins");
            bSociete.InfoToolTip = LoadPack.Translate("Société ou Magasins du comptes");

            // Values from cj.type are shown through the JournauxCompta enum formatter instead of
            // as raw values.
            bType2.procStyle = ProcedureFormatage.CEnum<JournauxCompta>.PEnum;
        }
        /// <summary>
        /// A journal tied to a company shows that company's name; otherwise the first four fields
        /// are formatted as the store.
        /// </summary>
        private string _Transform(TemplateObjet.ParamsControl.ParamsValues UserParams, object[] Reader)
        {
            // A DBNull at index 4 means the journal has no company of its own, since s1 comes from
            // a left join on cj.no_societe.
            if (Reader[4] is System.DBNull)
                return ProcedureFormatage.PMagasin(UserParams, new object[] { Reader[0], Reader[1], Reader[2], Reader[3] });
            else
                return FormatString.Style((string)Reader[4]);
        }
        #endregion

        #region Fonctions
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bJournal = new Browse.BrowseColumnHeader();
            this.bSociete = new Browse.BrowseColumnHeader();
            this.bType2 = new Browse.BrowseColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
            this.vTabControl.SuspendLayout();
            this.vTabPageMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator1
            // 
            this.vSeparator1.Size = new System.Drawing.Size(596, 16);
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vSeparator2
            // 
            this.vSeparator2.Size = new System.Drawing.Size(652, 16);
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabelTxt
            // 
            this.vLabelTxt.Size = new System.Drawing.Size(588, 40);
            this.vLabelTxt.Text = "Gérez ici la liste de vos journaux de comptabilité.";
            this.vToolTip.SetToolTip(this.vLabelTxt, "");
            // 
            // vButtonClose
            // 
            this.vButtonClose.Location = new System.Drawing.Point(580, 256);
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            // 
            // vButtonSelect
            // 
            this.vButtonSelect.Location = new System.Drawing.Point(476, 256);
            this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
            // 
            // vButtonCreate
            // 
            this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
            // 
            // vButtonModify
            // 
            this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
            // 
            // vButtonDelete
            // 
            this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
            // 
            // vPictureBox
            // 
            this.vPictureBox.ImageFromIconPack = "paramSociete";
            this.vToolTip.SetToolTip(this.vPictureBox, "");
            // 
            // vTabControl
            // 
            this.vTabControl.Size = new System.Drawing.Size(652, 184);
            this.vToolTip.SetToolTip(this.vTabControl, "");
            // 
            // vTabPageMain
            // 
            this.vTabPageMain.Size = new System.Drawing.Size(644, 158);
            this.vToolTip.SetToolTip(this.vTabPageMain, "");
            // 
            // browse
            // 
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bJournal,
            this.bSociete,
            this.bType2});
            this.browse.SauveIcone = true;
            this.browse.Size = new System.Drawing.Size(644, 158);
            this.browse.SqlAddTable = "cpt_journal AS cj LEFT JOIN magasin AS m ON(m.no_magasin = cj.no_magasin) LEFT JOI" +
                "N societe AS s ON(s.no_societe = m.no_societe) LEFT JOIN societe As s1 ON(s1.no_" +
                "societe = cj.no_societe)";
            this.browse.SqlChampDeReference = "cj.no_cpt_journal";
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.browse.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browse, "");
            this.browse.TypeFormSaisie = "BaseSetup.ParamJournalModif, BaseSetup";
            // 
            // bJournal
            // 
            this.bJournal.ChampSQL = "cj.codejournal";
            this.bJournal.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bJournal.ColForeColor = System.Drawing.Color.Black;
            this.bJournal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bJournal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bJournal.FormatChamp = Listes.ColumnCasing.Upper;
            this.bJournal.IconPackImg = null;
            this.bJournal.ListView = this.browse;
            this.bJournal.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bJournal.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bJournal.Text = "Journal";
            this.bJournal.Width = 90;
            // 
            // bSociete
            // 
            this.bSociete.ChampSQL = "s.nom";
            this.bSociete.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bSociete.ColForeColor = System.Drawing.Color.Black;
            this.bSociete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bSociete.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bSociete.IconPackImg = null;
            this.bSociete.ImageIndex = 0;
            this.bSociete.ListView = this.browse;
            this.bSociete.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bSociete.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bSociete.Text = "Société";
            this.bSociete.Width = 120;
            // 
            // bType2
            // 
            this.bType2.ChampSQL = "cj.type";
            this.bType2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bType2.ColForeColor = System.Drawing.Color.Black;
            this.bType2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bType2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bType2.FormatChamp = Listes.ColumnCasing.ProcString;
            this.bType2.IconPackImg = null;
            this.bType2.ListView = this.browse;
            this.bType2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bType2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bType2.Text = "Types";
            this.bType2.Width = 60;
            // 
            // ParamJournal
            // 
            this.ClientSize = new System.Drawing.Size(668, 291);
            this.Intro = "Gérez ici la liste de vos journaux de comptabilité.";
            this.MinimumSize = new System.Drawing.Size(676, 325);
            this.Name = "ParamJournal";
            this.Picture = "paramSociete";
            this.Rights = JaldaNex.CSTRights.Params_WriteCompta;
            this.Text = "Fenêtre des journaux";
            this.vToolTip.SetToolTip(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
            this.vTabControl.ResumeLayout(false);
            this.vTabPageMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

/*
 * Window listing referencier parameter sets joined to their supplier, with an export button that
 * writes the selected set to an XML file. Clicking export opens a save dialog only when a row is
 * selected. Confirming a file starts an asynchronous treatment that queries the set's stored XML
 * by its key, loads it as an OptionImp and saves it to the chosen path. The file name travels as
 * the first element of a context array, from the dialog through the treatment to the reader.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Browse;
using DesignProgress;
using JaldaNex;
using LienSGBDM;
using Listes;
using logger;
using mellaNia.Common;
using RepGestionSQL;
using Templates;
using TemplateObjet;
using MelnoBex;

namespace Referencier.Parametrages
{
  public class ListeReferencier : ManagingWindow
  {
    #region ComposantsVisuels

    private IContainer components = null;
    private BrowseColumnHeader browseColumnHeader1;
    private BrowseColumnHeader browseColumnHeader2;
    private SaveFileDialog saveFileDialog1;
    private MelnoBex.VButton vExport;
		#endregion

    public ListeReferencier()
    {
      InitializeComponent();
    }

    private void vExport_Click(object sender, EventArgs e)
    {
      if (browse.SelectValide())
      {
        saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        saveFileDialog1.ShowDialog(this);
      }
    }

    private void readeur_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
    {
      // Only the first row is used; if the query returns no row, no file is written.
      if (SqlDataResult.DataReader.Read())
      {
        // On recupère les données du référencier
        OptionImp opt = OptionImp.LoadFromXML(SqlDataResult.DataReader.GetString(0));
        // On écrit les données du référencier dans le fichier xml passé en paramètre
        opt.SaveToXmlFile((string)((object[])Reader.ContextDatas)[ 0 ]);
      }
    }

    #region Événements

    private void saveFileDialog1_FileOk(object sender, CancelEventArgs e)
    {
      Traitment traitement = new Traitment();
      traitement.TraitmentProc += new Traitment.TraitmentEventHandler( traitement_TraitmentProc);

      // Execute en asynchrone l'exportation.
      traitement.BeginExecute(this, new object[] { saveFileDialog1.FileName });
    }

    void traitement_TraitmentProc(Traitment Source, ProgressStats Stats)
    {
      // The selected row's key is placed in the query with its single quotes doubled, so that a
      // quote in the key stays inside the SQL string literal.
      string sqlRequest = string.Format("SELECT donneexml, libelle FROM param_referencier WHERE no_param_referencier = '{0}'", Convert.ToString((object)browse.ChampDeReference).Replace("'", "''"));
      SQLDirectReader reader = new SQLDirectReader(SGBDM.ListeConnexions, sqlRequest);
      reader.DatasTraitment +=new SQLDirectReader.DataTraitmentEventHandler(readeur_DatasTraitment);
      // The path taken from the treatment's context becomes the reader's context, where
      // readeur_DatasTraitment reads it back to know where to save.
      reader.Execute(Source, new object[] { (string)((object[])Source.ContextDatas)[0] });
    }
    #endregion
    #region "Code généré par le Concepteur de composants"
    /// <summary>
    /// Nettoyage des ressources utilisées.
    /// </summary>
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

    /// <summary>
    /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
    /// le contenu de cette méthode avec l'éditeur de code.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      this.browseColumnHeader1 = new BrowseColumnHeader();
      this.browseColumnHeader2 = new BrowseColumnHeader();
      this.saveFileDialog1 = new SaveFileDialog();
      this.vExport = new VButton();
      ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
      this.vTabControl.SuspendLayout();
      this.vTabPageMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // vSeparator1
      // 
      this.vSeparator1.Size = new System.Drawing.Size(460, 16);
      this.vToolTip.SetToolTip(this.vSeparator1, "");
      // 
      // vSeparator2
      // 
      this.vSeparator2.Size = new System.Drawing.Size(516, 16);
      this.vToolTip.SetToolTip(this.vSeparator2, "");
      // 
      // vLabelTxt
      // 
      this.vLabelTxt.Size = new System.Drawing.Size(452, 40);
      this.vLabelTxt.Text = "Vous trouvez ici la liste des référenciers permettant d\'importer les modèles, les comma" +
          "ndes, les réceptions, les réceptions sur commandes et les changements de prix de v" +
          "os fournisseurs";
      this.vToolTip.SetToolTip(this.vLabelTxt, "");
      // 
      // vButtonClose
      // 
      this.vButtonClose.Location = new System.Drawing.Point(449, 249);
      this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
      // 
      // vButtonSelect
      // 
      this.vButtonSelect.Location = new System.Drawing.Point(352, 249);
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
      this.vPictureBox.ImageFromIconPack = "Referencier";
      this.vToolTip.SetToolTip(this.vPictureBox, "");
      // 
      // vTabControl
      // 
      this.vTabControl.Size = new System.Drawing.Size(516, 177);
      this.vToolTip.SetToolTip(this.vTabControl, "");

      //
      // vTabPageMain
      // 
      this.vTabPageMain.Size = new System.Drawing.Size(508, 151);
      this.vToolTip.SetToolTip(this.vTabPageMain, "");
      // 
      // browse
      // 
      this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1,
            this.browseColumnHeader2});
      this.browse.Size = new System.Drawing.Size(508, 151);
        this.browse.SqlAddTable = "param_referencier AS pr LEFT JOIN fournisseur AS f ON(pr.no_fournisseur = f.no_fourni" +
            "sseur)";
        this.browse.SqlChampDeReference = "no_param_referencier";
      this.browse.TailleHeader = 20;
      this.browse.Tailleligne = 18;
      this.browse.TailleSupHeader = 20;
      this.vToolTip.SetToolTip(this.browse, "");
      this.browse.TypeFormSaisie = "Referencier.Parametrages.ParamReferencier, Referencier";
      // 
      // browseColumnHeader1
      // 
      this.browseColumnHeader1.ChampSQL = "pr.libelle";
      this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
      this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
      this.browseColumnHeader1.IconPackImg = null;
      this.browseColumnHeader1.ListView = this.browse;
      this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.browseColumnHeader1.PosIndex = 0;
      this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseColumnHeader1.Text = "Libellé";
      this.browseColumnHeader1.Width = 120;

      // 
      // browseColumnHeader2
      // 
      this.browseColumnHeader2.ChampSQL = "f.nom";
      this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
      this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
      this.browseColumnHeader2.IconPackImg = null;
      this.browseColumnHeader2.ListView = this.browse;
      this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.browseColumnHeader2.PosIndex = 1;
      this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseColumnHeader2.Text = "Fournisseur";
      this.browseColumnHeader2.Width = 120;


      // 
      // saveFileDialog1
      // 
      this.saveFileDialog1.DefaultExt = "Xml";
      this.saveFileDialog1.FileName = "Référencier.Xml";
      this.saveFileDialog1.Filter = "Fichier Xml|*.Xml";
      this.saveFileDialog1.RestoreDirectory = true;
      this.saveFileDialog1.Title = "Dossier d\'exportation";
      this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
      // 
      // vExport
      // 
      this.vExport.IconSize = 32;
      this.vExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.vExport.ImageFromIconPack = "export";
      this.vExport.Location = new System.Drawing.Point(124, 55);
      this.vExport.MultiLineLabel = true;
      this.vExport.Name = "vExport";
      this.vExport.Size = new System.Drawing.Size(100, 21);
      this.vExport.TabIndex = 6011;
      this.vExport.Text = "&Exportation";
      this.vToolTip.SetToolTip(this.vExport, "");
      this.vExport.UseVisualStyleBackColor = true;
      this.vExport.Click += new System.EventHandler(this.vExport_Click);
      // 
      // ListeReferencier
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(532, 286);
      this.Controls.Add(this.vExport);
      this.Intro = "Vous trouvez ici la liste des référenciers permettant d\'importer les modèles, les comma" +
          "ndes, les réceptions, les réceptions sur commandes et les changements de prix de v" +
          "os fournisseurs";
      this.Name = "ListeReferencier";
      this.Picture = "Referencier";
      this.Rights = JaldaNex.CSTRights.ParamReferencier;
      this.Text = "Référenciers ";
      this.vToolTip.SetToolTip(this, "");
      this.Controls.SetChildIndex(this.vSeparator2, 0);
      this.Controls.SetChildIndex(this.vButtonClose, 0);
      this.Controls.SetChildIndex(this.vButtonSelect, 0);
      this.Controls.SetChildIndex(this.vButtonCreate, 0);
      this.Controls.SetChildIndex(this.vButtonModify, 0);
      this.Controls.SetChildIndex(this.vButtonDelete, 0);
      this.Controls.SetChildIndex(this.vLabelTxt, 0);
      this.Controls.SetChildIndex(this.vPictureBox, 0);
      this.Controls.SetChildIndex(this.vSeparator1, 0);
      this.Controls.SetChildIndex(this.vTabControl, 0);
      this.Controls.SetChildIndex(this.vExport, 0);
      ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
      this.vTabControl.ResumeLayout(false);
      this.vTabPageMain.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  }
}

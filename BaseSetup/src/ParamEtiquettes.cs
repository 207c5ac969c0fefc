/*
 * Manages the label definitions stored in the etiquette table: it shows them in a browse list,
 * ties creation and export to the label write right, and moves definitions in and out of XML
 * files. Import runs as a Traitment progress job. The file is first parsed as replication
 * instructions and, when that returns null, reopened as a distribution archive. Each label becomes
 * an insert, or an update when a label with the same name exists and the user agrees to overwrite
 * it. Export runs a SQLReader over the selected rows and saves them into a distribution file. The
 * list is regenerated after a successful import and whenever a label edit window hands focus back
 * to this form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Data.SqlClient;

using Templates;
using RepCommon;
using JaldaNex;
using RepGestionBase;
using RepClient;
using DesignProgress;
using LienSGBDM;
using LoadPack=LoadResources.LoadPack;

using VReport;
using VReport.Etiquette;

using JaldaNex.Distribution;




using Browse;
using System.IO;
using MelnoBex;
using TemplateObjet;
using ParamsControl = TemplateObjet.ParamsControl;
using IListe = Browse.Browse;


namespace BaseSetup
{
	/// <summary>
	/// Description résumée de ParamEtiquettes.
	/// </summary>
	public class ParamEtiquettes : ManagingWindow
	{
    /// <summary>
    /// Columns bound to libelle, reduction, debut_edition and decalage. The constructor hides the
    /// last three, so only the name and the type column (browseColumnHeader5) stay visible.
    /// </summary>
    private BrowseColumnHeader browseColumnHeader1;
		private BrowseColumnHeader browseColumnHeader2;
		private BrowseColumnHeader browseColumnHeader3;
		private BrowseColumnHeader browseColumnHeader4;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Lets the import job call AskForFusion through Control.Invoke, so the dialog runs on the
    /// form's thread and the job waits for the answer.
    /// </summary>
    private delegate bool AskForFusionDelegate(string Libelle);

	  private VButton vButtonImport;
	  private VButton vButtonExport;
    private BrowseColumnHeader browseColumnHeader5;
    private VContextMenu vContextMenu1;
    private VMenuItem vMenuItemEtqArticle;
    private VMenuItem vMenuItemEtqClient;

    /// <summary>
    /// Reads and writes the browse list's extra WHERE clause, the same property that
    /// SetEtiquetteRestriction assigns.
    /// </summary>
    public override string AddConditionWhere
		{
			get 
			{ 
				return (this.browse as IListe).SqlAddWhere; 
			}
			set 
			{ 
				(this.browse as IListe).SqlAddWhere = value; 
			}
		}

    public ParamEtiquettes()
		{
			// Requis pour la prise en charge du Concepteur Windows Forms
			InitializeComponent();

      // Without the label write right, export is hidden, Create is disabled and the list's BCreer
      // is cleared, so the list offers no creation either.
      if (LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(CSTRights.Params_WriteEtiquette))
      {
        this.vButtonCreate.Enabled = true;
				this.vButtonExport.Visible = true;
      }
      else
      {
				this.vButtonExport.Visible = false;
				this.vButtonCreate.Enabled = false;
        this.browse.BCreer = null;
      }

      this.browseColumnHeader2.Cacher();
			this.browseColumnHeader3.Cacher();
			this.browseColumnHeader4.Cacher();

      // Type cells are rendered by FormatEnumTypeEtiquette rather than shown as the raw stored
      // integer.
      this.browseColumnHeader5.procStyle = new ProcedureFormatage.PTransform(this.FormatEnumTypeEtiquette);
		}

    /// <summary>
    /// Filters the list on the type's integer value, replacing any earlier clause. For example, a
    /// type whose value is 1 produces e.typeetiquette = '1'.
    /// </summary>
    public void SetEtiquetteRestriction(TypeEtiquette RestrictionEtiquetteType)
		{
      this.browse.SqlAddWhere = "e.typeetiquette = '" + Convert.ToInt32(RestrictionEtiquetteType).ToString() + "'";
		}

    /// <summary>
    /// Called for each type cell. A null or empty value array gives an empty cell; otherwise the
    /// first value is cast to TypeEtiquette and its description is returned.
    /// </summary>
    private string FormatEnumTypeEtiquette(ParamsControl.ParamsValues UserParams, object[] Values)
		{
			if (Values == null || Values.Length < 1)
				return "";

      return EnumDescription.ReturnDescription((TypeEtiquette)Values[0]);
		}

    #region Import et export d'etiquettes 

    /// <summary>
    /// Importer des étiquettes définis hors du logiciel.
    /// </summary>
    private void vButtonImport_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			openFileDialog1.Title = LoadPack.Translate("Importer les étiquettes de...");
			openFileDialog1.CheckPathExists = true;
			openFileDialog1.AddExtension = true;
			openFileDialog1.DefaultExt = "xml";
      openFileDialog1.Filter = LoadPack.Translate("Fichier XML") + "|*.xml";
			openFileDialog1.RestoreDirectory = true;

			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				if (openFileDialog1.FileName != "")
				{
					Traitment importEtiq = new Traitment();
          importEtiq.Title = LoadPack.Translate("Importation des étiquettes");
					importEtiq.QuietTime = 1;
					importEtiq.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(
						this.importEtiq_TraitmentProc);
					importEtiq.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(
						this.importEtiq_TraitmentComplete);
					// The chosen path reaches importEtiq_TraitmentProc through ContextData.
					importEtiq.ContextData = openFileDialog1.FileName;
					importEtiq.BeginExecute(this);
				}
			}
		}

    /// <summary>
    /// Regenerates the list only when the job ended without an error; after a failure the list is
    /// left as it was.
    /// </summary>
    private void importEtiq_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			// Si l'import c'est bien passé :
			if (Error == null)
			{
				(this.browse as IListe).GeneListe();
			}
		}

    /// <summary>
    /// Tries two formats in turn. If LoadFromXML returns null, the archive flag is set, and the
    /// file is reopened as a distribution archive once the first reader has been closed.
    /// </summary>
    private void importEtiq_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
		{
			bool ArchiveJaldaNex = false;

			// Premier essai d'import en considérant que le fichier est fait d'instructions Xml
			StreamReader file = new StreamReader((string)Source.ContextData);
			try
			{
				RepGestionBase.Replication.Instructions instr = RepGestionBase.Replication.Instructions.LoadFromXML(file);

				if (instr != null)
				{
          // Instruction files require the label-creation licence option; without it the import
          // fails before anything is sent.
          if (!LienSGBDM.SGBDM.Replicateur.CurrentLicence.ContainsAll(JaldaNexOptions.OptionCreateEtiquette))
            throw new Exception("Vous n'avez pas l'autorisation de lire ce type de fichier !");

					foreach (RepGestionBase.Replication.Instruction instr2 in instr)
					{
						RepGestionBase.Replication.InstructionInsert InsInstr = (RepGestionBase.Replication.InstructionInsert)instr2;
						
						// Holds the insert as read from the file. It becomes an update when the
						// name already exists and the user accepts, or null to skip the label.
						RepGestionBase.Replication.Instruction lineToInsert = InsInstr;

						// Each instruction must target the etiquette table; an instruction for any
						// other table stops the whole import.
						if (InsInstr.Table.ToLower() != "etiquette")
							throw new logger.UEG_Exception(33554584);

						// mode Amazon.com ! : On vérifie que le nom d'étiquette n'est pas déjà utilisé
						RepGestionBase.Replication.Field libelleField = null;
						// Field names are compared case-insensitively. If there is no libelle
						// field, the insert is sent without a duplicate check.
						foreach (RepGestionBase.Replication.Field champ in InsInstr.Fields)
						{
							if (champ.Champ.ToLower() == "libelle")
							{
								libelleField = champ;
								break;
							}
						}

						if (libelleField != null)
						{
							// On vérifie le nom de l'étiquette.
							RepGestionSQL.SQLDirectReader readIns = new RepGestionSQL.SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, 
								string.Format("SELECT no_etiquette FROM etiquette WHERE libelle = '{0}'", Convert.ToString(libelleField.Value).Replace("'", "''")));
							readIns.DatasTraitment += new RepGestionSQL.SQLDirectReader.DataTraitmentEventHandler(RepGestionSQL.SQLDirectReader.ReadScalarDataTraitment);
							readIns.ContextReturnData = null;
							readIns.Execute(Source);
							// Si on a un retour ... C'est que y a une étiquette portant le même nom ...							
							if (readIns.ContextReturnData != null)
							{
								// Yes turns the insert into an update keyed on the existing
								// no_etiquette, carrying the same fields; No drops this label.
								if ((bool)this.Invoke(new AskForFusionDelegate(this.AskForFusion), new object[1]{libelleField.Value}))
								{
									lineToInsert = new RepGestionBase.Replication.InstructionUpdate(InsInstr.Table, InsInstr.Fields, Convert.ToString(readIns.ContextReturnData));									
								}
								else
									lineToInsert = null;																
							}
						}


						if (lineToInsert != null)
						{
							// Sent at high priority. Any answer other than OK throws and stops the
							// loop; labels already sent are not rolled back here.
							RepMessage msg = LienSGBDM.SGBDM.SendToReplicateur(Source, RepCommon.Constantes.RepPriorities.High, lineToInsert);
							if (msg.AnswerCode != RepClient.RepMessaging.RepProtocol.OK) 
                throw new RepException(msg);
						}
					}
				}
				else
				{
					ArchiveJaldaNex = true;
				}
			}
			finally
			{
				// The reader is closed whether parsing or sending succeeded or threw.
				file.Close();
			}


			if (ArchiveJaldaNex)
			{
				// Opened read-only with read sharing, and closed in the finally block below.
				Stream xmlFile = File.Open((string)Source.ContextData, FileMode.Open, FileAccess.Read, FileShare.Read);

				try
				{
					DistributionFile<EtiquettesExportFormat> distFile = DistributionFile<EtiquettesExportFormat>.ImportFromStdAuthArchiveXml(xmlFile);

					JaldaNex.JaldaNex infos = LienSGBDM.SGBDM.Replicateur.CurrentLicence;

					// For any licence option value other than "2", an unauthenticated archive
					// throws SignatureException before any label is sent.
					string signLevel = infos.GetOption(JaldaNexOptions.OptionCreateEtiquette);

					if (signLevel != "2")
					{
						// On vérifie la signature du fichier, car on va importer des définitions de rapport ...
						if (!distFile.IsAuthentified)
							throw new SignatureException();
					}

					// A null Etiquettes list is reported as a wrong-format or empty file. A null
					// entry, or one without Libelle, aborts the loop after earlier entries have
					// already been sent.
					if (distFile.Data.Etiquettes != null)
					{
						foreach (EtiquetteExportFormat etiq in distFile.Data.Etiquettes)
						{
							if (etiq != null && etiq.Libelle != null)
							{
								RepGestionBase.Replication.Instruction instr = null;

								RepGestionBase.Replication.Fields fields = new RepGestionBase.Replication.Fields();
								// Each archive entry is mapped column by column. The name is
								// stored lower-cased, the format is serialized back to XML for
								// xml_def, and quarantaine is forced to 0.
								fields.Add(new RepGestionBase.Replication.Field("libelle", etiq.Libelle.ToLower()));
								fields.Add(new RepGestionBase.Replication.Field("reduction", etiq.Reduction));
								fields.Add(new RepGestionBase.Replication.Field("debut_edition", etiq.DebutEdition));
								fields.Add(new RepGestionBase.Replication.Field("decalage", etiq.Decalage));
								fields.Add(new RepGestionBase.Replication.Field("xml_def", etiq.Format.ToXml()));
								fields.Add(new RepGestionBase.Replication.Field("typeetiquette", etiq.TypeEtiquette));
								fields.Add(new RepGestionBase.Replication.Field("quarantaine", "0"));

								RepGestionSQL.SQLDirectReader readIns = new RepGestionSQL.SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, 
									string.Format("SELECT no_etiquette FROM etiquette WHERE libelle = '{0}'", etiq.Libelle.Replace("'", "''")));
								readIns.DatasTraitment += new RepGestionSQL.SQLDirectReader.DataTraitmentEventHandler(RepGestionSQL.SQLDirectReader.ReadScalarDataTraitment);
								readIns.ContextReturnData = null;
								readIns.Execute(Source);
								// Uses the same duplicate rule as the instruction path, except
								// that a name with no match becomes a new insert built from these
								// fields.
								if (readIns.ContextReturnData != null)
								{
									if ((bool)this.Invoke(new AskForFusionDelegate(this.AskForFusion), new object[1]{etiq.Libelle}))
									{
										instr = new RepGestionBase.Replication.InstructionUpdate("etiquette", fields, Convert.ToString(readIns.ContextReturnData));									
									}
									else
										instr = null;
								}
								else
									instr = new RepGestionBase.Replication.InstructionInsert("etiquette", fields);

								if (instr != null)
								{
									RepMessage msg = LienSGBDM.SGBDM.SendToReplicateur(Source, RepCommon.Constantes.RepPriorities.High, instr);
									if (msg.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
										throw new RepGestionBase.RepException(msg);
								}				
							}
							else
								throw new Exception(LoadPack.Translate("Format étiquette non reconnu !"));
						}
					}
					else
						throw new Exception(LoadPack.Translate("Mauvais format d'importation, ou fichier vide !"));
				}
				finally
				{
					xmlFile.Close();
				}
			}
		}

    private bool AskForFusion(string Libelle)
		{
			// Returns true only when the user answers Yes to overwriting the existing label of
			// that name.
			if (MessageBox.Show(LoadPack.StringFormat("Le fichier que vous tentez d'importer contient la définition du format «{0}» que vous avez déjà paramétré. Souhaitez vous écraser votre version avec celle que vous essayez d'importer ?", Libelle), LoadPack.Translate("Conflit !"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
				return true;
			else
				return false;
		}

    /// <summary>
    /// Exporter les étiquettes vers un fichier de type xml.
    /// </summary>
    private void vButtonExport_Click(object sender, System.EventArgs e)
		{
			// Export acts only on a valid selection; the selected internal numbers become the IN
			// criterion of the query.
			if (this.browse.SelectValide())
			{
				string criteria = string.Format(" no_etiquette IN({0})", 
					RepCommon.StringSQL.GenerationIN(this.browse.GetSelectedNoInterne()));

				SaveFileDialog saveformat = new SaveFileDialog();

				saveformat.Title = LoadPack.Translate("Sauver les étiquettes exportées dans...");
				saveformat.CheckPathExists = true;
				saveformat.AddExtension = true;
				saveformat.DefaultExt = "xml";
				saveformat.OverwritePrompt = true;
				saveformat.Filter = LoadPack.Translate("Fichier XML") + "|*.xml";
				saveformat.RestoreDirectory = true;

				if (saveformat.ShowDialog() == DialogResult.OK)
				{
					if (saveformat.FileName != "")
					{
						// Copie des étiquettes ...
						SQLReader export = new SQLReader("SELECT * FROM etiquette WHERE " + criteria);

						export.Title = LoadPack.Translate("Exportation des étiquettes");
						export.ContextData = saveformat.FileName;
						export.DatasTraitment += new SQLReader.DataTraitmentEventHandler(
							this.export_traitment_DatasTraitment);
						export.BeginExecute(this);
					}
				}
			}
		}

    /// <summary>
    /// Builds one entry per row, calling CancelCheck before each, and saves the file once after the
    /// reader is exhausted. Every exported column must be non-NULL, because the typed getters throw
    /// on NULL.
    /// </summary>
    private void export_traitment_DatasTraitment(SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
		{
			// Préparation du USB ...
			DistributionFile<EtiquettesExportFormat> usbData = new DistributionFile<EtiquettesExportFormat>();

			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();

				EtiquetteExportFormat data = new EtiquetteExportFormat();

				data.DebutEdition = SqlDataResult.DataReader.GetDouble(SqlDataResult.DataReader.GetOrdinal("debut_edition"));
				data.Reduction = SqlDataResult.DataReader.GetDouble(SqlDataResult.DataReader.GetOrdinal("reduction"));
				data.Decalage = SqlDataResult.DataReader.GetDouble(SqlDataResult.DataReader.GetOrdinal("decalage"));
				data.TypeEtiquette = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("typeetiquette"));
				data.Libelle = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("libelle"));
				// xml_def is parsed back into an Etiquettes object, so malformed stored XML fails
				// the export.
				data.Format = SerializableXml<VReport.Etiquette.Etiquettes>.LoadFromXML(SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("xml_def")));

				usbData.Data.Liste.Add(data);
			}
			
			usbData.Save(Reader.ContextData as string);
		}

    /// <summary>
    /// Export is enabled only while the list has a valid selection.
    /// </summary>
    private void browse_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.browse.SelectValide())
				this.vButtonExport.Enabled = true;
			else
				this.vButtonExport.Enabled = false;
		}

    /// <summary>
    /// Repeats the selection check after each regeneration, so the button follows refreshes that
    /// change the selection.
    /// </summary>
    private void browse_ApresGenerationList(object sender, System.EventArgs e)
		{
			if (this.browse.SelectValide())
				this.vButtonExport.Enabled = true;
			else
				this.vButtonExport.Enabled = false;
		}
    #endregion

    /// <summary>
    /// Releases the designer components before the base form disposes itself.
    /// </summary>
    protected override void Dispose( bool disposing )
		{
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
		/// Méthode requise pour la prise en charge du concepteur - ne pas utiliser un éditeur de code pour modifier
		/// le contenu de cette méthode.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      Listes.ORecherche oRecherche1 = new Listes.ORecherche();
      Listes.ORecherche oRecherche2 = new Listes.ORecherche();
      this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
      this.browseColumnHeader5 = new Browse.BrowseColumnHeader();
      this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
      this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
      this.browseColumnHeader4 = new Browse.BrowseColumnHeader();
      this.vButtonImport = new MelnoBex.VButton();
      this.vButtonExport = new MelnoBex.VButton();
      this.vContextMenu1 = new MelnoBex.VContextMenu();
      this.vMenuItemEtqArticle = new MelnoBex.VMenuItem();
      this.vMenuItemEtqClient = new MelnoBex.VMenuItem();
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
      this.vLabelTxt.Text = "Gérer ici les étiquettes.";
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
      this.vButtonCreate.Click += new System.EventHandler(this.vButtonCreate_Click);
      // 
      // vButtonModify
      // 
      this.vButtonModify.Location = new System.Drawing.Point(88, 261);
      this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
      // 
      // vButtonDelete
      // 
      this.vButtonDelete.Location = new System.Drawing.Point(169, 261);
      this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
      // 
      // vPictureBox
      // 
      this.vPictureBox.ImageFromIconPack = "paramEtiquette";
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
      this.browse.ActiveLimite = true;
      this.browse.BCreer = null;
      oRecherche1.ColonneRecherche = this.browseColumnHeader1;
      oRecherche1.OrdreCroissant = true;
      oRecherche2.ColonneRecherche = this.browseColumnHeader5;
      oRecherche2.OrdreCroissant = false;
      this.browse.ColonnesRecherche.Add(oRecherche1);
      this.browse.ColonnesRecherche.Add(oRecherche2);
      this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1,
            this.browseColumnHeader5,
            this.browseColumnHeader2,
            this.browseColumnHeader3,
            this.browseColumnHeader4});
      this.browse.SauveIcone = true;
      this.browse.Size = new System.Drawing.Size(501, 157);
      this.browse.SqlAddTable = "etiquette AS e";
      this.browse.SqlChampDeReference = "e.no_etiquette";
      this.browse.SqlLimite = 2;
      this.browse.TailleHeader = 20;
      this.browse.Tailleligne = 18;
      this.browse.TailleSupHeader = 20;
      this.vToolTip.SetToolTip(this.browse, "");
      this.browse.TypeFormSaisie = "BaseSetup.ParamEtiquettesModif,BaseSetup";
      this.browse.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browse_SelectedIndexChanged);
      this.browse.ApresGenerationList += new System.EventHandler(this.browse_ApresGenerationList);
      // 
      // browseColumnHeader1
      // 
      this.browseColumnHeader1.ChampSQL = "e.libelle";
      this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
      this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
      this.browseColumnHeader1.IconPackImg = null;
      this.browseColumnHeader1.ImageIndex = 0;
      this.browseColumnHeader1.ListView = this.browse;
      this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.browseColumnHeader1.PosIndex = 0;
      this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseColumnHeader1.Text = "Libellé";
      this.browseColumnHeader1.Width = 120;
      // 
      // browseColumnHeader5
      // 
      this.browseColumnHeader5.ChampSQL = "e.TypeEtiquette";
      this.browseColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseColumnHeader5.ColForeColor = System.Drawing.Color.Black;
      this.browseColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseColumnHeader5.ForeColor = System.Drawing.SystemColors.ControlText;
      this.browseColumnHeader5.FormatChamp = Listes.ColumnCasing.ProcString;
      this.browseColumnHeader5.IconPackImg = null;
      this.browseColumnHeader5.ImageIndex = 1;
      this.browseColumnHeader5.ListView = this.browse;
      this.browseColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.browseColumnHeader5.PosIndex = 1;
      this.browseColumnHeader5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseColumnHeader5.Text = "Type d\'étiquette";
      this.browseColumnHeader5.Width = 110;
      // 
      // browseColumnHeader2
      // 
      this.browseColumnHeader2.ChampSQL = "e.reduction";
      this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
      this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
      this.browseColumnHeader2.IconPackImg = null;
      this.browseColumnHeader2.ListView = this.browse;
      this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.browseColumnHeader2.PosIndex = 2;
      this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseColumnHeader2.Text = "% de réduction";
      this.browseColumnHeader2.Width = 120;
      // 
      // browseColumnHeader3
      // 
      this.browseColumnHeader3.ChampSQL = "e.debut_edition";
      this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
      this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
      this.browseColumnHeader3.IconPackImg = null;
      this.browseColumnHeader3.ListView = this.browse;
      this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.browseColumnHeader3.PosIndex = 3;
      this.browseColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseColumnHeader3.Text = "Début de l\'édition";
      this.browseColumnHeader3.Width = 120;
      // 
      // browseColumnHeader4
      // 
      this.browseColumnHeader4.ChampSQL = "e.decalage";
      this.browseColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseColumnHeader4.ColForeColor = System.Drawing.Color.Black;
      this.browseColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
      this.browseColumnHeader4.IconPackImg = null;
      this.browseColumnHeader4.ListView = this.browse;
      this.browseColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.browseColumnHeader4.PosIndex = 4;
      this.browseColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseColumnHeader4.Text = "Décalage";
      this.browseColumnHeader4.Width = 120;
      // 
      // vButtonImport
      // 
      this.vButtonImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.vButtonImport.IconSize = 32;
      this.vButtonImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.vButtonImport.ImageFromIconPack = "import";
      this.vButtonImport.Location = new System.Drawing.Point(258, 261);
      this.vButtonImport.MultiLineLabel = true;
      this.vButtonImport.Name = "vButtonImport";
      this.vButtonImport.Size = new System.Drawing.Size(75, 23);
      this.vButtonImport.TabIndex = 6011;
      this.vButtonImport.Text = "&Importer";
      this.vToolTip.SetToolTip(this.vButtonImport, "");
      this.vButtonImport.UseVisualStyleBackColor = true;
      this.vButtonImport.Click += new System.EventHandler(this.vButtonImport_Click);
      // 
      // vButtonExport
      // 
      this.vButtonExport.IconSize = 32;
      this.vButtonExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.vButtonExport.ImageFromIconPack = "export";
      this.vButtonExport.Location = new System.Drawing.Point(124, 55);
      this.vButtonExport.MultiLineLabel = true;
      this.vButtonExport.Name = "vButtonExport";
      this.vButtonExport.Size = new System.Drawing.Size(75, 21);
      this.vButtonExport.TabIndex = 6012;
      this.vButtonExport.Text = "&Exporter";
      this.vToolTip.SetToolTip(this.vButtonExport, "Exporte les formats d\'étiquettes sélectionnées");
      this.vButtonExport.UseVisualStyleBackColor = true;
      this.vButtonExport.Click += new System.EventHandler(this.vButtonExport_Click);
      // 
      // vContextMenu1
      // 
      this.vContextMenu1.ColorBar = System.Drawing.SystemColors.Highlight;
      this.vContextMenu1.IconMenu = null;
      this.vContextMenu1.MenuItems.AddRange(new MelnoBex.VMenuItem[] {
            this.vMenuItemEtqArticle,
            this.vMenuItemEtqClient});
      // 
      // vMenuItemEtqArticle
      // 
      this.vMenuItemEtqArticle.Image = null;
      this.vMenuItemEtqArticle.ImageFromIconPack = null;
      this.vMenuItemEtqArticle.Index = 0;
      this.vMenuItemEtqArticle.OwnerDraw = true;
      this.vMenuItemEtqArticle.Text = "Etiquette article";
      this.vMenuItemEtqArticle.Click += new System.EventHandler(this.vMenuItemEtqArticle_Click);
      // 
      // vMenuItemEtqClient
      // 
      this.vMenuItemEtqClient.Image = null;
      this.vMenuItemEtqClient.ImageFromIconPack = null;
      this.vMenuItemEtqClient.Index = 1;
      this.vMenuItemEtqClient.OwnerDraw = true;
      this.vMenuItemEtqClient.Text = "Etiquette client";
      this.vMenuItemEtqClient.Click += new System.EventHandler(this.vMenuItemEtqClient_Click);
      // 
      // ParamEtiquettes
      // 
      this.ClientSize = new System.Drawing.Size(521, 291);
      this.Controls.Add(this.vButtonExport);
      this.Controls.Add(this.vButtonImport);
      this.Intro = "Gérer ici les étiquettes.";
      this.MinimumSize = new System.Drawing.Size(529, 325);
      this.Name = "ParamEtiquettes";
      this.Picture = "paramEtiquette";
      this.Rights = JaldaNex.CSTRights.Params_WriteEtiquette;
      this.Text = "Fenêtre des étiquettes";
      this.vToolTip.SetToolTip(this, "");
      this.Controls.SetChildIndex(this.vButtonImport, 0);
      this.Controls.SetChildIndex(this.vButtonDelete, 0);
      this.Controls.SetChildIndex(this.vTabControl, 0);
      this.Controls.SetChildIndex(this.vLabelTxt, 0);
      this.Controls.SetChildIndex(this.vButtonSelect, 0);
      this.Controls.SetChildIndex(this.vButtonClose, 0);
      this.Controls.SetChildIndex(this.vSeparator2, 0);
      this.Controls.SetChildIndex(this.vButtonCreate, 0);
      this.Controls.SetChildIndex(this.vButtonModify, 0);
      this.Controls.SetChildIndex(this.vPictureBox, 0);
      this.Controls.SetChildIndex(this.vSeparator1, 0);
      this.Controls.SetChildIndex(this.vButtonExport, 0);
      ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
      this.vTabControl.ResumeLayout(false);
      this.vTabPageMain.ResumeLayout(false);
      this.ResumeLayout(false);

		}
		#endregion

    private void vButtonCreate_Click(object sender, EventArgs e)
    {
      // Create does not open an editor directly; it shows a menu anchored at the button's top-left
      // corner to pick the label type.
      this.vContextMenu1.Show(this.vButtonCreate, new Point(0, 0));
    }


    private void vMenuItemEtqArticle_Click(object sender, EventArgs e)
    {
      // Opens the edit control preset to the article label type.
      LaunchModifWin(new ParamEtiquettesModif(TypeEtiquette.Article));
    }

    private void vMenuItemEtqClient_Click(object sender, EventArgs e)
    {
      // Opens the edit control preset to the client label type.
      LaunchModifWin(new ParamEtiquettesModif(TypeEtiquette.Client));
    }

    /// <summary>
    /// The record window is owned by this form. When it reactivates its parent, the list is
    /// regenerated so that new or edited labels appear.
    /// </summary>
    private void LaunchModifWin(ParamEtiquettesModif modifCtrl)
    {
      ObnoTor.VForm modifWin = modifCtrl.CreateRecordWindow(this);
      modifWin.ApresParentReactive += new EventHandler(modifWin_ApresParentReactive);
      modifWin.ShowOwned(this);
    }


    /// <summary>
    /// Runs on every reactivation, whether or not anything was saved in the edit window.
    /// </summary>
    void modifWin_ApresParentReactive(object sender, EventArgs e)
    {
      (this.browse as IListe).GeneListe();
    }
	}
}

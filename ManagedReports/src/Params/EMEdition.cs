using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using LoadResources;
using logger;
using InfosReaders;
using RepGestionSQL;
using RepGestionBase.Replication;
using TemplateObjet;
using VReport;
using VReport.Configuration;
using VReport.Constantes;

namespace ManagedReports.Params
{
/// <summary>
/// Description of EditionModel.
/// </summary>
[Serializable]
[XmlInclude(typeof (System.Drawing.Color))]
public class EMEdition : SerializableXml<EMEdition>, ICloneable
{
	/// <summary>
	/// No Interne du report dans la base Dalsavex
	/// </summary>
	[NonSerialized]
	[XmlIgnore]
	public string No_Interne="";
	/// <summary>
	/// Tab de l'option active du rapport
	/// </summary>
	public ManagedReports.Constantes.EMEditionOptions EMOptions=ManagedReports.Constantes.EMEditionOptions.Filters | ManagedReports.Constantes.EMEditionOptions.ModePortrait;
	/// <summary>
	/// Identifiant unique de l'analyse
	/// </summary>
	public string EditionUID=System.Guid.NewGuid().ToString("B");
	/// <summary>
	/// Titre de l'édition
	/// </summary>
	public LocalizableString Title=new LocalizableString();
	/// <summary>
	/// Path dans l'arbre des rapports
	/// </summary>
	public LocalizableString Path=new LocalizableString();
	/// <summary>
	/// Notes diverses
	/// </summary>
	public LocalizableString Notes=new LocalizableString();
	/// <summary>
	/// Auteur de l'analyse
	/// </summary>
	public string Author=LoadPack.Translate("Inconnu");
	/// <summary>
	/// Ordres de tri par défaut préprogrammés du rapport
	/// </summary>
	public DataSetSorter.Descriptor[] SortUID=new DataSetSorter.Descriptor[] {new DataSetSorter.Descriptor("", ReportSortOrder.Ascending)};
	/// <summary>
	/// Date de création de l'analyse
	/// </summary>
	public DateTime DateCreate=System.DateTime.Now;
	/// <summary>
	/// Date de dernière modification de l'analyse
	/// </summary>
	public DateTime DateLastModif=System.DateTime.Now;

	/// <summary>
	/// Liste des colonnes constituant l'édition
	/// </summary>
	public List<EMEditionColumn> Columns=new List<EMEditionColumn>();
	/// <summary>
	/// Liste des niveaux constituant l'édition
	/// </summary>
	public List<EMEditionLevel> Levels=new List<EMEditionLevel>();
	/// <summary>
	/// Liste des détails constituant l'édition
	/// </summary>
	public List<EMEditionDetail> Details=new List<EMEditionDetail>();

	/// <summary>
	/// Filtre basique de l'analyse ManagedReport
	/// </summary>
	public string EditionBasicFilters="";

	/// <summary>
	/// Construction d'un jeu d'édition
	/// </summary>
	public EMEdition()
	{}

	/// <summary>
	/// Ordonne les colonnes/niveaux/détails en fonction de leurs ordres
	/// attribués par l'utilisateur.
	///
	/// Si une seule colonne (niveau,détail) à un ordre 0 alors
	/// il faut ordonner l'ensemble des colonnes/niveaux/détails du rapport.
	/// Si plusieurs éléments des trois types sont à 0 alors la fonction doit 
	/// ordonner l'ensemble des éléments par ordre d'ajout.
	/// </summary>
	public void PreOrder()
	{
		// Ordonnement des colonnes
		int wOrder=0;
		// Once one item receives a number, every following item is renumbered from there: orders
		// 5,0,7 become 5,1,2.
		foreach(EMEditionColumn wColumn in Columns)
		{
			if (wColumn.Order==0 || wOrder>0)
				wColumn.Order=++wOrder;
		}

		// Ordonnement des niveaux
		wOrder=0;
		foreach(EMEditionLevel wLevel in Levels)
		{
			if (wLevel.Order==0 || wOrder>0)
				wLevel.Order=++wOrder;
		}
		// Ordonnement des détails
		wOrder=0;
		foreach(EMEditionDetail wDetail in Details)
		{
			if (wDetail.Order==0 || wOrder>0)
				wDetail.Order=++wOrder;
		}
	}

	/// <summary>
	/// Callback de recherche du numéro interne aprés l'insertion du report dans la base.
	/// </summary>
	void SearchNoInterne_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
	{
		((TemplateObjet.ProgressTraitment)Reader).ContextReturnData=Convert.ToString(SqlDataResult.ScalarResult);
	}

	/// <summary>
	/// Cloneur END POINT
	/// </summary>
	public override object Clone()
	{
		return AutoObject.StaticClone(this);
	}

	/// <summary>
	/// Nettoyer la situation (pour qu'il puisse être enregistré en tant que
	/// nouvelle édition)
	/// </summary>
	public void ScratchFromThis()
	{
		// Clearing the internal number makes the next save an insert instead of an update of the
		// original row.
		No_Interne="";

		// Incrémenter l'UID
		EditionUID=Guid.NewGuid().ToString("B");

		// Remettre la session d'édition à un standard
		DateCreate=System.DateTime.Now;

		// Interdire l'édition
		EMOptions&=~ManagedReports.Constantes.EMEditionOptions.EditModeEnabled;
	}

	/// <summary>
	/// Retourne les instructions capables de sauver l'édition dans la base de données
	/// </summary>
	public Instructions GetSaveInstruction(string No_Profil, ProgressTraitment SaveTraitment)
	{
		// Ordonnencer dans tous les cas des cas
		this.PreOrder();

		// Préparation des instructions
		Instructions Ints=new Instructions();
		InstructionIU Iu=null;
		Fields fs=new Fields();

		// The XML is taken after PreOrder so the saved orders match the renumbering.
		fs.Add(new Field("uid_export", this.EditionUID),
				// Quelques paramètres pour pourraitré les rapports
				new Field("options", Convert.ToInt32(this.EMOptions).ToString()),
				// Définir le XML de l'analyse
				new RefXMLField("xml_def", this.ToXml()));

		// Le libellé et le chemin de l'analyse
		fs.AddLocalisableField("libelle", this.Title);
		fs.AddLocalisableField("loc_path", this.Path);

		// Insertion d'une nouvelle édition ou mise à jour de l'existante
		if (this.No_Interne=="")
		{
			// The profile is set only on insert; updates never change the owner.
			fs.Add(new Field("no_profil", No_Profil));
			Iu=new InstructionInsert("mr_report", fs);
		}
		else
			Iu=new InstructionUpdate("mr_report", fs, this.No_Interne);
		Ints.Add(Iu);

		return Ints;
	}
}
}

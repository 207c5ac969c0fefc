using System;
using System.Text;
using System.Collections;
using System.IO;
using System.Xml.Serialization;

using TemplateObjet;
using logger;
using LoadResources;
using InfosReaders;
using RepGestionSQL;
using VReport.Constantes;
using ManagedReports;
using ManagedReports.Constantes;

namespace ManagedReports.Elements
{
/// <summary>
/// A label query stored with an element; its UID lets edition parameters point at one query among
/// several.
/// </summary>
[Serializable]
public class EMSQLQuery : ICloneable
{
	public string UID=System.Guid.NewGuid().ToString("B");
	/// <summary>
	/// Nom de la requête défini par les langues
	/// </summary>
	public LocalizableString Name=new LocalizableString();
	/// <summary>
	/// Requête d'assemblage de la clause FROM
	/// </summary>
	public string SQLQuery;

	/// <summary>
	/// Clone de l'élément requête
	/// </summary>
	public object Clone()
	{
		// The clone gets a fresh UID from the field initializer, so references by UID_LibRetriever
		// do not follow a copy.
		EMSQLQuery SQLQ=new EMSQLQuery();
		SQLQ.Name=Name.Clone() as LocalizableString;
		SQLQ.SQLQuery=SQLQuery;
		return SQLQ;
	}

	/// <summary>
	/// Vérifie si deux requêtes SQL sont identiques sur leur
	/// contenu.
	/// </summary>
	public bool IsSame(EMSQLQuery OtherQuery)
	{
		// Vérifier la requête SQL
		if (SQLQuery!=OtherQuery.SQLQuery)
			return false;

		// Vérifier le nom de l'élément
		if (Name.IsSame(OtherQuery.Name)==false)
			return false;

		return true;
	}

	/// <summary>
	/// Catch toString END POINT
	/// </summary>
	public override string ToString()
	{
		return Name.ToString();
	}
}

/// <summary>
/// Base of the report building blocks loaded from mr_element; InternalNo and RightsAreOKAY are
/// runtime-only and never reach the XML.
/// </summary>
public abstract class EMElement : IAutoObject, ICloneable, IComparable
{
	/// <summary>
	/// UID de l'élément pour faire spécialiser l'action du rapport envers cet élément
	/// </summary>
	public string UID;
	/// <summary>
	/// Nom localisé de l'élément
	/// </summary>
	public LocalizableString Name=new LocalizableString();
	/// <summary>
	/// Titre de la brique
	/// </summary>
	public LocalizableString Title=new LocalizableString();
	/// <summary>
	/// Légende associée à la brique lorsque le titre se trouve être une abbréviation
	/// par exemple
	/// </summary>
	public LocalizableString Legend=new LocalizableString();
	/// <summary>
	/// Requête quantitative du champ en fonction de la requête quantitative du rapport de base.
	/// Si la requête est rien alors aff1.uid != SQLQuantitativeName et aff1.champ (le champ)
	/// </summary>
	public string QuaRequest="";
	/// <summary>
	/// Type codé de l'énumération contenue dans le champ.
	/// C'est le AssemblyQualifiedName.
	/// </summary>
	public string EnumCodedType="";
	/// <summary>
	/// Type du champ
	/// </summary>
	public ElementFieldType Type=ElementFieldType.Quantity;
	/// <summary>
	/// Indique le mode d'utilisation préféré de l'élément dans les briques pour l'éditeur :
	/// il faut prendre les propriétés de l'objet
	/// </summary>
	public EMElementUsingMode PreferedUsing;
	/// <summary>
	/// Indique la classe de l'élément
	/// </summary>
	public EMElementClass ElementClass;
	/// <summary>
	/// Liste des requêtes SQL partielles à exécuter pour récupérer les informations
	/// sur les champs pour alimenter les libellés.
	/// </summary>
	public EMSQLQuery[] SQLGetRowLibs=new EMSQLQuery[0];

	/// <summary>
	/// Internal No in the base, Null = no save
	/// </summary>
	[NonSerialized]
	[XmlIgnore]
	public string InternalNo="";
	/// <summary>
	/// Indique si les droits sont OK
	/// </summary>
	[NonSerialized]
	[XmlIgnore]
	public bool RightsAreOKAY=true;

	/// <summary>
	/// Construction d'un élément avec un nouvel UID
	/// </summary>
	public EMElement()
	{
		// UID is written in braced form, for example "{xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}".
		UID=System.Guid.NewGuid().ToString("B");
	}

	/// <summary>
	/// Type de l'énumération décodé depuis EnumCodedType
	/// </summary>
	[XmlIgnore]
	public System.Type EnumType
	{
		get
		{
			if (EnumCodedType==null || EnumCodedType=="")
				return null;
			// Returns null when the stored type name cannot be resolved in the loaded assemblies.
			return System.Type.GetType(EnumCodedType);
		}
		set
		{
			// Setting null throws, as the getter's null case is only reachable through an empty
			// EnumCodedType.
			EnumCodedType=value.AssemblyQualifiedName;
		}
	}

	/// <summary>
	/// Retourne les tables présentes dans les L_ de l'objet
	/// </summary>
	public abstract string[] Tables { get; }
	/// <summary>
	/// Retourne la liste des champs de l'objet
	/// </summary>
	public abstract EMSQLField[] SqlFields { get; }
	/// <summary>
	/// Retourne le type de base de l'élément
	/// </summary>
	public abstract int GetBaseType();

	/// <summary>
	/// Retourne (en ligne) l'élément
	/// </summary>
	public virtual string ExportToXml()
	{
		StringWriter sw=new StringWriter();
		try
		{
			XmlSerializer xs=new XmlSerializer(this.GetType());
			xs.Serialize(sw, this);
			return sw.ToString();
		}
		finally
		{
			sw.Close();
		}
	}

	/// <summary>
	/// Ajoute une requête de recherche de libellé
	/// </summary>
	public void AddLibQuery(EMSQLQuery Query)
	{
		EMSQLQuery[] wQueries;

		lock(this)
		{
			// A new array replaces the old one, so readers holding the previous reference never
			// see a partly filled array.
			wQueries=new EMSQLQuery[this.SQLGetRowLibs.Length+1];
			for (int i=0;i<this.SQLGetRowLibs.Length;i++)
				wQueries[i]=this.SQLGetRowLibs[i];
			wQueries[this.SQLGetRowLibs.Length]=Query;
			this.SQLGetRowLibs=wQueries;
		}
	}

	/// <summary>
	/// Supprime une requête de libellé de l'élément
	/// </summary>
	public void DeleteLibQuery(EMSQLQuery Query)
	{
		int i;
		EMSQLQuery[] wQueries;

		lock(this)
		{
			i=0;
			// The new array is one shorter whatever is passed: a query not in the list overflows
			// it, and an empty list gives a negative size; both throw.
			wQueries=new EMSQLQuery[this.SQLGetRowLibs.Length-1];
			foreach (EMSQLQuery Q in this.SQLGetRowLibs)
				if (Q!=Query)
					wQueries[i++]=Q;
			this.SQLGetRowLibs=wQueries;
		}
	}

	/// <summary>
	/// Retourne le traitement d'un élément à partir de son UID.
	/// Retourne null si l'élément n'est pas dans l'analyse.
	/// </summary>
	public EMSQLQuery GetQuery(string UID)
	{
		foreach (EMSQLQuery tmp in SQLGetRowLibs)
		{
			if (tmp.UID==UID)
			{
				// Centraliser le SQL dès le chargement.
				tmp.SQLQuery=tmp.SQLQuery.Replace('\n',' ').Replace('\r',' ').Trim();

				return tmp;
			}
		}
		return null;
	}

	/// <summary>
	/// Catch toString END POINT
	/// </summary>
	public override string ToString()
	{
		return Name.ToString();
	}

	/// <summary>
	/// Des fonctions de tri
	/// </summary>
	public static int ComparisonByTitle(EMElement x, EMElement y)
	{
		return x.Title.ToString().CompareTo(y.Title.ToString());
	}

	/// <summary>
	/// Include the element name in the sort ...
	/// </summary>
	public static int ComparisonByName(EMElement x, EMElement y)
	{
		return x.Name.ToString().CompareTo(y.Name.ToString());
	}

	/// <summary>
	/// Clone IComparable implementation TENTACULAR
	/// </summary>
	public object Clone(Hashtable Analyse)
	{
		return AutoObject.StaticClone(Analyse, this);
	}

	/// <summary>
	/// CompareTo IComparable implementation TENTACULAR
	/// </summary>
	public int CompareTo(Hashtable Analyse, object obj)
	{
		return AutoObject.StaticCompareTo(Analyse, this, obj);
	}

	/// <summary>
	/// Clone OBJECT IMPLEMENTATION
	/// </summary>
	public object Clone()
	{
		return AutoObject.StaticClone(this);
	}

	/// <summary>
	/// CompareTo OBJECT IMPLEMENTATION
	/// </summary>
	public int CompareTo(object obj)
	{
		return AutoObject.StaticCompareTo(this, obj);
	}

	//__________________________________________________________________________________
	// LECTURE DES ELEMENTS DEPUIS LA BASE

	/// <summary>
	/// Lit tout un élément depuis la base de données des analyses
	/// </summary>
	private static void LectureElement(SQLDirectReader TRead, SQLReaderResult Results)
	{
		EMElement TmpElement=null;

		while (Results.DataReader.Read())
		{
			((TemplateObjet.ProgressTraitment)TRead).CancelCheck();

			// Exiger un type d'élément de la base
			if (Results.DataReader.GetInt32(0)==0)
				TmpElement=EMSQLElement.FromXml( Results.DataReader.GetString(1) );
			else
				TmpElement=EMOperationElement.FromXml( Results.DataReader.GetString(1) );

			// With several matching rows only the last one read is kept; with none the result is
			// null.
			TmpElement.InternalNo=Results.DataReader.GetValue(2).ToString();
		}

		// Demander le chargement
		((TemplateObjet.ProgressTraitment)TRead).ContextReturnData=TmpElement;
	}

	/// <summary>
	/// Retourne un élément depuis la base de données des analyses
	/// </summary>
	public static EMElement LoadFromBase(TemplateObjet.ProgressTraitment LoadingTraitment, ISqlConnectionsPool DbLinker, string UID)
	{
		SQLDirectReader sr=new SQLDirectReader(
			DbLinker,
			String.Format("SELECT type_element, xml_def, no_mr_element FROM mr_element WHERE uid = '{0}'",
				(UID ?? "").Replace("'", "''")));
		sr.DatasTraitment+=new SQLDirectReader.DataTraitmentEventHandler(LectureElement);
		sr.Execute(LoadingTraitment);

		return (EMElement)sr.ContextReturnData;
	}
}
}

using System;
using System.Drawing;
using System.Xml.Serialization;

using VReport;
using VReport.Configuration;
using VReport.Constantes;

using logger;
using TemplateObjet;
using LoadResources;
using ManagedReports.Elements;

namespace ManagedReports.Params
{
	/// <summary>
	/// Base d'un élément d'un bloc d'édition
	/// </summary>
	[Serializable]
	public class EMEditionElement<ElementType> : EMEditionElement
		where ElementType : VisualElementParameter, new()
	{
		/// <summary>
		/// Référence sur le modèle d'élément
		/// </summary>
        public string UID_Element = "";
		/// <summary>
		/// Référence locale de la requête de récupération des libellés
		/// </summary>
		public string UID_LibRetriever = "";
		/// <summary>
		/// Style (normal) de l'élément associé à ce paramètre de rendu
		/// </summary>
		public ElementStyle NormalStyle=new ElementStyle();
		/// <summary>
		/// Style (conditionnel) de l'élément associé à ce paramètre de rendu
		/// </summary>
		public ElementStyle StyleOnCondition=new ElementStyle();
		/// <summary>
		/// Forçage d'un libellé différent par rapport au nom de l'élément
		/// </summary>
		public LocalizableString ForceTitle=null;
		/// <summary>
		/// Format d'affichage du libellé
		/// </summary>
		public ReportLibFormat LibFormat=ReportLibFormat.Longest;
		/// <summary>
		/// Condition d'utilisation du style conditionnel
		/// </summary>
		public ElementCondition StyleCondition=new ElementCondition();
		/// <summary>
		/// Transformation à effectuer sur le texte
		/// </summary>
		public TextTransformations TTransform;
		/// <summary>
		/// Hauteur de la photo
		/// </summary>
		public float PhotoHeight=30;
		/// <summary>
		/// Interne : Elément
		/// </summary>
		[NonSerialized]
		internal ElementType _Element=null;
		/// <summary>
		/// Interne : Visibilité de l'élément
		/// </summary>
		[NonSerialized]
		private bool _Visible=true;
		/// <summary>
		/// Tag de l'objet
		/// </summary>
		public object Tag;
		/// <summary>
		/// Histoire de désactiver pour d'autres raisons
		/// </summary>
		[NonSerialized]
		[TemplateObjet.NonClone]
		[XmlIgnore]
		public bool TemporaryDeactivated;
		/// <summary>
		/// Pointe sur le template de l'élément dans la collection du rapport
		/// </summary>
		[NonSerialized]
		[TemplateObjet.NonClone]
		[XmlIgnore]
		public EMElement TemplateElement;

		/// <summary>
		/// Interne : Ordre de la brique pour son affichage
		/// </summary>
		[NonSerialized]
		private int _Order=0;

		/// <summary>
		/// Indique si l'on doit calculer l'élément
		/// </summary>
		public virtual bool Compute
		{
			get
			{
				// Computed only when the template was found, is visible, passes rights and is not
				// temporarily disabled.
				return TemplateElement!=null && Visible==true && TemplateElement.RightsAreOKAY==true && TemporaryDeactivated==false;
			}
		}

		/// <summary>
		/// Indique si l'élément est visible (utilisé en flag dans les requêtes de tris par exemple)
		/// </summary>
		public bool Visible
		{
			get
			{
				return _Visible;
			}
			set
			{
				_Visible=value;
				// Visible and Order are mirrored onto the built element, so setting them after
				// Initialize keeps both in step.
				if (_Element!=null)
					_Element.Visible=_Visible;
			}
		}

		/// <summary>
		/// Ordre de la brique pour son affichage
		/// </summary>
		public int Order
		{
			get
			{
				return _Order;
			}
			set
			{
				_Order=value;
				if (_Element!=null)
					_Element.Order=_Order;
			}
		}

		/// <summary>
		/// Instanciation d'un élément générique d'édition
		/// </summary>
		public EMEditionElement()
		{
		}

		/// <summary>
		/// Instanciation d'un élément générique d'édition
		/// </summary>
		public EMEditionElement(string UID)
		{
			UID_Element=UID;
		}

		/// <summary>
		/// Retourne le titre de l'écriture en utilisant les surcharges.
		/// </summary>
		public virtual LocalizableString GetTitle()
		{
			// Order of precedence: non-empty forced title, then template title, then template
			// name, then an empty string object; TemplateElement must be set.
			LocalizableString title=null;
			
			// Basique ou surchargé.
			if (ForceTitle!=null && ForceTitle.ToString()!="" )
				title=ForceTitle;
			else
				title=TemplateElement.Title;

			// Propagation basique
			if (title==null)
				title=TemplateElement.Name;
			if (title==null)
				title=new LocalizableString();

			return title;
		}

		/// <summary>
		/// Catch ToString()
		/// </summary>
		public override string ToString()
		{
			// Throws until Initialize has created the element.
			return _Element.ToString();
		}

		/// <summary>
		/// Retourne le template element can utilisé
		/// </summary>
		public EMElement GetTemplateElement()
		{
			return TemplateElement;
		}

		/// <summary>
		/// Initialisation des érèmes
		/// </summary>
		internal virtual void _Initialize(EMElement TemplateElement)
		{
			// Création de l'élément pour le rapport
			_Element.Title=GetTitle();
			_Element.EnumType=TemplateElement.EnumType;

			// Récupération de la première requête de récupération des libellés
			_Element.LibRequest="";
			if (this.TemplateElement.Type==ElementFieldType.Reference)
			{
				if (UID_LibRetriever!="")
				{
					// GetQuery also flattens the stored SQL on the template.
					EMSQLQuery query=TemplateElement.GetQuery(UID_LibRetriever);
					if (query!=null)
					{
						// Instanciation de la requête de libellé
						_Element.LibRequest=query.SQLQuery;
					}
					else
						RensarenLogs.logs.AddWarning( LoadPack.StringFormat(
							"Requête de libellé introuvable pour l'élément {0}, utilisation de la requête par défaut",
							_Element.ToString()) );
				}

				// Sécurité
				if (_Element.LibRequest=="")
				{
					if (TemplateElement.SQLGetRowLibs.Length>0)
					{
						// Proposer au tabac la première requête disponible
						UID_LibRetriever=TemplateElement.SQLGetRowLibs[0].UID;
						_Element.LibRequest=TemplateElement.SQLGetRowLibs[0].SQLQuery;
					}
					else
						RensarenLogs.logs.AddWarning( LoadPack.StringFormat(
							"Aucune requête de libellé par défaut trouvée pour l'élément «{0}»",
							_Element.ToString()) );
				}

				// Gestion des requêtes quantitatives
				_Element.QuaRequest=TemplateElement.QuaRequest;
				// "(none)" explicitly disables the quantitative request and skips the no_ field
				// inference below.
				if (_Element.QuaRequest=="(none)")
					_Element.QuaRequest="";

				// Recherche d'un champ no sur les éléments sans requête quantitative pour être capable
				// de présenter des libellés de type XXX et non pas NO_XXX.
				else if (_Element.QuaRequest==@"" || _Element.QuaRequest==null)
				{
					// Examiner le premier champ de l'élément
					foreach (EMSQLField s in this.TemplateElement.SqlFields)
					{
						// Matcher ce qu'il y a derrière les alias de tables
						string Test=s.SQLField.ToLower();
						// Removes table prefixes such as "t." so only the column name is tested.
						foreach (string table in s.NeededTables)
							Test=Test.Replace(table + '.', "");

						// Si le champ ressemble à un no_ alors on le propage
						if (Test.StartsWith("no_")==true)
							_Element.QuaRequest=Test.Replace("no_", "");
						// Only the first field is examined, whether or not it starts with no_.
						break;
					}
				}
			}

			// Écriture de la visibilté
			_Element.NormalStyle=NormalStyle;
			_Element.StyleOnCondition=StyleOnCondition;
			_Element.StyleCondition=StyleCondition;
			_Element.TextTransformation=TTransform;
			_Element.LibFormat=LibFormat;
			_Element.PhotoHeight=PhotoHeight;
			_Element.Tag=Tag;
		}

		/// <summary>
		/// Initialisation des érèmes
		/// </summary>
		public virtual void BaseInitialize(EMElementsCollection Collection, EMElement TemplateElement)
		{
			// Récupération des paramètres de l'élément
			_Element.Name=TemplateElement.Name;
			_Element.Legend=TemplateElement.Legend;
			_Element.Type=TemplateElement.Type;
			_Element.Visible=Visible;
			_Element.Order=Order;
		}

		/// <summary>
		/// Initialize to use the element
		/// </summary>
		public void Initialize(EMElementsCollection Collection)
		{
			// Proposer l'affectation du template de l'élément
			if (Collection.ContainsKey(UID_Element)==false)
			{
				// Cleared before throwing so Compute reports false for an element whose template
				// is missing.
				TemplateElement=null;
				throw new Exception( LoadPack.StringFormat(
					"L'élément {0} est introuvable dans la collection des briques d'édition!",
					UID_Element) );
			}
			else
				TemplateElement=Collection[UID_Element];

			// Créer l'élément de BVR
			if (_Element==null)
			{
				// Created once; later calls only refresh the parameters in _Initialize, keeping
				// Name, Type and other base settings from the first call.
				_Element=new ElementType();
				_Element.UID=UID_Element;
				BaseInitialize(Collection, TemplateElement);
			}

			// Normal Initialize
			_Initialize(TemplateElement);
		}

		/// <summary>
		/// Raffraichit les paramètres du niveau du rapport d'édition en fonction des paramètres
		/// globaux de rapport et rachitte les paramètres locaux du défauts base.
		/// </summary>
		public virtual void ApplyDefaults()
		{
		}

		/// <summary>
		/// Tri des éléments dans l'odre d'affichage
		/// </summary>
		public static int SortByOrder(EMEditionElement<ElementType> x, EMEditionElement<ElementType> y)
		{
			if (x.Order<y.Order) return -1;
			if (x.Order>y.Order) return 1;
			return 0;
		}

		/// <summary>
		/// Retourne le paramètre de l'élément compris dans une colonne
		/// d'édition.
		/// </summary>
		public ElementParameter GetElement()
		{
			return _Element;
		}
	}
}

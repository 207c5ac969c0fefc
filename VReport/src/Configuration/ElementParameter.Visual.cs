using System;

using VReport.Constantes;
using VReport.ReportDatas;
using TemplateObjet.ParamsControl;
using System.ComponentModel;
using LoadResources;

namespace VReport.Configuration
{
    /// <summary>
    /// Base for configurable report elements with order, labels, visibility, styles and a style
    /// condition.
    /// </summary>
    [Serializable]
    public abstract class VisualElementParameter : ElementParameter
    {
        /// <summary>
        /// Ordre de l'élément.
        /// </summary>
        public int Order = 0;
        /// <summary>
        /// Le nom.
        /// </summary>
        public LocalizableString Name = new LocalizableString();
        /// <summary>
        /// La légende.
        /// </summary>
        public LocalizableString Legend = new LocalizableString();
        /// <summary>
        /// La visibilité du champ peut être modifiée par l'utilisateur final.
        /// </summary>
        public bool Visible = true;
        /// <summary>
        /// Est que les totaux de ce niveaux sont affichés.
        /// </summary>
        public bool ProvideTotal = true;
        /// <summary>
        /// Style appliqué à la ligne.
        /// </summary>
        public ElementStyle NormalStyle = new ElementStyle();
        /// <summary>
        /// Style appliqué si la ligne respecte une condition.
        /// </summary>
        public ElementStyle StyleOnCondition = new ElementStyle();
        /// <summary>
        /// Condition de style d'appliquer le style de la ligne.
        /// </summary>
        public ElementCondition StyleCondition = new ElementCondition();
        /// <summary>
        /// Hauteur max d'un etat (serializable) dans la ligne du niveau.
        /// </summary>
        public float PhotoHeight = 30;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="VisualElementParameter"/>.
        /// </summary>
        public VisualElementParameter()
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="VisualElementParameter"/>.
        /// </summary>
        /// <param name="Type">Type.</param>
        public VisualElementParameter(Constantes.ElementFieldType Type)
        {
            this.Type = Type;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="VisualElementParameter"/>.
        /// </summary>
        /// <param name="Culture">Culture.</param>
        /// <param name="Order">Ordre.</param>
        /// <param name="UID">UID.</param>
        /// <param name="Title">Titre.</param>
        /// <param name="Name">Nom.</param>
        /// <param name="Legend">Légende.</param>
        /// <param name="DataType">Type de donnée.</param>
        public VisualElementParameter(System.Globalization.CultureInfo Culture, int Order, string UID, string Title, string Name, string Legend, ElementFieldType DataType) : this(DataType)
        {
            this.Order = Order;
            this.Title[Culture] = Title;
            this.Name[Culture] = Name;
            this.Legend[Culture] = Legend;
            // An empty UID keeps the UID set by the base class instead of overwriting it.
            if (UID != "") this.UID = UID;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="VisualElementParameter"/>.
        /// </summary>
        /// <param name="Culture">Culture.</param>
        /// <param name="Order">Ordre.</param>
        /// <param name="UID">UID.</param>
        /// <param name="Title">Titre.</param>
        /// <param name="Name">Nom.</param>
        /// <param name="Legend">Légende.</param>
        /// <param name="DataType">Type de donnée.</param>
        /// <param name="LibRequest">Objet requête.</param>
        public VisualElementParameter(System.Globalization.CultureInfo Culture, int Order, string UID, string Title, string Name, string Legend, ElementFieldType DataType, string LibRequest) : this(Culture, Order, UID, Title, Name, Legend, DataType)
        {
            this.LibRequest = LibRequest;
        }

        /// <summary>
        /// Gets the complete legend.
        /// </summary>
        /// <returns>The complete legend.</returns>
        /// <param name="Culture">Culture.</param>
        public override string GetCompleteLegend(System.Globalization.CultureInfo Culture)
        {
            string Legend = this.Legend[Culture];
            if (Legend == "") Legend = this.Name[Culture];
            return Legend;
        }

        /// <summary>
        /// Compare deux éléments selon leur ordre.
        /// </summary>
        /// <returns>Résultat de la comparaison.</returns>
        /// <param name="x">Premier élément.</param>
        /// <param name="y">Second élément.</param>
        public static int SortByOrder(VisualElementParameter x, VisualElementParameter y)
        {
            if (x.Order < y.Order) return -1;
            else if (x.Order > y.Order) return 1;
            return 0;
        }
    }

	/// <summary>
	/// Paramètres d'éléments.
	/// </summary>
	[Serializable]
	public class LevelParameter : VisualElementParameter
	{
		/// <summary>
		/// Doit-on provoquer un saut de page lorsqu'on arrive à ce niveau, les autre niveau de profondeur 
		/// supérieur sont aussi influencé par la valeur de se paramètre.
		/// </summary>
		public bool BreakPage = false;
		/// <summary>
		/// Détermine où sont placé les lignes de total.
		/// </summary>
		public PositionTotal PositionTotal;
		/// <summary>
		/// Limite du nombre de résultats.
		/// </summary>
		public int LimitResults = 0;
        /// <summary>
        /// Demande à ce que les données de ce niveau ne soient affichées que si cette condition est vérifiée.
        /// On ne peut grouper que par des conditions de type chaîne.
        /// </summary>
        public ElementCondition ShowCondition = new ElementCondition();

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="LevelParameter"/>.
		/// </summary>
		public LevelParameter()
		{
		}

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="LevelParameter"/>.
		/// </summary>
		/// <param name="Type">Type.</param>
		public LevelParameter(ElementFieldType Type):base(Type)
		{
		}

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="LevelParameter"/>.
		/// </summary>
		/// <param name="Culture">Culture.</param>
		/// <param name="Order">Ordre.</param>
		/// <param name="UID">UID.</param>
		/// <param name="Title">Titre.</param>
		/// <param name="Name">Nom.</param>
		/// <param name="Legend">Légende.</param>
		/// <param name="DataType">Type de donnée.</param>
		public LevelParameter(System.Globalization.CultureInfo Culture, int Order, string UID, string Title, string Name, string Legend, ElementFieldType DataType) : base(Culture, Order, UID, Title, Name, Legend, DataType)
		{
		}

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="LevelParameter"/>.
		/// </summary>
		/// <param name="Culture">Culture.</param>
		/// <param name="Order">Ordre.</param>
		/// <param name="UID">UID.</param>
		/// <param name="Title">Titre.</param>
		/// <param name="Name">Nom.</param>
		/// <param name="Legend">Légende.</param>
		/// <param name="DataType">Type de donnée.</param>
		/// <param name="LibRequest">Objet requête.</param>
		public LevelParameter(System.Globalization.CultureInfo Culture, int Order, string UID, string Title, string Name, string Legend, ElementFieldType DataType, string LibRequest) : base(Culture, Order, UID, Title, Name, Legend, DataType, LibRequest)
		{
		}

        /// <summary>
        /// Propriétés triant les données du détail.
        /// </summary>
        public DataSetSorter SortDescription = new DataSetSorter(new DataSetSorter.Descriptor[] { new DataSetSorter.Descriptor("", ReportSortOrder.Ascending) });
	}

	/// <summary>
	/// Paramètres de détail.
	/// </summary>
	[Serializable]
	public class DetailParameter : LevelParameter
	{
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="DetailParameter"/>.
		/// </summary>
		public DetailParameter() : base()
		{
		}
	}
}

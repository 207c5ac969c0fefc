using System;
using System.Windows.Forms;
using TemplateObjet;

namespace mellaNia.Common
{
	/// <summary>
	/// Gestion des tags des différents boutons du formulaire de présentation
	/// </summary>
	public class TagBouton : System.Attribute, IAttributeEnum
	{
		private TBouton _Tag;

		/// <summary>
		/// Constructeur du Tag
		/// </summary>
		/// <param name="Tag">Flag</param>
		public TagBouton(TBouton Tag)
			: base()
		{
			_Tag = Tag;
		}

		/// <summary>
		/// Parameterless form leaves _Tag at the default TBouton value.
		/// </summary>
		public TagBouton()
		{
		}

		/// <summary>
		/// Tag du control
		/// </summary>
		public object Tag
		{
			get { return _Tag; }
		}

		/// <summary>
		/// Recupération du Tag du enum
		/// </summary>
		/// <param name="OptionImportion">enum</param>
		/// <returns>Tag</returns>
		public static TBouton Return(OptionImportion OptionImportion)
		{
			// Delegates the lookup to AttributeEnum, then casts the object it returns to TBouton.
			return (TBouton)AttributeEnum<TagBouton>.Return(OptionImportion);
		}
	}
}

using System;
using TemplateObjet;
using LoadResources;

namespace RepClient.RepMessaging
{
	/// <summary>
	/// List of update descriptions, one per version; the array defaults to empty, never null.
	/// </summary>
	public class RensarenUpdatesDescriptions : SerializableXml<RensarenUpdatesDescriptions>
	{
		public RensarenUpdateDescription[] Updates = new RensarenUpdateDescription[0];

		public RensarenUpdatesDescriptions() : base() { }

		/// <summary>
		/// The array is stored as given, so null can be passed in.
		/// </summary>
		public RensarenUpdatesDescriptions(RensarenUpdateDescription[] Updates) {
			this.Updates = Updates;
		}
	}

	public class RensarenUpdateDescription : SerializableXml<RensarenUpdateDescription>
	{
		/// <summary>
		/// Retourne une description "neutre" pour la version fournie.
		/// </summary>
		/// <param name="Vers"></param>
		/// <returns></returns>
		public static RensarenUpdateDescription GenerateNeutral(string Vers)
		{
			return new RensarenUpdateDescription() {
				Title = LoadPack.StringFormat("Correction de divers problèmes relatifs à l'utilisation et au bon fonctionnement de {0}", LoadPack.ProductName),
				Description = LoadPack.Translate("Cette mise à jour contient la correction de divers problèmes liés au bon fonctionnement du logiciel rescencés par les utilisateurs depuis la dernière mise à jour.")
					+ "\n\n" + LoadPack.Translate("Il est conseillé de mettre votre logiciel à jour dès maintenant afin de profiter de l'amélioration générale de la stabilité de l'application et d'éviter ainsi toute survenue de problèmes qui seraient déjà corrigés."),
				Version = Vers
			};
		}

		public string Version = "";
		public string Title = "";
		public string Description = "";
		/// <summary>
		/// Defaults to an empty array so that iterating over it never hits null.
		/// </summary>
		public RensarenUpdateFixDescription[] Fix = new RensarenUpdateFixDescription[0];

		public RensarenUpdateDescription() : base() { }
	} //class RensarenUpdateDescription

	public class RensarenUpdateFixDescription : SerializableXml<RensarenUpdateFixDescription>
	{
		/// <summary>
		/// Numéros de ticket auquel correspond le fix.
		/// </summary>
		public string NoFix = "";

		/// <summary>
		/// Catégorie du fix, doit être Bug, Improvement, NewFeature.
		/// </summary>
		public string Category = "";

		/// <summary>
		/// Petit titre à propos du fix.
		/// </summary>
		public string Title = "";

		/// <summary>
		/// Description du fix
		/// </summary>
		public string Description = "";

		public RensarenUpdateFixDescription() : base() { }
	} //class RensarenUpdateFixDescription


	/// <summary>
	/// Kept only for producing older formats; Rensaren classes replace these.
	/// </summary>
	[Obsolete("Ne plus utiliser ! " +
		"Présent à l'attention de SuperPacker pour la génération de versions antérieures à V3")]
	public class RepUpdatesDescriptions : SerializableXml<RepUpdatesDescriptions>
	{
		/// <summary>
		/// Same shape as RensarenUpdatesDescriptions, but keyed by Tag instead of Version.
		/// </summary>
		public RepUpdateDescription[] Updates = new RepUpdateDescription[0];

		public RepUpdatesDescriptions() : base() { }

		public RepUpdatesDescriptions(RepUpdateDescription[] Updates) {
			this.Updates = Updates;
		}
	}

	[Obsolete("Ne plus utiliser ! " +
		"Présent à l'attention de SuperPacker pour la génération de versions antérieures à V3")]
	public class RepUpdateDescription : SerializableXml<RepUpdateDescription>
	{
		/// <summary>
		/// Retourne une description "neutre" pour le tag fournit.
		/// </summary>
		/// <param name="Tag"></param>
		/// <returns></returns>
		public static RepUpdateDescription GenerateNeutral(string Tag) {
			return new RepUpdateDescription() {
				Title = LoadPack.StringFormat("Correction de divers problèmes relatifs à l'utilisation et au bon fonctionnement de {0}", LoadPack.ProductName),
				Description = LoadPack.Translate("Cette mise à jour contient la correction de divers problèmes liés au bon fonctionnement du logiciel rescencés par les utilisateurs depuis la dernière mise à jour.")
					+ "\n\n" + LoadPack.Translate("Il est conseillé de mettre votre logiciel à jour dès maintenant afin de profiter de l'amélioration générale de la stabilité de l'application et d'éviter ainsi toute survenue de problèmes qui seraient déjà corrigés."),
				Tag = Tag
			};
		}

		public string Tag = "";
		public string Title = "";
		public string Description = "";
		public RepUpdateFixDescription[] Fix = new RepUpdateFixDescription[0];

		public RepUpdateDescription() : base() { }
	} //class RepUpdateDescription

	/// <summary>
	/// Its base type is parameterized with RepUpdatesDescriptions, not with this class.
	/// </summary>
	[Obsolete("Ne plus utiliser ! " +
		"Présent à l'attention de SuperPacker pour la génération de versions antérieures à V3")]
	public class RepUpdateFixDescription : SerializableXml<RepUpdatesDescriptions>
	{
		/// <summary>
		/// Numéros de ticket auquel correspond le fix.
		/// </summary>
		public string NoFix = "";

		/// <summary>
		/// Catégorie du fix, doit être Bug, Improvement, NewFeature.
		/// </summary>
		public string Category = "";

		/// <summary>
		/// Petit titre à propos du fix.
		/// </summary>
		public string Title = "";

		/// <summary>
		/// Description du fix
		/// </summary>
		public string Description = "";

		public RepUpdateFixDescription() : base() { }
	} //class RepUpdateFixDescription
}

using System;
using TemplateObjet;

namespace Filters.Extractor {
	/// <summary>
	/// Représente le champ d'une table ciblé par des options spécifiques.
	/// </summary>
	[Serializable()]
	public class ExtractFieldInfos:SerializableXml<ExtractFieldInfos> {
		/// <summary>
		/// Table concernée par ces options.
		/// </summary>
		public string Table="";
		/// <summary>
		/// Colonne concernée par ces options.
		/// </summary>
		public string Field="";
		/// <summary>
		/// Colonne du rendu de l'extraction permettant d'identifier de manière certaine la ligne. Le rendu de cette colone est donc
		/// directement comparé aux valeurs sélectionnées par le filtre (représenté par <id><eq><value>).
		/// </summary>
		public string ExField="";
		/// <summary>
		/// Expression SQL impliquant un sous-select pour désigner la ligne devant être sélectionnée par le filtre.
		/// La valeur du filtre devait être spécifié via le token {0}. Ce token est susceptible de recevoir
		/// une valeur textuelle de type ('A','B','C') ou entière (1,2,3) selon le type de la variable ExFieldInfos.Field.
		/// En règle générale, utilisez l'un ou l'autre des modes (ExField ou MappedBySubQuery) mais pas les 2 à la fois.
		/// </summary>
		public string MappedBySubQuery="";
		/// <summary>
		/// Tables devant être exclues du mécanisme d'inclusion en cascade. Ces tables sont en général incluses via d'autres champs et
		/// le système en cascade ne doit pas tenter de les inclure par principe (, par exemple car l'inclusion de cette table atteindrait
		/// des tables d'alimentation dont les données n'ont pas de relation avec celles du champ couramment paramétré).
		/// </summary>
		public string[] ExceptionsTables;

		/// <summary>
		/// Initialise un filtre sur un champ d'une table.
		/// </summary>
		/// <param name="t">Table.</param>
		/// <param name="f">Champ.</param>
		public ExtractFieldInfos(string t,string f) {
			// Table and field names are stored in lower case so comparisons do not depend on the
			// caller's casing; a null argument throws here.
			Table=t.ToLower();
			Field=f.ToLower();
		}

		/// <summary>
		/// Constructeur par défaut. Ne pas utiliser pour un usage direct (nécessaire pour sérialistaion).
		/// </summary>
		public ExtractFieldInfos() {}

		/// <summary>
		/// Affichage textuel.
		/// </summary>
		/// <returns>Table.Champ.</returns>
		public override string ToString() {
			// Gives "table.field", for example "ventes.magasin" for the pair (Ventes, Magasin).
			return Table+"."+Field;
		}
	}
}

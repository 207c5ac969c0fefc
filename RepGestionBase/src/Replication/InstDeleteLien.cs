using System;
using System.Xml.Serialization;

using TemplateObjet;
using RepCommon;
using RepGestionSQL;

namespace RepGestionBase.Replication
{
	/// <summary>
	/// Permet de détruire un élément
	/// </summary>
	public class InstDeleteLien : InstructionDelete
	{
		/// <summary>
		/// Champ lieur
		/// </summary>
		[XmlAttribute("ChLieur")]
		public string ChampLieur
		{
			get
			{
				return _ChampLieur;
			}
			set
			{
				_ChampLieur = value.ToLower();
			}
		}
		/// <summary>
		/// Nom du champ lieur
		/// </summary>
		protected string _ChampLieur = "";

		#region Constructeurs
		/// <summary>
		/// Constructeur d'instruction de suppression
		/// </summary>
		public InstDeleteLien()
		{
		}
		/// <summary>
		/// Permet de créer des instructions de type delete de la base
		/// </summary>
		/// <param name="table">Nom de la table</param>
		/// <param name="Numero">Numéro de la table</param>
		/// <param name="ChampLieur">Nom du champ lieur</param>
		public InstDeleteLien(string table, string Numero, string ChampLieur)
			: base(table, Numero)
		{
			_ChampLieur = ChampLieur.ToLower();
		}
		#endregion

		#region Méthodes d'écritures
		/// <summary>
		/// Méthode interne permettant d'initialiser les variables de l'environnement
		/// </summary>
		/// <param name="Operation">Environement d'exécution des requêtes sql</param>
		protected override void _InitEnvironement(Operation Operation)
		{
			base._InitEnvironement(Operation);
			_ChampInterne = _ChampLieur;
		}
		#endregion
	}
}

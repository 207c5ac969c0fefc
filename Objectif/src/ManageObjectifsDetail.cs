using System;
using System.Text;
using RepCommon;
using RepGestionSQL;
using RepGestionBase.Replication;
using System.Data;
using TemplateObjet;

namespace Objectif
{
	/// <summary>
	/// One target for one entity and date, holding the target, its loaded value and the actual
	/// sales.
	/// </summary>
	public class ManageObjectifsDetail
	{
		#region Variables
		private string _NoObjectif = "";
		private DateTime _Date = DateTime.MinValue;

		private decimal _ObjectifToDo;
		private decimal _OriginalObjectifToDo;
		private decimal _ObjectifDone;
		private readonly ManageObjectifsGroup _Parent;
		#endregion

		#region Accesseurs
		public ManageObjectifsGroup Objectifs
		{
			get
			{
				return this._Parent;
			}
		}
		public DateTime Date
		{
			get
			{
				return this._Date;
			}
		}
		public decimal ObjectifToDo
		{
			get
			{
				return this._ObjectifToDo;
			}
		}
		public decimal ObjectifDone
		{
			get
			{
				return this._ObjectifDone;
			}
		}
		/// <summary>
		/// Permet de savoir si cet objectif a été modifié
		/// </summary>
		public bool HasBeenModified
		{
			get
			{
				// Compares with the value at load time; setting a target back to that value counts
				// as unchanged.
				return this._OriginalObjectifToDo != this._ObjectifToDo;
			}
		}
		#endregion

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="noObjectif">No de l'objectif (si existe déjà, sinon chaine vide)</param>
		/// <param name="date">Date de l'objectif</param>
		/// <param name="objectifToDo">valeur de l'objectif</param>
		public ManageObjectifsDetail(ManageObjectifsGroup group, string noObjectif, DateTime date, decimal objectifToDo)
		{
			this._Parent = group;
			this._NoObjectif = noObjectif;
			this._Date = date;
			this._ObjectifToDo = objectifToDo;
		}
		/// <summary>
		/// Remplir à partir d'un datareader SQL (appelé non directement par l'utilisateur)
		/// </summary>
		/// <param name="sqlData">SQLDataReader</param>
		public void LoadFromDataReader(IDataReader sqlData)
		{
			this._NoObjectif = sqlData.GetString(sqlData.GetOrdinal("o_id"));
			this._Date = StringSQL.FromSQLDateTime(sqlData.GetString(sqlData.GetOrdinal("o_date_vte")));
			this._ObjectifToDo = sqlData.GetDecimal(sqlData.GetOrdinal("o_ca_prev"));
			// Records the baseline so a freshly loaded row does not count as modified.
			this._OriginalObjectifToDo = this._ObjectifToDo;
			this._Parent.InvalidateCaches();
		}

		/// <summary>
		/// Modifier l'objectif
		/// </summary>
		/// <param name="objectif">Nouvelle valeur</param>
		public void ModifierObjectif(decimal objectif)
		{
			this._ObjectifToDo = objectif;
			this._Parent.InvalidateCaches();
		}
		/// <summary>
		/// Permet de modifier l'objectif réalisé
		/// </summary>
		/// <param name="ca">Valeur de l'objectif réellement réalisé</param>
		public void ModifierObjectifDone(decimal ca)
		{
			// Done values do not affect HasBeenModified and are never saved.
			this._ObjectifDone = ca;
		}
		#region Sauvegarde
		/// <summary>
		/// Sauvegarder les objectifs
		/// </summary>
		/// <param name="sqlPool">Connexion ouverte</param>
		/// <returns>Les instructions de replication et de rafraichissement</returns>
		public Instructions Sauvegarde(ProgressTraitment traitment, ISqlConnectionsPool sqlPool)
		{
			Instructions MyInstructions = new Instructions();

			// Only changed targets produce an instruction.
			if (this._ObjectifToDo != this._OriginalObjectifToDo) // modif
			{
				string tableName, uniqueFieldName;
				switch (this._Parent.ObjectifsGlobaux.TypeObjectif)
				{
					case ManageObjectifs.TypesObjectif.Vendeur:
						tableName = "objectifs_vendeur";
						uniqueFieldName = "no_vendeur";
						break;
					case ManageObjectifs.TypesObjectif.Magasin:
						tableName = "objectif";
						uniqueFieldName = "no_magasin";
						break;
					default:
						throw new NotSupportedException();
				}

				// An empty number means the row was never loaded from the database, so it is
				// inserted; otherwise it is updated by that number.
				if (this._NoObjectif == "") // on doit faire un ajout, sinon modif
				{
					MyInstructions.Add(new InstructionInsert(tableName, new Field[]{
					                                                  	new Field("date_vte", StringSQL.FormatSQLDate(this._Date)),
					                                                  	new Field(uniqueFieldName, this._Parent.NoEntite),
					                                                  	new Field("ca_prev", this._ObjectifToDo)}));
				}
				else
				{
					MyInstructions.Add(new InstructionUpdate(tableName, new Field[]{
					                                                   	new Field("date_vte", StringSQL.FormatSQLDate(this._Date)),
					                                                   	new Field("ca_prev", this._ObjectifToDo)},
					                                                     this._NoObjectif));
				}
			}

			return MyInstructions;
		}
		#endregion
	}
}

/*
 * Holds one detail of a customer order line, tied to an InfosTaille: ordered, shipped and
 * cancelled quantities plus unit price with tax, normal price, two tax values and a date, kept as
 * a current copy and an origin copy. CreateFromDataReader reads a row selected with the column
 * list from GetSqlFields, and the constructor loads both copies with the same values. Callers then
 * change the current copy through the properties or AddQte, FixeQte and ChangeQte. Sauvegarde
 * compares the two copies to build replication instructions: an insert when NoDetail is empty,
 * otherwise an update of the changed columns only. The origin copy is written only by the
 * constructor.
 */
using System;
using System.Data;
using RepCommon;
using RepGestionBase.Replication;
using InfosReaders;
using LoadResources;

namespace sydaZo.GestionCdes
{
	public class DetailLigneCommandeClient
	{
		/// <summary>
		/// Price, tax and date bundle passed to AddQte and FixeQte; those copy its prices and taxes
		/// but not Date_Pre.
		/// </summary>
		public class DetailCommandeClientArgs
		{
			public decimal Pvuttc = 0;
			public decimal Pvuttc_normal = 0;
			public decimal Taxe1 = 0;
			public decimal Taxe2 = 0;
			/// <summary>
			/// DateTime.MinValue means no date: CreateFromDataReader gives it for a NULL column,
			/// and Sauvegarde writes "%nil%" when an update clears the date.
			/// </summary>
			public DateTime Date_Pre = DateTime.MinValue;

			public DetailCommandeClientArgs()
			{
			}

			public DetailCommandeClientArgs(decimal PVUTTC, decimal PVUTTC_Normal, decimal Taxe1, decimal Taxe2, DateTime Date_Pre)
			{
				this.Pvuttc = PVUTTC;
				this.Pvuttc_normal = PVUTTC_Normal;
				this.Taxe1 = Taxe1;
				this.Taxe2 = Taxe2;
				this.Date_Pre = Date_Pre;
			}
		}

		/// <summary>
		/// Quantities plus their own Args instance, so the current and origin copies never share
		/// price fields.
		/// </summary>
		class DetailCde
		{
			public int Qte_cde = 0;
			public int Qte_exp = 0;
			public int Qte_annul = 0;
			public readonly DetailCommandeClientArgs Args = new DetailCommandeClientArgs();
		}

		/// <summary>
		/// Sauvegarde throws if this is null or has an empty NoLibTaille.
		/// </summary>
		readonly InfosTaille _Taille = InfosTaille.Empty;

		readonly LigneCommandeClient _LigneCdeClient;
		/// <summary>
		/// Empty means the detail has no row yet, which sends Sauvegarde down the insert branch;
		/// PasseEnNewDetail resets it.
		/// </summary>
		string _NoDetail = "";
		readonly DetailCde _CurrentData = new DetailCde();

		/// <summary>
		/// Snapshot that Sauvegarde diffs against; it stays at zeros when the short constructor is
		/// used.
		/// </summary>
		readonly DetailCde _OriginData = new DetailCde();
		/// <summary>
		/// Recomputed on each Sauvegarde call.
		/// </summary>
		bool _HasBeenModified = false;

		public DateTime Date_Pre
		{
			get { return this._CurrentData.Args.Date_Pre; }
			set { this._CurrentData.Args.Date_Pre = value; }
		}
		/// <summary>
		/// Ordered minus cancelled, times unit price; shipped quantity is not subtracted. Example:
		/// 5 ordered, 1 cancelled, price 20 gives 80.
		/// </summary>
		public decimal TotalGeneralTTC
		{
			get
			{
				return (this._CurrentData.Qte_cde - this._CurrentData.Qte_annul) * this._CurrentData.Args.Pvuttc ;
			}
		}
		/// <summary>
		/// Equals TotalGeneralTTC whenever Taxe1 is zero, since TotalTVA is then 0.
		/// </summary>
		public decimal TotalHT
		{
			get
			{
				return this.TotalGeneralTTC - this.TotalTVA;
			}
		}
		/// <summary>
		/// Taxe1 is used as a divisor on the total, e.g. total 120 with Taxe1 1.2 gives 120 - 100 =
		/// 20; the zero check avoids a division by zero.
		/// </summary>
		public decimal TotalTVA
		{
			get
			{
				if (Taxe1 != 0) return this.TotalGeneralTTC - (this.TotalGeneralTTC / this.Taxe1);
				return 0;
			}
		}

		public LigneCommandeClient LigneCdeClient
		{
			get { return _LigneCdeClient; }
		}

		public InfosTaille Taille
		{
			get { return this._Taille; }
		}

		public string NoDetail
		{
			get { return this._NoDetail; }
		}
			
		public decimal Pvuttc
		{
			get { return this._CurrentData.Args.Pvuttc; }
			set { this._CurrentData.Args.Pvuttc = value; }
		}

		public decimal PvuttcNormal
		{
			get { return this._CurrentData.Args.Pvuttc_normal; }
			set { this._CurrentData.Args.Pvuttc_normal = value; }
		}

		public int Qte_cde
		{
			get { return this._CurrentData.Qte_cde; }
			set {this._CurrentData.Qte_cde = value; }
		}

		public int Qte_exp
		{
			get { return this._CurrentData.Qte_exp; }
			set {this._CurrentData.Qte_exp = value; }
		}

		public int Qte_annul
		{
			get { return this._CurrentData.Qte_annul; }
			set {this._CurrentData.Qte_annul = value; }
		}

		public int Qte_valide
		{
			get { return this._CurrentData.Qte_cde - this._CurrentData.Qte_annul; }
		}

		/// <summary>
		/// Not clamped, so it goes negative when shipped plus cancelled exceed ordered; example 10
		/// - 2 - 3 = 5.
		/// </summary>
		public int Qte_restante
		{
			get { return this._CurrentData.Qte_cde - this._CurrentData.Qte_annul - this._CurrentData.Qte_exp; }
		}

		/// <summary>
		/// Compared against the loaded value, not the last saved one.
		/// </summary>
		public bool QteExpChanged
		{
			get { return this._OriginData.Qte_exp != this._CurrentData.Qte_exp; }
		}

		public decimal Taxe1
		{
			get { return this._CurrentData.Args.Taxe1; }
			set { this._CurrentData.Args.Taxe1 = value; }
		}

		public decimal Taxe2
		{
			get { return this._CurrentData.Args.Taxe2; }
			set { this._CurrentData.Args.Taxe2 = value; }
		}

		public bool HasBeenModified
		{
			get { return this._HasBeenModified; }
		}

		/// <summary>
		/// Leaves NoDetail empty and both copies at zero, so Sauvegarde treats the detail as new.
		/// </summary>
		internal DetailLigneCommandeClient(LigneCommandeClient LigneCdeCli, InfosTaille Taille)
		{
			this._Taille = Taille;
			this._LigneCdeClient = LigneCdeCli;
		}

		/// <summary>
		/// Both copies get identical values, so nothing counts as changed until a setter or
		/// quantity method runs.
		/// </summary>
		internal DetailLigneCommandeClient(LigneCommandeClient LigneCdeCli, InfosTaille Taille, string NoDetail, decimal PVUTTC, decimal PVUTTCNormal, int qte_cde, int qte_exp, int qte_annul, decimal Taxe1, decimal Taxe2, DateTime Date_Pre)
			:this(LigneCdeCli, Taille)
		{
			this._NoDetail = NoDetail;
			
			this._CurrentData.Qte_cde =qte_cde;
			this._CurrentData.Qte_exp =qte_exp;
			this._CurrentData.Qte_annul =qte_annul;

			this._CurrentData.Args.Pvuttc = PVUTTC;
			this._CurrentData.Args.Pvuttc_normal = PVUTTCNormal;
			this._CurrentData.Args.Taxe1 = Taxe1;
			this._CurrentData.Args.Taxe2 = Taxe2;
			this._CurrentData.Args.Date_Pre = Date_Pre;

			this._OriginData.Qte_cde = qte_cde;
			this._OriginData.Qte_exp = qte_exp;
			this._OriginData.Qte_annul = qte_annul;

			this._OriginData.Args.Pvuttc = PVUTTC;
			this._OriginData.Args.Pvuttc_normal = PVUTTCNormal;
			this._OriginData.Args.Taxe1 = Taxe1;
			this._OriginData.Args.Taxe2 = Taxe2;
			this._OriginData.Args.Date_Pre = Date_Pre;
		}

		/// <summary>
		/// Each column is aliased as prefix_column, e.g. alias "d" gives "d.pvuttc AS d_pvuttc",
		/// which are the names CreateFromDataReader looks up; the size columns are appended.
		/// </summary>
		public static string GetSqlFields(string detail_alias, string Taille_alias)
		{
			return string.Format(
				"{0}.no_si_detcdecli AS {0}_no_si_detcdecli, "+
				"{0}.pvuttc AS {0}_pvuttc, "+
				"{0}.pvuttc_normal AS {0}_pvuttc_normal, "+
				"{0}.qte_cde AS {0}_qte_cde, "+
				"{0}.qte_exp AS {0}_qte_exp, "+
				"{0}.qte_annul AS {0}_qte_annul, "+
				"{0}.taxe1 AS {0}_taxe1, "+
				"{0}.taxe2 AS {0}_taxe2, "+
				"{0}.date_pre AS {0}_date_pre",detail_alias) + ", " +
				InfosTaille.GetSqlFields(Taille_alias);
		}

		/// <summary>
		/// Only date_pre is checked for NULL; the other columns are read directly from the current
		/// row.
		/// </summary>
		public static DetailLigneCommandeClient CreateFromDataReader(LigneCommandeClient LigneCdeCli, string detail_alias, string Taille_alias, IDataReader DataReader)
		{
			DateTime dtPre = DateTime.MinValue;
			if( !DataReader.IsDBNull( DataReader.GetOrdinal(detail_alias + "_date_pre" ) ) )
			{
				dtPre = DataReader.GetDateTime( DataReader.GetOrdinal(detail_alias + "_date_pre" ));
			}

			DetailLigneCommandeClient x = new DetailLigneCommandeClient(
														LigneCdeCli,
														InfosTaille.CreateFromDataReader(Taille_alias, DataReader),
														DataReader.GetString(DataReader.GetOrdinal(detail_alias + "_no_si_detcdecli")),
														DataReader.GetDecimal(DataReader.GetOrdinal(detail_alias + "_pvuttc")),
														DataReader.GetDecimal(DataReader.GetOrdinal(detail_alias + "_pvuttc_normal")),
														DataReader.GetInt32(DataReader.GetOrdinal(detail_alias + "_qte_cde")),
														DataReader.GetInt32(DataReader.GetOrdinal(detail_alias + "_qte_exp")),
														DataReader.GetInt32(DataReader.GetOrdinal(detail_alias + "_qte_annul")),
														DataReader.GetDecimal(DataReader.GetOrdinal(detail_alias + "_taxe1")),
														DataReader.GetDecimal(DataReader.GetOrdinal(detail_alias + "_taxe2")),
														dtPre
														);
			return x;
		}

		/// <summary>
		/// Returns null when there is nothing to write; HasBeenModified is reset first and set
		/// again by each written change.
		/// </summary>
		public Instructions Sauvegarde(string No_CritMod, string No_Magasin)
		{
			if(this._Taille == null || this._Taille.NoLibTaille == "")
			{
				throw new ArgumentException(LoadPack.Translate("Une propriété obligatoire à l'enregistrement n'a pas été renseignée"), "Taille");
			}
			Instructions instr = null;
			_HasBeenModified = false;
			if( this._NoDetail == "" )
			{
				// Inserts only if ordered minus shipped minus cancelled is positive; e.g. 3
				// ordered and 3 cancelled writes nothing and returns null.
				if (this._CurrentData.Qte_cde - this._CurrentData.Qte_exp - this._CurrentData.Qte_annul > 0)
				{
					_HasBeenModified = true;
					// Added ahead of the insert and linked to it through Liens with the insert's
					// id.
					InstArticleSansPrix artSansPrix = new InstArticleSansPrix(No_CritMod, No_Magasin, this._Taille.NoLibTaille);
					if(this._LigneCdeClient._CommandeClient.CdeClient == TypeCdeClient.Retour
					)
					{
						// On a return, the whole ordered quantity is stored as shipped, both in
						// the insert and in the current copy.
						this._CurrentData.Qte_exp = this._CurrentData.Qte_cde;
					}
					InstructionInsert ilcc = new InstructionInsert("si_detcdecli",
														new Field("no_si_ligcdecli", this._LigneCdeClient.NoLigne ),
														new Field("pvuttc", this._CurrentData.Args.Pvuttc),
														new Field("pvuttc_normal", this._CurrentData.Args.Pvuttc_normal),
														new Field("qte_cde", this._CurrentData.Qte_cde),
														new Field("qte_exp", this._CurrentData.Qte_exp),
														new Field("qte_annul", this._CurrentData.Qte_annul),
														new Field("taxe1", this._CurrentData.Args.Taxe1),
														new Field("taxe2", this._CurrentData.Args.Taxe2),
														new Field("date_pre", this._CurrentData.Args.Date_Pre ));
					artSansPrix.Liens.Add(ilcc.IdInsttruction);

					instr = new Instructions();
					instr.Add(artSansPrix);
					instr.Add(ilcc);
				}
			}
			else
			{
				// Update branch: only columns whose current value differs from the origin copy are
				// sent.
				Fields flds = new Fields();
				if(this._CurrentData.Args.Pvuttc != this._OriginData.Args.Pvuttc)
				{
					this._HasBeenModified = true;
					flds.Add(new Field("pvuttc", this._CurrentData.Args.Pvuttc));
				}
				if(this._CurrentData.Args.Pvuttc_normal != this._OriginData.Args.Pvuttc_normal)
				{
					this._HasBeenModified = true;
					flds.Add(new Field("pvuttc_normal", this._CurrentData.Args.Pvuttc_normal));
				}
				if(this._CurrentData.Qte_annul != this._OriginData.Qte_annul)
				{
					this._HasBeenModified = true;
					flds.Add(new Field("qte_annul", this._CurrentData.Qte_annul));
				}
				if(this._CurrentData.Qte_cde != this._OriginData.Qte_cde)
				{
					this._HasBeenModified = true;
					flds.Add(new Field("qte_cde", this._CurrentData.Qte_cde));
					if(this._LigneCdeClient._CommandeClient.CdeClient == TypeCdeClient.Retour
					)
					{
						// On a return, shipped is kept equal to the new ordered quantity.
						flds.Add(new Field("qte_exp", this._CurrentData.Qte_cde));
					}
				}
				// Shipped quantity is written separately only for non-return orders, and this
				// change alone does not set HasBeenModified.
				if(this._CurrentData.Qte_exp != this._OriginData.Qte_exp && this._LigneCdeClient._CommandeClient.CdeClient != TypeCdeClient.Retour
				)
				{
					flds.Add(new Field("qte_exp", this._CurrentData.Qte_exp));
				}
				if(this._CurrentData.Args.Taxe1 != this._OriginData.Args.Taxe1)
				{
					this._HasBeenModified = true;
					flds.Add(new Field("taxe1", this._CurrentData.Args.Taxe1));
				}
				if(this._CurrentData.Args.Taxe2 != this._OriginData.Args.Taxe2)
				{
					this._HasBeenModified = true;
					flds.Add(new Field("taxe2", this._CurrentData.Args.Taxe2));
				}
				if( this._CurrentData.Args.Date_Pre != this._OriginData.Args.Date_Pre)
				{
					this._HasBeenModified = true;
					if( this._CurrentData.Args.Date_Pre != DateTime.MinValue)
					{
						flds.Add(new Field("date_pre", this._CurrentData.Args.Date_Pre ));
					}
					else
					{
						flds.Add(new Field("date_pre", "%nil%"));
					}
				}

				if(flds.Count > 0)
				{
					// The parent line number is added only when some other column changed; the
					// update is keyed by NoDetail.
					flds.Add(new Field("no_si_ligcdecli", this._LigneCdeClient.NoLigne ));
					InstructionUpdate updLigne = new InstructionUpdate("si_detcdecli",
						flds,
						this._NoDetail );
					instr = new Instructions();
					instr.Add(updLigne);
				}
			}
			return instr;
		}

		/// <summary>
		/// Ajoute une quantité au detail
		/// </summary>
		/// <param name="qte"></param>
		/// <param name="Args">null si pas de changement</param>
		internal void AddQte(int qte, DetailCommandeClientArgs Args)
		{
			// Null Args keeps the current prices and taxes; Date_Pre is never copied here.
			if (Args != null)
			{
				this._CurrentData.Args.Pvuttc = Args.Pvuttc;
				this._CurrentData.Args.Pvuttc_normal = Args.Pvuttc_normal;
				this._CurrentData.Args.Taxe1 = Args.Taxe1;
				this._CurrentData.Args.Taxe2 = Args.Taxe2;
			}
			// A negative qte lowers the ordered quantity; e.g. 4 plus 2 gives 6.
			this._CurrentData.Qte_cde += qte;
		}

		internal void FixeQte(int qte, DetailCommandeClientArgs Args )
		{
			if (Args != null)
			{
				this._CurrentData.Args.Pvuttc = Args.Pvuttc;
				this._CurrentData.Args.Pvuttc_normal = Args.Pvuttc_normal;
				this._CurrentData.Args.Taxe1 = Args.Taxe1;
				this._CurrentData.Args.Taxe2 = Args.Taxe2;
			}
			this._CurrentData.Qte_cde = qte;
			// Replaces the ordered quantity and clears any cancellation.
			this._CurrentData.Qte_annul = 0;
		}

		internal void ChangeQte(int qte, decimal Pv)
		{
			this._CurrentData.Args.Pvuttc = Pv;
			// qte is the wanted remaining quantity: with qte 3, shipped 2 and cancelled 1, Qte_cde
			// becomes 6 and Qte_restante is 3.
			this._CurrentData.Qte_cde = qte + this.Qte_exp + this.Qte_annul;
		}

		/// <summary>
		/// Clears the row number and shipped quantity, so the next Sauvegarde inserts a new row if
		/// ordered minus cancelled is positive.
		/// </summary>
		internal void PasseEnNewDetail()
		{
			_NoDetail = "";
			_CurrentData.Qte_exp = 0;
		}
	}
}

/*
 * Holds one payment of a customer order, filled either from a payment type row in a new order or
 * from joined si_modreg and reglement rows, and turns it back into a database instruction. The
 * static loaders build one SELECT from GetSqlFields, pass a list through the reader's ContextData
 * and fill it row by row with CreateFromDataReader. _Exists and _OriginalDejaPrisEnCompte record
 * how the object was made, and GetInstructionSave uses them to choose between no change, an update
 * of the taken-into-account flag only, and a full insert.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using TemplateObjet;

using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;

namespace sydaZo.GestionCdes {
	/// <summary>
	/// Règlement d'une commande client
	/// </summary>
	public class InfosCdeCliReglement {
		/// <summary>
		/// True only for objects built by CreateFromDataReader; FixeNoSiModReg resets it so the
		/// next save inserts instead of updating.
		/// </summary>
		private bool _Exists;
		private decimal _Rg;
		private decimal _ValeurDevise;
		private string _NoBon;
		/// <summary>
		/// Internal so other code in the assembly can mark the payment as processed; a save
		/// compares it with the original value.
		/// </summary>
		internal bool _DejaPrisEnCompte;
		/// <summary>
		/// Snapshot of _DejaPrisEnCompte at load time, used by GetInstructionSave to detect a
		/// change.
		/// </summary>
		public bool _OriginalDejaPrisEnCompte;
		private ComportementReglement _Flag;
		private string _NoSiModReg = "";
		private string _NoReglement = "";
		private string _Libelle = "";
		private string _ShortLibelle = "";
		private string _TransacID = "";
		private string _NoSiCde = "";
		/// <summary>
		/// Set when the object is constructed, so a new payment is dated at its creation time
		/// unless loaded from a row.
		/// </summary>
		private DateTime _DateReg = DateTime.Now;

		/// <summary>
		/// Numéro interne du règlement de la commande
		/// </summary>
		public string NoSiModReg {
			get { return _NoSiModReg; }
		}
		/// <summary>
		/// Libellé du type de règlement
		/// </summary>
		public string Libelle {
			get { return _Libelle; }
		}
		/// <summary>
		/// Numéro du type de règlement
		/// </summary>
		public string NoReglement {
			get { return _NoReglement; }
		}
		/// <summary>
		/// Libellé court du type de règlement
		/// </summary>
		public string ShortLibelle {
			get { return _ShortLibelle; }
		}
		/// <summary>
		/// Identifiant de transaction
		/// </summary>
		public string TransacID {
			get { return _TransacID; }
		}
		/// <summary>
		/// Montant du règlement
		/// </summary>
		public decimal Montant {
			get { return _Rg; }
		}
		/// <summary>
		/// Valeur en devise
		/// </summary>
		public decimal ValeurDevise {
			get { return _ValeurDevise; }
		}
		/// <summary>
		/// Numéro de bon
		/// </summary>
		public string NoBon {
			get { return _NoBon; }
		}
		/// <summary>
		/// Règlement déjà pris en compte
		/// </summary>
		public bool DejaPrisEnCompte {
			get { return _DejaPrisEnCompte; }
		}
		/// <summary>
		/// Numéro interne de la commande
		/// </summary>
		public string NoSiCde {
			get { return _NoSiCde; }
		}
		/// <summary>
		/// Comportement du type de règlement
		/// </summary>
		public ComportementReglement Flag {
			get { return _Flag; }
		}
		/// <summary>
		/// Date du règlement
		/// </summary>
		public DateTime DateReg {
			get { return _DateReg; }
		}
		/// <summary>
		/// Règlement vide
		/// </summary>
		public static InfosCdeCliReglement Empty {
			// Returns a fresh instance on each call, with all defaults and _Exists false.
			get { return new InfosCdeCliReglement(); }
		}

		// Constructeur par défaut
		private InfosCdeCliReglement() {
		}

		/// <summary>
		/// Création d'un nouveau règlement
		/// </summary>
		/// <exception cref="Exception">Type de règlement introuvable</exception>
		public InfosCdeCliReglement(ProgressTraitment CreateRegTraitment, IDbConnection SqlConnection, string No_Reglement, string NoSiCde, string NoBon, decimal Montant, string TransacID) {
			// The payment type is looked up first; the handler copies its flag and labels into
			// this object.
			SQLDirectReader readReg = new SQLDirectReader(SqlConnection, string.Format("SELECT * FROM reglement WHERE no_reglement = '{0}'", EscapeSql(No_Reglement)));
			readReg.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readReg_DatasTraitment);
			readReg.Execute(CreateRegTraitment, new object[0]);
			// The handler leaves _NoReglement empty when no row matches, which is how an unknown
			// payment type is detected.
			if (this._NoReglement == "")
				throw new Exception(LoadResources.LoadPack.Translate("Type de règlement introuvable !"));
			// _NoSiModReg stays empty and _Exists false, so GetInstructionSave will build an
			// insert without a no_si_modreg column.
			this._Rg = Montant;
			this._NoSiCde = NoSiCde;
			this._TransacID = TransacID;
			this._NoBon = NoBon;
		}

		// Échappement d'une valeur insérée dans une requête SQL
		private static string EscapeSql(string Value) {
			return (Value ?? "").Replace("'", "''");
		}

		// Lecture du type de règlement
		private void readReg_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult) {
			// With several matching rows, the values of the last row read are kept.
			while (SqlDataResult.DataReader.Read()) {
				Reader.CancelCheck();
				this._Flag = (ComportementReglement)SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("flag"));
				this._Libelle = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("libelle"));
				this._NoReglement = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("no_reglement"));
				this._ShortLibelle = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("libellecourt"));
			}
		}

		/// <summary>
		/// Champs SQL à lire pour un règlement
		/// </summary>
		public static string GetSqlFields(string reg_alias, string modreg_alias) {
			// Note the argument swap: modreg_alias fills {0} and reg_alias fills {1}.
			// GetSqlFields("r", "simr") yields simr.rg AS simr_rg and r.libelle AS r_libelle,
			// which are the column names CreateFromDataReader reads when given the same pair.
			return string.Format("{0}.no_si_modreg AS {0}_no_si_modreg, {0}.rg AS {0}_rg, {0}.prisencompte AS {0}_prisencompte, {0}.no_si_entcdecli AS {0}_no_si_entcdecli, {0}.no_bon AS {0}_no_bon, {0}.valeurdevise AS {0}_valeurdevise, {0}.date_reg AS {0}_date_reg, {0}.transacid AS {0}_transacid, {0}.prisencompte AS {0}_prisencompte, {1}.no_reglement AS {1}_no_reglement, {1}.libelle AS {1}_libelle,  {1}.libellecourt AS {1}_libellecourt, {1}.flag AS {1}_flag", modreg_alias, reg_alias);
		}

		/// <summary>
		/// Chargement d'un règlement depuis son numéro
		/// </summary>
		public static InfosCdeCliReglement CreateFromNo(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, string No) {
			// Returns null when no si_modreg row has this number.
			InfosCdeCliReglement[] regs = CreateFromNos(LoadingTraitment, SqlPool, new string[] { No });
			if (regs.Length < 1)
				return null;
			return regs[0];
		}

		/// <summary>
		/// Chargement de règlements depuis leurs numéros
		/// </summary>
		public static InfosCdeCliReglement[] CreateFromNos(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, params string[] Nos) {
			// LEFT JOIN keeps each si_modreg row even without a matching payment type; there is no
			// ORDER BY, so the result need not follow the order of Nos.
			SQLDirectReader loadFromNo = new SQLDirectReader(SqlPool, "SELECT " + GetSqlFields("r", "simr") + " FROM si_modreg AS simr LEFT JOIN reglement AS r ON (r.no_reglement = simr.no_reglement) WHERE simr.no_si_modreg IN (" + StringSQL.GenerationIN((IEnumerable<string>)Nos) + ")");
			List<InfosCdeCliReglement> result = new List<InfosCdeCliReglement>();
			// The static handler has no instance, so the result list travels through ContextData.
			loadFromNo.ContextData = result;
			loadFromNo.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
			loadFromNo.Execute(LoadingTraitment, new object[0]);
			return result.ToArray();
		}

		/// <summary>
		/// Chargement des règlements d'une commande
		/// </summary>
		public static InfosCdeCliReglement[] CreateFromNoCde(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, string NoCde) {
			// Only payments of this order whose quarantaine column is '0' are returned.
			SQLDirectReader loadFromNo = new SQLDirectReader(SqlPool, "SELECT " + GetSqlFields("r", "simr") + " FROM si_modreg AS simr LEFT JOIN reglement AS r ON (r.no_reglement = simr.no_reglement) WHERE simr.no_si_entcdecli = '" + EscapeSql(NoCde) + "' AND simr.quarantaine = '0'");
			List<InfosCdeCliReglement> result = new List<InfosCdeCliReglement>();
			loadFromNo.ContextData = result;
			loadFromNo.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadFromNo_DatasTraitment);
			loadFromNo.Execute(LoadingTraitment, new object[0]);
			return result.ToArray();
		}

		// Lecture des règlements
		private static void loadFromNo_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult) {
			// Each row becomes one payment, so the array length equals the number of rows read.
			List<InfosCdeCliReglement> result = (List<InfosCdeCliReglement>)Reader.ContextData;
			while (SqlDataResult.DataReader.Read()) {
				Reader.CancelCheck();
				result.Add(CreateFromDataReader("r", "simr", SqlDataResult.DataReader));
			}
		}

		/// <summary>
		/// Création d'un règlement depuis un lecteur de données
		/// </summary>
		public static InfosCdeCliReglement CreateFromDataReader(string reg_alias, string modreg_alias, IDataReader DataReader) {
			InfosCdeCliReglement reg = new InfosCdeCliReglement();
			// Marks the object as loaded from the database so a later save can be an update.
			reg._Exists = true;
			reg._DateReg = StringSQL.FromSQLDateTime(DataReader.GetString(DataReader.GetOrdinal(modreg_alias + "_date_reg")));
			reg._Flag = (ComportementReglement)DataReader.GetInt32(DataReader.GetOrdinal(reg_alias + "_flag"));
			reg._Libelle = DataReader.GetString(DataReader.GetOrdinal(reg_alias + "_libelle"));
			reg._NoBon = DataReader.GetString(DataReader.GetOrdinal(modreg_alias + "_no_bon"));
			if (reg._NoBon == null)
				reg._NoBon = "";
			reg._DejaPrisEnCompte = Convert.ToBoolean(DataReader.GetInt32(DataReader.GetOrdinal(modreg_alias + "_prisencompte")));
			reg._NoReglement = DataReader.GetString(DataReader.GetOrdinal(reg_alias + "_no_reglement"));
			reg._NoSiCde = DataReader.GetString(DataReader.GetOrdinal(modreg_alias + "_no_si_entcdecli"));
			reg._NoSiModReg = DataReader.GetString(DataReader.GetOrdinal(modreg_alias + "_no_si_modreg"));
			reg._Rg = DataReader.GetDecimal(DataReader.GetOrdinal(modreg_alias + "_rg"));
			reg._ShortLibelle = DataReader.GetString(DataReader.GetOrdinal(reg_alias + "_libellecourt"));
			reg._TransacID = DataReader.GetString(DataReader.GetOrdinal(modreg_alias + "_transacid"));
			reg._ValeurDevise = DataReader.GetDecimal(DataReader.GetOrdinal(modreg_alias + "_valeurdevise"));
			// Keeping the original flag lets GetInstructionSave skip the write when nothing
			// changed.
			reg._OriginalDejaPrisEnCompte = reg._DejaPrisEnCompte;
			return reg;
		}

		/// <summary>
		/// Fixe le numéro interne du règlement
		/// </summary>
		public void FixeNoSiModReg(string No) {
			// Forces an insert on the next save, carrying this number as no_si_modreg.
			this._NoSiModReg = No;
			this._Exists = false;
		}

		/// <summary>
		/// Instruction de sauvegarde du règlement
		/// </summary>
		public Instruction GetInstructionSave() {
			// Loaded payment: only the prisencompte column can change, so nothing else is written.
			if (this._NoSiModReg != "" && this._Exists) {
				// Returning null tells the caller there is nothing to save; for example, a payment
				// loaded with prisencompte 0 and still false gives null, while one set to true
				// gives an update writing 1.
				if (this._OriginalDejaPrisEnCompte == this._DejaPrisEnCompte)
					return null;
				return new InstUpdateNoInterne("si_modreg", new Field[] { new Field("prisencompte", Convert.ToInt32(this._DejaPrisEnCompte)) }, this._NoSiModReg);
			}
			string noBon = this._NoBon;
			// An empty voucher number is replaced by the "%nil%" marker before insertion.
			if (noBon == "")
				noBon = "%nil%";
			Fields fields = new Fields();
			// Without a fixed number the column is left out of the insert.
			if (this._NoSiModReg != "")
				fields.Add(new Field("no_si_modreg", this._NoSiModReg));
			fields.Add(new Field[] {
				new Field("date_reg", StringSQL.FormatSQLDate(this._DateReg)),
				new Field("no_bon", noBon),
				new Field("prisencompte", Convert.ToInt32(this._DejaPrisEnCompte)),
				new Field("no_reglement", this._NoReglement),
				new Field("no_si_entcdecli", this._NoSiCde),
				new Field("rg", this._Rg),
				new Field("transacid", this._TransacID),
				new Field("valeurdevise", this._ValeurDevise)
			});
			return new InstructionInsert("si_modreg", fields);
		}
	}
}

/*
 * Loads the prepaid-card settings rows that are not in quarantine, and marks which of them are
 * linked to the given store. It then uses them to recognise card articles on a sale line and to
 * create cards. The constructor fills two dictionaries with the same TCP_Param objects, one keyed
 * by No_Critmod and one by No_Interne. Identif reads them under the same lock as the load. The
 * short CreateCarte overloads only raise EvAvantComplementInformation. A card is created only by
 * CreateCarte(Ev) or the eight-argument overload, which raise EvApresComplementInformation and
 * return the write instructions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GestionBase.ClassWrite;
using RepGestionSQL;
using System.Data;
using TemplateObjet;
using System.Windows.Forms;

namespace GestionVteBis.Cartepaiement
{
	public class CartePrePayee
	{
		#region EventArgs
		/// <summary>
		/// Carries the data for one card creation through EvAvantComplementInformation and
		/// EvApresComplementInformation; the same instance is passed to both events.
		/// </summary>
		public class EventArgsComplementInformation : EventArgs
		{
			public OptionCP OptionCP;
			public decimal Montant;
			public DateTime Date;
			public DateTime DateDeb;
			public string MotDePasse = "";
			public string No_Membre;
			public string CodeBarre;
			public string No_Cp_Param = "";
		}
		public event EventHandler<EventArgsComplementInformation> EvAvantComplementInformation;
		public event EventHandler<EventArgsComplementInformation> EvApresComplementInformation;
		#endregion

		#region Propriétés
		/// <summary>
		/// Cached result of ReturnParamPlug, built on the first call.
		/// </summary>
		List<LectureCodeBarres.QueVeuxTu.ParamPlugRecherche> _ListParam;
		Dictionary<string, TCP_Param> _DicCritModParam = new Dictionary<string, TCP_Param>();
		Dictionary<string, TCP_Param> _DicParam = new Dictionary<string, TCP_Param>();
		/// <summary>
		/// Set to true only after every row has been read, so Identif answers false while the load
		/// is unfinished or if it stopped early.
		/// </summary>
		bool _LectureFaite;
		public Dictionary<string, TCP_Param> DicCritModParam
		{
			get
			{
				return _DicCritModParam;
			}
		}
		public Dictionary<string, TCP_Param> DicParam
		{
			get
			{
				return _DicParam;
			}
		}
		#endregion

		#region Constructeur
		public CartePrePayee(TemplateObjet.ProgressTraitment Traitment, RepGestionSQL.ISqlConnectionsPool Pool, string No_Magasin)
		{
			_LoadCritmod(Traitment, Pool, No_Magasin);
		}
		public CartePrePayee(TemplateObjet.ProgressTraitment Traitment, RepGestionSQL.SqlConnectionsPool Pool, IDbConnection Connection, string No_Magasin)
			: this(Traitment, new RepGestionSQL.SqlDirectConnection(Pool, Connection), No_Magasin)
		{
		}
		/// <summary>
		/// Holds the lock on this while reading, so Identif cannot see the dictionaries half
		/// filled.
		/// </summary>
		void _LoadCritmod(TemplateObjet.ProgressTraitment Traitment, RepGestionSQL.ISqlConnectionsPool Pool, string No_Magasin)
		{
			lock (this)
			{
				_DicCritModParam.Clear();
				_LectureFaite = false;

				StringBuilder SQL = new StringBuilder();
				SQL.Append("SELECT p.no_cp_param, p.no_critmod, p.paramobject, m.no_magasin ");
				SQL.Append("FROM cp_param AS p ");

				// Single quotes in the store number are doubled and null becomes an empty string
				// before it goes into the SQL text; a param with no row for this store gets NULL
				// in column 3.
				SQL.AppendFormat("LEFT JOIN cp_magasin AS m ON(p.no_cp_param = m.no_cp_param AND m.no_magasin = '{0}') ", (No_Magasin ?? "").Replace("'", "''"));

				SQL.Append("WHERE p.quarantaine = 0");

				SQLDirectReader reader = new SQLDirectReader(Pool, SQL.ToString());

				reader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
				{
					while (SqlDataResult.DataReader.Read())
					{
						((ProgressTraitment)Reader).CancelCheck();

						TCP_Param TCP_Param = new TCP_Param();
						TCP_Param.SetNo_CP_Param(SqlDataResult.DataReader.GetString(0));
						TCP_Param.No_Critmod = SqlDataResult.DataReader.GetString(1);
						TCP_Param.ParamObject = SqlDataResult.DataReader.GetString(2);
						// A NULL store column leaves CP_Magasins empty, which Identif then reports
						// as not valid in this store.
						if (!SqlDataResult.DataReader.IsDBNull(3))
						{
							TCP_Magasin TCP_Magasin = new TCP_Magasin();
							TCP_Magasin.No_CP_Param = TCP_Param.No_Interne;
							TCP_Magasin.No_Magasin = SqlDataResult.DataReader.GetString(3);
							TCP_Param.CP_Magasins.Add(TCP_Magasin);
						}

						// Dictionary.Add throws on a key it already holds, so two rows with the
						// same No_Critmod or No_Interne stop the read before _LectureFaite is set.
						_DicCritModParam.Add(TCP_Param.No_Critmod, TCP_Param);
						_DicParam.Add(TCP_Param.No_Interne, TCP_Param);
					}
					_LectureFaite = true;
				};

				reader.Execute(Traitment);
			}
		}
		#endregion

		/// <summary>
		/// Returns true when the line's article criterion is a known card type; Valide is then true
		/// only if that type has at least one store link. For example, a line with QT_Vte of 0
		/// returns false with Valide false and OptionCP null.
		/// </summary>
		virtual public bool Identif(TDetVte Detvte, ref bool Valide, out OptionCP OptionCP)
		{
			OptionCP = null;
			lock (this)
			{
				if (_LectureFaite
					&& Detvte.QT_Vte > 0
					&& Detvte.Article != null
					&& Detvte.Article.ReadOk()
					&& _DicCritModParam.ContainsKey(Detvte.Article.No_Critmod))
				{
					string No_CritMod = Detvte.Article.No_Critmod;
					OptionCP = _DicCritModParam[No_CritMod].OptionCarte;
					if (_DicCritModParam[No_CritMod].CP_Magasins.Count >= 1)
						Valide = true;
					else
						Valide = false;
					return true;
				}
			}
			Valide = false;
			return false;
		}

		/// <summary>
		/// These overloads create no card: they fill an event-args object with DateDeb equal to
		/// Date, an empty password and a null barcode, then raise EvAvantComplementInformation.
		/// </summary>
		public void CreateCarte(GestionBase.ClassWrite.TCP_Param TCP_Param, decimal Montant, DateTime Date)
		{
			CreateCarte(TCP_Param, Montant, Date, "");
		}
		public void CreateCarte(GestionBase.ClassWrite.OptionCP OptionCP, string No_Cp_Param, decimal Montant, DateTime Date)
		{
			CreateCarte(OptionCP, No_Cp_Param, Montant, Date, "");
		}
		public void CreateCarte(GestionBase.ClassWrite.TCP_Param TCP_Param, decimal Montant, DateTime Date, string No_Membre)
		{
			// Reads the card options from the XML stored in ParamObject before delegating.
			OptionCPXml OptionCPXml = SerializableXml<OptionCPXml>.LoadFromXML(TCP_Param.ParamObject);
			CreateCarte(OptionCPXml.OptionCP, TCP_Param.No_Interne, Montant, Date, No_Membre);
		}
		public void CreateCarte(GestionBase.ClassWrite.OptionCP OptionCP, string No_Cp_Param, decimal Montant, DateTime Date, string No_Membre)
		{
			EventArgsComplementInformation Ev = new EventArgsComplementInformation();
			Ev.Date = Date;
			Ev.DateDeb = Date;
			Ev.Montant = Montant;
			Ev.MotDePasse = "";
			Ev.OptionCP = OptionCP;
			Ev.No_Membre = No_Membre;
			Ev.No_Cp_Param = No_Cp_Param;
			Ev.CodeBarre = null;
			if (EvAvantComplementInformation != null)
				EvAvantComplementInformation(this, Ev);
		}
		/// <summary>
		/// Builds the card from the event-args object, raises EvApresComplementInformation after
		/// creation, and returns the card's write instructions.
		/// </summary>
		public RepGestionBase.Replication.Instructions CreateCarte(EventArgsComplementInformation Ev)
		{
			TCP_Carte TCP_Carte = TCP_Carte.CreateCP_Carte(Ev.OptionCP, Ev.No_Cp_Param, Ev.Montant, Ev.Date, Ev.DateDeb,
					Ev.MotDePasse, Ev.No_Membre, Ev.CodeBarre);

			if (EvApresComplementInformation != null)
				EvApresComplementInformation(this, Ev);
			return TCP_Carte.InstructionWrite();
		}

		/// <summary>
		/// Same as CreateCarte(Ev), but builds the event-args object from the arguments.
		/// </summary>
		public RepGestionBase.Replication.Instructions CreateCarte(GestionBase.ClassWrite.OptionCP OptionCP, string No_Cp_Param, decimal Montant, DateTime Date, DateTime DateDeb, string MotDePasse, string No_Membre, string CodeBarre)
		{
			EventArgsComplementInformation Ev = new EventArgsComplementInformation();
			Ev.Date = Date;
			Ev.DateDeb = DateDeb;
			Ev.Montant = Montant;
			Ev.MotDePasse = MotDePasse;
			Ev.OptionCP = OptionCP;
			Ev.No_Membre = No_Membre;
			Ev.No_Cp_Param = No_Cp_Param;
			Ev.CodeBarre = CodeBarre;

			TCP_Carte TCP_Carte = TCP_Carte.CreateCP_Carte(Ev.OptionCP, Ev.No_Cp_Param, Ev.Montant, Ev.Date, Ev.DateDeb,
					Ev.MotDePasse, Ev.No_Membre, Ev.CodeBarre);

			if (EvApresComplementInformation != null)
				EvApresComplementInformation(this, Ev);
			return TCP_Carte.InstructionWrite();
		}

		/// <summary>
		/// Retourne les paramétres du Plugin carte interne 
		/// </summary>
		public List<LectureCodeBarres.QueVeuxTu.ParamPlugRecherche> ReturnParamPlug()
		{
			// An empty list is also cached, because only null triggers a rebuild.
			if (_ListParam != null)
				return _ListParam;

			List<LectureCodeBarres.QueVeuxTu.ParamPlugRecherche> l = new List<LectureCodeBarres.QueVeuxTu.ParamPlugRecherche>();
			foreach (TCP_Param v in _DicCritModParam.Values)
			{
				// Only types with CodePre set get a search entry for PluginCodeCarteInterne,
				// carrying the recognition code, criterion and param number.
				if (v.OptionCarte.CodePre)
				{
					RechercheCode RCode = new RechercheCode();
					RCode.RCode = v.OptionCarte.CodeDeReconnaissance;
					RCode.No_CritMod = v.No_Critmod;
					RCode.No_CP_Param = v.No_Interne;
					LectureCodeBarres.QueVeuxTu.ParamPlugRecherche r = new LectureCodeBarres.QueVeuxTu.ParamPlugRecherche();
					r.TypeName = typeof(PluginCodeCarteInterne).Name;
					r.Params = RCode;
					l.Add(r);
				}
			}
			_ListParam = l;
			return l;
		}
	}
}

namespace RepGestionBase.Replication
{
	using System;
	using System.Xml.Serialization;

	/// <summary>
	/// AutoCode :
	/// - Classe généré en mémoire avant le XmlSerialize en mode envoie total..
	/// - Insertion du code AutoCode.
	/// - Constitution du code a l'aide d'une Requete, qui depend de la référence...
	/// </summary>
	[Serializable]
	public class AutoCode : AutoCalCul 
	{
		/// <summary>
		/// Référence du numéro a calculé..
		/// </summary>
		[XmlAttribute("Ref")]
		public string No_Ref
		{
			get	{ return _No_Ref; }
			set	{ _No_Ref = value;	}
		}


		/// <summary>
		/// Informations membre...
		/// </summary>
		protected string _No_Ref = "";



		/// <summary>
		/// Constructeur surchargé...
		/// </summary>
		public AutoCode(): base (true)
		{
		}


		/// <summary>
		/// Constructeur surchargé...
		/// </summary>
		/// <param name="ChampAutoCalcul"></param>
		/// <param name="No_Ref"></param>
		public AutoCode(string ChampAutoCalcul, string No_Ref) : this()
		{
			_ChampAutoCalcul = ChampAutoCalcul;
			_No_Ref = No_Ref;
		}


		/// <summary>
		/// Calcul...
		/// </summary>
		/// <param name="InstructionInsert"></param>
		protected internal override void CalCul(InstructionInsert InstructionInsert, NoReturns NoReturns, System.Collections.Generic.Dictionary<uint, NoReturns.IDRetour> DicMagic)
		{
			// Construire le code sql ici...
			SetSQLAutoCalcul(string.Format(@"SELECT CASE WHEN max({2} & ~{0}) + {3} is null THEN {1} ELSE max({2} & ~{0})+ {1} END FROM {4} WHERE ({2} & {0} = {3}) AND {5} = {6}",
				16383L, 16384L + InstructionInsert.NUR, _ChampAutoCalcul, InstructionInsert.NUR, InstructionInsert.Table, _No_Ref, "'{0}'"), InstructionInsert.Table);

			// Référence un et un seul paramètres...
			_SQLReference = new string[] { _No_Ref };

			// Appèle de la méthode de base...
			base.CalCul(InstructionInsert, NoReturns, DicMagic);
		}



		/// <summary>
		/// Méthode pour calculer le champ auto...
		/// Surcharge de la méthode de base...
		/// </summary>
		/// <param name="InstructionInsert"></param>
		/// <returns></returns>
		protected override string CalculChampAuto(InstructionInsert InstructionInsert)
		{
			// Constituer le nom du code pour le calcul...
			string Code = string.Format("{0}-{1}-{2}-{3}", InstructionInsert.Table, InstructionInsert.NUR, InstructionInsert.Fields.ReturnObject(_No_Ref).Value, InstructionInsert._Operation._Environment.Daemon.Licence.LicenceID);

			if (!InstructionInsert._Operation._EspaceOperation._MaxCode.ContainsKey(Code))
			{	// Si le code ici n'existe pas :
				// Executer la méthode de base...
				string Result = base.CalculChampAuto(InstructionInsert);

				// Mettre en cache le résultat...
				InstructionInsert._Operation._EspaceOperation._MaxCode.Add(Code, Convert.ToInt64(Result));

				return Result;
			}
			else
			{	// Sinon, retznir le résultat, et incrémenter ...
				long LongResult = InstructionInsert._Operation._EspaceOperation._MaxCode[Code] + 16384L;

				InstructionInsert._Operation._EspaceOperation._MaxCode[Code] = LongResult;

				return LongResult.ToString();
			}
		}
	}
}

using System;
using System.Data;
using logger;
using RepCommon;

namespace RepGestionBase.Replication
{
	/// <summary>
	/// Fills the invarticle rows of one inventory: each article row is updated in place when
	/// present, otherwise inserted.
	/// </summary>
	public class InstPrepaInventaire : InstructionInsert
	{
		/// <summary>
		/// One article for the inventory: NIA is the invarticle number, NA the article number, QS
		/// the quantity written into both qsr and qsb, and PAMP written into pamp.
		/// </summary>
		public class InstPrepaJob : IMasseMappableObject
		{
			public string NIA = "";
			public string NA = "";
			public int QS;
			public decimal PAMP;

			/// <summary>
			/// Any field name other than "NA" maps to NIA.
			/// </summary>
			public string GetNo(string Champ)
			{
				if (Champ == "NA")
				{
					return NA;
				}
				return NIA;
			}
			
			public void ChangeNo(string Champ, string NewNo)
			{
				if (Champ == "NA")
				{
					NA = NewNo;
				}
				else
				{
					NIA = NewNo;
				}
			}
		}

		public string NoMagasin = "";
		public string NoInvent = "";
		public bool ClearQSI = true;
		public InstPrepaJob[] Arts = new InstPrepaJob[0];

		public InstPrepaInventaire()
		{
			Table = "invarticle";
		}

		public InstPrepaInventaire(string NoInvent, string NoMagasin, bool Clear)
			: this()
		{
			this.NoInvent = NoInvent;
			this.NoMagasin = NoMagasin;
			ClearQSI = Clear;
		}

		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
		}
		
		internal protected override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{
			string SQLCommand = "";
			try
			{
				// Initialisation de l'environnement ... en nouveau lignes invarticle
				_InitEnvironement(Operation);
				NoReturn NoReturn = new NoReturn(this, _Table);
				if (TypeInstruction == TypeInstruction.Replicateur)
				{
					// Récupération du no pour le client
					this.NoInvent = _ReturnRNoInterne("no_invent", NoInvent, "invent");

					// HACK V3 : Les instructions précalcul inventaire ne s'apliquent pas à la TLR
					// Les articles n'existent pas en TLR et sont donc récupérés en local ???
					// Le code suivant régle le problème en faisant l'équivallence
					// Traitement de masse 
					TraitementMasseMappage("article", "NA", Arts);
					// Article numbers are mapped first, then invarticle numbers, both in place on
					// Arts.
					TraitementMasseMappage("invarticle", "NIA", Arts);
					// Fin du hack
				}

				foreach (InstPrepaJob Art in Arts)
				{
					// On met à jour les articles concernés par l'inventaire dans invarticle
					// La mise à jour ne se fait que si l'article est déjà dans invarticle

					string Where;
					// With no invarticle number the row is matched by inventory and article;
					// otherwise by no_invarticle alone.
					if (Art.NIA == "" || Art.NIA == null)
						Where = string.Format("no_invent = E'{0}' AND no_article = E'{1}'", EscapeSql(NoInvent), EscapeSql(Art.NA));
					else
						Where = string.Format("no_invarticle = E'{0}'", EscapeSql(Art.NIA));

					IDbCommand Command = _Operation._SqlConnection.CreateCommand();
					// Nettoyage de qsi (tracker #1289)
					if (ClearQSI)
					{
						// With ClearQSI the counted quantity qsi is reset to 0 as well; without
						// it, qsi is left as it is.
						Command.CommandText = string.Format("UPDATE invarticle SET no_invent = E'{0}', no_article = E'{1}', qsr = {2}, qsb = {2}, pamp = '{3}', qsi = 0 WHERE ", EscapeSql(NoInvent), EscapeSql(Art.NA), Art.QS, StringSQL.FormatSQLDecimal(Art.PAMP)) + Where;
					}
					else
					{
						Command.CommandText = string.Format("UPDATE invarticle SET no_invent = E'{0}', no_article = E'{1}', qsr = {2}, qsb = {2}, pamp = '{3}' WHERE  ", EscapeSql(NoInvent), EscapeSql(Art.NA), Art.QS, StringSQL.FormatSQLDecimal(Art.PAMP)) + Where;
					}
					int Result = Command.ExecuteNonQuery();

					// Si l'article n'était pas déjà sur l'inventaire on l'affecte à l'inventaire
					if (Result == 0)
					{
						// Si c'est une instruction locale il nous faut récupérer un NoInterne
						if (Art.NIA == "" || Art.NIA == null)
						{
							// A new internal number is reserved and forced so that the inserted
							// row and the returned number agree.
							NoReturn.No_Interne = CalNoInterne();
							Art.NIA = NoReturn.No_Interne.ToString();
							_ForceNoInterne(Art.NIA);
						}						
						Command = _Operation._SqlConnection.CreateCommand();
						Command.CommandText = string.Format("INSERT INTO invarticle (no_invarticle, no_article, no_invent, qsr, qsb, qsi, pamp, decote) VALUES (E'{0}',E'{1}',E'{2}',{3},{3},0,'{4}','0')", EscapeSql(Art.NIA), EscapeSql(Art.NA), EscapeSql(NoInvent), Art.QS, StringSQL.FormatSQLDecimal(Art.PAMP));
						Command.ExecuteNonQuery();
					}
				}

				// Mets l'instruction en chaine
				TypeInstruction = TypeInstruction.Replicateur;
				if (Instructions.Count != 0)
				{
					foreach (Instruction Instruction in Instructions)
					{
						Instruction._WriteSql(Operation, Version, NoReturns);
					}
				}
				NoReturns.Add(NoReturn);
			}
			catch (Exception exc)
			{
				// SQLCommand is never assigned, so the exception always carries an empty command
				// text.
				throw new UEG_Exception(exc, 0, SQLCommand);
			}
		}
	}
}

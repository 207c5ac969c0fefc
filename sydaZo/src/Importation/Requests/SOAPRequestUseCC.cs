/*
 * Records a payment on an order. The request carries an amount in hundredths, a payment type, and
 * optionally a payment mode code and an authorization id. A zero amount does nothing. Otherwise
 * the type is checked, a repeated authorization on the same order is refused, and the reglement
 * row is found by TypeReg or by the type's number. Push requests store the payment under their own
 * Id once only; other requests add a new payment.
 */
namespace sydaZo.Importation.Requests
{
	using System;
	using System.Data;
	using System.Data.SqlClient;

	using RepGestionBase;
	using RepGestionBase.Utilitaire.TacheCron;

	using TemplateObjet;

	using RepGestionSQL;
	using InfosReaders;

	using sydaZo.GestionCdes;

	using LoadResources;

	public class SOAPRequestUseCC : SOAPRequestWithinCde
	{
		public string TypeReg = "";
		/// <summary>
		/// Amount in hundredths: 1999 is recorded as 19.99.
		/// </summary>
		public int Montantx100;
		public int TypePayment;
		public string AuthorizationId = "";
		public string Id = "";

		public override string HumanName()
		{
			return LoadResources.LoadPack.Translate("Paiement par carte bancaire");
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal; null comes
		/// back as null.
		/// </summary>
		private static string EscapeSql(string Value)
		{
			return Value == null ? Value : Value.Replace("'", "''");
		}

		public override void ProcessWithinCde(CommandeClient CurrentCde, ContexteMetier Context, IDbConnection SqlConnection)
		{
			if (Montantx100 == 0)
			{
				return;
			}

			string Regmod;
			String Libelle;
			// This switch runs even when TypeReg is set, so an unknown TypePayment throws either
			// way. Libelle only feeds the error message.
			switch (TypePayment)
			{
				case (int)EServicePaiement.CarteBancaire:
					Regmod = "114688";
					Libelle = "carte bancaire";
					break;
				case (int)EServicePaiement.Cheque:
					Regmod = "163840";
					Libelle = "chèque";
					break;
				case (int)EServicePaiement.Virement:
					Regmod = "196608";
					Libelle = "virement";
					break;
				case (int)EServicePaiement.Especes:
					Regmod = "98304";
					Libelle = "espèces";
					break;
				default:
					throw new SOAPException(LoadPack.StringFormat("Type de paiement {0} inconnu ou non géré !", TypePayment));
			}

			SQLDirectReader Transactions;

			#region Vérification transactions déjà existente
			// Checked only for non-push requests that have both an authorization id and an order
			// number. The handler throws on the first matching si_modreg row.
			if (AuthorizationId != null && AuthorizationId != "" && !this.IsFromPush && CurrentCde.NoCde != null && CurrentCde.NoCde != "")
			{
				//On s'assure que la transaction n'est pas déjà enregistrée
				Transactions = new SQLDirectReader(Context.Pool, String.Format(
					"SELECT no_si_modreg FROM si_modreg WHERE no_si_entcdecli = '{0}' AND transacid = '{1}'",
					EscapeSql(CurrentCde.NoCde), EscapeSql(AuthorizationId)));
				Transactions.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
				{
					while (SqlDataResult.DataReader.Read())
					{
						throw new Exception(LoadResources.LoadPack.Translate("La transaction a déjà été enregistrée !"));
					}
				};
				Transactions.Execute(Context.ProgressTraitment);
			}
			#endregion

			#region Vérification modes de paiement
			String NoReglement = "";
			string strSQL = "";
			if (TypeReg != "" && TypeReg != null)
			{
				// TypeReg is lowercased before matching, so 'CB' looks for type_reg 'cb'.
				strSQL = String.Format("SELECT no_reglement FROM reglement WHERE type_reg = '{0}'", EscapeSql(TypeReg.ToLower()));
			}
			else
			{
				strSQL = String.Format("SELECT no_reglement FROM reglement WHERE no_reglement = '{0}'", Regmod);
			}
			Transactions = new SQLDirectReader(Context.Pool, strSQL);
			Transactions.DatasTraitment += delegate (SQLDirectReader Reader, SQLReaderResult SqlDataResult)
			{
				while (SqlDataResult.DataReader.Read())
				{
					// If several rows match, the last one read wins.
					NoReglement = SqlDataResult.DataReader.GetString(0);
				}
			};
			Transactions.Execute(Context.ProgressTraitment);

			if (NoReglement == "")
			{
				if (TypeReg != "" && TypeReg != null)
				{
					throw new SOAPException(LoadPack.StringFormat("Mode de règlement {0} introuvable !!", TypeReg));
				}
				else
				{
					throw new SOAPException(LoadPack.StringFormat("Mode de paiement {0} introuvable !!", Libelle));
				}
			}

			#endregion

			if (IsFromPush)
			{
				// The Id goes through _AssureIsANo before it is used as the si_modreg key.
				_AssureIsANo("Id", Id);
				string existTag = "";

				#region Vérification Push existence
				Transactions = new SQLDirectReader(Context.Pool, String.Format(
				"SELECT no_si_modreg FROM si_modreg WHERE no_si_modreg = '{0}'",
				EscapeSql(Id)));
				Transactions.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
				{
					while (SqlDataResult.DataReader.Read())
					{
						existTag = SqlDataResult.DataReader.GetString(0);
					}
				};
				Transactions.Execute(Context.ProgressTraitment);
				#endregion

				// Only an Id not yet in si_modreg is recorded, so the same push arriving twice
				// adds one payment.
				if (existTag == "") 
				{
					CurrentCde.RecordReglement(Context.ProgressTraitment, SqlConnection, Context.UserParam, Id, NoReglement, "", (decimal)this.Montantx100 / 100.0m, this.AuthorizationId, false);
				}
			}
			else
			{
				CurrentCde.AddReglement(Context.ProgressTraitment, SqlConnection, Context.UserParam, NoReglement, (decimal)this.Montantx100 / 100.0m, this.AuthorizationId);
            }
		}
	}
}

/*
 * Handles a SOAP request that creates, updates or deletes a customer address. Process first finds
 * the member by number or by email and reads the member family's main address number. It then
 * decides whether the address exists: by OldLibelle when no number is given, or by a lookup when a
 * number arrives from a push. It builds a new TAdresses or reads the existing one. It then either
 * copies the request fields onto it, or in delete mode refuses main addresses and quarantines the
 * rest, and passes the resulting instructions to TraitmentInstruction.
 */
using System;
using System.Text;

using TemplateObjet;
using RepGestionSQL;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire.TacheCron;
using RepCommon;
using InfosReaders;
using LoadResources;
using GestionBase.ClassWrite;
using System.Data;

namespace sydaZo.Importation.Requests
{
	public class SOAPRequestAddress : SOAPRequest
	{
		public string IdSite = "";
		public string NoAdresse = "";
		public string NoMembre = "";
		public string EmailMembre = "";
		/// <summary>
		/// Label, compared lowercased, used to find an existing address when NoAdresse is empty;
		/// Libelle is the label actually written.
		/// </summary>
		public string OldLibelle = "";
		public string Libelle = "";
		public string RaisonSociale = "";
		public string Adresse1 = "";
		public string Adresse2 = "";
		public string Adresse3 = "";
		public string CodePostal = "";
		public string Ville = "";
		public string NoPays = "";
		public string Tel = "";
		/// <summary>
		/// When true, the member lookup is skipped, the address is quarantined instead of written,
		/// and an existing address must be found.
		/// </summary>
		public bool Delete = false;
		/// <summary>
		/// 0 gives a delivery address and any other value a billing address; only read when a new
		/// address is created.
		/// </summary>
		public int TypeAdresse = 0;

		public override void SetIdSite(string IdSite)
		{
			this.IdSite = IdSite;
		}
		public override string HumanName()
		{
			return LoadPack.Translate("Adresse");
		}
		public override void Process(ContexteMetier Context, StringBuilder ReturnMsg)
		{
			_AssureIsANo("IdSite", IdSite);
			// No adresse si pas précisé
			bool CreateAddress = true;
			string no_adresse_famille = "";
			SQLDirectReader dr;

			// Si pas de no_membre, on trouve le membre par email
			if (!Delete)
			{
				// The email is lowercased and escaped with AddSlash, and only members with a
				// non-empty motdepasse match.
				if (NoMembre == "")
				{
					dr = new SQLDirectReader(Context.Pool
						, string.Format("SELECT m.no_membre, f.no_adresses FROM membre AS m LEFT JOIN familleclient AS f ON (f.no_familleclient = m.no_familleclient) WHERE m.mail = '{0}' AND m.motdepasse <> ''"
							, StringSQL.AddSlash(EmailMembre.ToLower())));
				}
				else
				{
					_AssureIsANo("NoMembre", NoMembre);
					dr = new SQLDirectReader(Context.Pool, string.Format("SELECT m.no_membre, f.no_adresses FROM membre AS m LEFT JOIN familleclient AS f ON (f.no_familleclient = m.no_familleclient) WHERE m.no_membre = '{0}'", NoMembre));
				}
				dr.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
				{
					// Each row overwrites NoMembre and the family address number, so with several
					// matches the last row read wins.
					while (SqlDataResult.DataReader.Read())
					{
						Reader.CancelCheck();
						NoMembre = SqlDataResult.DataReader.GetString(0);
						no_adresse_famille = SqlDataResult.DataReader.GetString(1);
					}
				};
				dr.Execute(Context.ProgressTraitment);
				if ((NoMembre == "") || (NoMembre == null))
				{
					throw new SOAPException(LoadPack.Translate("Le client concerné par ce changement ou création d'adresse n'a pas été trouvé, ni par son numéro, ni par son email !"));
				}
			}

			// Soit l'adresse existe déjà et on la récupére, soit elle n'existe pas et on la crée
			if (NoAdresse == "")
			{
				// Searches the member's addresses and the family's main address for one labelled
				// OldLibelle in lowercase; a hit turns creation into an update of that row.
				dr = new SQLDirectReader(Context.Pool
					, string.Format
						("SELECT a.no_adresses FROM adresses AS a WHERE (a.no_membre = '{0}' OR a.no_adresses = '{1}') AND a.libelle = '{2}'"
						, NoMembre, no_adresse_famille, StringSQL.AddSlash(OldLibelle.ToLower()))
					);
				dr.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
				{
					while (SqlDataResult.DataReader.Read())
					{
						Reader.CancelCheck();
						NoAdresse = SqlDataResult.DataReader.GetString(0);
						CreateAddress = false;
					}
				};
				dr.Execute(Context.Pool);
			}
			else
			{
				// Si l'adresse est envoyée par un traitement, on ignore la création si elle n'existe pas déjà
				// Sinon, on la crée d'office !
				_AssureIsANo("NoAdresse", NoAdresse);
				// A pushed number not yet present in adresses leaves CreateAddress true, so the
				// address is created and ScanAndReplace later receives that number; a number from
				// any other caller is treated as existing.
				if (IsFromPush)
				{
					dr = new SQLDirectReader(Context.Pool
					, string.Format
						("SELECT a.no_adresses FROM adresses AS a WHERE a.no_adresses = '{0}'"
						, NoAdresse)
					);
					dr.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
					{
						while (SqlDataResult.DataReader.Read())
						{
							Reader.CancelCheck();
							CreateAddress = false;
						}
					};
					dr.Execute(Context.ProgressTraitment);
				}
				else
				{
					CreateAddress = false;
				}
			}
			TAdresses adr = null;
			if (CreateAddress)
			{
				// Delete mode needs an existing address, so reaching creation here means none was
				// found.
				if (Delete)
				{
					throw new SOAPException(LoadPack.Translate("Vous devez spécifier le numéro de l'adresse à effacer !"));
				}
				adr = new TAdresses();
				adr.No_Membre = NoMembre;
				if (TypeAdresse == 0)
				{
					adr.TypeAdresse = TypeAdresses.Livraison;
				}
				else
				{
					adr.TypeAdresse = TypeAdresses.Facturation;
				}
				adr.Memo = LoadPack.Translate("Client enregistré par internet");
				adr.Fax = "";
			}
			else
			{
				// Sinon, on la lit
				SQLDirectReader datareader = new SQLDirectReader(Context.Pool);
				// The handler builds the address for NoAdresse from the open reader; if nothing is
				// built, adr stays null and the check below throws.
				datareader.RawTraitement += delegate(SQLDirectReader Reader)
				{
					adr = TAdresses.CreateAdresses(NoAdresse, Reader);
				};
				datareader.Execute(Context.ProgressTraitment);
				if (adr == null)
				{
					throw new SOAPException(LoadPack.Translate("Impossible de trouver l'adresse indiquée !"));
				}
			}
			Instructions instrs = new Instructions();
			if (!Delete)
			{
				// Mise à jour de l'objet
				adr.Libelle = Libelle;
				adr.RaisonSociale = RaisonSociale;
				// Address lines are stored lowercased, while label, company name, postcode and
				// town keep their case.
				adr.Adresse1 = Adresse1.ToLower();
				adr.Adresse2 = Adresse2.ToLower();
				adr.Adresse3 = Adresse3.ToLower();
				adr.Code_Postal = CodePostal;
				adr.Ville = Ville;
				// An empty NoPays keeps the country already on the address.
				if (NoPays != "")
				{
					_AssureIsANo("NoPays", NoPays);
					adr.No_Pays = NoPays;
				}
				// The phone number is trimmed, then converted by PhoneNumberToSQL before storage.
				adr.Tel1 = StringSQL.PhoneNumberToSQL(Tel.Trim());
				instrs.Add(adr.InstructionWrite());
				// Si c'est une adresse from push, on scanne toute les traces dans la base si on en trouve avec cet id
				if (CreateAddress && IsFromPush)
				{
					ScanAndReplace(instrs, "adresses", "no_adresses", NoAdresse);
				}
			}
			else
			{
				dr = new SQLDirectReader(Context.Pool);
				dr.RawTraitement += delegate(SQLDirectReader Reader)
				{
					// Delete mode never read the member, so no_adresse_famille is set here only
					// when some familleclient uses this address as its main one; NoAdresse is
					// bound as a long parameter.
					IDbCommand Cmd = Reader.CreateCommand("SELECT f.no_adresses FROM familleclient AS f WHERE f.no_adresses = :no");
					IDbDataParameter P = Cmd.CreateParameter();
					P.ParameterName = "no";
					P.Value = Convert.ToInt64(NoAdresse);
					Cmd.Parameters.Add(P);
					if (Cmd.ExecuteScalar() != null)
						no_adresse_famille = NoAdresse;
					Reader.CloseCommand(Cmd);
				};
				dr.Execute(Context.ProgressTraitment);
				if (NoAdresse == no_adresse_famille)
				{
					throw new SOAPException(LoadPack.Translate("Il est impossible de supprimer les adresses principales des clients !"));
				}
				// Deletion enables quarantine on the adresses row rather than removing it.
				instrs.Add(new InstructionQuarantaine("adresses", NoAdresse, TypeQuarantaine.Enable));
			}
			// Instructions are only collected above and run here in one call, so nothing is queued
			// when an earlier check throws.
			TraitmentInstruction(Context, instrs);
		}

		/// <summary>
		/// Alternative handler that stores the address read for NoAdresse in the reader's
		/// ContextReturnData instead of a captured variable.
		/// </summary>
		private void readAdresse_RawTraitement(SQLDirectReader Reader)
		{
			Reader.ContextReturnData = TAdresses.CreateAdresses(NoAdresse, Reader);
		}
	}
}

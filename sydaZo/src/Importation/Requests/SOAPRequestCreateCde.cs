/*
 * Handles a SOAP request that creates an internet order or updates one that is still modifiable.
 * Process looks up any existing order by internal or external number and resolves the client. For
 * a new order, it builds the order from the site configuration, with date, client and an optional
 * forced or external number. It then sets addresses, texts, shipping, discount and carrier, and
 * lets each detail, voucher, CC and reservation sub-request change the order over one shared
 * pooled connection. Finally it saves the order and appends its number to ReturnMsg. The address
 * helpers read IdClient, so they must run after AssureNoMembre.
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
using System.Data;
using PlugIns;
using LoadResources;
using sydaZo.GestionCdes;

namespace sydaZo.Importation.Requests
{
	public class SOAPRequestCreateCde : SOAPRequest
	{
		/// <summary>
		/// Order number, read as an external number when IsIdExternal is set; empty means a new
		/// order.
		/// </summary>
		public string IdCde = "";
		public string IdSite = "";
		public string IdClient = "";
		public string EmailClient = "";
		public string IdAdresseLivraison = "";
		public string IdAdresseFacturation = "";
		public string LibelleAdresseLivraison = "";
		public string LibelleAdresseFacturation = "";
		public string IdTransporteur = "";
		public string IP = "";
		public SOAPRequestCdeDetail[] Details = new SOAPRequestCdeDetail[0];
		public SOAPRequestUseBon[] Bons = new SOAPRequestUseBon[0];
		public SOAPRequestUseCC[] CCs = new SOAPRequestUseCC[0];
		public SOAPRequestUseResa UseResa;
		public string CodeEnt = "";
		public string TexteBL = "";
		/// <summary>
		/// Must parse to a year of 2008 or later, but only for a new order; updates ignore it.
		/// </summary>
		public string SQLDateTime = "";
		/// <summary>
		/// Amounts in hundredths: 1250 becomes 12.50.
		/// </summary>
		public int FraisDePortx100 = 0;
		public int RemiseClientx100 = 0;
		public bool IsIdExternal = false;
		
		public override void SetIdSite(string IdSite)
		{
			this.IdSite = IdSite;
		}
		public override string HumanName()
		{
			return LoadPack.Translate("Commande internet");
		}

		/// <summary>
		/// Resolves by number, or else by the client's first address labelled
		/// LibelleAdresseLivraison; IdClient must already be set, and the found number is written
		/// back to IdAdresseLivraison.
		/// </summary>
		InfosReaders.InfosAdresse AssureAdresseLivraison(ContexteMetier Context)
		{
			InfosReaders.InfosAdresse ia = null;
			if (IdAdresseLivraison != "")
			{
				_AssureIsANo("IdAdresseLivraison", IdAdresseLivraison);
				ia = InfosReaders.InfosAdresse.CreateFromNo(Context.ProgressTraitment, Context.Pool, IdAdresseLivraison);
			}
			else
			{
				ia = InfosReaders.InfosAdresse.CreateFromFirstMembreLibelle(Context.ProgressTraitment, Context.Pool, IdClient, LibelleAdresseLivraison);
			}
			if (ia == null)
			{
				throw new Exception(LoadPack.Translate("L'adresse de livraison spécifiée n'a pas pu être trouvée !"));
			}

			IdAdresseLivraison = ia.NoAdresse;
			return ia;
		}

		/// <summary>
		/// Same lookup for the billing address, writing the found number back to
		/// IdAdresseFacturation.
		/// </summary>
		InfosReaders.InfosAdresse AssureAdresseFacturation(ContexteMetier Context)
		{
			InfosReaders.InfosAdresse ia = null;
			if (IdAdresseFacturation != "")
			{
				_AssureIsANo("IdAdresseFacturation", IdAdresseFacturation);
				ia = InfosReaders.InfosAdresse.CreateFromNo(Context.ProgressTraitment, Context.Pool, IdAdresseFacturation);
			}
			else
			{
				ia = InfosReaders.InfosAdresse.CreateFromFirstMembreLibelle(Context.ProgressTraitment, Context.Pool, IdClient, LibelleAdresseFacturation);
			}
			if (ia == null)
			{
				throw new SOAPException(LoadPack.Translate("L'adresse de facturation spécifiée n'a pas pu être trouvée !"));
			}

			IdAdresseFacturation = ia.NoAdresse;
			return ia;
		}

		/// <summary>
		/// Returns the client and leaves IdClient holding its number, which the address helpers
		/// then use.
		/// </summary>
		InfosReaders.InfosClient AssureNoMembre(ContexteMetier Context)
		{
			SQLDirectReader dr;
			InfosReaders.InfosClient ics;
			if (IdClient == "")
			{
				if (EmailClient == "")
				{
					throw new SOAPException(LoadPack.Translate("Ni l'email, ni le numéro de client ne sont renseigné !"));
				}
				dr = new SQLDirectReader(Context.Pool
					, string.Format("SELECT m.no_membre FROM membre AS m WHERE m.mail = '{0}' AND m.motdepasse <> ''"
						, StringSQL.AddSlash(EmailClient.ToLower())));
				// Only members with a non-empty motdepasse match; with several, the last row read
				// sets IdClient, and no match leaves it empty before the InfosClient load.
				dr.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
				{
					while (SqlDataResult.DataReader.Read())
					{
						Reader.CancelCheck();
						IdClient = SqlDataResult.DataReader.GetString(0);
					}
				};
				dr.Execute(Context.ProgressTraitment);
				ics = InfosReaders.InfosClient.CreateFromNo(Context.ProgressTraitment, Context.Pool, IdClient);
				if (ics == null)
				{
					throw new SOAPException(LoadPack.StringFormat("Le client {0} est introuvable !", EmailClient));
				}
				IdClient = ics.NoMembre;
				return ics;
			}
			else
			{
				_AssureIsANo("IdClient", IdClient);
				ics = InfosReaders.InfosClient.CreateFromNo(Context.ProgressTraitment, Context.Pool, IdClient);
				if (ics == null)
				{
					throw new SOAPException(LoadPack.StringFormat("Le client {0} est introuvable !", IdClient));
				}
				return ics;
			}
		}

		public override void Process(ContexteMetier Context, StringBuilder ReturnMsg)
		{
			bool NewCde = true;
			CommandeClient MyCde = null;

			// A pushed internal number that is not found becomes a new order forced to that
			// number; an external number that is not found always becomes a new order.
			if (IdCde != "")
			{
				_AssureIsANo("IdCde", IdCde);
				// Si la commande a du clair, on va voir si elle est en double
				if (!IsIdExternal)
				{
					MyCde = CommandeClient.CreateFromNoCdeClient(Context.ProgressTraitment
						, Context.Pool, Context.UserParam, IdCde);
					if ((MyCde == null) && !IsFromPush)
					{
						throw new SOAPException(LoadPack.StringFormat("La commande client {0} est introuvable dans la base !"
							, IdCde));
					}
				}
				else
				{
					MyCde = CommandeClient.CreateFromExternalNoCdeClient(Context.ProgressTraitment
						, Context.Pool, Context.UserParam, IdCde);
				}
				if (MyCde != null)
				{
					if (!MyCde.IsModifiable)
					{
						throw new SOAPException(LoadPack.StringFormat("La commande client {0} n'est plus modifiable !", IdCde));
					}
					NewCde = false;
				}
			}

			// Runs for existing orders too, because the address lookups below need IdClient.
			InfosReaders.InfosClient ics = AssureNoMembre(Context);

			if (NewCde)
			{
				_AssureIsANo("IdSite", IdSite);
				ConfigSiteInternet csi = ConfigSiteInternet.CreateFromNo(Context.ProgressTraitment, Context.Pool, IdSite);
				if (csi == null)
				{
					throw new SOAPException(LoadPack.StringFormat("Le site {0} n'existe pas !", IdSite));
				}
				// The site configuration supplies the preparer profile; a pushed IdCde is then
				// forced as the order number.
				MyCde = new CommandeClient(csi, csi.No_Profil_Preparateur, Context.UserParam);
				if ((IdCde != "") && IsFromPush)
				{
					MyCde.ForceNoCdeCli(IdCde);
				}
				if (IsIdExternal)
				{
					MyCde.SetExternalNo(Convert.ToInt32(IdCde));
				}
				if (CodeEnt != null && CodeEnt != "") { MyCde.SetCodeEnt(CodeEnt); }
				DateTime tmpDate = StringSQL.FromSQLDateTime(SQLDateTime);
				// For example, 2007-12-31 is rejected and 2008-01-01 is accepted.
				if (tmpDate.Year < 2008)
				{
					throw new SOAPException(LoadPack.StringFormat("La date de la commande doit être correctement renseignée (> 2008, au format YYYY-MM-DD) : vous avez renseigné {0} !", SQLDateTime));					
				}
				MyCde.DateCde = tmpDate;
				MyCde.SetClient(ics);
			}
			// IP and TexteBL only overwrite the order when they are non-empty.
			if (IP != "")
			{
				MyCde.InternauteIP = IP;
			}
			InfosReaders.InfosAdresse iad = AssureAdresseLivraison(Context);
			InfosReaders.InfosAdresse iaf = AssureAdresseFacturation(Context);
			MyCde.SetAdresseLivraison(iad);
			MyCde.SetAdresseFacturation(iaf);

			if (TexteBL != "")
			{
				MyCde.Texte = TexteBL;
			}
			// 1250 gives 12.50, which replaces the shipping total when it differs; 0 keeps the
			// current total, so a request cannot reset it to zero.
			decimal dTmp = FraisDePortx100 / (decimal)100.0;
			// On rajoute les frais de port que si il y en a dans iCatalog !
			if ((dTmp != MyCde.TotalFraisDePortTTC)&&(dTmp != 0.0m))
			{
				MyCde.TotalFraisDePortTTC = dTmp;
			}
			// Same rule for the discount: 500 gives 5.00, and 0 leaves TotalRemise unchanged.
			dTmp = RemiseClientx100 / (decimal)100.0;
			if ((dTmp != MyCde.TotalRemise) && (dTmp != 0.0m))
			{
				MyCde.TotalRemise = dTmp;
			}
			if ((IdTransporteur != null) && (IdTransporteur != ""))
			{
				InfosTransporteur ict = InfosTransporteur.CreateFromNo(Context.ProgressTraitment, Context.Pool, IdTransporteur);
				if (ict == null)
				{
					throw new SOAPException(LoadPack.StringFormat("Le transporteur {0} est inconnu !", IdTransporteur));
				}
				MyCde.Transporteur = ict;
			}

			// One connection is borrowed for all sub-requests, run as details, vouchers, CCs and
			// then the reservation; finally returns it to the pool even when one throws.
			IDbConnection sqlcon = Context.Pool.GetConnection(Context.ProgressTraitment);
			try
			{
				foreach (SOAPRequestCdeDetail det in Details)
				{
					det.ProcessWithinCde(MyCde, Context, sqlcon);
				}
				foreach (SOAPRequestUseBon bon in Bons)
				{
					bon.ProcessWithinCde(MyCde, Context, sqlcon);
				}
				foreach (SOAPRequestUseCC cc in CCs)
				{
					cc.ProcessWithinCde(MyCde, Context, sqlcon);
				}
				if (UseResa != null)
				{
					UseResa.ProcessWithinCde(MyCde, Context, sqlcon);
				}
			}
			finally
			{
				Context.Pool.Delock(sqlcon);
			}

			// Saving happens only after every sub-request succeeded; the reply carries the order
			// number whether the order was created or updated.
			MyCde.Sauvegarde(Context);
			ReturnMsg.Append("<NewCdeCli>");
			ReturnMsg.Append(MyCde.NoCde);
			ReturnMsg.Append("</NewCdeCli>");
		}
	}
}

/*
 * Prints two kinds of journal-roll records on an Epson printer through the BCaisseEpson helpers: a
 * bank-deposit notice and a full sale summary. Both are called through IEditPort.Print with
 * untyped arguments that are cast in a fixed order. Each opens the port, resets it, selects the
 * roll and font B, writes, and reselects the ticket. The port is closed in a finally block.
 */
using System;
using System.Collections.Generic;
using GestionBase.ClassWrite;
using Port;
using LoadResources;
using RepCommon;
using Parametre;
using Filters;
using TemplateObjet.API;

namespace ImpressionDirect.BandeCaisse
{
    /// <summary>
    /// Print expects donnees as amount, previous amount, currency name and OptionVente; any other
    /// order or type fails the cast.
    /// </summary>
    class MessageRemiseBanqueEpson : ImpressionDirect.BandeCaisse.BCaisseEpson, IEditPort
    {

		public MessageRemiseBanqueEpson()
			: base()
		{
		}

		public void Print(TemplateObjet.ProgressTraitment Traitment, params object[] donnees)
		{
			_Print((decimal)donnees[0], (decimal)donnees[1], (string)donnees[2], (Port.OptionVente)donnees[3]);
		}

		private void _Print(decimal Montant, decimal Ancien, string Monnaies, Port.OptionVente OptionVente)
		{
			// The port is checked before Open, so a misconfigured port raises the translated error
			// without touching the device.
			if (!IsPort())
				throw new logger.UEG_Exception(150994989, LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));

			try
			{
				Open();
				Command(CodePos.InitPrint);
				CommandCodePage();
				Command(CodePos.SelectBandeCaisse);
				Command(CodePos.FontBNormal);
				DebutActionBandeB();
				WriteLn(LoadPack.StringFormat("M{0}C{1} {2:d}", OptionVente.Code_Magasin, OptionVente.Caisse, OptionVente.Date_Vte));
				string S = "";
				// A previous amount of zero prints the plain deposit wording; otherwise it prints
				// a change from the previous amount to the new one.
				if (Ancien == 0)
					S = LoadPack.StringFormat("La remise en banque en {1} est de : {0:f}", Montant, FormatString.Style(Monnaies));
				else
					S = LoadPack.StringFormat("Changement de la remise en banque en {1} de {2:f} vers {0:f}", Montant, FormatString.Style(Monnaies), Ancien);
				WriteLn(S, ParamIDirect.OptionIDirect.InformationEpson.LargeurBande.PoliceB);
				Command(CodePos.SelectTicket);
			}
			finally
			{
				Close();
			}
		}
    }

	public class BandeCaisseEpson:ImpressionDirect.BandeCaisse.BCaisseEpson, IEditPort
	{

		public BandeCaisseEpson()
			: base()
		{
		}
		public void Print(TemplateObjet.ProgressTraitment Traitment,params object[] donnees)
		{
				// donnees[0] must be the sale (TLigVte) and donnees[1] its OptionVente.
				_Print((TLigVte)donnees[0], (OptionVente)donnees[1]);
		}
		private void _Print(TLigVte LigVte, OptionVente OptionVente)
		{
			if (!IsPort())
				throw new logger.UEG_Exception(150994989, LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));

			try
			{
				// Tentative d'ouverture  du port
				Open();
				Command(CodePos.InitPrint);
				CommandCodePage();
				Command(CodePos.SelectBandeCaisse);
				Command(CodePos.FontBNormal);
				DebutActionBandeB();
				// Header line: vendor code, store, till and formatted debit number, then the sale
				// date.
				WriteLn(LoadPack.StringFormat("V{4}M{0}C{1}D{3} {2:d}", OptionVente.Code_Magasin, OptionVente.Caisse, OptionVente.Date_Vte, ProcedureFormatage.PCode(Parametre.CurrentUser.Params, Convert.ToInt64(LigVte.N_Debit)), LigVte.Vendeur.Code_Vendeur));
				Command(CodePos.SautLigne);
				//Traitement d'affichage des détails
				decimal R = 0;
				foreach (TDetVte DetVte in LigVte.DetVtes)
				{
					if (DetVte.Quarantaine != TypeQuarantaine.Enable)
					{																		
						// When quantity times unit price exceeds the line total, the line was
						// reduced and its label gets an "S" prefix. For example, 2 × 5.00 = 10
						// against PVT 8.00.
						if (DetVte.QT_Vte * DetVte.PV > DetVte.PVT)
							WriteSommeBandeCaisseB(LoadPack.StringFormat("S{0}", ParamIDirect.ReturnLibelleArticle(DetVte)), DetVte.PVT);
						else
							WriteSommeBandeCaisseB(ParamIDirect.ReturnLibelleArticle(DetVte), DetVte.PVT);
                        // The detail line "price x quantity" appears for reduced lines and for any
                        // quantity other than 1.
                        if (DetVte.QT_Vte * DetVte.PV > DetVte.PVT || DetVte.QT_Vte != 1)
                            WriteDecaleBandeCaisseB(string.Format("{0:f} x {1}", DetVte.PV, DetVte.QT_Vte));
						R += DetVte.PVT;
					}
				}
				// Collects payment entries already printed as deductions, so the payment list
				// below does not print them a second time.
				List<TModReg> ExclusRegl = new List<TModReg>();
				//Total
				TModReg MR = LigVte.ModRegs.RechercherRemise(ComportementReglement.Remise);
				// Each discount-type payment found is subtracted from the running total R and
				// printed as a negative amount before TOTAL.
				if (MR != null && MR.Quarantaine == TypeQuarantaine.Disable)
				{
					R -= MR.Rg;
					WriteSommeBandeCaisseB(FormatString.Style(MR.Reglement.LibelleCourt), -MR.Rg);
					ExclusRegl.Add(MR);
				}
				MR = LigVte.ModRegs.RechercherRemise(ComportementReglement.RemiseNegGB);
				if (MR != null && MR.Quarantaine == TypeQuarantaine.Disable)
				{
					R -= MR.Rg;
					WriteSommeBandeCaisseB(FormatString.Style(MR.Reglement.LibelleCourt), -MR.Rg);
					ExclusRegl.Add(MR);
				}
				MR = LigVte.ModRegs.RechercherRemise(ComportementReglement.Comp_Remise_fidelite);
				if (MR != null && MR.Quarantaine == TypeQuarantaine.Disable)
				{
					R -= MR.Rg;
					WriteSommeBandeCaisseB(FormatString.Style(MR.Reglement.LibelleCourt), -MR.Rg);
					ExclusRegl.Add(MR);
				}

				//Affichage des réglements GRC
                if (Parametre.CurrentUser.Params.Comportement.RbRemise && Parametre.CurrentUser.Params.Comportement.DateDActivation.Date <= OptionVente.Date_Vte.Date)
                {
                    // From the activation date onward, every non-quarantined RemiseNeg payment is
                    // also deducted and excluded from the payment list.
                    foreach (TModReg MRGrc in LigVte.ModRegs)
                    {
                        if ((MRGrc.Reglement.ComportementReglement & ComportementReglement.Type_Reglement) == ComportementReglement.RemiseNeg
                            && MRGrc.Quarantaine == TypeQuarantaine.Disable)
                        {
                            R -= MRGrc.Rg;
                            WriteSommeBandeCaisseB(FormatString.Style(MRGrc.Reglement.LibelleCourt), -MRGrc.Rg);
                            ExclusRegl.Add(MRGrc);
                        }
                    }
                }
				BarTotalisationBandeCaisseB();
				WriteSommeBandeCaisseB(LoadPack.Translate("TOTAL"), R);
				// Remaining payments are printed with their own amount; date-flagged ones add
				// their deferred date, and credit notes add the sale label.
				foreach (TModReg CMR in LigVte.ModRegs)
				{
					if (CMR.Quarantaine != TypeQuarantaine.Enable && ExclusRegl.IndexOf(CMR) == -1)
					{
						WriteSommeBandeCaisseB(FormatString.Style(CMR.Reglement.LibelleCourt), CMR.Rg);
						if ((CMR.Reglement.ComportementReglement & ComportementReglement.Date) != 0)
							WriteDecaleBandeCaisseB(string.Format("{0:d}", CMR.Date_Dif));
						if ((CMR.Reglement.ComportementReglement & ComportementReglement.Type_Reglement) == (ComportementReglement.Avoir))
							WriteDecaleBandeCaisseB(LigVte.Libelle);
					}
				}
				//Affichage du Membre
				string S;
				LMembre LMembre;
				// The member line is printed only when a card with a readable member is attached.
				if (LigVte.Carte != null && LigVte.Carte.Membre != null && LigVte.Carte.Membre.ReadOk())
				{
					LMembre = LigVte.Carte.Membre;
					S = LMembre.Ident.ToUpper() + " " + ProcedureFormatage.PMembre(Parametre.CurrentUser.Params, LMembre.Nom, LMembre.Prenom);
					WriteLn(S.Trim());
				}
				Command(CodePos.SautLigne);
				Command(CodePos.SelectTicket);
			}
			finally
			{
				// Tentative de libération de l'imprimante
				Close();
			}
		}
	}

}

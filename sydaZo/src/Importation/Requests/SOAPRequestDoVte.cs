/*
 * Turns an imported order into a sale in one step: it requires balanced payments, sets the working
 * profile to the site's preparer profile, confirms the order, picks a carrier when none is set,
 * and puts every remaining quantity into one new parcel. That parcel is added to the order and
 * confirmed as shipped only if it holds at least one unit.
 */
using System;
using System.Data;
using RepGestionBase;

namespace sydaZo.Importation.Requests
{
    public class SOAPRequestDoVte : SOAPRequestWithinCde
    {
        public override string HumanName()
        {
            return LoadResources.LoadPack.Translate("Commande -> Vente");
        }

        public override void ProcessWithinCde(sydaZo.GestionCdes.CommandeClient CurrentCde, ContexteMetier Context, IDbConnection SqlConnection)
        {
            // Any amount left to pay, or overpaid, aborts before the order is changed.
            if (CurrentCde.ResteAPayer != 0)
            {
                throw new Exception("Règlements non équilibrés !");
            }
            CurrentCde.SetProfilDeTravail(InfosReaders.InfosProfil.CreateFromNo(Context.ProgressTraitment, new RepGestionSQL.SqlDirectConnection(Context.Pool, SqlConnection), CurrentCde.SiteInternet.No_Profil_Preparateur));

            CurrentCde.Confirme();

            int TotalColis = 0;
            // The loop only takes the first carrier offered for the delivery country; when none is
            // returned, the next check throws.
            if (CurrentCde.Transporteur == null || CurrentCde.Transporteur.NoTransporteur == null || CurrentCde.Transporteur.NoTransporteur == "")
            {
                foreach (InfosReaders.InfosTransporteur CurrentTransport in InfosReaders.InfosTransporteur.CreateForPays(Context.ProgressTraitment, new RepGestionSQL.SqlDirectConnection(Context.Pool, SqlConnection), CurrentCde.AdresseLivraison.Pays.NoPays))
                {
                    CurrentCde.Transporteur = CurrentTransport;
                    break;
                }
            }
            if (CurrentCde.Transporteur == null || CurrentCde.Transporteur.NoTransporteur == null || CurrentCde.Transporteur.NoTransporteur == "")
            {
                throw new Exception("Aucun transporteur défini !");
            }

            sydaZo.GestionCdes.Colis Expedition = new sydaZo.GestionCdes.Colis(CurrentCde);

            Expedition.Transporteur = CurrentCde.Transporteur;
            Expedition.ProfilExpediteur = CurrentCde.ProfilAffecte;
            Expedition.AdresseExpedition = CurrentCde.AdresseLivraison;

            foreach (sydaZo.GestionCdes.LigneCommandeClient CurrentLigneCde in CurrentCde)
            {
                foreach (sydaZo.GestionCdes.DetailLigneCommandeClient CurrentDetailLigneCde in CurrentLigneCde)
                {
                    // Each detail is moved to the parcel for its whole remaining quantity, and the
                    // total shows whether anything was shipped.
                    TotalColis += CurrentDetailLigneCde.Qte_restante;
                    Expedition.ChangeQty(CurrentDetailLigneCde, CurrentDetailLigneCde.Qte_restante);
                }
            }

            // With nothing left to ship, the order stays confirmed but gets no parcel.
            if (TotalColis > 0)
            {
                CurrentCde.AddColis(Expedition);

                CurrentCde.ConfirmationEnvoiColis(Context.ProgressTraitment, Parametre.CurrentUser.Params, Context.Pool, Expedition);
            }
        }
    }
}

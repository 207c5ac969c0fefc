/*
 * Promotion setup for front end sales. PromoGroup holds the settings of one promotion group and
 * its units. PromFE is a Promo built with the current session's filter, serialized to XML when it
 * is constructed. Both Load overloads use the current connections and user parameters; one runs
 * the load in a background Traitment tied to a form, the other within a Traitment the caller
 * already has.
 */
using System;
using System.Collections.Generic;
using ObnoTor;
using TelleLio;
using RepCommon;
using RepGestionSQL;
using GestionBase.ClassWrite;
using ExtractionWindow;
using LanveTo;
using DesignProgress;
using LienSGBDM;
using TemplateObjet;
using Templates;

namespace GestionVte.Lot.GestionPromo
{
    /// <summary>
    /// Settings shared by the promotion units of one group; Pourcentage starts at 0 and the flags
    /// start false.
    /// </summary>
    sealed class PromoGroup
    {
        public decimal Pourcentage = 0;
        public bool VteRFS = false;
        public bool Solde = false;
        public bool IsNonLimite = false;
        public List<PromoUnite> PromoUnites = new List<PromoUnite>();
        public string Libelle = "";
        public string No_PromoGroup = "";
    }

    public class PromFE : Promo
    {

        /// <summary>
        /// The filter is read from the current session once, here, so later changes to the session
        /// filter do not reach this object.
        /// </summary>
        public PromFE(DateTime DateVte, string No_Magasin, TReglement RemiseAuto) : base(DateVte, No_Magasin, RemiseAuto, FrontEndFilterComponent.CurrentSessionFF.ToXML())
        {
        }

        /// <summary>
        /// The load runs inside the Traitment handler, started by BeginExecute on the form, and
        /// receives the handler's Source as its Traitment.
        /// </summary>
        public void Load(VForm Form)
        {
            Traitment Trait = new Traitment();
            Trait.TraitmentProc += delegate(Traitment Source, TemplateObjet.ProgressStats Stats)
            {
                this.Load(Source, SGBDM.ListeConnexions, Parametre.CurrentUser.Params);
            };

            Trait.BeginExecute(Form);
        }

        /// <summary>
        /// Loads within the caller's Traitment, with no new one started.
        /// </summary>
        public void Load(Traitment Source)
        {
            this.Load(Source, SGBDM.ListeConnexions, Parametre.CurrentUser.Params);

        }

    }
}

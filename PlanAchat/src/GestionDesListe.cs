#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ObnoTor;
using TelleLio;
using RenraLix;
using Browse;
using TemplateRecord;
using utilitaires;
using MelnoBex;
using Listes;
using RepCommon;
using TemplateObjet;
#endregion

namespace PlanAchat
{
    /// <summary>
    /// Groups BrowseRetract lists, relays their events and shares the available height among them.
    /// </summary>
    class GestionDesListe
    {
        public List<BrowseRetract> Liste = new List<BrowseRetract>();
        public RepCommon.ElementDeSaisie NiveauDetail;
        public RepCommon.ElementDeSaisie NiveauSaisie;
        public string FiltreXml = "";
        public bool ActiveMove = true;

        /// <summary>
        /// Occurs when [EV change sélection].
        /// </summary>
        [Description("Changement de sélection")]
        [Category("BrowseRetract")]
        public event System.EventHandler EvChangeSelection;

        /// <summary>
        /// Occurs when [EV avant change sélection].
        /// </summary>
        [Description("Avant le changement de sélection")]
        [Category("BrowseRetract")]
        public event System.EventHandler EvAvantChangeSelection;

        /// <summary>
        /// Occurs when [enter].
        /// </summary>
        [Category("BrowseRetract")]
        [Description("Prise du focus")]
        public event System.EventHandler Enter;

        /// <summary>
        /// Occurs when [leave].
        /// </summary>
        [Description("Perte du focus")]
        [Category("BrowseRetract")]
        public event System.EventHandler Leave;

        /// <summary>
        /// Adds the specified browse retract.
        /// </summary>
        /// <param name="BrowseRetract">The browse retract.</param>
        public void Add(BrowseRetract BrowseRetract)
        {
            // There is no matching removal. Adding the same list twice subscribes twice and relays
            // each of its events twice.
            Liste.Add(BrowseRetract);
            BrowseRetract.EvChangeDeveloppement += new EventHandler(BrowseRetract_EvChangeDeveloppement);
            BrowseRetract.EvChangeSelection += new EventHandler(BrowseRetract_EvChangeSelection);
            BrowseRetract.EvAvantChangeSelection += new EventHandler(BrowseRetract_EvAvantChangeSelection);
            BrowseRetract.Enter += new EventHandler(BrowseRetract_Enter);
            BrowseRetract.Leave += new EventHandler(BrowseRetract_Leave);
        }

        private void BrowseRetract_Leave(object sender, EventArgs e)
        {
            if (Leave != null)
            {
                Leave(sender, e);
            } 
        }

        private void BrowseRetract_Enter(object sender, EventArgs e)
        {
            if (Enter != null)
            {
                Enter(sender, e);
            }
        }
        /// <summary>
        /// Handles the EvAvantChangeSelection event of the BrowseRetract control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BrowseRetract_EvAvantChangeSelection(object sender, EventArgs e)
        {
            if (EvAvantChangeSelection != null)
            {
                // Sender becomes this group, whereas Enter and Leave pass on the original list.
                EvAvantChangeSelection(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Called when [EV change sélection].
        /// </summary>
        public void OnEvChangeSelection()
        {
            // When ActiveMove is false, selection changes are not relayed, including those coming
            // from the lists. The before-change event is still raised.
            if (ActiveMove)
            {
                if (EvChangeSelection != null)
                {
                    EvChangeSelection(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Called when [EV avant change sélection].
        /// </summary>
        public void OnEvAvantChangeSelection()
        {
            if (EvAvantChangeSelection != null)
            {
                EvAvantChangeSelection(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handles the EvChangeSelection event of the BrowseRetract control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BrowseRetract_EvChangeSelection(object sender, EventArgs e)
        {
            OnEvChangeSelection();
        }

        /// <summary>
        /// Handles the EvChangeDeveloppement event of the BrowseRetract control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BrowseRetract_EvChangeDeveloppement(object sender, EventArgs e)
        {
            // Expanding or collapsing a list redoes the sizing with the last value passed to
            // DefTaille, which is 0 before any call.
            DefTaille(_SavTaille);
        }

        /// <summary>
        /// Visibles this instance.
        /// </summary>
        public void Visible()
        {
            foreach (BrowseRetract C in Liste)
            {
                // A list is shown only when all of its ElementDeSaisie flags are also set in
                // NiveauDetail. Example: element 3 with level 1 gives 3 & 1 = 1, not 3, so it is
                // hidden. An element of 0 is always shown.
                if (C.ElementDeSaisie == (C.ElementDeSaisie & NiveauDetail))
                {
                    C.Visible = true;
                }
                else
                {
                    C.Visible = false;
                }
            }
        }

        int _SavTaille;
        /// <summary>
        /// Definis la taille des listes visibles
        /// </summary>
        /// <param name="Taille"> Taille de la zone d'affichage des listes </param>
        public void DefTaille(int Taille)
        {
          _SavTaille = Taille;
          int TotalHeader = 0 ;
          int Nb = 0;
          foreach (BrowseRetract C in Liste)
          {
            if (C.Visible)
            {
                // Each visible list always keeps its header plus a 4 px margin; only the rest is
                // shared.
                TotalHeader += C.TailleHeader + 4;
                if (C.ModeOuverture == ThemeRoutines.SPNP.Ouvert)
                {
                    Nb++;
                }
            }
          }
          Taille -= TotalHeader;
          int J = Taille;
          int I = 0;
          foreach (BrowseRetract C in Liste)
          {
            if (C.Visible & (C.ModeOuverture == ThemeRoutines.SPNP.Ouvert))
            {
               I++;
               // Each open visible list gets the rounded share, and the last one takes the
               // remainder so the heights add up to Taille exactly. Example: Taille 101 and Nb 3
               // gives 34, 34 and 33. With Nb 0, no list enters this branch, so the division never
               // runs.
               int h = Convert.ToInt32(Math.Round((double)Taille / (double)Nb));
               if (I == Nb)
               {
                   h = J;
               }
               C.Height = C.TailleHeader + 4 + h;
               J -= h;
            }
           else
            {
                // Closed lists and hidden lists alike are set to header height only.
                C.Height = C.TailleHeader + 4;
            }
          }
        }

        /// <summary>
        /// Génés the liste.
        /// </summary>
        public void GeneListe()
        {
            foreach (BrowseRetract C in Liste)
            {
                if (C.Visible)
                {
                    C.GeneListe();
                }
            }
        }

        public void Lecture(string Nom)
        {
            foreach (BrowseRetract C in Liste)
            {
                if (C.Visible)
                {
                    // Nom is not used; every visible list is opened.
                    C.ModeOuverture = ThemeRoutines.SPNP.Ouvert;
                }
            }
        }

        public void Sauvegarde(string Nom)
        {
        }

        public void ApplicationFiltre()
        {
            foreach (BrowseRetract C in Liste)
            {
                if (C.Visible)
                {
                    // Only visible lists take the filter. A list shown later keeps its earlier
                    // filter until this runs again.
                    C.XMLFilters = FiltreXml;
                }
            }
        }
    }
}

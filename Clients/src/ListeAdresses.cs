/*
 * Shows the addresses of the client or member record currently in context. When the context
 * control changes, the embedded browser is detached and reloaded from it. A client or member
 * record with no reference yet instead gets the tab docked back and removed.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Listes;
using Filters;
using RepGestionBase.Utilitaires;
using ObnoTor.FormFlottante;

namespace Clients
{
    public partial class ListeAdresses : TabForm
    {
        public ListeAdresses()
        {
            InitializeComponent();
        }

        // Surcharge la methode ContextControlChanged dans AvForm.FormFlottante.TabForm
        public override void ContextControlChanged(Control ContextControl, bool IsVisible)
        {
            string reference = "";

            if (ContextControl is ClientsModif)
                reference = (ContextControl as ClientsModif).Reference;
            else if (ContextControl is MembreModif)
                reference = (ContextControl as MembreModif).Reference;

            // An empty reference counts as a record being created only for a client or member
            // form; any other control falls through and loads.
            if (reference == "" && (ContextControl is ClientsModif || ContextControl is MembreModif))
            {
                if (ModeFenetre) Encrage();
                // A record opened in creation publishes its context before its tabs are docked:
                // the tab has no page yet.
                if (TabPageInsert != null && TabPageInsert.Parent != null)
                    ((MelnoBex.VTabControl)TabPageInsert.Parent).TabPages.Remove(TabPageInsert);

                return;
            }

            // Detached before any load, so a hidden tab keeps no link to the previous record.
            browseAdresses1.BrowseParent = null;

            if (IsVisible)
            {
                this.browseAdresses1.LoadFromTabForm(ContextControl);
            }
        }
    }
}

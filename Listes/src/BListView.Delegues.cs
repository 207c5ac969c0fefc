using System;
using MelnoBex;

namespace Listes
{
    /// <summary>
    /// Délégués des événements de BListView et de ses entêtes de colonne (signatures tirées des
    /// appels et des gestionnaires de la liste et des fenêtres qui s'y abonnent).
    /// </summary>
    public partial class BListView
    {
        /// <summary>Clic sur l'entête de la colonne d'index Index.</summary>
        public delegate void PHeaderClickColumn(object sender, int Index);

        /// <summary>L'index de la ligne sélectionnée a changé.</summary>
        public delegate void PSelectedIndexChanged(object sender, EventArgs e);

        /// <summary>Une colonne a été déplacée (e.Colonne : l'index de la colonne déplacée).</summary>
        public delegate void PChangeColonneDePlace(object sender, EventArgsColonneChange e);

        /// <summary>Le champ de recherche a changé.</summary>
        public delegate void PRechercheChanged(object sender, EventArgs e);

        /// <summary>Demande d'édition ou de validation d'une case ; le gestionnaire répond par e.Valide.</summary>
        public delegate void PEdit(object sender, EventArgsEdit e);

        /// <summary>Le menu contextuel de la liste est affiché ; MenuItems permet d'y ajouter des options.</summary>
        public delegate void ContextMenuShowedEventHandler(object sender, VMenuItemCollection MenuItems);

        /// <summary>Bouton droit relaché sur le contenu de la liste.</summary>
        public delegate void RightClickEventHandler(object sender, RightClickEventArgs args);

        /// <summary>La coche d'une ligne d'arbre a changé.</summary>
        public delegate void TreeCheckStateChangeEventHandler(BListView sender, TreeCheckStateChangeEventArgs args);

        /// <summary>Pose une collection de lignes depuis le fil de l'interface (BeginInvokeItems, InvokeItems).</summary>
        private delegate void PInvokeItems(BListViewItemCollection Items, bool OrderListAfterFill);
    }
}

/*
 * Adapts the generic linker to a reservation browse list, exposing the selected row's No_CritMod
 * value.
 */
using TelleLio.Lieur;
using Listes;

namespace GestionVteBis.Reservation
{
    class GenericLieurFicheR:GenericLieurFiche
    {
        public GenericLieurFicheR(BrowseReservation Liste)
            : base(Liste)
        {

        }


        public override string _No_Critmod
        {
            get
            {
                // Returns an empty string when there is no valid selection, before Items is
                // indexed.
                if (_Liste.SelectValide())
                {
                    // The cast throws unless the item at _Index holds a DonneeReservation.
                    DonneeReservation o = ((DonneeReservation)(((BListViewItem)_Liste.Items[_Liste.Selected]).data[_Index].donnee));

                    return o.No_CritMod;
                }
                else
                    return "";

            }
        }

    }
}

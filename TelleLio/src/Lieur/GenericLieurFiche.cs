/*
 * Binds a list row to a record key by reading one data slot of the selected row as text. The slot
 * is fixed at construction, either explicitly or relative to a browse's custom data block.
 */
using System;
using Listes;
using Browse;
using LanveTo;

namespace TelleLio.Lieur
{
    public class GenericLieurFiche : LieurFiche
    {
        protected int _Index;

        public GenericLieurFiche(BListView Liste)
            : base(Liste)
        {
            // Defaults to the slot just past the declared columns, e.g. a list with 5 columns
            // reads data[5].
            _Index = Liste.Columns.Count;
        }

        public GenericLieurFiche(BListView Liste, int Index)
            : base(Liste)
        {
            _Index = Index;
        }
        
        public override string _No_Critmod
        {
            get
            {
                // No valid selection yields an empty string rather than a null key.
                if (_Liste.SelectValide())
                    return Convert.ToString(_Liste.Items[_Liste.Selected].data[_Index].donnee);
                else
                    return "";
            }
        }

        public static GenericLieurFiche CreateForAddCol(Browse.Browse Browse, int Index)
        {
            // Index is relative to the custom data block, e.g. CustomDatasIndex 8 and Index 2 read
            // slot 10.
            return new GenericLieurFiche(Browse, Browse.CustomDatasIndex + Index);
        }
    }
}

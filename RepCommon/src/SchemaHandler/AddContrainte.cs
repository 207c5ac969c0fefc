/*
 * Attaches a type-name string as the Contrainte of five named keys in the caller's dictionary,
 * changing those DescriptionCle objects in place during construction. A missing key throws
 * UEG_Exception with that key's name and leaves the later keys unset.
 */
using System;
using System.Collections.Generic;

using RepCommon;
using logger;

namespace RepCommon.SchemaHandler
{
    internal class AddContrainte
    {
        private Dictionary<string, DescriptionCle> _DicCles;

        public AddContrainte(Dictionary<string, DescriptionCle> DicCles)
        {
            this._DicCles = DicCles;
            _Add("k_magasin_lien", "RepGestionBase.ControlCle.K_Magasin_Lien, RepGestionBase");
            _Add("k_societe_lien", "RepGestionBase.ControlCle.K_Societe_Lien, RepGestionBase");
            _Add("k_magasin_lien_rfs", "RepGestionBase.ControlCle.K_Magasin_Lien_Rfs, RepGestionBase");
            _Add("k_societe_lien_rfs", "RepGestionBase.ControlCle.K_Societe_Lien_Rfs, RepGestionBase");
            _Add("k_ean_type", "RepGestionBase.ControlCle.K_Ean_Type, RepGestionBase");


        }
        private void _Add(string Cle, string Contrainte)
        {
            // Lookup uses the lowercased name, so the dictionary keys must be lowercase, as the
            // PostgreSQL handler stores them.
            if (_DicCles.ContainsKey(Cle.ToLower()))
            {
                _DicCles[Cle.ToLower()].Contrainte = Contrainte;
            }
            else
            {
                throw new UEG_Exception(16777362, new object[] { Cle });
            }
        }
    }
}

using System;
using RepGestionBase.Replication;

namespace RepGestionBase.ControlCle
{
    /// <summary>
    /// Base of the replication key checks. Subclasses decide from the instruction fields whether a
    /// record may be replicated.
    /// </summary>
    public abstract class ControleurCle
    {
        private Fields _Fields;
        public abstract Boolean Verifie();

        public ControleurCle(Fields Fields)
        {
            _Fields = Fields;
        }

        /// <summary>
        /// A missing field comes back as the "%nil%" marker, so subclasses compare strings and
        /// never test for null.
        /// </summary>
        protected string RetourneValeur(string NomChamp)
        {
            var Valeur = _Fields.ValeurChampNull(NomChamp);
            if (Valeur == null)
            {
                Valeur = "%nil%";
            }
            return Valeur;
        }

        /// <summary>
        /// Contrainte is a type name that Type.GetType can resolve. The type needs a constructor
        /// taking Fields. The result is null if the type is not a ControleurCle.
        /// </summary>
        public static ControleurCle New(string Contrainte, Fields Fields)
        {
            return Activator.CreateInstance(Type.GetType(Contrainte), Fields) as ControleurCle;
        }
    }

    /// <summary>
    /// Contrainte sur le magasin lien, désigne le magasin qui fait la liaison quand on doit synchroniser des magasins.
    /// </summary>
    public class K_Magasin_Lien : ControleurCle
    {
        public K_Magasin_Lien(Fields Fields)
            : base(Fields)
        {
        }
        /// <returns>
        /// True si la condition est valid
        /// False sinon
        /// </returns>
        public override Boolean Verifie()
        {
            // Every key below must be absent ("%nil%") for the record to pass. Any value that is
            // present refuses it.
            var no_magasin = RetourneValeur("no_magasin");
            var no_familleclient = RetourneValeur("no_familleclient");
            var no_membre = RetourneValeur("no_membre");
            var no_reglement = RetourneValeur("no_reglement");
            var no_groupe_taxe = RetourneValeur("no_groupe_taxe");
            var lien = RetourneValeur("lien");
            
            //On ne veut pas repliquer des magasins
            if (no_magasin != "%nil%")
            {
                return false;
            }
            //On ne veut pas repliquer des familles client
            if (no_familleclient != "%nil%")
            {
                return false;
            }
            //On ne veut par repliquer des membres
            if (no_membre != "%nil%")
            {
                return false;
            }
            //On ne veux pas repliquer des no_reglement
            if (no_reglement != "%nil%")
            {
                return false;
            }
            //on ne veux pas repliquer des no_groupe_taxe
            if (no_groupe_taxe != "%nil%")
            {
                return false;
            }
            //On ne veut pas repliquer les magasins coupés.
            if (lien == "6")
            {
                return false;
            }
            return true;
        }
    }
}

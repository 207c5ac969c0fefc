/*
 * Holds the header of a barcode movement entry and turns it into GestionBase instructions:
 * GetInstructionAdd for one code and quantity, GetInstructionUpdate for the existing entry named
 * by Reference. IsSame compares two headers field by field, while ToRefresh and MAJ are only
 * carried along.
 */
using System;
using GestionBase;
using RepGestionBase.Replication;
using RepCommon;
using Parametre;

namespace SaisieCodeBarres.Retours
{
    public class DatasRet
    {
        private string _Reference = "";
        private RepCommon.OpMvt _Type;
        private DateTime _Date = DateTime.Now;
        private string _Libelle = "";
        /// <summary>
        /// The default collection is read from the current user's settings once, when the object is
        /// built.
        /// </summary>
        private string _No_Collection = CurrentUser.Params.Comportement.CollectionDefaut;

        private string _No_Magasin = "";
        private ListeSaisie _ToRefresh;
        private RepCommon.OpMaj _MAJ;

        /// <summary>
        /// Public flag that nothing in this class reads or sets.
        /// </summary>
        public bool bHasBeenModified = false;

        public string Reference
        {
            get { return _Reference; }
            set { _Reference = value; }
        }

        public string No_Collection
        {
            get { return _No_Collection; }
            set { _No_Collection = value; }
        }


        public string No_Magasin
        {
            get { return _No_Magasin; }
            set { _No_Magasin = value; }
        }


        public string Libelle
        {
            get { return _Libelle; }
            set { _Libelle = value; }
        }


        public RepCommon.OpMvt Type
        {
            get { return _Type; }
            set { _Type = value; }
        }


        public DateTime Date
        {
            get { return _Date; }
            set { _Date = value; }
        }

        public ListeSaisie ToRefresh
        {
            get { return _ToRefresh; }
            set { _ToRefresh = value; }
        }

        public OpMaj MAJ
        {
            get { return _MAJ; }
            set { _MAJ = value; }
        }

        public DatasRet()
        {            
        }

        public Instruction GetInstructionAdd(string Code, int Qty)
        {
            // An empty collection is sent as the literal "%nil%" instead of an empty string;
            // GetInstructionUpdate makes the same substitution.
            string no_collection = "%nil%";
            if (_No_Collection != "") no_collection = _No_Collection;

            return GestionBase.Add.EntMvtBar(
                _Libelle,
                no_collection,
                _No_Magasin,
                _Date,
                _Type,
                Code, Qty);
        }

        /// <summary>
        /// Sends no code or quantity and identifies the entry by _Reference; Type comes before
        /// No_Magasin here, unlike in the Add call.
        /// </summary>
        public Instruction GetInstructionUpdate()
        {
            string no_collection = "%nil%";
            if (_No_Collection != "") no_collection = _No_Collection;

            return GestionBase.Update.EntMvtBar(
                _Libelle,
                no_collection,
                _Type,
                _No_Magasin,
                _Date,
                _Reference);
        }

        /// <summary>
        /// Compares the six persisted fields but not ToRefresh, MAJ or bHasBeenModified, and a null
        /// Other throws. Dates must match to the tick, so two objects that kept their DateTime.Now
        /// default rarely count as the same.
        /// </summary>
        public bool IsSame(DatasRet Other)
        {
            if (_Reference != Other.Reference) return false;
            if (_No_Collection != Other.No_Collection) return false;
            if (_No_Magasin != Other.No_Magasin) return false;
            if (_Libelle != Other.Libelle) return false;
            if (_Date != Other.Date) return false;
            if (_Type != Other.Type) return false;
            return true;
        }

    }
}

/*
 * Holds the editable header of a barcode receipt and turns it into replication instructions.
 * GetInstructionAdd creates the header together with its first scanned line, and
 * GetInstructionUpdate rewrites the header identified by Reference. IsSame compares two copies
 * field by field. Reference stays empty until the header exists, and SaisieReception tests it to
 * choose between creating the header and adding a line to it.
 */
using System;
using System.Collections.Generic;
using GestionBase;
using RepGestionBase.Replication;
using RepCommon;
using Parametre;

namespace SaisieCodeBarres.Receptions
{
    /// <summary>
    /// Header data of a receipt record (entrecbar), as DatasRet is for returns: the add and update
    /// instructions are built from the same fields; a receipt also carries the purchase price
    /// coefficient and the orders it is linked to.
    /// </summary>
    public class DatasRec
    {
        private string _Reference = "";
        private OpRec _Type = OpRec.RD;
        private DateTime _Date = DateTime.Now;
        private string _Libelle = "";
        /// <summary>
        /// Read from the current user's parameters when the object is created, so those parameters
        /// must already be loaded.
        /// </summary>
        private string _No_Collection = CurrentUser.Params.Comportement.CollectionDefaut;
        private string _No_Magasin = "";
        private decimal _Coeff = 1;
        private List<string> _CdesLiees = new List<string>();
        private ListeSaisie _ToRefresh;
        private OpMaj _MAJ;

        public bool bHasBeenModified = false;

        public string Reference { get { return _Reference; } set { _Reference = value; } }
        public OpRec Type { get { return _Type; } set { _Type = value; } }
        public DateTime Date { get { return _Date; } set { _Date = value; } }
        public string Libelle { get { return _Libelle; } set { _Libelle = value; } }
        public string No_Collection { get { return _No_Collection; } set { _No_Collection = value; } }
        public string No_Magasin { get { return _No_Magasin; } set { _No_Magasin = value; } }
        public decimal Coeff { get { return _Coeff; } set { _Coeff = value; } }
        public List<string> CdesLiees { get { return _CdesLiees; } set { _CdesLiees = value; } }
        public ListeSaisie ToRefresh { get { return _ToRefresh; } set { _ToRefresh = value; } }
        public OpMaj MAJ { get { return _MAJ; } set { _MAJ = value; } }

        public Instruction GetInstructionAdd(string Code, int Qty, decimal PA, decimal PV)
        {
            // An empty collection is sent as the %nil% marker. The update below applies the same
            // rule, so creation and update send the same value.
            string no_collection = "%nil%";
            if (_No_Collection != "") no_collection = _No_Collection;

            return GestionBase.Add.EntRecBar(_Libelle, no_collection, _No_Magasin, _Date, _Coeff, _Type, Code, Qty, PA, PV, _CdesLiees);
        }

        public Instruction GetInstructionUpdate()
        {
            string no_collection = "%nil%";
            if (_No_Collection != "") no_collection = _No_Collection;

            // The linked orders are sent with every update, whether or not they changed.
            return GestionBase.Update.EntRecBar(_Libelle, no_collection, _Type, _No_Magasin, _Date, _Coeff, _CdesLiees, _Reference);
        }

        /// <summary>
        /// Other must not be null. Reference, collection, store, label, date, type, coefficient and
        /// linked orders must all match.
        /// </summary>
        public bool IsSame(DatasRec Other)
        {
            if (_Reference != Other.Reference) return false;
            if (_No_Collection != Other.No_Collection) return false;
            if (_No_Magasin != Other.No_Magasin) return false;
            if (_Libelle != Other.Libelle) return false;
            if (_Date != Other.Date) return false;
            if (_Type != Other.Type) return false;
            if (_Coeff != Other.Coeff) return false;
            // The linked orders must match in the same order: [A,B] against [B,A] gives "A,B"
            // versus "B,A" and returns false. The label comparison above is case-sensitive.
            if (string.Join(",", _CdesLiees) != string.Join(",", Other.CdesLiees)) return false;
            return true;
        }
    }
}

/*
 * Holds the header fields of a price change entry and turns them into add or update instructions
 * for the replication layer. Collection and tarification start from the current user's default
 * behaviour parameters each time an instance is built, and the date starts from the current time.
 * GetInstructionAdd and GetInstructionUpdate read the same fields but pass them to Add.EntPrixBar
 * and Update.EntPrixBar in different orders. IsSame compares every edited field with another
 * instance.
 */
using System;
using DesignProgress;
using RepGestionBase.Replication;
using GestionBase;
using Parametre;

namespace SaisieCodeBarres.ChangementPrix
{
    public class DatasChg
    {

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
        public string No_Tarification
        {
            get { return _No_Tarification; }
            set { _No_Tarification = value; }
        }
        public string No_PlanSolde
        {
            get { return _No_PlanSolde; }
            set { _No_PlanSolde = value; }
        }
        public DateTime Date
        {
            get { return _Date; }
            set { _Date = value; }
        }

        string _Reference = "";
        DateTime _Date = DateTime.Now;
        string _Libelle = "";
        /// <summary>
        /// These defaults are read from CurrentUser.Params at construction, so those parameters
        /// must be loaded before any instance is created.
        /// </summary>
        string _No_Collection = CurrentUser.Params.Comportement.CollectionDefaut;
        string _No_Magasin = "";
        string _No_Tarification = CurrentUser.Params.Comportement.TarificationDefaut;
        string _No_PlanSolde = "";

        ListeSaisie _ToRefresh;
        public ListeSaisie ToRefresh
        {
            get { return _ToRefresh; }
            set { _ToRefresh = value; }
        }

        public bool bHasBeenModified;

        public DatasChg()
        { }


        /// <summary>
        /// An empty collection, store or sale plan becomes the marker "%nil%" before the call,
        /// while No_Tarification and Libelle are passed unchanged. For example, an empty
        /// _No_Magasin with collection "A" sends "A" and "%nil%".
        /// </summary>
        public Instruction GetInstructionAdd(string Code, decimal PV)
        {
            string MyCollection = "%nil%";
            if (_No_Collection != "")
                MyCollection = _No_Collection;
            string MyMag = "%nil%";
            if (_No_Magasin != "")
                MyMag = _No_Magasin;
            string MySolde = "%nil%";
            if (_No_PlanSolde != "")
                MySolde = _No_PlanSolde;

            return Add.EntPrixBar(this.Libelle, MyCollection, MyMag, this.Date, MySolde, this.No_Tarification, Code, PV);
        }
        public Instruction GetInstructionUpdate()
        {
            string MyCollection = "%nil%";
            if (_No_Collection != "")
                MyCollection = _No_Collection;
            string MyMag = "%nil%";
            if (_No_Magasin != "")
                MyMag = _No_Magasin;
            string MySolde = "%nil%";
            if (_No_PlanSolde != "")
                MySolde = _No_PlanSolde;

            // The argument order differs from the add call: sale plan, store, collection, then
            // tarification, date and the Reference of the row to update.
            return Update.EntPrixBar(this.Libelle, MySolde, MyMag, MyCollection, this.No_Tarification, this.Date, this.Reference);

        }


        /// <summary>
        /// Uses ordinal string equality and an exact DateTime match, so two dates a tick apart
        /// differ. Other must not be null.
        /// </summary>
        public bool IsSame(DatasChg Other)
        {
            if (_Reference != Other.Reference)
                return false;
            if (_No_Collection != Other.No_Collection)
                return false;
            if (_No_Magasin != Other.No_Magasin)
                return false;
            if (_No_Tarification != Other.No_Tarification)
                return false;
            if (_No_PlanSolde != Other.No_PlanSolde)
                return false;
            if (_Libelle != Other.Libelle)
                return false;
            if (_Date != Other.Date)
                return false;
            return true;
        }

        

    }
}

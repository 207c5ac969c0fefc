/*
 * Holds the header of an inventory entry (reference, inventory number, store number, label and
 * date) and turns it into replication instructions. GetInstructionAdd builds one for adding a code
 * with a quantity, and GetInstructionUpdate builds one for updating the header. IsSame compares
 * the five data fields so callers can tell whether an edited copy differs.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using SaisieCodeBarres.Communication;
using SaisieCodeBarres.Inventaire;

namespace SaisieCodeBarres.Inventaire
{
    public class DatasInv
    {
        private string _Reference = "";
        private string _No_Inventaire = "";
        private string _No_Magasin = "";
        private string _Libelle = "";
        /// <summary>
        /// Defaults to the moment of construction, so two fresh instances created at different
        /// times are not IsSame.
        /// </summary>
        private DateTime _Date = DateTime.Now;
        private ListeSaisie _ToRefresh;

        public bool bHasBeenModified;

        public string Reference
        {
            get
            {
                return this._Reference;
            }
            set
            {
                this._Reference = value;
            }
        }

        public string No_Inventaire
        {
            get
            {
                return this._No_Inventaire;
            }
            set
            {
                this._No_Inventaire = value;
            }
        }

        public string No_Magasin
        {
            get
            {
                return this._No_Magasin;
            }
            set
            {
                this._No_Magasin = value;
            }
        }

        public string Libelle
        {
            get
            {
                return this._Libelle;
            }
            set
            {
                this._Libelle = value;
            }
        }

        public DateTime Date
        {
            get
            {
                return this._Date;
            }
            set
            {
                this._Date = value;
            }
        }

        public ListeSaisie ToRefresh
        {
            get
            {
                return this._ToRefresh;
            }
            set
            {
                this._ToRefresh = value;
            }
        }

        public RepGestionBase.Replication.Instruction GetInstructionAdd(string Code, int Qty)
        {
            // An empty inventory number is sent as the marker "%nil%", while a value such as "12"
            // is passed unchanged; a null value is not equal to "" and so is passed through as
            // null.
            string strNoInv = "%nil%";
            if (this._No_Inventaire != "")
            {
                strNoInv = this._No_Inventaire;
            }
            return GestionBase.Add.EntInvBar(this._Libelle, strNoInv, this._No_Magasin, this._Date, Code, Qty);
        }

        public RepGestionBase.Replication.Instruction GetInstructionUpdate()
        {
            string strNoInv = "%nil%";
            if (this._No_Inventaire != "")
            {
                strNoInv = this._No_Inventaire;
            }
            // Takes the same header fields as the add instruction but passes _Reference where the
            // add passes Code and Qty.
            return GestionBase.Update.EntInvBar(this._Libelle, strNoInv, this._No_Magasin, this._Date, this._Reference);
        }

        /// <summary>
        /// Returns false at the first differing field, using ordinal string equality and exact
        /// DateTime equality; a null Other throws on the first comparison.
        /// </summary>
        public bool IsSame(DatasInv Other)
        {
            if (this._Reference != Other._Reference)
            {
                return false;
            }
            if (this._No_Inventaire != Other._No_Inventaire)
            {
                return false;
            }
            if (this._No_Magasin != Other._No_Magasin)
            {
                return false;
            }
            // Reading the property instead of the field gives the same result, since the accessors
            // only return the fields.
            if (this._Libelle != Other.Libelle)
            {
                return false;
            }
            if (this._Date != Other.Date)
            {
                return false;
            }
            return true;
        }
    }
}

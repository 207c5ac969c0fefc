/*
 * Holds one promotion group record: label, lot plan number, percentage, unlimited flag, VteRFS
 * flag and Solde flag, plus its list of promotion units. Each property setter writes its backing
 * field and raises _Modifier only when the new value differs, so the inherited write logic can see
 * which records changed. CreatePromoGroup attaches a SQL reader as Traitment and then reads the
 * row matching one group number. Delete builds a quarantine instruction for the promogroup table
 * from a number and a quarantine flag.
 */
using System;
using System.Windows.Forms;

using GestionBase.ClassWrite;


namespace GestionVte.Lot.GestionPromo.ClassWrites
{
    public class TPromoGroup : GestionBase.ClassWrite.TClassWrite
    {
        internal string _C_No_LotPlan;
        public TPromoUnites PromoUnites { get { return _PromoUnites; } }
        internal string _I_No_PromoGroup = "";

        internal decimal _C_Pourcentage;
        internal bool _C_IsNonLimite;
        public bool IsNonLimite
        {
            get { return _C_IsNonLimite; }
            set
            {
                // The comparison comes first so that writing back the current value leaves
                // _Modifier unchanged and the record is not marked as modified.
                if (_C_IsNonLimite != value)
                {
                    _C_IsNonLimite = value;
                    _Modifier = true;
                }
            }
        }

        internal string _C_Libelle;
        public string Libelle
        {
            get { return _C_Libelle; }
            set
            {
                if (_C_Libelle != value)
                {
                    _C_Libelle = value;
                    _Modifier = true;
                }
            }
        }
        public string No_LotPlan
        {
            get { return _C_No_LotPlan; }
            set
            {
                if (_C_No_LotPlan != value)
                {
                    _C_No_LotPlan = value;
                    _Modifier = true;
                }
            }
        }

        public decimal Pourcentage
        {
            get { return _C_Pourcentage; }
            set
            {
                if (_C_Pourcentage != value)
                {
                    _C_Pourcentage = value;
                    _Modifier = true;
                }
            }
        }
        /// <summary>
        /// Defaults to true, so a new group has VteRFS on until it is set otherwise.
        /// </summary>
        internal bool _C_VteRFS = true;

        public bool VteRFS
        {
            get { return _C_VteRFS; }
            set
            {
                if (_C_VteRFS != value)
                {
                    _C_VteRFS = value;
                    _Modifier = true;
                }
            }
        }
        public bool Solde
        {
            get { return _C_Solde; }
            set
            {
                if (_C_Solde != value)
                {
                    _C_Solde = value;
                    _Modifier = true;
                }
            }
        }
        /// <summary>
        /// Defaults to false; the Solde property above reads and writes this field.
        /// </summary>
        internal bool _C_Solde = false;


       

        /// <summary>
        /// Created with the object, so PromoUnites is non-null from construction on.
        /// </summary>
        private TPromoUnites _PromoUnites = new TPromoUnites();
        public TPromoGroup()
        {

        }
        public static TPromoGroup CreatePromoGroup(string No_PromoGroup, RepGestionSQL.SQLDirectReader Source)
        {
            TPromoGroup rslt = new TPromoGroup();
            // Traitment must be set before Read, which runs the query through this reader.
            rslt.Traitment = Source;
            // Single quotes are doubled so a number like O'1 becomes 'O''1' inside the filter
            // text; a null number is treated as an empty string.
            rslt.Read(string.Format("promogroup.no_promogroup = '{0}'", (No_PromoGroup ?? "").Replace("'", "''")));
            return rslt;
        }

        public static RepGestionBase.Replication.InstructionDelete Delete(string numero, string Quarantaine)
        {
            // Only the exact string "0" keeps Enable; any other value, such as "1", "" or null,
            // selects RAF.
            RepCommon.TypeQuarantaine TQuarantaine = RepCommon.TypeQuarantaine.Enable;
            if (Quarantaine != "0")
                TQuarantaine = RepCommon.TypeQuarantaine.RAF;
            return new RepGestionBase.Replication.InstructionQuarantaine("promogroup", numero, TQuarantaine);
        }

    }
}

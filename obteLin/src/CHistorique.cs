/*
 * Holds one dated history row for a combination of four categories, sub-family, brand, store and
 * model, with stock, reception and sale quantities and amounts. Each tracked setter sets Modif
 * only when the value changes, so a caller can tell which rows need writing back. Cle identifies
 * the row including its date. CleStock drops the date and uses the same layout as CStock.Cle, so
 * history rows can be matched to stock rows. DecStock takes running totals by ref, so consecutive
 * calls can share them, and each call stores the updated totals on the row.
 */
using System;

namespace obteLin
{
    class CHistorique
    {
        /// <summary>
        /// Backing fields for the tracked properties below; assigning them directly inside the
        /// class skips Modif.
        /// </summary>
        int _Stock = 0;
        decimal _StockPa = 0;
        decimal _StockPv = 0;

        int _Reception = 0;
        decimal _ReceptionPa = 0;
        decimal _ReceptionPv = 0;

        int _Vente = 0;
        int _Solde = 0;
        decimal _VentePa = 0;
        decimal _VentePv = 0;
        decimal _VentePvTheo = 0;

        public string No_Categorie1 = "";
        public string No_Categorie2 = "";
        public string No_Categorie3 = "";
        public string No_Categorie4 = "";
        public string No_Sous_famille = "";
        public string No_Marque = "";
        public string No_Magasin = "";
        public string No_Modele = "";
        public string Code_Modele = "";
        public string No_Historique = "";
        public DateTime Date = DateTime.MinValue;

        /// <summary>
        /// These Tmp_ fields and Quarantaine are plain public fields, so changing them never sets
        /// Modif.
        /// </summary>
        public int Tmp_Reception = 0;
        public decimal Tmp_ReceptionPa = 0;
        public decimal Tmp_ReceptionPv = 0;

        public int Quarantaine = 0;

        /// <summary>
        /// Set to true by any tracked setter that receives a different value; nothing in this class
        /// resets it to false.
        /// </summary>
        public bool Modif = false;

        public int Stock
        {
            set
            {
                // Comparing first means reassigning the current value, such as 5 over 5, leaves
                // Modif untouched.
                if (_Stock != value)
                {
                    _Stock = value;
                    Modif = true;
                }
            }
            get { return _Stock; }
        }
        public decimal StockPa
        {
            set
            {
                if (_StockPa != value)
                {
                    _StockPa = value;
                    Modif = true;
                }
            }
            get { return _StockPa; }
        }

        public decimal StockPv
        {
            set
            {
                if (_StockPv != value)
                {
                    _StockPv = value;
                    Modif = true;
                }
            }
            get { return _StockPv; }
        }
        public int Reception
        {
            set
            {
                if (_Reception != value)
                {
                    _Reception = value;
                    Modif = true;
                }
            }
            get
            {
                return _Reception;
            }
        }
        public decimal ReceptionPa
        {
            set
            {
                if (_ReceptionPa != value)
                {
                    _ReceptionPa = value;
                    Modif = true;
                }
            }
            get { return _ReceptionPa; }
        }

        public decimal ReceptionPv
        {
            set
            {
                if (_ReceptionPv != value)
                {
                    _ReceptionPv = value;
                    Modif = true;
                }
            }
            get { return _ReceptionPv; }
        }

        public int Vente 
        {
            set
            {
                if (_Vente != value)
                {
                    _Vente = value;
                    Modif = true;
                }
            }
            get { return _Vente; }
        }
        public int Solde 
        {
            set
            {
                if (_Solde != value)
                {
                    _Solde = value;
                    Modif = true;
                }
            }
            get { return _Solde; }
        }
        public decimal VentePa 
        {
            set
            {
                if (_VentePa != value)
                {
                    _VentePa = value;
                    Modif = true;
                }
            }
            get { return _VentePa; }
        }
        public decimal VentePv 
        {
            set
            {
                if (_VentePv != value)
                {
                    _VentePv = value;
                    Modif = true;
                }
            }
            get { return _VentePv; }
        }
        public decimal VentePvTheo
        {
            set
            {
                if (_VentePvTheo != value)
                {
                    _VentePvTheo = value;
                    Modif = true;
                }
            }
            get { return _VentePvTheo; }
        }

        public string Cle()
        {
            // Date uses the short date pattern {8:d}, which follows the current culture, so keys
            // built under different cultures differ. Empty fields still keep their dashes, so each
            // part stays in a fixed position.
            return string.Format("{0}-{1}-{2}-{3}-{4}-{5}-{6}-{7}-{8:d}",
                    No_Categorie1, No_Categorie2, No_Categorie3, No_Categorie4,
                    No_Sous_famille, No_Marque, No_Magasin, No_Modele, Date);
        }

        public string CleStock()
        {
            // Same layout as Cle without the date, and identical to CStock.Cle, so every date of
            // one item shares this key.
            return string.Format("{0}-{1}-{2}-{3}-{4}-{5}-{6}-{7}",
                    No_Categorie1, No_Categorie2, No_Categorie3, No_Categorie4,
                    No_Sous_famille, No_Marque, No_Magasin, No_Modele);
        }

        public void DecStock(ref int PStock, ref decimal PStockPa, ref decimal PStockPv)
        {
            // If PStock holds the quantity after this row, adding sales and subtracting receptions
            // gives the quantity before it, e.g. 10 + 3 sold - 5 received = 8.
            PStock = PStock + _Vente - _Reception ;
            PStockPa = PStockPa + _VentePa - _ReceptionPa ;
            // The sale side uses VentePvTheo here, not VentePv.
            PStockPv = PStockPv + _VentePvTheo - _ReceptionPv;

            // Assigning through the properties rather than the fields sets Modif whenever the
            // stored stock differs from the recomputed value.
            Stock = PStock;
            StockPa = PStockPa;
            StockPv = PStockPv;
        }
    }
}

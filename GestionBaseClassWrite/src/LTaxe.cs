/*
 * Tax record as a TClassWrite. It has an eagerly created LTauxTaxe, four change-tracked string
 * columns stored exactly as given, and a TypeTaxe view computed from Ordre. Nothing here links the
 * rate object to the tax key or columns.
 */
using System;
using System.Data.SqlClient;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase;

namespace GestionBase.ClassWrite
{
    // -- XML include start -- Taxe
    public class LTaxe : TClassWrite
    {
        /// <summary>
        /// The key starts empty and has no public accessor here.
        /// </summary>
        internal string _I_No_Taxe = "";

        internal LTauxTaxe _TauxTaxe = new LTauxTaxe();
        public LTauxTaxe TauxTaxe
        {
            get
            {
                return _TauxTaxe;
            }
        }

        internal string _C_No_Groupe_Taxe;
        internal string _C_No_Pays;
        internal string _C_Libelle;
        internal string _C_Ordre;

        public LTaxe()
        {
        	
        }

        public string No_Groupe_Taxe
        {
            get { return _C_No_Groupe_Taxe; }
            set
            {
                // No lowercasing here, so null is accepted and a change of case alone counts as a
                // modification.
                if (_C_No_Groupe_Taxe != value)
                {
                    _C_No_Groupe_Taxe = value;
                    _Modifier = true;
                }
            }
        }
        public string No_Pays
        {
            get { return _C_No_Pays; }
            set
            {
                if (_C_No_Pays != value)
                {
                    _C_No_Pays = value;
                    _Modifier = true;
                }
            }
        }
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
        public string Ordre
        {
            get { return _C_Ordre; }
            set
            {
                if (_C_Ordre != value)
                {
                    _C_Ordre = value;
                    _Modifier = true;
                }
            }
        }
        public TypeTaxe TypeTaxe
        {
            // Parses Ordre on every read: "2" gives (TypeTaxe)2, a null Ordre gives 0 through
            // Convert.ToInt32, and non-numeric text throws FormatException. There is no setter, so
            // change Ordre instead.
            get { return (TypeTaxe)Convert.ToInt32(_C_Ordre); }
        }
    }
    // -- XML include end -- Taxe
}

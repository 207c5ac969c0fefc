/*
 * Holds the header of a stock movement as a writable record: store, collection, supplier, linked
 * order and exchange references, date, type and cost factors. Most string setters store the value
 * in lower case and raise _Modifier only when the stored value actually changes, so assigning an
 * unchanged value does not trigger a write. The constructor fills defaults and registers automatic
 * computations. AutoFields strips the purchase and sale totals from the columns sent on write,
 * leaving them readable through PA, PV and PVHT only.
 */
using System;
using RepCommon;
using RepGestionBase.Replication;
using TemplateObjet;

namespace GestionBase.ClassWrite
{
    /// <summary>
    /// Entete de mouvement
    /// </summary>
    public class AEntMvt : TClassWrite
    {
        #region Variables

        /// <summary>
        /// Internal number of the header; it is empty until assigned, for instance through
        /// TEntMvt.SetNoInterne.
        /// </summary>
        internal string _I_No_EntMvt;
        internal string _C_No_Collection;
        internal string _C_No_Magasin;
        internal string _C_No_Entcde;
        internal string _C_No_Double_Monnaie;
        internal string _C_No_Entech;
        internal string _C_No_Fournisseur;
        internal string _C_Entmulti;
        internal string _C_Code_Ent;
        internal string _C_Libelle;
        internal DateTime _C_Date_Ent;
        internal int _C_Flag_Type;
        internal decimal _C_Frais;
        internal bool _C_Multi;
        internal decimal _C_Parite;
        internal decimal _C_Coef_Pa;
        internal int _C_MAJ;
        internal int _C_Flag;
        internal string _C_Tag;
        /// <summary>
        /// _C_Pa, _C_Pv and _C_Pvht are exposed read-only and are removed from the written fields
        /// in AutoFields.
        /// </summary>
        internal decimal _C_Pa;
        internal decimal _C_Pv;
        internal decimal _C_Pvht;

        #endregion

        #region Accés

        /// <summary>
        /// Prix de vente HT
        /// </summary>
        public decimal PVHT { get { return _C_Pvht; } }
        /// <summary>
        /// Prix de vente
        /// </summary>
        public decimal PV { get { return _C_Pv; } }
        /// <summary>
        /// Prix d'achat
        /// </summary>
        public decimal PA { get { return _C_Pa; } }

        /// <summary>
        /// The comparison is made against the lowered value, so assigning "ABC" over a stored "abc"
        /// leaves _Modifier untouched; a null value throws, since ToLower is called on it.
        /// </summary>
        public string TagMvt { get { return _C_Tag; } set { if (_C_Tag != value.ToLower()) { _C_Tag = value.ToLower(); _Modifier = true; } } }
        public string No_Collection { get { return _C_No_Collection; } set { if (_C_No_Collection != value.ToLower()) { _C_No_Collection = value.ToLower(); _Modifier = true; } } }
        public string No_Magasin { get { return _C_No_Magasin; } set { if (_C_No_Magasin != value.ToLower()) { _C_No_Magasin = value.ToLower(); _Modifier = true; } } }
        public string No_Entcde { get { return _C_No_Entcde; } set { if (_C_No_Entcde != value.ToLower()) { _C_No_Entcde = value.ToLower(); _Modifier = true; } } }
        public string No_Double_Monnaie { get { return _C_No_Double_Monnaie; } set { if (_C_No_Double_Monnaie != value.ToLower()) { _C_No_Double_Monnaie = value.ToLower(); _Modifier = true; } } }
        public string No_Entech { get { return _C_No_Entech; } set { if (_C_No_Entech != value.ToLower()) { _C_No_Entech = value.ToLower(); _Modifier = true; } } }
        public string No_Fournisseur { get { return _C_No_Fournisseur; } set { if (_C_No_Fournisseur != value.ToLower()) { _C_No_Fournisseur = value.ToLower(); _Modifier = true; } } }
        /// <summary>
        /// Entmulti is the one string setter here that keeps the value's original case.
        /// </summary>
        public string Entmulti { get { return _C_Entmulti; } set { if (_C_Entmulti != value) { _C_Entmulti = value; _Modifier = true; } } }
        public string Code_Ent { get { return _C_Code_Ent; } set { if (_C_Code_Ent != value.ToLower()) { _C_Code_Ent = value.ToLower(); _Modifier = true; } } }
        public string Libelle { get { return _C_Libelle; } set { if (_C_Libelle != value.ToLower()) { _C_Libelle = value.ToLower(); _Modifier = true; } } }
        public DateTime Date_Ent { get { return _C_Date_Ent; } set { if (_C_Date_Ent != value) { _C_Date_Ent = value; _Modifier = true; } } }
        /// <summary>
        /// The type is stored as an int and cast to and from TypeMvt, so any int read from the base
        /// comes back as a TypeMvt even when it matches no named value.
        /// </summary>
        public TypeMvt Flag_Type { get { return (TypeMvt)_C_Flag_Type; } set { if (_C_Flag_Type != (int)value) { _C_Flag_Type = (int)value; _Modifier = true; } } }
        public decimal Frais { get { return _C_Frais; } set { if (_C_Frais != value) { _C_Frais = value; _Modifier = true; } } }
        public bool Multi { get { return _C_Multi; } set { if (_C_Multi != value) { _C_Multi = value; _Modifier = true; } } }
        public decimal Parite { get { return _C_Parite; } set { if (_C_Parite != value) { _C_Parite = value; _Modifier = true; } } }
        public decimal Coef_Pa { get { return _C_Coef_Pa; } set { if (_C_Coef_Pa != value) { _C_Coef_Pa = value; _Modifier = true; } } }
        public int MAJ { get { return _C_MAJ; } set { if (_C_MAJ != value) { _C_MAJ = value; _Modifier = true; } } }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public AEntMvt()
        {
            _I_No_EntMvt = "";
            // The three optional references start as the literal "%nil%" rather than empty, and
            // _C_Flag_Type starts at 1.
            _C_No_Entcde = "%nil%";
            _C_No_Double_Monnaie = "%nil%";
            _C_No_Entech = "%nil%";
            _C_Flag_Type = 1;
            Jointure = "RIGHT";
            // Registers the automatic computations for code_ent, built with no_collection, and for
            // entmulti.
            _AutoCalCul = new AutoCalCul[] { new AutoCode("code_ent", "no_collection"), new AutoMulti("entmulti") };
        }

        #endregion

        #region Write

        /// <summary>
        /// Retire les champs calculés de l'ecriture
        /// </summary>
        /// <param name="fields">Champs à ecrire</param>
        public override void AutoFields(Fields fields)
        {
            // The base selection runs first, then pa, pv and pvht are removed so these totals are
            // never written back.
            base.AutoFields(fields);
            fields.Remove(fields.ReturnObject("pa"));
            fields.Remove(fields.ReturnObject("pv"));
            fields.Remove(fields.ReturnObject("pvht"));
        }

        #endregion
    }
}

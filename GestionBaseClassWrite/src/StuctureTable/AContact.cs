/*
 * Abstract contact record holding a country key, names, addresses, phones, mails and a quarantine
 * counter. Each value sits in a _C_ field behind a setter that raises _Modifier only on a real
 * change. Seven string columns (No_Pays, Nom, Prenom, Ville, Fax, Mail1, Mail2) are lowercased
 * with the current culture before they are compared and stored. Addresses, postcode and phones are
 * kept verbatim. Setting No_Pays also pushes the lowercased key into the attached TPays so the two
 * stay in step.
 */
using System;
using System.Data.SqlClient;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase;

namespace GestionBase.ClassWrite.StuctureTable
{
    // -- XML include start -- Contact
    public abstract class AContact : TClassWrite
    {
        /// <summary>
        /// Marked NonWrited. The instance exists from construction, and No_Pays only re-keys it,
        /// never replaces it.
        /// </summary>
        [NonWrited]
        internal TPays _Pays = new TPays();
        public TPays Pays
        {
            get
            {
                return _Pays;
            }
        }

        internal string _C_No_Pays;
        internal string _C_Nom;
        internal string _C_Prenom;
        internal string _C_Adresse1;
        internal string _C_Adresse2;
        internal string _C_Adresse3;
        internal string _C_Code_Postal;
        internal string _C_Ville;
        internal string _C_Tel1;
        internal string _C_Tel2;
        internal string _C_Tel3;
        internal string _C_Fax;
        internal string _C_Mail1;
        internal string _C_Mail2;
        internal int _C_Quarantaine;

        public string No_Pays
        {
            get { return _C_No_Pays; }
            set
            {
                // value must be non-null because ToLower runs first. Example: with "fr" stored,
                // setting "FR" compares "fr" with "fr" and does nothing, leaving _Pays untouched
                // as well.
                if (_C_No_Pays != value.ToLower())
                {
                    _C_No_Pays = value.ToLower();
                    // Keeps _Pays keyed on the same lowercased value. This sync happens only
                    // inside this setter, so assigning _C_No_Pays directly leaves _Pays with its
                    // old key.
                    _Pays._I_No_Pays = _C_No_Pays;
                    _Modifier = true;
                }
            }
        }
        public string Nom
        {
            get { return _C_Nom; }
            set
            {
                if (_C_Nom != value.ToLower())
                {
                    // "Dupont" is stored as "dupont", and reading Nom later returns the lowercased
                    // form, not the original casing.
                    _C_Nom = value.ToLower();
                    _Modifier = true;
                }
            }
        }
        public string Prenom
        {
            get { return _C_Prenom; }
            set
            {
                if (_C_Prenom != value.ToLower())
                {
                    _C_Prenom = value.ToLower();
                    _Modifier = true;
                }
            }
        }
        public string Adresse1
        {
            get { return _C_Adresse1; }
            set
            {
                // No lowercasing here, so "Rue" and "rue" differ: a change of case alone sets
                // _Modifier, and null is accepted.
                if (_C_Adresse1 != value)
                {
                    _C_Adresse1 = value;
                    _Modifier = true;
                }
            }
        }
        public string Adresse2
        {
            get { return _C_Adresse2; }
            set
            {
                if (_C_Adresse2 != value)
                {
                    _C_Adresse2 = value;
                    _Modifier = true;
                }
            }
        }
        public string Adresse3
        {
            get { return _C_Adresse3; }
            set
            {
                if (_C_Adresse3 != value)
                {
                    _C_Adresse3 = value;
                    _Modifier = true;
                }
            }
        }
        public string Code_Postal
        {
            get { return _C_Code_Postal; }
            set
            {
                if (_C_Code_Postal != value)
                {
                    _C_Code_Postal = value;
                    _Modifier = true;
                }
            }
        }
        public string Ville
        {
            get { return _C_Ville; }
            set
            {
                if (_C_Ville != value.ToLower())
                {
                    _C_Ville = value.ToLower();
                    _Modifier = true;
                }
            }
        }
        public string Tel1
        {
            get { return _C_Tel1; }
            set
            {
                if (_C_Tel1 != value)
                {
                    _C_Tel1 = value;
                    _Modifier = true;
                }
            }
        }
        public string Tel2
        {
            get { return _C_Tel2; }
            set
            {
                if (_C_Tel2 != value)
                {
                    _C_Tel2 = value;
                    _Modifier = true;
                }
            }
        }
        public string Tel3
        {
            get { return _C_Tel3; }
            set
            {
                if (_C_Tel3 != value)
                {
                    _C_Tel3 = value;
                    _Modifier = true;
                }
            }
        }
        public string Fax
        {
            get { return _C_Fax; }
            set
            {
                // Fax is lowercased like the mail columns, unlike Tel1 to Tel3, which keep their
                // text as given.
                if (_C_Fax != value.ToLower())
                {
                    _C_Fax = value.ToLower();
                    _Modifier = true;
                }
            }
        }
        public string Mail1
        {
            get { return _C_Mail1; }
            set
            {
                if (_C_Mail1 != value.ToLower())
                {
                    _C_Mail1 = value.ToLower();
                    _Modifier = true;
                }
            }
        }
        public string Mail2
        {
            get { return _C_Mail2; }
            set
            {
                if (_C_Mail2 != value.ToLower())
                {
                    _C_Mail2 = value.ToLower();
                    _Modifier = true;
                }
            }
        }
        public int Quarantaine
        {
            get { return _C_Quarantaine; }
            set
            {
                // Stored as a plain int here, whereas AFamilleClient exposes its quarantine
                // through TypeQuarantaine.
                if (_C_Quarantaine != value)
                {
                    _C_Quarantaine = value;
                    _Modifier = true;
                }
            }
        }
    }
    // -- XML include end -- Contact
}

/*
 * Models an accounting account row whose owner is one of several link targets, each stored as a
 * number field that holds "%nil%" when unused. The setters for supplier, member, client family,
 * payment and tax group keep only one of those five set at a time and record the matching
 * LienCompta in _C_Lien. Company and store exclude each other separately. Every setter raises
 * _Modifier only when the value actually changes. InstructionWrite deletes the old RFS link rows
 * ahead of the record's own instructions when the link list has something to write.
 */
using RepCommon;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
    public sealed class TCpt_Compte : TClassWrite
    {
        internal string _I_No_Cpt_Compte = "";
        /// <summary>
        /// "%nil%" marks an absent link in every _C_No_ field, and the exclusive setters compare
        /// against this exact string, so "" counts as a real value and clears the other links.
        /// </summary>
        internal string _C_No_Fournisseur = "%nil%";
        internal string _C_No_Societe = "%nil%";
        internal string _C_No_Magasin = "%nil%";
        internal string _C_No_Membre = "%nil%";
        internal string _C_No_FamilleClient = "%nil%";
        internal string _C_No_Reglement = "%nil%";
        internal string _C_No_Groupe_Taxe = "%nil%";
        internal string _C_Compte = "";
        internal string _C_Libelle = "";
        /// <summary>
        /// Holds a LienCompta value as an int; the exclusive link setters write it directly, so it
        /// follows whichever link was set last.
        /// </summary>
        internal int _C_Lien;
        internal int _C_Sens;

        private TCpt_LienComptaRFSs _Cpt_LienComptaRFSs = new TCpt_LienComptaRFSs();

        /// <summary>
        /// The RFS link list is created with the account and exposed read-only, so callers fill it
        /// in place rather than replacing it.
        /// </summary>
        public TCpt_LienComptaRFSs Cpt_LienComptaRFSs
        {
            get { return _Cpt_LienComptaRFSs; }
        }

        public string No_Fournisseur
        {
            get { return _C_No_Fournisseur; }
            set
            {
                if (_C_No_Fournisseur != value)
                {
                    _C_No_Fournisseur = value;
                    _Modifier = true;
                    // Setting the field back to "%nil%" clears only this field; the other links
                    // and _C_Lien stay as they were.
                    if (_C_No_Fournisseur != "%nil%")
                    {
                        _C_No_Membre = "%nil%";
                        _C_No_FamilleClient = "%nil%";
                        _C_No_Reglement = "%nil%";
                        _C_No_Groupe_Taxe = "%nil%";
                        _C_Lien = (int)LienCompta.Fournisseur;
                    }
                }
            }
        }

        public string No_Societe
        {
            get { return _C_No_Societe; }
            set
            {
                if (_C_No_Societe != value)
                {
                    _C_No_Societe = value;
                    _Modifier = true;
                    // Company and store form their own exclusive pair: setting one clears the
                    // other but leaves the five link fields and _C_Lien untouched.
                    if (_C_No_Societe != "%nil%")
                    {
                        _C_No_Magasin = "%nil%";
                    }
                }
            }
        }

        public string No_Magasin
        {
            get { return _C_No_Magasin; }
            set
            {
                if (_C_No_Magasin != value)
                {
                    _C_No_Magasin = value;
                    _Modifier = true;
                    if (_C_No_Magasin != "%nil%")
                    {
                        _C_No_Societe = "%nil%";
                    }
                }
            }
        }

        public string No_Membre
        {
            get { return _C_No_Membre; }
            set
            {
                if (_C_No_Membre != value)
                {
                    _C_No_Membre = value;
                    _Modifier = true;
                    // Example: with No_Fournisseur "f1" and Lien Fournisseur, setting No_Membre to
                    // "m1" resets No_Fournisseur to "%nil%" and Lien to Membre, all flagged by
                    // this single setter's _Modifier.
                    if (_C_No_Membre != "%nil%")
                    {
                        _C_No_Fournisseur = "%nil%";
                        _C_No_FamilleClient = "%nil%";
                        _C_No_Reglement = "%nil%";
                        _C_No_Groupe_Taxe = "%nil%";
                        _C_Lien = (int)LienCompta.Membre;
                    }
                }
            }
        }

        public string No_FamilleClient
        {
            get { return _C_No_FamilleClient; }
            set
            {
                if (_C_No_FamilleClient != value)
                {
                    _C_No_FamilleClient = value;
                    _Modifier = true;
                    if (_C_No_FamilleClient != "%nil%")
                    {
                        _C_No_Fournisseur = "%nil%";
                        _C_No_Membre = "%nil%";
                        _C_No_Reglement = "%nil%";
                        _C_No_Groupe_Taxe = "%nil%";
                        _C_Lien = (int)LienCompta.FClient;
                    }
                }
            }
        }

        public string No_Reglement
        {
            get { return _C_No_Reglement; }
            set
            {
                if (_C_No_Reglement != value)
                {
                    _C_No_Reglement = value;
                    _Modifier = true;
                    if (_C_No_Reglement != "%nil%")
                    {
                        _C_No_Fournisseur = "%nil%";
                        _C_No_Membre = "%nil%";
                        _C_No_FamilleClient = "%nil%";
                        _C_No_Groupe_Taxe = "%nil%";
                        _C_Lien = (int)LienCompta.Reglement;
                    }
                }
            }
        }

        public string No_Groupe_Taxe
        {
            get { return _C_No_Groupe_Taxe; }
            set
            {
                if (_C_No_Groupe_Taxe != value)
                {
                    _C_No_Groupe_Taxe = value;
                    _Modifier = true;
                    if (_C_No_Groupe_Taxe != "%nil%")
                    {
                        _C_No_Fournisseur = "%nil%";
                        _C_No_Membre = "%nil%";
                        _C_No_FamilleClient = "%nil%";
                        _C_No_Reglement = "%nil%";
                        _C_Lien = (int)LienCompta.TVA;
                    }
                }
            }
        }

        public string Compte
        {
            get { return _C_Compte; }
            set
            {
                // The value is stored lowercased and compared in lowercase, so assigning "ABC"
                // over "abc" does not mark the row modified; a null value throws from ToLower.
                if (_C_Compte != value.ToLower())
                {
                    _C_Compte = value.ToLower();
                    _Modifier = true;
                }
            }
        }

        public string Libelle
        {
            get { return _C_Libelle; }
            set
            {
                if (_C_Libelle != value.ToLower())
                {
                    _C_Libelle = value.ToLower();
                    _Modifier = true;
                }
            }
        }

        public LienCompta Lien
        {
            get { return (LienCompta)_C_Lien; }
            set
            {
                // Unlike the link setters, this changes only the stored kind and leaves the number
                // fields as they are.
                if (_C_Lien != (int)value)
                {
                    _C_Lien = (int)value;
                    _Modifier = true;
                }
            }
        }

        public SensCompta Sens
        {
            get { return (SensCompta)_C_Sens; }
            set
            {
                if (_C_Sens != (int)value)
                {
                    _C_Sens = (int)value;
                    _Modifier = true;
                }
            }
        }

        /// <summary>
        /// The number is quoted and escaped into the filter. RIGHT join is set before Read so the
        /// row is read with that join.
        /// </summary>
        public static TCpt_Compte CreateCpt_Compte(string No_Cpt_Compte, RepGestionSQL.SQLDirectReader Source)
        {
            TCpt_Compte cpt_compte = new TCpt_Compte();
            cpt_compte.Traitment = Source;
            cpt_compte.Jointure = "RIGHT";
            cpt_compte.Read("cpt_compte.no_cpt_compte = '" + No_Cpt_Compte.Replace("'", "''") + "'");
            return cpt_compte;
        }

        public override Instructions InstructionWrite()
        {
            AutoClean();
            Instructions result = new Instructions();

            // An empty _I_No_Cpt_Compte means no stored number yet, so there are no old link rows
            // to remove. Otherwise, when the RFS link list will produce instructions, every
            // cpt_liencomptarfs row with this No_Cpt_Compte is deleted first.
            if (_I_No_Cpt_Compte.Length > 0 && _Cpt_LienComptaRFSs.IsCreateInstruction())
                result.Add(new InstDeleteLien("cpt_liencomptarfs", _I_No_Cpt_Compte, "No_Cpt_Compte"));

            // The base write is added after the delete, so the removal is queued ahead of this
            // record's own instructions.
            result.Add(base.InstructionWrite());
            return result;
        }
    }
}

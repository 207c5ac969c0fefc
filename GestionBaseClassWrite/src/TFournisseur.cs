/*
 * A supplier row with its contacts, its country, an optional brand and its supplier-brand links.
 * Most text setters lower-case the value and mark the row modified only on a real change.
 * InstructionWrite can first delete all the supplier's existing links. It then writes the brand if
 * one is set, adds a new link, and runs the generic write. After that it cross-registers the ids
 * of the brand, supplier and link instructions in their Liens lists. Construction passes the
 * loaded internal number to the link collection.
 */
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using System;
using System.Collections.Generic;
using System.Data;
using TemplateObjet;

namespace GestionBase.ClassWrite
{
    public sealed class TFournisseur : TClassWrite
    {
        #region "Variables"

        internal String _I_No_Fournisseur = "";
        internal String _C_No_Pays;
        internal String _C_Nom;
        internal String _C_Adresse1;
        internal String _C_Adresse2;
        internal String _C_Adresse3;
        internal String _C_Code_Postal;
        internal String _C_Ville;
        internal String _C_Tel1;
        internal String _C_Tel2;
        internal String _C_Fax;
        internal String _C_Mail_SC;
        internal String _C_Mail_SL;
        internal String _C_Mail_SU;
        internal String _C_Code_Compta;
        internal decimal _C_Mult;
        internal String _C_Code_Client;

        /// <summary>
        /// "%nil%" is the starting brand number until No_Marque is set.
        /// </summary>
        internal String _C_No_Marque = "%nil%";












        /// <summary>
        /// Set only through the Marque property. InstructionWrite emits its instructions explicitly
        /// when it is not null.
        /// </summary>
        [NonReaded, NonWrited]
        private TMarque _Marque;
        TContactFournisseurs _ContactFournisseurs = new TContactFournisseurs();
        TLienFourMarques _LienFourMarques = new TLienFourMarques();
        [NonWrited]
        internal TPays _Pays = new TPays();


        #endregion


        #region "Propires"


        public TMarque Marque
        {
            get { return _Marque; }
            set { _Marque = value; }
        }
        public TContactFournisseurs ContactFournisseurs
        {
            get { return _ContactFournisseurs; }
        }
        public TLienFourMarques LienFourMarques
        {
            get { return _LienFourMarques; }
        }
        public TPays Pays
        {
            get { return _Pays; }
        }



        public String No_Pays
        {
            get { return _C_No_Pays; }
            // Along with the lower-cased code, the country object's internal number is updated so
            // that Pays follows the supplier's country.
            set { if (_C_No_Pays != value.ToLower()) { _C_No_Pays = value.ToLower(); _Pays._I_No_Pays = _C_No_Pays; _Modifier = true; } }
        }
        public String Nom
        {
            get { return _C_Nom; }
            set { if (_C_Nom != value.ToLower()) { _C_Nom = value.ToLower(); _Modifier = true; } }
        }
        public String Adresse1
        {
            get { return _C_Adresse1; }
            // Address lines, phones and fax keep their case; most other text fields are
            // lower-cased.
            set { if (_C_Adresse1 != value) { _C_Adresse1 = value; _Modifier = true; } }
        }
        public String Adresse2
        {
            get { return _C_Adresse2; }
            set { if (_C_Adresse2 != value) { _C_Adresse2 = value; _Modifier = true; } }
        }
        public String Adresse3
        {
            get { return _C_Adresse3; }
            set { if (_C_Adresse3 != value) { _C_Adresse3 = value; _Modifier = true; } }
        }
        public String Code_Postal
        {
            get { return _C_Code_Postal; }
            set { if (_C_Code_Postal != value.ToLower()) { _C_Code_Postal = value.ToLower(); _Modifier = true; } }
        }
        public String Ville
        {
            get { return _C_Ville; }
            set { if (_C_Ville != value.ToLower()) { _C_Ville = value.ToLower(); _Modifier = true; } }
        }
        public String Tel1
        {
            get { return _C_Tel1; }
            set { if (_C_Tel1 != value) { _C_Tel1 = value; _Modifier = true; } }
        }
        public String Tel2
        {
            get { return _C_Tel2; }
            set { if (_C_Tel2 != value) { _C_Tel2 = value; _Modifier = true; } }
        }
        public String Fax
        {
            get { return _C_Fax; }
            set { if (_C_Fax != value) { _C_Fax = value; _Modifier = true; } }
        }
        public String Mail_SC
        {
            get { return _C_Mail_SC; }
            set { if (_C_Mail_SC != value.ToLower()) { _C_Mail_SC = value.ToLower(); _Modifier = true; } }
        }
        public String Mail_SL
        {
            get { return _C_Mail_SL; }
            set { if (_C_Mail_SL != value.ToLower()) { _C_Mail_SL = value.ToLower(); _Modifier = true; } }
        }
        public String Mail_SU
        {
            get { return _C_Mail_SU; }
            set { if (_C_Mail_SU != value.ToLower()) { _C_Mail_SU = value.ToLower(); _Modifier = true; } }
        }
        public String Code_Compta
        {
            get { return _C_Code_Compta; }
            set { if (_C_Code_Compta != value.ToLower()) { _C_Code_Compta = value.ToLower(); _Modifier = true; } }
        }
        public decimal Mult
        {
            get { return _C_Mult; }
            // Decimal compare: 1.0 and 1.00 are equal, so switching between them does not mark the
            // row modified.
            set { if (_C_Mult != value) { _C_Mult = value; _Modifier = true; } }
        }
        public String Code_Client
        {
            get { return _C_Code_Client; }
            set { if (_C_Code_Client != value.ToLower()) { _C_Code_Client = value.ToLower(); _Modifier = true; } }
        }
        public String No_Marque
        {
            get { return _C_No_Marque; }
            set { if (_C_No_Marque != value.ToLower()) { _C_No_Marque = value.ToLower(); _Modifier = true; } }
        }


        #endregion


        public TFournisseur()
        {
            // Reads of this class use a RIGHT join.
            this.Jointure = "RIGHT";
        }


        #region "Methodes Statiques"


        public static TFournisseur CreateFournisseur(String No_Fournisseur, SQLDirectReader Source)
        {
            TFournisseur x = new TFournisseur();
            x.Traitment = Source;
            // A null number reads as empty, and single quotes are doubled before going into the
            // condition.
            x.Read(String.Format("fournisseur.no_fournisseur = '{0}'", (No_Fournisseur ?? "").Replace("'", "''")));
            return x;
        }


        #endregion


        #region "Methodes"


        public override Instructions InstructionWrite()
        {
            this.AutoClean();
            Instructions x = new Instructions();

            // A supplier already holding a number whose links would produce instructions first
            // gets a delete of all its lienfourmarque rows. The links written after it then
            // replace the old set.
            if (_I_No_Fournisseur.Length != 0)
                if (_LienFourMarques.IsCreateInstruction())
                    x.Add(new InstDeleteLien("lienfourmarque", _I_No_Fournisseur, "No_Fournisseur"));


            TLienFourMarque _LinkFourMarque = null;
            // The brand's instructions come before the supplier's. The new link is added to the
            // collection before the base write, and its Instruction is read right after that
            // write.
            if (_Marque != null)
            {
                x.Add(_Marque.InstructionWrite());
                _LinkFourMarque = new TLienFourMarque();
                _LienFourMarques.Add(_LinkFourMarque);
            }

            // The generic write runs here, after the brand and the new link are in place. This
            // call fills Instruction, which the linking below reads.
            x.Add(base.InstructionWrite());

            if (_LinkFourMarque != null)
            {
                // The brand's instruction records the ids of the link and the supplier, and the
                // supplier's instruction records the link id, so the three reference each other.
                _Marque.Instruction.Liens.Add(_LinkFourMarque.Instruction.IdInsttruction);
                _Marque.Instruction.Liens.Add(Instruction.IdInsttruction);
                Instruction.Liens.Add(_LinkFourMarque.Instruction.IdInsttruction);
            }

            return x;
        }


        public override void Construction(IDataReader Reader, HashTableClone ListeChampRequete, List<ITClassWrites> ListSDs)
        {
            // The base fills the fields from the reader first, so No_Interne is already loaded
            // when it is handed to the link collection.
            base.Construction(Reader, ListeChampRequete, ListSDs);

            _LienFourMarques.No_Fournisseur = No_Interne;
        }


        #endregion
    }
}

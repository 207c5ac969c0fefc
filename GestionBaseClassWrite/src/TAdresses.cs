/*
 * Maps an adresses row and can make a stored address a family's main one. Setters raise _Modifier
 * only on change. Most text setters store lowercase and throw on null; Adresse1 to 3 and No_Membre
 * keep their case. EnPrincipale loads the address, loads the family of its member and lets
 * TFamilleClient.ChangeAdresses swap them. It returns the family write followed by the write of
 * the address that ChangeAdresses hands back.
 */
using System;

using RepCommon;
using RepGestionSQL;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
    public class TAdresses : TClassWrite
    {
        internal string _I_No_Adresses = "";
        /// <summary>
        /// ChangeAdresses treats "%nil%", null and empty alike as no member.
        /// </summary>
        internal string _C_No_Membre = "%nil%";
        internal string _C_Libelle = "";
        internal string _C_Adresse1 = "";
        internal string _C_Adresse2 = "";
        internal string _C_Adresse3 = "";
        internal string _C_Code_Postal = "";
        internal string _C_Ville = "";
        internal string _C_No_Pays;
        internal string _C_RaisonSociale = "";
        internal string _C_Memo = "";
        internal string _C_Tel1 = "";
        internal string _C_Fax = "";
        internal int _C_TypeAdresse;

		[NonWrited] internal TPays _Pays = new TPays();
        public TPays Pays { get { return _Pays; } }

        public string No_Membre { get { return _C_No_Membre; } set { if (_C_No_Membre != value) { _C_No_Membre = value; _Modifier = true; } } }
        public string Libelle { get { return _C_Libelle; } set { if (_C_Libelle != value.ToLower()) { _C_Libelle = value.ToLower(); _Modifier = true; } } }
        public string RaisonSociale { get { return _C_RaisonSociale; } set { if (_C_RaisonSociale != value.ToLower()) { _C_RaisonSociale = value.ToLower(); _Modifier = true; } } }
        /// <summary>
        /// The enum is kept as its int value, and the change test compares those ints.
        /// </summary>
        public TypeAdresses TypeAdresse { get { return (TypeAdresses)_C_TypeAdresse; } set { if (_C_TypeAdresse != (int)value) { _C_TypeAdresse = (int)value; _Modifier = true; } } }
        public string Memo { get { return _C_Memo; } set { if (_C_Memo != value.ToLower()) { _C_Memo = value.ToLower(); _Modifier = true; } } }
        public string No_Pays { get { return _C_No_Pays; } set { if (_C_No_Pays != value.ToLower()) { _C_No_Pays = value.ToLower(); _Modifier = true; } } }
        public string Adresse1 { get { return _C_Adresse1; } set { if (_C_Adresse1 != value) { _C_Adresse1 = value; _Modifier = true; } } }
        public string Adresse2 { get { return _C_Adresse2; } set { if (_C_Adresse2 != value) { _C_Adresse2 = value; _Modifier = true; } } }
        public string Adresse3 { get { return _C_Adresse3; } set { if (_C_Adresse3 != value) { _C_Adresse3 = value; _Modifier = true; } } }
        public string Code_Postal { get { return _C_Code_Postal; } set { if (_C_Code_Postal != value.ToLower()) { _C_Code_Postal = value.ToLower(); _Modifier = true; } } }
        public string Ville { get { return _C_Ville; } set { if (_C_Ville != value.ToLower()) { _C_Ville = value.ToLower(); _Modifier = true; } } }
        public string Tel1 { get { return _C_Tel1; } set { if (_C_Tel1 != value.ToLower()) { _C_Tel1 = value.ToLower(); _Modifier = true; } } }
        public string Fax { get { return _C_Fax; } set { if (_C_Fax != value.ToLower()) { _C_Fax = value.ToLower(); _Modifier = true; } } }

        /// <summary>
        /// Reads by no_adresses, with a null key taken as empty and quotes doubled for the SQL
        /// literal.
        /// </summary>
        public static TAdresses CreateAdresses(string No_Adresses, SQLDirectReader Source)
        {
            TAdresses Adresses = new TAdresses();
            Adresses.Traitment = Source;
            Adresses.Read(String.Format("adresses.no_adresses = '{0}'", (No_Adresses ?? "").Replace("'", "''")));
            return Adresses;
        }

        public static Instructions EnPrincipale(string No_Adresses, SQLDirectReader Source)
        {
            Instructions Instructions = new Instructions();
            TAdresses NewAdresses = CreateAdresses(No_Adresses, Source);
            // The family is looked up with whatever No_Membre holds, "%nil%" included.
            TFamilleClient FamilleClient = TFamilleClient.CreateFamilleClientToMembre(NewAdresses.No_Membre, Source);
            // On a swap, ChangeAdresses returns the family's previous address, which now carries
            // the member; otherwise it returns the new address unchanged. Either way, that object
            // is written after the family.
            TAdresses OldAdresses = FamilleClient.ChangeAdresses(NewAdresses);
            Instructions.Add(FamilleClient.InstructionWrite());
            Instructions.Add(OldAdresses.InstructionWrite());
            return Instructions;
        }
    }
}

using System;
using GestionBase.ClassWrite;
using RepGestionBase.Replication;
using RepCommon;
using RepGestionBase;
using RepGestionSQL;
using Parametre;

namespace GestionBase.ClassWrite
{
    /// <summary>
    /// Regroupe des entetes de commandes
    /// </summary>
    public class TEntCdes : TClassWrites<TEntCde>
    {
        /// <summary>
        /// Recherche l'entete de commande d'un magasin
        /// </summary>
        /// <param name="No_Magasin"></param>
        /// <returns></returns>
        public TEntCde GetEntByMag(string No_Magasin)
        {
            // Returns the first header for the store, or null if none matches.
            foreach (TEntCde ent in this)
                if (ent.No_Magasin == No_Magasin)
                    return ent;
            return null;
        }

        [NonReaded, NonWrited]
        internal SModele _Modele = null;
        /// <summary>
        /// Retourne le modele liée
        /// </summary>
        public SModele Modele { get { return _Modele; } set { _Modele = value; } }

        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Creer la classe TEntCdes a partir d'un entmulti
        /// </summary>
        /// <param name="entMulti"></param>
        /// <param name="Source"></param>
        /// <returns></returns>
        public static TEntCdes CreateEntCdeEntsMulti(string entMulti, SQLDirectReader Source)
        {
            TEntCdes Ret = new TEntCdes();
            Ret.Traitment = Source;
            Ret.Read("entcde.entmulti = '" + EscapeSql(entMulti) + "'");
            return Ret;
        }
        /// <summary>
        /// Creer la classe TEntCdes a partir d'un no_entcde
        /// </summary>
        /// <param name="no_entcde"></param>
        /// <param name="Source"></param>
        /// <returns></returns>
        public static TEntCdes CreateEntCdeNoEntCde(string no_entcde, SQLDirectReader Source)
        {
            TEntCdes Ret = new TEntCdes();
            Ret.Traitment = Source;
            Ret.Read("entcde.no_entcde = '" + EscapeSql(no_entcde) + "'");
            return Ret;
        }

        /// <summary>
        /// Creer la classe TEntCdes a partir de commandes reliés
        /// </summary>
        /// <param name="no_entcde"></param>
        /// <param name="Source"></param>
        /// <returns></returns>
        public static TEntCdes CreateEntCdesNoEntCde(string no_entcde, SQLDirectReader Source)
        {
            TEntCdes Ret = new TEntCdes();
            Ret.Traitment = Source;
            // Loads every order header that shares the entmulti of the given header.
            Ret.Read("entcde.entmulti IN (SELECT entmulti FROM entcde WHERE no_entcde = '" + EscapeSql(no_entcde) + "')");
            return Ret;
        }
        /// <summary>
        /// Défini le modele a utilisé
        /// </summary>
        /// <param name="modele"></param>
        public void SetModele(SModele modele)
        {
            _Modele = modele;
        }
        /// <summary>
        /// Retourne les instructions
        /// </summary>
        /// <returns></returns>
        public override Instructions InstructionWrite()
        {
            Instructions Instructions = new Instructions();
            // Ajoute de l'instruction du modele
            if (_Modele != null)
                Instructions.Add(_Modele.InstructionWrite());
            Instructions Ins = base.InstructionWrite();
            InstructionInsert InstTEntmvt = null;
            InstructionInsert InstTLigmvtIns = null;
            string EntCde = GetAliasTable();
            // Unlike the movements, every inserted order header takes part, whatever its entmulti.
            // The first one is the anchor and the others link their IdAuto to its second
            // auto-calculation.
            foreach (Instruction i in Ins)
                if ( i.Table == EntCde)
                {
                if (i is InstructionInsert)
                {
                    if (InstTEntmvt == null)
                        InstTEntmvt = i as InstructionInsert;
                    else
                        InstTEntmvt.AutoCalCuls[1].Liens.Add((i as InstructionInsert).AutoCalCuls[1].IdAuto);
                }
                
                // Lines nested under each header are linked to the shared line anchor.
                _CalCulAutoLigne(i.Instructions, ref InstTLigmvtIns);
                }
            // The top-level instructions are also scanned for line inserts, which catches lines
            // that are not nested under a header.
            _CalCulAutoLigne(Ins, ref InstTLigmvtIns);
            Instructions.Add(Ins);
            return Instructions;
        }
        private void _CalCulAutoLigne(Instructions Instructions, ref InstructionInsert Instruction2)
        {
            foreach (Instruction ins in Instructions)
            {
                // Only insert instructions whose table alias is that of the order lines are
                // linked.
                if (ins.Table == DonneeDeRef.LigCdes.GetAliasTable() && ins is InstructionInsert)
                {
                    if (Instruction2 == null)
                        Instruction2 = ins as InstructionInsert;
                    else
                        Instruction2.AutoCalCuls[1].Liens.Add((ins as InstructionInsert).AutoCalCuls[1].IdAuto);
                }
            }
        }
    }
}

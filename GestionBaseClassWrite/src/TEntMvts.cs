using System;
using GestionBase.ClassWrite;
using RepGestionBase.Replication;
using RepCommon;
using RepGestionBase;
using RepGestionSQL;

namespace GestionBase.ClassWrite
{
    /// <summary>
    /// Regroupe des entetes de mouvements
    /// </summary>
    public class TEntMvts : TClassWrites<TEntMvt>
    {
        /// <summary>
        /// Recherche l'entete de mouvement d'un magasin
        /// </summary>
        /// <param name="No_Magasin"></param>
        /// <returns></returns>
        public TEntMvt GetEntByMag(string No_Magasin)
        {
            // Returns the first header for the store, or null if none matches.
            foreach (TEntMvt ent in this)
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
        /// Creer la classe TEntMvts a parteur d'un entmulti
        /// </summary>
        /// <param name="EntMulti"></param>
        /// <param name="Source"></param>
        /// <returns></returns>
        public static TEntMvts CreateOnEntMulti(string EntMulti, SQLDirectReader Source)
        {
            TEntMvts Ret = new TEntMvts();
            Ret.Traitment = Source;
            Ret.Read("entmvt.entmulti = '" + EscapeSql(EntMulti) + "'");
            return Ret;
        }
        /// <summary>
        /// Creer la classe TEntMvts à partir d'un no_entmvt
        /// </summary>
        /// <param name="No_Entmvt"></param>
        /// <param name="Source"></param>
        /// <returns></returns>
        public static TEntMvts CreateOnNo_EntMvt(string No_Entmvt, SQLDirectReader Source)
        {
            TEntMvts Ret = new TEntMvts();
            Ret.Traitment = Source;
            Ret.Read("entmvt.no_entmvt = '" + EscapeSql(No_Entmvt) + "'");
            return Ret;
        }
        /// <summary>
        /// Creer la classe TEntMvts a partir de mouvements reliés
        /// </summary>
        /// <param name="no_entmvt"></param>
        /// <param name="Source"></param>
        /// <returns></returns>
        public static TEntMvts CreateEntMvtsNoEntMvt(string no_entmvt, SQLDirectReader Source)
        {
            TEntMvts Ret = new TEntMvts();
            Ret.Traitment = Source;
            // Loads every movement header that shares the entmulti of the given header. This
            // returns nothing if that header has no entmulti.
            Ret.Read("entmvt.entmulti IN (SELECT entmulti FROM entmvt WHERE no_entmvt = '" + EscapeSql(no_entmvt) + "')");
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
        /// Creer les instructions d'écritures
        /// </summary>
        /// <returns></returns>
        public override Instructions InstructionWrite()
        {
            Instructions Instructions = new Instructions();
            // Ajoute de l'instruction du modele
            if (_Modele != null)
                Instructions.Add(_Modele.InstructionWrite());

            Instructions Ins = base.InstructionWrite();

            // pour les calculs auto
            InstructionInsert InstTEntmvt = null;
            InstructionInsert InstTLigmvtIns = null;


            // The first inserted header without an entmulti becomes the anchor for the
            // auto-calculation. Each later header links its IdAuto to the anchor's second
            // auto-calculation, so the group is numbered together. Headers that already have an
            // entmulti are left out.
            foreach (TEntMvt EntMvt in this)
            {
                if (EntMvt.Instruction != null && EntMvt.Instruction is InstructionInsert)
                {
                    if (EntMvt.Entmulti == null || EntMvt.Entmulti == "")
                    {
                        if (InstTEntmvt == null)
                            InstTEntmvt = EntMvt.Instruction as InstructionInsert;
                        else
                            InstTEntmvt.AutoCalCuls[1].Liens.Add((EntMvt.Instruction as InstructionInsert).AutoCalCuls[1].IdAuto);

                    }
                }
                // Lines of every header are linked to a single shared line anchor, including the
                // lines of headers that were not inserted.
                _CalCulAutoLigne(EntMvt, ref InstTLigmvtIns);
            }
            // The base instructions go after the model; the links were added to their objects
            // above.
            Instructions.Add(Ins);
            return Instructions;
        }
        // registre les lignes
        private void _CalCulAutoLigne(TEntMvt entmvt, ref InstructionInsert Instruction2)
        {
            // Only inserted lines take part; the first one found becomes the anchor that the
            // others link to.
            foreach (TLigMvt Ligmvt in entmvt.LigMvts)
            {
                if (Ligmvt.Instruction != null && Ligmvt.Instruction is InstructionInsert)
                {
                    if (Instruction2 == null)
                        Instruction2 = Ligmvt.Instruction as InstructionInsert;
                    else
                        Instruction2.AutoCalCuls[1].Liens.Add((Ligmvt.Instruction as InstructionInsert).AutoCalCuls[1].IdAuto);
                }
            }
        }
    }
}

using System;
using GestionBase;
using GestionBase.ClassWrite;
using GestionBase.ClassWrite.StuctureTable;

namespace quaveZa
{
    /// <summary>
    /// Cette classe encapsule un critère de modification des prix
    /// avec sa clé et un numéro unique
    /// </summary>
    public class TagCritMod
    {
        /// <summary>
        /// The static mutex serialises the shared counter, so each tag built from a criterion gets
        /// a distinct Magic number, starting at 1.
        /// </summary>
        private static System.Threading.Mutex _Mutex = new System.Threading.Mutex();
        private static int NumMax = 0;

        /// <summary>
        /// Le type de critère de modification des prix
        /// </summary>
        public readonly TCritMod CritMod;
        private int _Magic;
        internal int Magic => _Magic;
        internal string No_CritMod => CritMod.No_Critmod;

        /// <summary>Type de modele [k,pm]</summary>
        public bool Pm => CritMod.Pm;

        /// <summary>La clé du critère</summary>
        public readonly CritKey CritKey;

        /// <summary>
        /// This constructor leaves CritMod null and Magic at 0, so reading Pm or No_CritMod throws
        /// NullReferenceException.
        /// </summary>
        internal TagCritMod() { }

        /// <summary>Création à partir d'un critere </summary>
        public TagCritMod(TCritMod CritMod)
        {
            this.CritMod = CritMod;
            CritKey      = new CritKey(CritMod);
            _Mutex.WaitOne();
            try
            {
                NumMax++;
                _Magic = NumMax;
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }
    }
}

using System.Collections.Generic;

namespace NetworkLayer.Utilitaires
{
    /// <summary>
    /// Gestionnaire de reprise des transferts : associe à chaque transfert en cours (clé) le fichier
    /// temporaire qui en reçoit les données, afin qu'une nouvelle tentative reprenne ce fichier.
    /// </summary>
    public class ResumeTransfertCapability
    {
        private readonly Dictionary<string, string> _Jobs = new Dictionary<string, string>();

        /// <summary>
        /// Fichier temporaire du transfert, "" si aucun transfert n'est enregistré sous cette clé.
        /// </summary>
        public string GetCurrentJob(string Key)
        {
            lock (_Jobs)
            {
                string TmpFilename;
                if (_Jobs.TryGetValue(Key, out TmpFilename))
                    return TmpFilename;
                return "";
            }
        }

        public void RegisterJob(string Key, string TmpFilename)
        {
            lock (_Jobs)
            {
                _Jobs[Key] = TmpFilename;
            }
        }

        public void UnregisterJob(string Key)
        {
            lock (_Jobs)
            {
                _Jobs.Remove(Key);
            }
        }
    }
}

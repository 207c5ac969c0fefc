using JaldaNex;

namespace ObnoTor
{
    /// <summary>
    /// Séparateur de menu
    /// </summary>
    public class PluginMenuSeparator : PluginMenuEntry
    {
        /// <summary>
        /// Créé un nouveau séparateur (Plugin pour ranger ce séparateur)
        /// </summary>
        /// <param name="RefPriority">Référence du plugin où ranger ce séparateur</param>
        /// <param name="Root">Chemin jusqu'à présent. L'écriture de ce truc est une liste séparé par des |. Il doit se terminer par un | si on veut se ranger à l'intérieur d'un menu</param>
        public PluginMenuSeparator(string RefPriority, string Root, params CSTRights[] Rights)
            : base(RefPriority, Root + "-", "", null, Rights)
        {
        }

        /// <summary>
        /// Créé un nouveau séparateur depuis la racine
        /// </summary>
        /// <param name="Root">Chemin jusqu'à présent. L'écriture de ce truc est une liste séparé par des |. Il doit se terminer par un | si on veut se ranger à l'intérieur d'un menu</param>
        public PluginMenuSeparator(string Root, params CSTRights[] Rights)
            : base("", Root + "-", "", null, Rights)
        {
        }
    }
}

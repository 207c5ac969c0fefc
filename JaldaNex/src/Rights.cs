using System;
using System.Collections;
using LoadResources;

namespace JaldaNex
{
    // Attribut accompagnant la fonction de lecture d'un Node dans un XML pour les CustomSerializer des plug'
    public class PluginNameAttribute:Attribute
    {
        public string PluginName;
        public PluginNameAttribute(string PluginName)
        {
            this.PluginName = PluginName;
        }
    }

    // Regroupe les méta information des droits, qui par défaut pour leur utilisation ne s'occupe pas des exceptions lors de l'utilisation de droits non existants 
    // (repertoriés dans cette classe) pour éviter l'usage de droits arbitraires dont l'implémentation pourrait entrainer des risques d'instabilité
    internal class CSTDroitsEcritureFichiers
    {
        static Hashtable Droits;
        static CSTDroitsEcritureFichiers()
        {
            Droits = new Hashtable();
            Droits.Add("societe", new CSTRights[1] { CSTRights.Params_WriteSociete });
        }

        public static CSTRights[] Get(String Table)
        {
            String Nom = Table.ToLower();
            if (Droits.ContainsKey(Nom)) return Droits[Nom] as CSTRights[];
            return new CSTRights[0];
        }
    }
}

/*
 * Adds nothing to K_Magasin_Lien_Rfs; the constructor only forwards Fields to it.
 */
using RepGestionBase.Replication;
using TemplateObjet;

namespace RepGestionBase.ControlCle
{
    public class K_Societe_Lien_Rfs : K_Magasin_Lien_Rfs
    {
        public K_Societe_Lien_Rfs(Fields Fields) : base(Fields) { }
    }
}

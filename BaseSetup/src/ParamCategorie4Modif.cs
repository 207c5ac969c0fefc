/*
 * Adapts the shared ParamCategorieModif edit form to the categorie4 table. It supplies the key
 * column, the column list and captions taken from the user's configured Categorie4 label. Its add,
 * update and delete overrides return instructions built by GestionBase. Add and update take the
 * libelle text box value and the no_groupe_taxe, no_saison, no_etiquette and no_grille_taille
 * values kept by the base form.
 */
using RepGestionBase.Replication;
using Replication = RepGestionBase.Replication;
using RepCommon;
using RepGestionSQL;
using System.Data.SqlTypes;
using LoadResources;
using System.Drawing.Imaging;
using RenraLix;
using System.Drawing;
using RepGestionBase;
using RepClient;
using LanveTo;
using PlugIns;
namespace BaseSetup
{
    public class ParamCategorie4Modif : ParamCategorieModif
    {
        protected override void SetHandledCategorySpecifics()
        {
            //On Change les libellés en fonction du paramétrage
            vGroupMain.Text = LoadPack.StringFormat(Parametre.CurrentUser.Params.Comportement.Categorie4);
            IdTable = "no_categorie4";
            Name = "ParamCategorie4Modif";
            // The key column comes first so that it lines up with IdTable. The table is the same
            // one that GetSQLTableName returns.
            SqlSelect = "no_categorie4, libelle, no_groupe_taxe, no_saison, no_etiquette, no_grille_taille FROM categorie4";

            Text = LoadPack.StringFormat("Fiche catégorie '{0}'.", Parametre.CurrentUser.Params.Comportement.Categorie4);

        }

        protected override string GetTitleOnCreate()
        {
            // The configured Categorie4 label fills the {0} placeholder, so the caption names the
            // category as the user has set it up.
            return LoadPack.StringFormat("Création de {0}", Parametre.CurrentUser.Params.Comportement.Categorie4);
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadPack.StringFormat("Modification de {0}", Parametre.CurrentUser.Params.Comportement.Categorie4);
        }

        protected override string GetSQLTableName()
        {
            return "categorie4";
        }

        protected override Replication.Instruction InstructionAdd()
        {
            return GestionBase.Add.Categorie4(vTextBoxLibelle.Text, no_groupe_taxe, no_saison, no_etiquette, no_grille_taille);
        }

        protected override Replication.Instruction InstructionUpdate(string reference)
        {
            return GestionBase.Update.Categorie4(vTextBoxLibelle.Text, no_groupe_taxe, no_saison, no_etiquette, no_grille_taille, reference);
        }

        protected override Replication.Instruction InstructionDelete(string reference, string Quarantaine)
        {
            // Deletion needs only the reference and the Quarantaine value and takes no form
            // fields.
            return GestionBase.Delete.Categorie4(reference, Quarantaine);
        }

    }
}

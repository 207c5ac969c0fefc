/*
 * Sets up the shared ParamCategorieModif edit form for the categorie2 table.
 * SetHandledCategorySpecifics fills in the key column, the column list and the captions, which
 * take their wording from the user's configured Categorie2 label. The instruction overrides build
 * the replication instructions for GestionBase.Add, Update and Delete. Those instructions use the
 * libelle text box and the four linked numbers held by the base form.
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
    public  class ParamCategorie2Modif : ParamCategorieModif
    {

        protected override void SetHandledCategorySpecifics()
        {
            //On Change les libellés en fonction du paramétrage
            vGroupMain.Text = LoadPack.StringFormat(Parametre.CurrentUser.Params.Comportement.Categorie2);
            // IdTable must name the first column of SqlSelect and the key column of the categorie2
            // table.
            IdTable = "no_categorie2";
            Name = "ParamCategorie2Modif";
            SqlSelect = "no_categorie2, libelle, no_groupe_taxe, no_saison, no_etiquette, no_grille_taille FROM categorie2";

            Text = LoadPack.StringFormat("Fiche catégorie '{0}'.", Parametre.CurrentUser.Params.Comportement.Categorie2);

        }

        protected override string GetTitleOnCreate()
        {
            return LoadPack.StringFormat("Création de {0}", Parametre.CurrentUser.Params.Comportement.Categorie2);
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadPack.StringFormat("Modification de {0}", Parametre.CurrentUser.Params.Comportement.Categorie2);
        }

        protected override string GetSQLTableName()
        {
            return "categorie2";
        }

        protected override Replication.Instruction InstructionAdd()
        {
            // The arguments are passed in this order: label, tax group, season, etiquette, size
            // grid. InstructionUpdate keeps this order and adds the reference at the end.
            return GestionBase.Add.Categorie2(vTextBoxLibelle.Text, no_groupe_taxe, no_saison, no_etiquette, no_grille_taille);
        }

        protected override Replication.Instruction InstructionUpdate(string reference)
        {
            return GestionBase.Update.Categorie2(vTextBoxLibelle.Text, no_groupe_taxe, no_saison, no_etiquette, no_grille_taille, reference);
        }

        protected override Replication.Instruction InstructionDelete(string reference, string Quarantaine)
        {
            return GestionBase.Delete.Categorie2(reference, Quarantaine);
        }

    }
}

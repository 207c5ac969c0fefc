/*
 * Gives ParamCategorieModif what it needs to edit the categorie3 table: the table name, the key
 * column and the columns to load. It also supplies window titles that embed the user's configured
 * Categorie3 label, and the Replication.Instruction objects for creating, changing or deleting a
 * record. The add and update instructions carry the same five values, and update also carries the
 * record reference.
 */
using RepGestionBase.Replication;
using Replication = RepGestionBase.Replication;
using RepGestionSQL;
using System.Data.SqlTypes;
using RepCommon;
using System.Drawing.Imaging;
using RenraLix;
using System.Drawing;
using RepGestionBase;
using RepClient;
using LanveTo;
using LoadResources;
using PlugIns;

namespace BaseSetup
{
    public class ParamCategorie3Modif : ParamCategorieModif
    {

        protected override void SetHandledCategorySpecifics()
        {
            //On Change les libellés en fonction du paramétrage
            vGroupMain.Text = LoadResources.LoadPack.StringFormat(Parametre.CurrentUser.Params.Comportement.Categorie3);
            IdTable = "no_categorie3";
            Name = "ParamCategorie3Modif";
            // The six columns listed here match the values that the add and update instructions
            // send back.
            SqlSelect = "no_categorie3, libelle, no_groupe_taxe, no_saison, no_etiquette, no_grille_taille FROM categorie3";

            Text = LoadPack.StringFormat("Fiche catégorie '{0}'.", Parametre.CurrentUser.Params.Comportement.Categorie3);

        }

        protected override string GetTitleOnCreate()
        {
            return LoadResources.LoadPack.StringFormat("Création de {0}", Parametre.CurrentUser.Params.Comportement.Categorie3);
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadResources.LoadPack.StringFormat("Modification de {0}", Parametre.CurrentUser.Params.Comportement.Categorie3);
        }

        protected override string GetSQLTableName()
        {
            return "categorie3";
        }

        protected override Replication.Instruction InstructionAdd()
        {
            return GestionBase.Add.Categorie3(vTextBoxLibelle.Text, no_groupe_taxe, no_saison, no_etiquette, no_grille_taille);
        }

        protected override Replication.Instruction InstructionUpdate(string reference)
        {
            // Same arguments as InstructionAdd, with the reference of the edited record appended.
            return GestionBase.Update.Categorie3(vTextBoxLibelle.Text, no_groupe_taxe, no_saison, no_etiquette, no_grille_taille, reference);
        }

        protected override Replication.Instruction InstructionDelete(string reference, string Quarantaine)
        {
            return GestionBase.Delete.Categorie3(reference, Quarantaine);
        }

    }
}

/*
 * Configures the shared category edit form, ParamCategorieModif, for the categorie1 table by
 * overriding its hooks: the table and key names, the columns to load, captions built from the
 * user's configured Categorie1 label, and the replication instructions that add, update or delete
 * a record.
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
    public class ParamCategorie1Modif : ParamCategorieModif
    {
        /// <summary>
        /// Unlike the other category forms, this one passes the configured label through
        /// LoadPack.Translate rather than LoadPack.StringFormat to set the group box caption.
        /// </summary>
        protected override void SetHandledCategorySpecifics()
        {
            //On Change les libellés en fonction du paramétrage
            vGroupMain.Text = LoadPack.Translate(Parametre.CurrentUser.Params.Comportement.Categorie1);
            IdTable = "no_categorie1";
            Name = "ParamCategorie1Modif";
            // The key named by IdTable comes first, then libelle and the four numbers that the add
            // and update instructions send back; the table is the one GetSQLTableName returns.
            SqlSelect = "no_categorie1, libelle, no_groupe_taxe, no_saison, no_etiquette, no_grille_taille FROM categorie1";

            Text = LoadPack.StringFormat("Fiche catégorie '{0}'.", Parametre.CurrentUser.Params.Comportement.Categorie1);



        }

        protected override string GetTitleOnCreate()
        {
            return LoadPack.StringFormat("Création de {0}", Parametre.CurrentUser.Params.Comportement.Categorie1);
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadPack.StringFormat("Modification de {0}", Parametre.CurrentUser.Params.Comportement.Categorie1);
        }

        protected override string GetSQLTableName()
        {
            return "categorie1";
        }

        protected override Replication.Instruction InstructionAdd()
        {
            return GestionBase.Add.Categorie1(vTextBoxLibelle.Text, no_groupe_taxe, no_saison, no_etiquette, no_grille_taille);
        }

        protected override Replication.Instruction InstructionUpdate(string reference)
        {
            // Takes the same arguments in the same order as InstructionAdd, with the edited
            // record's reference added last.
            return GestionBase.Update.Categorie1(vTextBoxLibelle.Text, no_groupe_taxe, no_saison, no_etiquette, no_grille_taille, reference);
        }

        protected override Replication.Instruction InstructionDelete(string reference, string Quarantaine)
        {
            return GestionBase.Delete.Categorie1(reference, Quarantaine);
        }

    }
}

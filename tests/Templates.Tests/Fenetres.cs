/*
 * Three test windows built on the managing-window templates, each set up in its constructor by
 * filling the template's browse lists with columns and SQL settings (table, reference field, sort
 * order). Where one list drives another, the upper list's SQLLien names the column of the lower
 * list's table that holds the upper row's key. In the tests, choosing a company lists only its
 * stores, and choosing a country lists only its companies. Public properties hand the inherited
 * lists, buttons, picture and text control to tests in another class.
 */
using Browse;
using Listes;
using MelnoBex;
using MelnoBex.Templates;

namespace Templates.Tests
{
    /// <summary>The stores, managed as 004's ParamXxx windows manage their tables.</summary>
    public class ParamMagasinsDeTest : ManagingWindow
    {
        public ParamMagasinsDeTest()
        {
            // Column 0 holds the code and column 1 the name, so the tests read store names with
            // column index 1; ChampSQL names the column each one shows.
            BrowseColumnHeader Code = new BrowseColumnHeader();
            Code.Text = "Code";
            Code.ChampSQL = "code_magasin";
            Code.Width = 60;
            BrowseColumnHeader Nom = new BrowseColumnHeader();
            Nom.Text = "Magasin";
            Nom.ChampSQL = "nom";
            Nom.Width = 120;
            this.browse.Columns.AddRange(new BColumnHeader[] { Code, Nom });
            this.browse.SqlAddTable = "magasin";
            // The reference field is what the window reports as SelectedNo and hands back on
            // select: with rows ordered by no_magasin, row 1 reports "2".
            this.browse.SqlChampDeReference = "no_magasin";
            this.browse.SqlAddOrder = "no_magasin";
            // The tests assert that Picture reaches the picture box as its ImageFromIconPack and
            // that Intro becomes the explanation text.
            this.Picture = "paramMagasin";
            this.Intro = "Ce panneau vous permet de créer et modifier les magasins";
            this.Text = "Magasins";
        }

        /// <summary>
        /// Read-only wrappers so the tests can drive and inspect controls the template declares.
        /// </summary>
        public Browse.Browse Liste { get { return browse; } }
        public VButtonTemplate Creer { get { return vButtonCreate; } }
        public VButtonTemplate Modifier { get { return vButtonModify; } }
        public VButtonTemplate Supprimer { get { return vButtonDelete; } }
        public VButtonTemplate Selectionner { get { return vButtonSelect; } }
        public VPictureBox Image { get { return vPictureBox; } }
        public VExplainations Explication { get { return vLabelTxt; } }
    }

    /// <summary>The companies, and below them the stores of the company chosen.</summary>
    public class ParamSocietesDeTest : ManagingWindowDouble
    {
        public ParamSocietesDeTest()
        {
            BrowseColumnHeader Societe = new BrowseColumnHeader();
            Societe.ChampSQL = "nom";
            this.browse.Columns.Add(Societe);
            this.browse.SqlAddTable = "societe";
            this.browse.SqlChampDeReference = "no_societe";
            this.browse.SqlAddOrder = "no_societe";
            // The detail list filters magasin rows on this column, taking the chosen company's
            // no_societe: the first company lists Lille and Arras.
            this.browse.SQLLien = "magasin.no_societe";
            BrowseColumnHeader Magasin = new BrowseColumnHeader();
            Magasin.ChampSQL = "nom";
            // The detail list is the last level, so it gets no SQLLien of its own.
            this.browseSD.Columns.Add(Magasin);
            this.browseSD.SqlAddTable = "magasin";
            this.browseSD.SqlChampDeReference = "no_magasin";
            this.browseSD.SqlAddOrder = "no_magasin";
        }

        public Browse.Browse Maitre { get { return browse; } }
        public Browse.Browse Detail { get { return browseSD; } }
    }

    /// <summary>The countries, their companies, and the stores of the company chosen.</summary>
    public class ParamPaysDeTest : ManagingWindowTriple
    {
        public ParamPaysDeTest()
        {
            BrowseColumnHeader Pays = new BrowseColumnHeader();
            Pays.ChampSQL = "pays";
            this.browse.Columns.Add(Pays);
            this.browse.SqlAddTable = "pays";
            this.browse.SqlChampDeReference = "no_pays";
            this.browse.SqlAddOrder = "no_pays";
            this.browse.SQLLien = "societe.no_pays";
            BrowseColumnHeader Societe = new BrowseColumnHeader();
            Societe.ChampSQL = "nom";
            this.browseSD.Columns.Add(Societe);
            this.browseSD.SqlAddTable = "societe";
            this.browseSD.SqlChampDeReference = "no_societe";
            this.browseSD.SqlAddOrder = "no_societe";
            this.browseSD.SQLLien = "magasin.no_societe";
            BrowseColumnHeader Magasin = new BrowseColumnHeader();
            Magasin.ChampSQL = "nom";
            this.browse3.Columns.Add(Magasin);
            this.browse3.SqlAddTable = "magasin";
            this.browse3.SqlChampDeReference = "no_magasin";
            this.browse3.SqlAddOrder = "no_magasin";
        }

        public Browse.Browse Premiere { get { return browse; } }
        public Browse.Browse Seconde { get { return browseSD; } }
        public Browse.Browse Troisieme { get { return browse3; } }
    }
}

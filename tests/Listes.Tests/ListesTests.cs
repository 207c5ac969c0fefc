using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JaldaNex;
using Listes;
using Listes.DragDroppers;
using LienSGBDM.Impressions;
using MelnoBex;
using ObnoTor;
using TemplateObjet.ParamsControl;
using Xunit;

// The lists share static state (user parameters, main window, Application.ThreadException).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Listes.Tests
{
    /// <summary>Une liste dont le test tape au clavier et dépose des lignes comme le ferait l'utilisateur.</summary>
    public class ListeTest : BListView
    {
        public void Tape(string Texte)
        {
            foreach (char c in Texte)
                OnKeyPress(new KeyPressEventArgs(c));
        }

        public bool Touche(Keys Touche)
        {
            Message m = new Message();
            return ProcessCmdKey(ref m, Touche);
        }

        public void Appuie(Keys Touche)
        {
            OnKeyDown(new KeyEventArgs(Touche));
        }

        public void Depose(DragEventArgs e)
        {
            OnDragEnter(e);
            OnDragDrop(e);
        }

        /// <summary>A notch of the wheel, as Mono hands it: a MouseEventArgs (Windows: HandledMouseEventArgs).</summary>
        public void Molette(int Delta)
        {
            OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, 10, 10, Delta));
        }
    }

    /// <summary>La fenêtre qui porte la liste ; sa disposition est sauvée sous son type et ses noms.</summary>
    public class FenetreListe : Form
    {
        public readonly ListeTest Liste = new ListeTest();

        public FenetreListe()
        {
            Text = "Articles";
            Size = new Size(600, 400);
            Liste.Name = "listeArticles";
            Liste.Dock = DockStyle.Fill;
            Liste.Columns.AddRange(new BColumnHeader[] {
                Colonne("Code", 80, ColumnCasing.Upper),
                Colonne("Nom", 150, ColumnCasing.Normal),
                Colonne("Prix", 90, ColumnCasing.Numeric) });
            Controls.Add(Liste);
        }

        public static BColumnHeader Colonne(string Texte, int Largeur, ColumnCasing Format)
        {
            BColumnHeader c = new BColumnHeader();
            c.Text = Texte;
            c.Width = Largeur;
            c.FormatChamp = Format;
            return c;
        }
    }

    public class Produit
    {
        public string Code;
        public string Nom;
        public double Prix;
        public Produit(string c, string n, double p) { Code = c; Nom = n; Prix = p; }
    }

    /// <summary>BrowseMem dont le test lit la ligne des totaux.</summary>
    public class BrowseProduits : BrowseMem<Produit>
    {
        public object Total(int Colonne) { return donneeTotal.data[Colonne].donnee; }
    }

    public class ListesTests : IDisposable
    {
        static readonly CultureInfo Fr = new CultureInfo("fr-FR");
        static readonly string Utilisateur = "h058-listes-" + Guid.NewGuid().ToString("N");
        readonly Form _Main = new Form();
        readonly List<Exception> _Erreurs = new List<Exception>();
        readonly ThreadExceptionEventHandler _Handler;

        public ListesTests()
        {
            Thread.CurrentThread.CurrentCulture = Fr;
            LoadResources.LoadPack.CurrentCulture = Fr;
            ParamsSet Set = new ParamsSet();
            new VReport.ParametresPlugin().SetParamsList(Set);
            // Read by the preview window (068 VPreviewControl); 029 MReportDesigner declares it.
            Set.AddCategory(new ParamCategory("VReport", "VReportDiv", "Divers", ""));
            Set.AddParam(new Param("VReportDiv", "VReport_WheelToZoom", "", ParamType.Bool, false, ParamLocation.CurrentProfil, ""));
            Parametre.CurrentUser.Params = ParamsValues.CreateFromSet(Set, null, "1");
            Parametre.CurrentUser.ConfortParams = new ParamXml.UtilisateurParam(Utilisateur);
            _Handler = (s, e) => _Erreurs.Add(e.Exception);
            Application.ThreadException += _Handler;
            _Main.Show();
            WindowsManager.Manager.SetMainWindow(_Main);
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                if (f != _Main)
                    f.Dispose();
            _Main.Close();
            LienSGBDM.SGBDM.Replicateur.CurrentRights = null;
            Application.ThreadException -= _Handler;
            if (File.Exists(Parametre.CurrentUser.ConfortParams.NomFichier))
                File.Delete(Parametre.CurrentUser.ConfortParams.NomFichier);
        }

        static bool Attendre(Func<bool> Fait, int Ms = 5000)
        {
            DateTime Fin = DateTime.Now.AddMilliseconds(Ms);
            while (!Fait())
            {
                if (DateTime.Now > Fin)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        static BListViewItem Ligne(int NbColonnes, params object[] Valeurs)
        {
            BListViewItem Item = new BListViewItem();
            Item.data = new BListViewModule[NbColonnes + 1];
            for (int i = 0; i < Valeurs.Length; i++)
                Item.data[i].donnee = Valeurs[i];
            // The hidden cell after the columns holds the row's reference.
            Item.data[NbColonnes].donnee = Valeurs[0];
            return Item;
        }

        static BListViewItemCollection Articles()
        {
            BListViewItemCollection Items = new BListViewItemCollection();
            Items.Add(Ligne(3, "C3", "Cerise", 1.0));
            Items.Add(Ligne(3, "A1", "Abricot", 4.0));
            Items.Add(Ligne(3, "C4", "Citron", 2.0));
            Items.Add(Ligne(3, "B2", "Banane", 2.5));
            return Items;
        }

        static string[] Codes(BListView Liste)
        {
            return Liste.Items.Cast<BListViewItem>().Select(i => (string)i.data[0].donnee).ToArray();
        }

        FenetreListe Montre(FenetreListe f)
        {
            f.Show();
            Attendre(() => false, 200);
            return f;
        }

        /// <summary>
        /// The header of Glisse dropped on the header of Cible: Mono cannot run the drag loop
        /// (DoDragDrop) under Xvfb, so the drop reaches the target header's own handler.
        /// </summary>
        static void DeposeLEnTete(BColumnHeader Glisse, BColumnHeader Cible)
        {
            Type DataDragDrop = typeof(BListView).Assembly.GetType("Listes.DataDragDrop");
            object Donnees = Activator.CreateInstance(DataDragDrop, new object[] { Glisse.Control, Glisse.PosIndex });
            DragEventArgs Depot = new DragEventArgs(new DataObject(Donnees), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move);
            Evenement(Cible.Control, "OnDragDrop", Depot);
        }

        static void Evenement(Control c, string Methode, EventArgs e)
        {
            typeof(Control).GetMethod(Methode, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(c, new object[] { e });
        }

        /// <summary>Une ListeAvecBouton (elle trie au clic sur un en-tête) montrée avec les articles.</summary>
        static ListeAvecBouton ListeAvecBoutonMontree()
        {
            Form f = new Form();
            ListeAvecBouton Liste = new ListeAvecBouton();
            Liste.Dock = DockStyle.Fill;
            Liste.Columns.AddRange(new BColumnHeader[] {
                FenetreListe.Colonne("Code", 80, ColumnCasing.Upper),
                FenetreListe.Colonne("Nom", 150, ColumnCasing.Normal),
                FenetreListe.Colonne("Prix", 90, ColumnCasing.Numeric) });
            f.Controls.Add(Liste);
            f.Show();
            Liste.Items = Articles();
            return Liste;
        }

        [Fact]
        public void UnClicSurLEnTeteTrieLaListeEtLaSelectionSuitLaLigne()
        {
            ListeAvecBouton Liste = ListeAvecBoutonMontree();
            Liste.Selected = 1;   // A1 Abricot

            Liste.Columns[2].PerformClick();
            Assert.Equal(new[] { "C3", "C4", "B2", "A1" }, Codes(Liste));
            Assert.Equal("A1", Liste.Items[Liste.Selected].data[0].donnee);
            Liste.Columns[2].PerformClick();
            Assert.Equal(new[] { "A1", "B2", "C4", "C3" }, Codes(Liste));
            Assert.Equal(0, Liste.Selected);
            Assert.Empty(_Erreurs);
        }

        [Fact]
        public void LeTexteTapeSelectionneLaLigneEtSAfficheSousLaListe()
        {
            FenetreListe f = new FenetreListe();
            ListeTest Liste = f.Liste;
            Liste.Columns[0].ImageIndex = 0;
            Liste.ColonnesRecherche.Add(new ORecherche(Liste.Columns[0], true));
            Montre(f);
            Liste.Items = Articles();
            Liste.OrderList();
            Assert.Equal(new[] { "A1", "B2", "C3", "C4" }, Codes(Liste));
            Liste.Focus();

            Liste.Tape("c4");
            Assert.True(Attendre(() => Liste.Selected == 3), "selection");
            FormPopup Popup = Application.OpenForms.OfType<FormPopup>().Single();
            Assert.True(Popup.Visible);
            Assert.Equal("c4", Popup.Controls.OfType<PopRecherche>().Single().Text);

            // Backspace shortens the search; an empty search closes the pop-up.
            Liste.Appuie(Keys.Back);
            Assert.Equal("c", Popup.Controls.OfType<PopRecherche>().Single().Text);
            Liste.Appuie(Keys.Back);
            Assert.Equal("", Liste.ChampRecherche);
            Assert.True(Attendre(() => Popup.IsDisposed || !Popup.Visible));
            Assert.Empty(_Erreurs);
        }

        [Fact]
        public void UneColonneDeplaceeEtLaDispositionSauveeSontReluesALOuverture()
        {
            FenetreListe f = Montre(new FenetreListe());
            f.Liste.Items = Articles();
            BColumnHeader Prix = f.Liste.Columns[2];

            DeposeLEnTete(Prix, f.Liste.Columns[0]);
            f.Liste.RefreshPageList();
            Assert.Equal(new[] { "Prix", "Code", "Nom" }, f.Liste.Columns.Cast<BColumnHeader>().Select(c => c.Text).ToArray());
            Assert.True(Prix.Control.Left < f.Liste.Columns[1].Control.Left);
            f.Liste.Columns[2].Width = 210;

            f.Close();
            Parametre.CurrentUser.ConfortParams.SauveXml();
            Parametre.CurrentUser.ConfortParams = new ParamXml.UtilisateurParam(Utilisateur);

            FenetreListe g = Montre(new FenetreListe());
            Assert.Equal(new[] { "Prix", "Code", "Nom" }, g.Liste.Columns.Cast<BColumnHeader>().Select(c => c.Text).ToArray());
            Assert.Equal(210, g.Liste.Columns[2].Width);
            Assert.Empty(_Erreurs);
        }

        /// <summary>
        /// Under Mono DoDragDrop can return before the drop: the drop alone re-sorts the rows as
        /// the headers now read.
        /// </summary>
        [Fact]
        public void UneColonneTrieeDeposeeDevantUneAutreRetrieLesLignes()
        {
            ListeAvecBouton Liste = ListeAvecBoutonMontree();
            Liste.Columns[0].PerformClick();
            Liste.Columns[2].PerformClick();
            Assert.Equal(new[] { "A1", "B2", "C3", "C4" }, Codes(Liste));

            DeposeLEnTete(Liste.Columns[2], Liste.Columns[0]);
            Assert.Equal(new[] { "Prix", "Code", "Nom" }, Liste.Columns.Cast<BColumnHeader>().Select(c => c.Text).ToArray());
            Assert.Equal(new[] { "C3", "C4", "B2", "A1" }, Codes(Liste));
            Assert.Empty(_Erreurs);
        }

        /// <summary>
        /// Hiding the headers at the press repaints the panel under Mono, whose paint sorts the
        /// columns being enumerated; the first column of a list without ticks is drawn from a
        /// strip of no width on its left.
        /// </summary>
        [Fact]
        public void LeBordDUnEnTeteTireElargitLaColonne()
        {
            FenetreListe f = Montre(new FenetreListe());
            f.Liste.Items = Articles();
            BColumnHeader Code = f.Liste.Columns[0];
            Control Bord = (Control)Code.Control.GetType().GetField("bSplitter1", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Code.Control);

            Evenement(Bord, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 5, 0));
            Cursor.Position = Bord.PointToScreen(new Point(40, 5));
            // Mono hands the move relative to the panel under the pointer, the headers being hidden.
            int X = Code.Control.Parent.PointToClient(Cursor.Position).X;
            Evenement(Bord, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, X, 5, 0));
            Evenement(Bord, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, X, 5, 0));
            Assert.Equal(120, Code.Width);
            Assert.True(f.Liste.Columns[1].Control.Visible);
            Assert.Empty(_Erreurs);
        }

        /// <summary>
        /// The clicked cell is copied as its own column formats it, also once the columns no longer
        /// stand in their first order.
        /// </summary>
        [Fact]
        public void ApresUnDeplacementCopierPrendLaCelluleCliquee()
        {
            FenetreListe f = Montre(new FenetreListe());
            ListeTest Liste = f.Liste;
            Liste.Items = Articles();
            DeposeLEnTete(Liste.Columns[2], Liste.Columns[0]);
            // A click on the rows under "Nom", now third (170 to 320), where "Code" (upper case) stands second: the list reads the pointer's place.
            Cursor.Position = Liste.PanelPrincipal.PointToScreen(new System.Drawing.Point(200, 30));
            Evenement(Liste.PanelPrincipal, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 200, 30, 0));
            Evenement(Liste.PanelPrincipal, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 200, 30, 0));
            Assert.True(Liste.SelectValide());
            Assert.Equal(1, Liste.PreColSelect);
            ((MenuItem)typeof(BListView).GetField("menuItemCopyCurColumn", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Liste)).PerformClick();
            Assert.Equal((string)Liste.Items[Liste.Selected].data[1].donnee, Clipboard.GetText());
            Assert.Empty(_Erreurs);
        }

        [Fact]
        public void UneColonneCacheeEtSauveeResteCacheeALOuverture()
        {
            FenetreListe f = Montre(new FenetreListe());
            f.Liste.Items = Articles();
            f.Liste.Columns[1].Cacher();
            f.Close();
            Parametre.CurrentUser.ConfortParams.SauveXml();
            Parametre.CurrentUser.ConfortParams = new ParamXml.UtilisateurParam(Utilisateur);

            FenetreListe g = Montre(new FenetreListe());
            BColumnHeader Nom = g.Liste.Columns[1];
            Assert.True(Nom.IsCacher());
            Assert.Equal(80, g.Liste.Columns[2].Control.Left);
            g.Liste.ShowAllColumns();
            Assert.Equal(150, Nom.Width);
            Assert.Equal(230, g.Liste.Columns[2].Control.Left);
            Assert.Empty(_Erreurs);
        }

        [Fact]
        public void ApresUnClicSurLEnTeteUnClicSurLesLignesRendLesFlechesALaListe()
        {
            FenetreListe f = Montre(new FenetreListe());
            ListeTest Liste = f.Liste;
            Liste.Items = Articles();
            Liste.Selected = 1;
            // Under Mono a clicked header takes the focus, as any selectable control; then a click on the rows.
            Liste.Columns[0].Control.Focus();
            Assert.True(Attendre(() => Liste.Columns[0].Control.Focused), "header not focused");
            typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(Liste.PanelPrincipal, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 20, 60, 0) });
            Assert.True(Liste.Touche(Keys.Down));
            Assert.Equal(2, Liste.Selected);
            Assert.Empty(_Erreurs);
        }

        [Fact]
        public void LeCheminTapeDansUnArbreSelectionneLaBranche()
        {
            ListeTest Liste = Montre(new FenetreListe()).Liste;
            Liste.TreeColumn = Liste.Columns[0];
            Liste.ColonnesRecherche.Add(new ORecherche(Liste.Columns[0], true));
            BListViewItemCollection Items = new BListViewItemCollection();
            BListViewItem Pulls = Ligne(3, "1 PULLS", "", 0.0);
            BListViewItem Marins = Ligne(3, "11 MARINS", "", 0.0);
            Items.AddTree(Pulls, null, true);
            Items.AddTree(Marins, Pulls, true);
            foreach (string Code in new[] { "111 RAYES", "112 UNIS", "113 COL ROND" })
                Items.AddTree(Ligne(3, Code, "", 0.0), Marins, true);
            Liste.Items = Items;

            Liste.Search("1:11");
            Assert.True(Attendre(() => Liste.Selected == 1), "11 MARINS");
            Liste.Search("1:11:113");
            Assert.True(Attendre(() => Liste.Selected == 4), "113 COL ROND");
            Assert.Empty(_Erreurs);
        }

        [Fact]
        public void LaDerniereBrancheRetireeEmporteSesLignes()
        {
            ListeTest Liste = Montre(new FenetreListe()).Liste;
            Liste.TreeColumn = Liste.Columns[0];
            BListViewItemCollection Items = new BListViewItemCollection();
            BListViewItem Pulls = Ligne(3, "1 PULLS", "", 0.0);
            BListViewItem Marins = Ligne(3, "11 MARINS", "", 0.0);
            Items.AddTree(Pulls, null, true);
            Items.AddTree(Marins, Pulls, true);
            Items.AddTree(Ligne(3, "111 RAYES", "", 0.0), Marins, true);
            Items.AddTree(Ligne(3, "112 UNIS", "", 0.0), Marins, true);
            Liste.Items = Items;

            Liste.Items.RemoveTree(Marins);
            Assert.Equal(new[] { "1 PULLS" }, Codes(Liste));
            Assert.Empty(_Erreurs);
        }

        [Fact]
        public void LImpressionDeLaListeSOuvreEnApercu()
        {
            FenetreListe f = Montre(new FenetreListe());
            f.Liste.Items = Articles();
            VMenuItem Impression = f.Liste.MBrowse.MenuItems.Cast<VMenuItem>().Single(m => m.Text == "&Impression");
            Impression.PerformClick();
            Assert.True(Attendre(() => WindowsManager.Manager.Search(typeof(VPreviewWindow)).Length == 1, 30000), "no preview window");
            VPreviewWindow Apercu = (VPreviewWindow)WindowsManager.Manager.Search(typeof(VPreviewWindow)).Single();
            Assert.Equal("Articles", Apercu.Text);
            Assert.Empty(_Erreurs);
        }

        [Fact]
        public void ListeAvecBoutonSeChargeEnTacheDeFondSelonLesDroitsEtSExporteEnCSV()
        {
            // The rights as the login leaves them (RepStream fills CurrentRights from the server).
            LienSGBDM.SGBDM.Replicateur.CurrentRights = new Rights(CSTRights.PermitBrowseDataExportation, CSTRights.Admin_ChangeProfils);
            Form f = new Form();
            ListeAvecBouton Liste = new ListeAvecBouton();
            Liste.Dock = DockStyle.Fill;
            Liste.Columns.AddRange(new BColumnHeader[] {
                FenetreListe.Colonne("Code", 80, ColumnCasing.Upper),
                FenetreListe.Colonne("Nom", 150, ColumnCasing.Normal),
                FenetreListe.Colonne("Prix", 90, ColumnCasing.Numeric) });
            VButton Creer = new VButton();
            Creer.Text = "Créer";
            Liste.BCreer = Creer;
            Liste.Rights = CSTRights.Admin_ChangeProfils;
            Thread Remplissage = null;
            Liste.ThreadStart = (ref BListViewItem Selection, BListViewItemCollection Items) =>
            {
                Remplissage = Thread.CurrentThread;
                foreach (BListViewItem Item in Articles())
                    Items.Add(Item);
            };
            f.Controls.Add(Liste);
            f.Controls.Add(Creer);
            f.Show();
            Attendre(() => false, 200);

            Liste.GeneListe();
            Assert.True(Attendre(() => Liste.Items.Count == 4), "list not filled");
            Assert.NotEqual(Thread.CurrentThread, Remplissage);
            Assert.True(Creer.Enabled);
            Assert.Contains(Liste.MBrowse.MenuItems.Cast<VMenuItem>(), m => m.Text.Contains("CSV"));

            string Fichier = Path.Combine(Path.GetTempPath(), Utilisateur + ".csv");
            Liste.ExportToCSV(Fichier);
            string[] Lignes = File.ReadAllLines(Fichier);
            File.Delete(Fichier);
            Assert.Equal("\"Code\",\"Nom\",\"Prix\"", Lignes[0]);
            Assert.Contains(Lignes, l => l.Contains("Abricot") && l.Contains("4"));

            // Without the right the create button is disabled.
            LienSGBDM.SGBDM.Replicateur.CurrentRights = new Rights(CSTRights.PermitBrowseDataExportation);
            Liste.Rights = CSTRights.Admin_ChangeProfils;
            Assert.False(Creer.Enabled);
            Assert.Empty(_Erreurs);
        }

        [Fact]
        public void BrowseMemListeLesObjetsEnMemoireAvecLeurTotal()
        {
            Form f = new Form();
            BrowseProduits Liste = new BrowseProduits();
            Liste.Dock = DockStyle.Fill;
            BColumnHeader Prix = FenetreListe.Colonne("Prix", 90, ColumnCasing.Monetaire);
            Prix.AutoTotal = true;
            Liste.Columns.AddRange(new BColumnHeader[] { FenetreListe.Colonne("Nom", 150, ColumnCasing.Normal), Prix });
            Liste.LigneTotal = true;
            Liste.ControleLigneParLigne += (List<Produit> l, Produit p, ref bool Afficher) => Afficher = p.Prix > 0;
            Liste.AppelLigneParLigne += (l, p, Ligne) => { Ligne.data[0].donnee = p.Nom; Ligne.data[1].donnee = p.Prix; };
            Liste.Liste = new List<Produit> { new Produit("A1", "Abricot", 4.0), new Produit("Z9", "Offert", 0), new Produit("B2", "Banane", 2.5) };
            f.Controls.Add(Liste);
            f.Show();
            Attendre(() => false, 200);

            Liste.GeneListe();
            Assert.True(Attendre(() => Liste.Items.Count == 2), "list not filled");
            Assert.Equal(6.5, Liste.Total(1));
            Assert.Same(Liste.Liste[0], Liste.Items.Cast<BListViewItem>().Select(i => i.data[2].donnee).First(o => ((Produit)o).Code == "A1"));
            Assert.Empty(_Erreurs);
        }

        [Fact]
        public void LaSaisieDansUneCaseEstValideeEtEcriteDansLaLigne()
        {
            FenetreListe f = new FenetreListe();
            ListeTest Liste = f.Liste;
            Liste.SaisieBox = true;
            Liste.Columns[1].ColonneEdit = true;
            List<string> Validees = new List<string>();
            Liste.ValideEdit += (s, e) => { Validees.Add(Convert.ToString(e.ControlSaisie.Donnee)); e.Valide = true; };
            Montre(f);
            Liste.Items = Articles();
            Liste.Selected = 1;
            Liste.Focus();

            Liste.Touche(Keys.Insert);
            EditBoxSaisie Editeur = (EditBoxSaisie)Liste.ControlSaisies[0];
            Assert.True(Attendre(() => Editeur.Visible), "editor not shown");
            Assert.Equal("Abricot", Editeur.Edit.Text);
            Editeur.Edit.Text = "Poire";
            Liste.Touche(Keys.Enter);

            Assert.Equal(new[] { "Poire" }, Validees);
            Assert.Equal("Poire", Liste.Items[1].data[1].donnee);
            Assert.False(Liste.CaseEditActivate);
            Assert.Empty(_Erreurs);
        }

        [Fact]
        public void UneLigneDeposeeSePlaceDevantLaLigneVisee()
        {
            FenetreListe f = Montre(new FenetreListe());
            ListeTest Liste = f.Liste;
            ListDragDropper Deplaceur = new ListDragDropper();
            Deplaceur.ParentListView = Liste;
            int Deposes = 0;
            Deplaceur.DragDropCompletedSuccessfully += (s, e) => Deposes++;
            Liste.Items = Articles();
            BListViewItem Banane = Liste.Items[3];

            Liste.DropBeforeItem = Liste.Items[0];
            ListDragObject Glisse = new ListDragObject(new[] { Banane }, new Bitmap(10, 10));
            Liste.Depose(new DragEventArgs(new DataObject(Glisse), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));

            Assert.Equal(new[] { "B2", "C3", "A1", "C4" }, Codes(Liste));
            Assert.Null(Liste.DropBeforeItem);
            Assert.Equal(1, Deposes);
            Assert.Empty(_Erreurs);
        }

        [Fact]
        public void LaMoletteFaitDefilerLaListe()
        {
            FenetreListe f = Montre(new FenetreListe());
            BListViewItemCollection Items = new BListViewItemCollection();
            for (int i = 0; i < 100; i++)
                Items.Add(Ligne(3, "A" + i, "Article " + i, 1.0));
            f.Liste.Items = Items;
            Attendre(() => false, 200);

            f.Liste.Molette(-120);
            Assert.True(f.Liste.PremierVisible > 0);
            f.Liste.Molette(120);
            Assert.Equal(0, f.Liste.PremierVisible);
            Assert.Empty(_Erreurs);
        }

        [Fact]
        public void MontantsEtPourcentagesSontAffichesALaFrancaise()
        {
            BColumnHeader SelonType = FenetreListe.Colonne("Valeur", 80, ColumnCasing.SelonType);
            BListViewModule Montant = new BListViewModule(new TMonnaie(1234.5));
            BListViewModule Taux = new BListViewModule(new TPourcent(0.125));
            int Decimales = Parametre.CurrentUser.Params.Comportement.TailleDecimal;
            Assert.Equal((1234.5).ToString("C" + Decimales, Fr), Montant.formatText(SelonType));
            Assert.Equal((0.125).ToString("P", Fr), Taux.formatText(SelonType));
            // A number in a text format (a quantity taken Upper) shows.
            Assert.Equal("5", new BListViewModule(5).formatText(FenetreListe.Colonne("Qté", 80, ColumnCasing.Upper)));
            // An amount with its symbol in a Monetaire column of procedure PPrix (the deposits' Montant).
            BColumnHeader Prix = FenetreListe.Colonne("Montant", 80, ColumnCasing.Monetaire);
            Prix.procStyle = RepCommon.ProcedureFormatage.PPrix;
            Assert.Contains("12,5", new BListViewModule(new object[] { 12.5m, "€" }).formatText(Prix));
        }

        /// <summary>
        /// A new list has no window until it has a parent (it made one in its constructor, which
        /// Mono left on its parking window: a list of a tab page not shown first drew nothing).
        /// </summary>
        [Fact]
        public void UneListeNeFaitSaFenetreQuAvecSonParent()
        {
            Assert.False(new BListView().IsHandleCreated);
        }
    }
}

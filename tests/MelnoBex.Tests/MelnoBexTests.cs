using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MelnoBex;
using MelnoBex.Templates;
using Microsoft.Win32;
using Parametre;
using TemplateObjet.ParamsControl;
using Xunit;

// The controls share static state (theme, renderers, Application.ThreadException).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelnoBex.Tests
{
    /// <summary>
    /// The controls are put in a window shown under Xvfb. Errors raised while the window paints
    /// (DrawItem, OnPaint...) reach Application.ThreadException, which every test checks.
    /// </summary>
    public class MelnoBexTests : IDisposable
    {
        private readonly List<Exception> _Erreurs = new List<Exception>();
        private readonly ThreadExceptionEventHandler _Handler;

        public MelnoBexTests()
        {
            _Handler = (s, e) => _Erreurs.Add(e.Exception);
            Application.ThreadException += _Handler;
        }

        public void Dispose()
        {
            Application.ThreadException -= _Handler;
        }

        private static void Pump(Func<bool> Fini = null)
        {
            for (int i = 0; i < 500 && (i < 20 || (Fini != null && !Fini())); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private Form Montre(Form f)
        {
            f.Show();
            Pump();
            Assert.Empty(_Erreurs);
            return f;
        }

        #region Thème
        [Fact]
        public void ControlsTakeTheUserThemeWhenTheWindowShows()
        {
            PreParamsTheme Theme = CurrentUser.Params.Theme;
            Color[] Avant = { Theme.ParamsCouleurText, Theme.ParamsCouleurfond1, Theme.ParamsCouleurSaisie, Theme.ParamsCouleurEcriture };
            Theme.ParamsCouleurText = Color.DarkGreen;
            Theme.ParamsCouleurfond1 = Color.Beige;
            Theme.ParamsCouleurSaisie = Color.Navy;
            Theme.ParamsCouleurEcriture = Color.Maroon;
            try
            {
                using (Form f = new Form())
                {
                    VButton Bouton = new VButton();
                    VTextBox Saisie = new VTextBox();
                    VTextBox Forcee = new VTextBox { ForceColor = true, ForeColor = Color.Red };
                    VComboBox Liste = new VComboBox();
                    VTabControl Onglets = new VTabControl { Dock = DockStyle.Bottom };
                    VTabPage Page = new VTabPage();
                    Onglets.TabPages.Add(Page);
                    Page.Controls.Add(Liste);
                    f.Controls.AddRange(new Control[] { Bouton, Saisie, Forcee, Onglets });
                    Montre(f);

                    Assert.Equal(Color.DarkGreen, Bouton.ForeColor);
                    Assert.Equal(Color.Beige, Bouton.BackColor);
                    Assert.Equal(Color.Navy, Saisie.ForeColor);
                    Assert.Equal(Color.Red, Forcee.ForeColor);
                    Assert.Equal(Color.Maroon, Liste.ForeColor);
                    Assert.Equal(Color.DarkGreen, Page.ForeColor);
                }
            }
            finally
            {
                Theme.ParamsCouleurText = Avant[0];
                Theme.ParamsCouleurfond1 = Avant[1];
                Theme.ParamsCouleurSaisie = Avant[2];
                Theme.ParamsCouleurEcriture = Avant[3];
            }
        }
        #endregion

        #region Boutons prêts à l'emploi
        [Fact]
        public void TemplateButtonsTakeTheirRoleIconAndDialogResult()
        {
            using (Form f = new Form())
            {
                VButtonTemplate Valider = new VButtonTemplate { ButtonTemplate = VButtonTemplateType.OK };
                VButtonTemplate Supprimer = new VButtonTemplate { ButtonTemplate = VButtonTemplateType.Delete };
                f.Controls.AddRange(new Control[] { Valider, Supprimer });
                Montre(f);
                Valider.Refresh();
                Pump();

                Assert.Equal("&Valider", Valider.Text);
                Assert.Equal(AnchorStyles.Bottom | AnchorStyles.Right, Valider.Anchor);
                // The icon is read from the IconPack at the first paint.
                Assert.NotNull(Valider.Image);
                Assert.Equal("Valide les modifications et ferme la fenêtre", Valider.GetToolTip());
                Assert.Equal(new Size(83, 23), Supprimer.Size);
                Assert.Equal(AnchorStyles.Bottom | AnchorStyles.Left, Supprimer.Anchor);

                // A new role resets size and anchor; Restauration has no tooltip.
                Supprimer.ButtonTemplate = VButtonTemplateType.Close;
                Assert.Equal(new Size(75, 23), Supprimer.Size);
                Assert.Equal(AnchorStyles.Bottom | AnchorStyles.Right, Supprimer.Anchor);
                Supprimer.ButtonTemplate = VButtonTemplateType.Restauration;
                Assert.Equal("", Supprimer.GetToolTip());

                Valider.PerformClick();
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
        }
        #endregion

        #region Listes
        private const string CleBrowse = @"Software\ZALVAREN Informatique\Browse\System.Windows.Forms.Form";

        private Form FenetreListe(string Titre, out VListView Liste)
        {
            Form f = new Form { Text = Titre };
            // Not in Details view: there VListView paints through user32 BeginPaint/EndPaint
            // (ipaint), which Mono lacks.
            Liste = new VListView { SauveIcone = true, Dock = DockStyle.Fill };
            Liste.Columns.Add("Code", 60, HorizontalAlignment.Left, HorizontalAlignment.Left);
            Liste.Columns.Add("Libellé", 100, HorizontalAlignment.Left, HorizontalAlignment.Right);
            Liste.Items.Add(new ListViewItem(new[] { "A1", "Pull" }));
            Liste.Items.Add(new ListViewItem(new[] { "B2", "Jupe" }));
            f.Controls.Add(Liste);
            Montre(f);
            Liste.SauvOriginalPosCol();
            return f;
        }

        /// <summary>
        /// Under Mono the order and width go into the registry but come back through
        /// LVM_GETCOLUMN/LVM_SETCOLUMN (user32 SendMessage), which Mono answers with a stub; the
        /// header images are set on the columns themselves.
        /// </summary>
        [Fact]
        public void ListViewColumnLayoutIsKeptInTheRegistryAcrossInstances()
        {
            string Titre = "Articles " + Guid.NewGuid().ToString("N");
            VListView Liste;
            try
            {
                using (FenetreListe(Titre, out Liste))
                {
                    Liste.Columns[1].Width = 140;
                    Liste.Columns[1].StateImageIndex = 2;
                    Liste.SauvPosCol("Liste");
                }
                using (RegistryKey Cle = Registry.CurrentUser.OpenSubKey(CleBrowse + Titre + @"Liste\Position"))
                {
                    Assert.Equal(2, Cle.GetValue("SauvPosCol.Length"));
                    Assert.Equal(60, Cle.GetValue("SauvPosCol.0.Width"));
                    Assert.Equal(140, Cle.GetValue("SauvPosCol.1.Width"));
                    Assert.Equal(2, Cle.GetValue("SauvPosCol.1.StateImageIndex"));
                }

                using (FenetreListe(Titre, out Liste))
                {
                    Liste.LoadPosCol("Liste");
                    Assert.Equal(2, Liste.Columns[1].StateImageIndex);
                }
                // The key holds the window title: another title finds nothing.
                using (FenetreListe(Titre + "bis", out Liste))
                {
                    Liste.LoadPosCol("Liste");
                    Assert.Equal(-1, Liste.Columns[1].StateImageIndex);
                }
                Assert.Empty(_Erreurs);
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(CleBrowse + Titre + "Liste", false);
                Registry.CurrentUser.DeleteSubKeyTree(CleBrowse + Titre + "bisListe", false);
            }
        }

        /// <summary>
        /// A list of an enumeration filled before it has a parent makes no window (Mono left it,
        /// and the tab page holding it, on its parking window: the page drew nothing); a pick
        /// raises DataChanged (Windows raises TextChanged on it, Mono does not).
        /// </summary>
        [Fact]
        public void EnumListFillsWithoutItsWindowAndReportsAPick()
        {
            using (Form f = new Form())
            {
                AvComboBoxEnum Liste = new AvComboBoxEnum { DropDownStyle = ComboBoxStyle.DropDownList, Enumeration = "System.DayOfWeek" };
                Assert.False(Liste.IsHandleCreated);
                f.Controls.Add(Liste);
                Montre(f);
                int Signales = 0;
                Liste.DataChanged += (s, e) => Signales++;
                Liste.SelectedIndex = 2;
                Assert.Equal(1, Signales);
            }
        }

        /// <summary>
        /// In Details view a row drawn with its item's style (the default) shows every column in
        /// the item's colour, not only the first. Painted into an image: shown, the list paints
        /// through user32 BeginPaint/EndPaint (ipaint).
        /// </summary>
        [Fact]
        public void DetailsRowTakesItsItemColourInEveryColumn()
        {
            using (VListView Liste = new VListView { View = View.Details, Size = new Size(200, 100) })
            using (Bitmap Image = new Bitmap(200, 100))
            using (Graphics g = Graphics.FromImage(Image))
            {
                Liste.Columns.Add("Code", 60, HorizontalAlignment.Left, HorizontalAlignment.Left);
                Liste.Columns.Add("Libellé", 100, HorizontalAlignment.Left, HorizontalAlignment.Left);
                Liste.Items.Add(new ListViewItem(new[] { "A1", "Pull" }) { ForeColor = Color.Red });
                Liste.CreateControl();
                Liste.OnPaint(new PaintEventArgs(g, new Rectangle(0, 0, 200, 100)));

                int Rouges = 0;
                for (int x = 60; x < 160; x++)
                    for (int y = 0; y < 100; y++)
                        if (Image.GetPixel(x, y).R > 150 && Image.GetPixel(x, y).G < 100) Rouges++;
                Assert.NotEqual(0, Rouges);
            }
        }
        #endregion

        #region Cadres
        /// <summary>
        /// A group box with no caption shows its parent's background (it cleared itself to its
        /// Transparent colour: black), and a label lower than its line of text draws it (Mono's
        /// draws no line that does not fit whole): the customer record's header.
        /// </summary>
        [Fact]
        public void CaptionlessBoxShowsItsLowLabel()
        {
            using (Form f = new Form { BackColor = Color.White, ClientSize = new Size(200, 60) })
            {
                VGroupBox Boite = new VGroupBox { Text = "", Bounds = new Rectangle(0, 0, 200, 60) };
                Boite.Controls.Add(new VLabel { Text = "Code client", ForeColor = Color.Black, Bounds = new Rectangle(6, 20, 90, 13) });
                f.Controls.Add(Boite);
                Montre(f);
                int Sombres = global::Tests.Ecran.PixelsSombres(Boite);
                Assert.InRange(Sombres, 1, 200 * 60 / 4);
            }
        }

        /// <summary>
        /// Two columns: a row is as tall as its tallest panel, so the next row starts below it.
        /// </summary>
        [Fact]
        public void FlowPanelRowIsAsTallAsItsTallestPanel()
        {
            VFlowPanelResize Flux = new VFlowPanelResize { Width = 200 };
            VPanelFlow Haut = new VPanelFlow { MinWidth = 100, ListPos = 0, Height = 50 };
            VPanelFlow Bas = new VPanelFlow { MinWidth = 100, ListPos = 1, Height = 30 };
            VPanelFlow Suivant = new VPanelFlow { MinWidth = 100, ListPos = 2, Height = 20 };
            Flux.Controls.AddRange(new Control[] { Haut, Bas, Suivant });
            Flux.ReLoad();

            Assert.Equal(new Point(100, 0), Bas.Location);
            Assert.Equal(new Point(0, 50), Suivant.Location);
            Assert.Equal(70, Flux.Height);
        }

        /// <summary>
        /// A resized split container still lays out: Resize comes before SizeChanged, and the
        /// layout it suspends is resumed.
        /// </summary>
        [Fact]
        public void SplitContainerStillLaysOutAfterAResize()
        {
            using (Form f = new Form())
            {
                VSplitContainer Split = new VSplitContainer { Size = new Size(200, 200) };
                f.Controls.Add(Split);
                Montre(f);
                Split.Size = new Size(300, 250);
                int Dispositions = 0;
                Split.Layout += (s, e) => Dispositions++;
                Split.PerformLayout();
                Assert.Equal(1, Dispositions);
            }
        }
        #endregion

        #region Saisies
        /// <summary>
        /// A number typed above the maximum is set to the maximum when the box is left, and the
        /// box reports the input as corrected, not as accepted.
        /// </summary>
        [Fact]
        public void NumberAboveTheMaximumIsReportedCorrected()
        {
            using (Form f = new Form())
            {
                VNumericUpDown Nombre = new VNumericUpDown { Maximum = 10 };
                TextBox Suivant = new TextBox { Top = 40 };
                f.Controls.AddRange(new Control[] { Nombre, Suivant });
                Montre(f);
                TextBox Saisie = Nombre.Controls.OfType<TextBox>().Single();
                Saisie.Focus();
                Saisie.Text = "50";
                Suivant.Focus();
                Pump();
                Assert.Equal(10m, Nombre.Value);
                Assert.False(Nombre.IsValidating());
            }
        }

        private class Bulle : VTooltip
        {
            public void Montre(Control c) { _RealToolTip.Show(GetToolTip(c), c); }
        }

        /// <summary>
        /// The text after an icon keeps its first character: an icon alone on its line keeps the
        /// line break after it, so the tip is two lines tall. An icon ending the text leaves
        /// nothing of its marker in the tip: the same two lines give the same size whichever of
        /// them holds the icon.
        /// </summary>
        [Fact]
        public void TooltipKeepsTheCharacterAfterAnIcon()
        {
            using (Form f = new Form())
            {
                Button Bouton = new Button();
                f.Controls.Add(Bouton);
                Montre(f);
                Bulle Tip = new Bulle();
                PopupEventArgs Popup = null;
                Tip.EvPopup += (s, e) => Popup = e;
                Tip.SetToolTip(Bouton, "?IMG<MiseJourOK> Saisie mise à jour");
                Tip.Montre(Bouton);
                Pump(() => Popup != null);
                int UneLigne = Popup.ToolTipSize.Height;
                Tip.SetToolTip(Bouton, "?IMG<MiseJourOK>\nSaisie mise à jour");
                Tip.Montre(Bouton);
                Pump();
                Assert.True(Popup.ToolTipSize.Height > UneLigne);

                Popup = null;
                Tip.SetToolTip(Bouton, "?IMG<MiseJourOK>\nOK");
                Tip.Montre(Bouton);
                Pump(() => Popup != null);
                Size IconeEnTete = Popup.ToolTipSize;
                Popup = null;
                Tip.SetToolTip(Bouton, "OK\n?IMG<MiseJourOK>");
                Tip.Montre(Bouton);
                Pump(() => Popup != null);
                Assert.Equal(IconeEnTete, Popup.ToolTipSize);
                Assert.Empty(_Erreurs);
            }
        }
        #endregion

        #region Menus
        private static SizeF Mesure(string Texte)
        {
            using (Bitmap b = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(b))
                return g.MeasureString(Texte, CurrentUser.Params.Theme.ParamsFontMenu);
        }

        private static MeasureItemEventArgs Mesure(Action<MeasureItemEventArgs> Mesurer)
        {
            using (Bitmap b = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(b))
            {
                MeasureItemEventArgs e = new MeasureItemEventArgs(g, 0);
                Mesurer(e);
                return e;
            }
        }

        private static void Dessine(Action<DrawItemEventArgs> Dessiner, DrawItemState Etat)
        {
            using (Bitmap b = new Bitmap(200, 30))
            using (Graphics g = Graphics.FromImage(b))
                Dessiner(new DrawItemEventArgs(g, SystemFonts.MenuFont, new Rectangle(0, 0, 200, 24), 0, Etat));
        }

        [Fact]
        public void MainMenuIsOwnerDrawnInTheWindowAndClicksThrough()
        {
            using (Form f = new Form())
            {
                VMainMenu Menu = new VMainMenu();
                VMMenuItem Fichier = new VMMenuItem("&Fichier");
                int Clics = 0;
                VMMenuItem Ouvrir = new VMMenuItem("Ouvrir", (s, e) => Clics++, Shortcut.CtrlO);
                VMMenuItem Separateur = new VMMenuItem("-");
                Menu.MenuItems.Add(Fichier);
                Menu.MenuItems.Add(new VMMenuItem("Aide"));
                Fichier.MenuItems.Add(Ouvrir);
                Fichier.MenuItems.Add(Separateur);
                f.Menu = Menu;
                // The bar is drawn while the window shows: item 0 paints the whole band.
                Montre(f);

                // The typed collections read the menu's own items (Mono keeps a separate list
                // in each Menu.MenuItemCollection).
                Assert.Same(Fichier, Menu.MenuItems[0]);
                Assert.Equal(2, Menu.MenuItems.Count);
                Assert.Equal(new object[] { Ouvrir, Separateur }, Fichier.MenuItems.Cast<object>());
                Assert.Same(Menu, Ouvrir.GetMainMenu());
                Assert.True(Ouvrir.OwnerDraw);
                MeasureItemEventArgs m = Mesure(Ouvrir.PaintOnMeasureItem);
                SizeF Texte = Mesure("Ouvrir  CtrlO");
                Assert.Equal((int)Texte.Width + 15, m.ItemWidth);
                Assert.Equal((int)Texte.Height + 11, m.ItemHeight);
                // On the bar: the text alone, mnemonic removed.
                Assert.Equal((int)Mesure("Fichier").Width, Mesure(Fichier.PaintOnMeasureItem).ItemWidth);
                m = Mesure(Separateur.PaintOnMeasureItem);
                Assert.Equal(new Size(0, 6), new Size(m.ItemWidth, m.ItemHeight));
                Dessine(Ouvrir.PaintOnDrawItem, DrawItemState.Selected);
                Dessine(Separateur.PaintOnDrawItem, DrawItemState.None);

                Ouvrir.PerformClick();
                Assert.Equal(1, Clics);
                Fichier.MenuItems.Remove(Separateur);
                Assert.Equal(1, Fichier.MenuItems.Count);
            }
        }

        private class Element : VMenuItem
        {
            public Element(string Texte) : base(Texte) { }
            public void Mesurer(MeasureItemEventArgs e) { OnMeasureItem(e); }
            public void Dessiner(DrawItemEventArgs e) { OnDrawItem(e); }
        }

        [Fact]
        public void ContextMenuItemsTakeTheirIconAndRightText()
        {
            using (Form f = new Form())
            using (ImageList Icones = new ImageList())
            {
                Icones.Images.Add(new Bitmap(16, 16));
                VContextMenu Contexte = new VContextMenu { IconMenu = Icones };
                Element Copier = new Element("Copier") { IndexIcon = 0, RightText = "Ctrl+C" };
                Element Plus = new Element("Plus");
                Element Entete = new Element("-^Titre|a¨b");
                Contexte.MenuItems.Add(Copier);
                Contexte.MenuItems.Add(Plus);
                Plus.MenuItems.Add(Entete);
                f.ContextMenu = Contexte;
                Montre(f);

                Assert.True(Copier.OwnerDraw && Entete.OwnerDraw);
                Assert.Same(Plus, Contexte.MenuItems[1]);
                Assert.Same(Contexte, Entete.GetContextMenu());
                MeasureItemEventArgs m = Mesure(Copier.Mesurer);
                SizeF Texte = Mesure("Copier  Ctrl+C");
                Assert.Equal((int)Texte.Width + 15, m.ItemWidth);
                Assert.Equal((int)Texte.Height + 8, m.ItemHeight);
                Assert.Null(Copier.Image);
                Dessine(Copier.Dessiner, DrawItemState.Selected);
                Assert.Equal(Icones.ImageSize, Copier.Image.Size);

                // A header: '^' indents by 4, '|' starts a line, '¨' switches bold and normal.
                m = Mesure(Entete.Mesurer);
                using (Bitmap b = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(b))
                {
                    Font Normal = CurrentUser.Params.Theme.ParamsFontMenu;
                    Font Gras = new Font(Normal, FontStyle.Bold);
                    int Ligne1 = utilitaires.Drawsplus.MeasureDisplayStringWidth(g, "Titre", Gras) + 4;
                    int Ligne2 = utilitaires.Drawsplus.MeasureDisplayStringWidth(g, "a", Gras) + 4
                        + utilitaires.Drawsplus.MeasureDisplayStringWidth(g, "b", Normal) + 4;
                    float Hauteur = 2f + g.MeasureString("Titre", Gras).Height + 2f + g.MeasureString("a¨b", Gras).Height + 2f + 4f;
                    Assert.Equal(Math.Max(Ligne1, Ligne2), m.ItemWidth);
                    Assert.Equal((int)Hauteur, m.ItemHeight);
                }
                Dessine(Entete.Dessiner, DrawItemState.None);
                Assert.Empty(_Erreurs);

                Contexte.MenuItems.Clear();
                Assert.Empty(Contexte.MenuItems);
            }
        }
        #endregion

        #region Zones rétractables
        [Fact]
        public void RetractGroupsCollapseAndTheDoubleKeepsOneOpen()
        {
            using (Form f = new Form { ClientSize = new Size(400, 500) })
            {
                VRetractGroup2 Haut = new VRetractGroup2 { Title = "Haut", Size = new Size(400, 200) };
                VRetractGroup2 Bas = new VRetractGroup2 { Title = "Bas", Size = new Size(400, 200) };
                f.Controls.AddRange(new Control[] { Haut, Bas });
                VRetractGroupDouble Double = new VRetractGroupDouble { RetractHaut = Haut, RetractBas = Bas };
                int Changements = 0;
                Double.EvModificationEtat += (s, e) => Changements++;
                Montre(f);

                Haut.Collapse();
                Assert.True(Haut.IsCollapsed);
                Assert.Equal(21, Haut.Height);
                Assert.False(Haut.vPanelContainer.Visible);
                Assert.Equal(new Size(400, 200), Haut.Size);
                Assert.False(Bas.IsCollapsed);
                Assert.Equal(DockStyle.Fill, Bas.Dock);

                // Opening the top one closes the bottom one.
                Haut.IsCollapsed = false;
                Pump();
                Assert.True(Bas.IsCollapsed);
                Assert.True(Haut.vPanelContainer.Visible);
                Assert.Equal(DockStyle.Fill, Haut.Dock);
                Assert.Equal(DockStyle.Bottom, Bas.Dock);
                Assert.Equal(2, Changements);
                Assert.Empty(_Erreurs);
            }
        }
        #endregion

        #region Aperçu avant impression
        /// <summary>
        /// The render runs on a worker thread; its start and end are raised on the window's
        /// thread. Under Mono the render itself ends at once: PreviewPrintController needs an
        /// installed printer (CUPS).
        /// </summary>
        [Fact]
        public void PrintPreviewRendersOnAWorkerAndReportsOnTheWindowThread()
        {
            using (Form f = new Form())
            using (PrintDocument Document = new PrintDocument())
            {
                int Pages = 0;
                Document.PrintPage += (s, e) => e.HasMorePages = ++Pages < 3;
                PrintPreviewControlEx Apercu = new PrintPreviewControlEx { Dock = DockStyle.Fill, Document = Document };
                List<int> Threads = new List<int>();
                int Fins = 0;
                Apercu.PreviewStarted += (s, e) => Threads.Add(Thread.CurrentThread.ManagedThreadId);
                Apercu.PreviewFinished += (c, d) => { Threads.Add(Thread.CurrentThread.ManagedThreadId); Fins++; };
                f.Controls.Add(Apercu);
                Montre(f);
                Pump(() => Fins == 1);

                Apercu.InvalidatePreview();
                Pump(() => Fins == 2);
                Assert.Equal(2, Fins);
                Assert.All(Threads, t => Assert.Equal(Thread.CurrentThread.ManagedThreadId, t));
                Assert.Equal(4, Threads.Count);
            }
        }

        /// <summary>
        /// A render whose page handler fails gives the document its own controller back, so a
        /// later print goes to the printer again.
        /// </summary>
        [Fact]
        public void FailedPreviewGivesTheDocumentItsControllerBack()
        {
            using (Form f = new Form())
            using (PrintDocument Document = new PrintDocument())
            {
                PrintController Controleur = new StandardPrintController();
                Document.PrintController = Controleur;
                Document.PrintPage += (s, e) => { throw new InvalidOperationException("Page"); };
                PrintPreviewControlEx Apercu = new PrintPreviewControlEx { Dock = DockStyle.Fill, Document = Document };
                int Fins = 0;
                Apercu.PreviewFinished += (c, d) => Fins++;
                f.Controls.Add(Apercu);
                Montre(f);
                Pump(() => Fins == 1);

                Assert.Equal(1, Fins);
                Assert.Same(Controleur, Document.PrintController);
            }
        }
        #endregion
    }
}

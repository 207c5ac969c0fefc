/*
 * Runs xUnit tests of the windowing layer one at a time on the UI thread. A test plug-in declares
 * menu entries, a separator and a tab add-on aimed at Fiche's "onglets" container. Each test's
 * constructor registers that plug-in with a fresh PluginManager after a main window is shown.
 * Tests drive windows through menu clicks, WindowsManager calls and reflection on protected
 * handlers. Pump runs the message loop for a set time so deferred closes, focus moves and layouts
 * happen before asserting. Dispose kills the windows the manager still holds and closes the main
 * one, so one test's windows do not reach the next.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JaldaNex;
using MelnoBex;
using ObnoTor;
using ObnoTor.FormFlottante;
using ObnoTor.HotSpot;
using PlugIns;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObnoTor.Tests
{
    // Test windows and plug-in: a form with a tab container named "onglets", a tab that plug-ins
    // add to it, and a plug-in with menu entries and that tab.
    public class Fiche : VForm
    {
        /// <summary>
        /// The add-on entry in PlugTest names its target container "onglets", so this Name is what
        /// lets the Onglet tab be inserted here.
        /// </summary>
        public ConteneurTabForm Onglets = new ConteneurTabForm();
        public VTextBox Saisie = new VTextBox();
        /// <summary>
        /// Set in the Load handler from ParamPlug, so it shows which parameter the window held at
        /// the moment Load fired.
        /// </summary>
        public object ParamAuChargement;
        /// <summary>
        /// Counts UpdateIU calls; the theme test compares it before and after AppliquerTheme to see
        /// which windows get refreshed.
        /// </summary>
        public int NbUpdateIU;
        public Fiche()
        {
            Onglets.Name = "onglets";
            Controls.Add(Onglets);
            Controls.Add(Saisie);
            Load += delegate { ParamAuChargement = ParamPlug; };
        }
        /// <summary>
        /// Counts the call, then keeps the base refresh, so counting changes nothing else.
        /// </summary>
        public override void UpdateIU() { NbUpdateIU++; base.UpdateIU(); }
    }

    public class Onglet : TabForm
    {
        /// <summary>
        /// Holds the form given to OnPluginInserted; the first test checks that it is the Fiche
        /// that received the tab.
        /// </summary>
        public Form InsereDans;
        /// <summary>
        /// This title becomes the tab page's text, read back as "Onglet" by the first test.
        /// </summary>
        public Onglet() { Titre = "Onglet"; }
        public override void OnPluginInserted(Form Form) { InsereDans = Form; }
    }

    public class PlugTest : Plugin
    {
        protected override string GetName() { return "test"; }
        /// <summary>
        /// Two entries need CSTRights.Admin_ChangeProfils. "&amp;Outils|&amp;Réglages" is the only
        /// entry under Outils, so hiding it for lack of that right empties the whole Outils menu.
        /// "Seul" has no '|' and ends up under "&amp;Autres programmes". "&amp;Fichier|" puts a
        /// separator between Fiche and Admin.
        /// </summary>
        protected override PluginEntry[] GetEntries()
        {
            // The tab add-on is keyed by Fiche's full type name and the container name, so a Fiche
            // opened from the menu gets one Onglet.
            return new PluginEntry[] {
                new VFormPluginEntry("", "&Fichier|&Fiche", typeof(Fiche), true),
                new PluginMenuSeparator("&Fichier|"),
                new PluginMenuEntry("", "&Fichier|&Admin", typeof(Fiche), true, CSTRights.Admin_ChangeProfils),
                new PluginMenuEntry("", "&Outils|&Réglages", typeof(Fiche), true, CSTRights.Admin_ChangeProfils),
                new PluginMenuEntry("", "Seul", typeof(Fiche), true),
                new PluginWindowsAddonTab(typeof(Fiche).ToString(), "onglets", "Onglet", typeof(Onglet)) };
        }
    }

    public class ObnoTorTests : IDisposable
    {
        readonly Form Main = new Form();
        /// <summary>
        /// Each test gets its own manager, since xUnit builds a new instance per test, so
        /// registrations do not pile up.
        /// </summary>
        readonly PluginManager Manager = new PluginManager();

        public ObnoTorTests()
        {
            // The fr-FR culture fixes the day/month order the date tests rely on, e.g.
            // "25/12/2024" read as 25 December.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            // The plug-in scan runs once the main window and its menu exist (renaming entries walks it).
            Main.Menu = new VMainMenu();
            Main.Show();
            WindowsManager.Manager.SetMainWindow(Main);
            Manager.AddPlugin(new PlugTest(), true);
            // Attributes the entries with no licence and no rights object, the state before any
            // login.
            Manager.Attrib(null, null);
        }

        public void Dispose()
        {
            // The windows are copied to an array before any is killed, so changes Kill makes to
            // the manager do not touch the loop. The cast throws if a window there is not a VForm.
            foreach (Form f in WindowsManager.Manager.ToArray())
                ((VForm)f).Kill();
            Main.Close();
            // Lets queued close messages run before the next test builds its windows.
            Pump(50);
        }

        static void Pump(int Ms)
        {
            DateTime fin = DateTime.Now.AddMilliseconds(Ms);
            // do-while runs DoEvents at least once even for 0 ms; Pump(50) gives roughly five
            // passes 10 ms apart.
            do { Application.DoEvents(); Thread.Sleep(10); } while (DateTime.Now < fin);
        }

        PluginMenuEntry Entry(string Name)
        {
            // The name must match exactly, '&' marks included; First throws when no entry has it.
            return (PluginMenuEntry)Manager.GetSortPlugEntries().First(e => e.Name == Name);
        }

        Fiche Lance()
        {
            // Built and clicked as the main menu would do; Single then fails if the click opened
            // no Fiche or several.
            VMMenuItem item = Entry("&Fichier|&Fiche").CreateMenuItem();
            item.PerformClick();
            return (Fiche)WindowsManager.Manager.Search(typeof(Fiche)).Single();
        }

        [Fact]
        public void MenuEntryOpensTheWindowOnceWithItsPluginTab()
        {
            Fiche f = Lance();
            // Single also proves the add-on was loaded exactly once.
            Onglet tab = (Onglet)f.LoadedAddons.Single();
            Assert.Same(f, tab.InsereDans);
            Assert.Equal("Onglet", f.Onglets.TabPages.Cast<TabPage>().Single().Text);
            // The Onglet control sits directly on the first TabPage.
            Assert.Same(f.Onglets.TabPages[0], tab.Parent);
            // Windows opened from the menu are owned by the main window set in the constructor.
            Assert.Same(Main, f.Owner);

            // A second click brings the open window forward instead of opening another.
            Entry("&Fichier|&Fiche").CreateMenuItem().PerformClick();
            // Still one Fiche, and the same one.
            Assert.Same(f, WindowsManager.Manager.Search(typeof(Fiche)).Single());
        }

        [Fact]
        public void RunPlugGivesTheParameterBeforeLoadAndThemeChangesReachOpenWindows()
        {
            Fiche f = new Fiche();
            // The window is built by hand and run with a parameter. Load captured ParamPlug, so
            // equality shows the parameter was set before Load fired.
            f.RunPlug(Entry("&Fichier|&Fiche"), "critmod");
            Assert.Equal("critmod", f.ParamAuChargement);
            // The entry's plug-in leads back to this test's manager.
            Assert.Same(f.PluginEntry.ParentPlugin.Manager, Manager);

            // AppliquerTheme refreshes each open window once. After Kill and pumping, the killed
            // window is no longer reached, so its count stays at avant + 1.
            int avant = f.NbUpdateIU;
            Parametre.Params.AppliquerTheme();
            Assert.Equal(avant + 1, f.NbUpdateIU);
            f.Kill();
            Pump(50);
            Parametre.Params.AppliquerTheme();
            Assert.Equal(avant + 1, f.NbUpdateIU);
        }

        [Fact]
        public void WindowsManagerKeepsOpenWindowsAndClosesWhatASuspendLeftHidden()
        {
            // With false, a repeat Open returns the same window; with true it yields a distinct
            // one.
            Form a = WindowsManager.Manager.Open(null, typeof(Fiche), false);
            Assert.Same(a, WindowsManager.Manager.Open(null, typeof(Fiche), false));
            Form b = WindowsManager.Manager.Open(null, typeof(Fiche), true);
            Assert.NotSame(a, b);
            // Search also accepts the assembly-qualified name and finds both instances.
            Assert.Equal(2, WindowsManager.Manager.Search(typeof(Fiche).AssemblyQualifiedName).Length);

            // Suspend with a key hides the windows, and Resume with the same key shows them again.
            WindowsManager.Manager.SuspendAllWindows("k1");
            Assert.False(a.Visible);
            WindowsManager.Manager.ResumeAllWindows("k1");
            Assert.True(a.Visible && b.Visible);

            // Resumed with another key: the hidden windows are closed and forgotten.
            WindowsManager.Manager.SuspendAllWindows("k1");
            WindowsManager.Manager.ResumeAllWindows("k2");
            // Pumping lets the deferred closes run before disposal is checked.
            Pump(50);
            Assert.True(a.IsDisposed && b.IsDisposed);
            Assert.Empty(WindowsManager.Manager.Search(typeof(Fiche)));
        }

        [Fact]
        public void WindowsManagerFindsAWindowOpenedByNameAndForgetsOneWhoseOpeningIsCancelled()
        {
            // Opening by type name; a second call by the same name returns the same window.
            Form a = WindowsManager.Manager.Open(null, "ObnoTor.VForm", false);
            Assert.Same(a, WindowsManager.Manager.Open(null, "ObnoTor.VForm", false));

            // Sets Cancel only for Fiche windows, and the manager then keeps no record of the
            // cancelled one. The handler is removed in finally so later opens are not refused.
            WindowsManagerStdEventHandler refuse = delegate(Form w, out bool Cancel) { Cancel = w is Fiche; };
            WindowsManager.Manager.WindowOpened += refuse;
            try { WindowsManager.Manager.Open(null, typeof(Fiche), false); }
            finally { WindowsManager.Manager.WindowOpened -= refuse; }
            Assert.Empty(WindowsManager.Manager.Search(typeof(Fiche)));
        }

        [Fact]
        public void AlterMenuUIBuildsTheTreeAndTheRightsCheckHidesWhatFails()
        {
            VMainMenu menu = new VMainMenu();
            // Builds the menu tree from the manager's sorted entries.
            PluginMenuEntry.AlterMenuUI(Manager, menu.MenuItems);
            // Read through Menu.MenuItems: under Mono a VMMenuItemCollection only adds to it.
            Menu.MenuItemCollection items = ((Menu)menu).MenuItems;
            // Top menus follow entry order, with "&Autres programmes" last, holding the entry that
            // has no path.
            Assert.Equal(new[] { "&Fichier", "&Outils", "&Autres programmes" }, items.Cast<MenuItem>().Select(m => m.Text));
            MenuItem fichier = items[0];
            Assert.Equal(new[] { "&Fiche", "-", "&Admin" }, fichier.MenuItems.Cast<MenuItem>().Select(m => m.Text));
            Assert.Equal("Seul", items[2].MenuItems[0].Text);

            // Without the right: Admin is hidden, then the separator left last, then the whole
            // Outils menu that has nothing visible left.
            int n = PluginMenuEntry.SecurityRecurCheckMenuItem(items, new JaldaNex.JaldaNex(), new Rights(false));
            Assert.Equal(2, n);
            // Fiche stays visible; Admin is hidden, and so is the separator it leaves last.
            Assert.Equal(new[] { true, false, false }, fichier.MenuItems.Cast<MenuItem>().Select(m => m.Visible));
            Assert.False(items[1].Visible);

            // Granting the right and checking again shows everything, so a check restores items as
            // well as hides them.
            PluginMenuEntry.SecurityRecurCheckMenuItem(items, new JaldaNex.JaldaNex(), new Rights(CSTRights.Admin_ChangeProfils));
            Assert.True(fichier.MenuItems.Cast<MenuItem>().All(m => m.Visible) && items[1].Visible);
            // No licence and no rights (before login): only entries needing no right stay.
            PluginMenuEntry.SecurityRecurCheckMenuItem(items, null, null);
            Assert.False(items[1].Visible);
        }

        [Fact]
        public void DateAndTimeInputsParseAndKeepTheirBoundsInOrder()
        {
            AvDate debut = new AvDate();
            AvDate fin = new AvDate();
            // debut becomes fin's lower bound. The asserts show each date moves the other to keep
            // debut no later than fin: setting fin to 25/12/2024 brings debut there, and moving
            // debut to 3 Jan 2025 drags fin along.
            fin.DateMin = debut;
            Assert.True(fin.SetDate("25/12/2024"));
            Assert.Equal(new DateTime(2024, 12, 25), fin.Date);
            Assert.Equal(new DateTime(2024, 12, 25), debut.Date);
            debut.Date = new DateTime(2025, 1, 3);
            Assert.Equal(debut.Date, fin.Date);
            // An unparsable entry returns false and leaves the date as it was.
            Assert.False(fin.SetDate("zz"));
            Assert.Equal(new DateTime(2025, 1, 3), fin.Date);
            // An empty entry is accepted and clears to DateTime.MinValue, shown as empty text.
            Assert.True(fin.SetDate(""));
            Assert.Equal(DateTime.MinValue, fin.Date);
            Assert.Equal("", fin.TextFromDate);

            AvTime t = new AvTime();
            // Unpadded "9:5" parses to 09:05.
            Assert.True(t.SetTime("9:5"));
            Assert.Equal(new TimeSpan(9, 5, 0), t.Time.TimeOfDay);
        }

        [Fact]
        public void LeavingTheDateBoxKeepsAFormattedDateAndAClearedOne()
        {
            VForm f = new VForm();
            AvDate d = new AvDate();
            f.Controls.Add(d);
            WindowsManager.Manager.Open(null, f);
            d.FormatDate = "MMMM yyyy";
            d.Date = new DateTime(2024, 3, 1);
            // The Leave handler is private, so it is called by reflection. With a month-year
            // format, leaving must keep 1 March 2024.
            MethodInfo quitte = typeof(AvDate).GetMethod("AvDate_Leave", BindingFlags.NonPublic | BindingFlags.Instance);
            quitte.Invoke(d, new object[] { d, EventArgs.Empty });
            Assert.Equal(new DateTime(2024, 3, 1), d.Date);

            // With MoisAnnee set, a cleared box stays cleared after leaving it.
            d.MoisAnnee = true;
            Assert.True(d.SetDate(""));
            quitte.Invoke(d, new object[] { d, EventArgs.Empty });
            Assert.Equal(DateTime.MinValue, d.Date);
        }

        [Fact]
        public void LeavingTheTimeOrDateBoxWithAnUnparsableEntryIsRefused()
        {
            VForm f = new VForm();
            AvTime t = new AvTime();
            // Distinct Top values keep the three controls from overlapping.
            AvDate d = new AvDate { Top = 80 };
            TextBox autre = new TextBox { Top = 40 };
            f.Controls.Add(t);
            f.Controls.Add(autre);
            f.Controls.Add(d);
            WindowsManager.Manager.Open(null, f);
            DateTime heure = DateTime.Today.AddHours(9).AddMinutes(5);
            t.Time = heure;
            VTextBox saisie = t.Controls.OfType<VTextBox>().Single();
            f.ActiveControl = saisie;
            // Pumping lets the focus change be handled before the text is edited.
            Pump(50);
            saisie.Text = "zz";
            f.ActiveControl = autre;
            Pump(50);
            // Leaving with "zz" is refused: the earlier time is kept and focus stays on the inner
            // box.
            Assert.Equal(heure, t.Time);
            Assert.Same(saisie, f.ActiveControl);

            d.Date = new DateTime(2024, 3, 1);
            saisie = d.Controls.OfType<VTextBox>().Single();
            f.ActiveControl = saisie;
            Pump(50);
            saisie.Text = "zz";
            f.ActiveControl = autre;
            Pump(50);
            Assert.Equal(new DateTime(2024, 3, 1), d.Date);
            Assert.Same(saisie, f.ActiveControl);
        }

        [Fact]
        public void CalendarButtonOpensTheCalendarUnderTheBoxAndThePickedDayIsTaken()
        {
            VForm f = new VForm();
            AvDate d = new AvDate();
            f.Controls.Add(d);
            WindowsManager.Manager.Open(null, f);
            d.Controls.OfType<VButton>().Single().PerformClick();
            Form cal = Application.OpenForms.Cast<Form>().Single(o => o.GetType().Name == "SelectDate");
            Assert.Same(f, cal.Owner);
            // The calendar is owned by the window and placed at the screen point below the inner
            // text box's bottom edge.
            Assert.Equal(d.PointToScreen(new Point(0, d.Controls.OfType<VTextBox>().Single().Bottom)), cal.Location);

            MonthCalendar mc = cal.Controls.OfType<MonthCalendar>().Single();
            // Calling the protected OnDateSelected acts as picking 29 Feb 2024, a leap day; the
            // calendar is disposed once the date is taken.
            typeof(MonthCalendar).GetMethod("OnDateSelected", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(mc, new object[] { new DateRangeEventArgs(new DateTime(2024, 2, 29), new DateTime(2024, 2, 29)) });
            Assert.Equal(new DateTime(2024, 2, 29), d.Date);
            Assert.True(cal.IsDisposed);
        }

        [Fact]
        public void ErrorBubblePointsAtTheFieldAndGoesAtTheFirstEdit()
        {
            Fiche f = Lance();
            // The bubble shows as soon as it is built; the first change to the field's text closes
            // and disposes it.
            VCtrlHotSpot bulle = new VCtrlHotSpot(f.Saisie, 150994945);
            Assert.True(bulle.Visible);
            f.Saisie.Text = "corrigé";
            Assert.True(bulle.Closed);
            Assert.True(bulle.IsDisposed);
        }

        [Fact]
        public void AlertWindowsLineUpAtTheBottomRightAndCloseThemselves()
        {
            // The second alert sits 8 pixels right of the first, with its bottom 8 pixels short of
            // the working area's height. After 2.5 s of pumping, b has closed itself and a has
            // not, so a is closed here.
            GeneralAlertWindow a = new GeneralAlertWindow("", "un", 0);
            GeneralAlertWindow b = new GeneralAlertWindow("", "deux", 1);
            Rectangle zone = Screen.PrimaryScreen.WorkingArea;
            Assert.True(a.Visible && b.Visible);
            Assert.Equal(a.Right + 8, b.Left);
            Assert.True(b.Right < zone.Right);
            Assert.Equal(zone.Height - 8, b.Bottom);
            Pump(2500);
            Assert.True(b.IsDisposed);
            Assert.False(a.IsDisposed);
            a.Close();
        }

        [Fact]
        public void TabFloatsInItsOwnWindowAndDocksBackWhenThatCloses()
        {
            Fiche f = Lance();
            Onglet tab = (Onglet)f.LoadedAddons.Single();
            // Flottante moves the tab into a VFormFlottante owned by the Fiche and removes its
            // page; closing that window puts it back on a single page.
            tab.Flottante();
            VFormFlottante fenetre = (VFormFlottante)tab.Parent;
            Assert.True(tab.ModeFenetre);
            Assert.Empty(f.Onglets.TabPages);
            Assert.Same(f, fenetre.Owner);

            fenetre.Close();
            Assert.False(tab.ModeFenetre);
            Assert.Same(f.Onglets.TabPages.Cast<TabPage>().Single(), tab.Parent);
        }

        [Fact]
        public void AfterAFloatOrADockTheSelectedTabShowsItsPage()
        {
            Fiche f = new Fiche();
            Onglet a = new Onglet(), b = new Onglet();
            f.Onglets.TabForms.Add(a);
            f.Onglets.TabForms.Add(b);
            WindowsManager.Manager.Open(null, f);
            // Floating the first of two tabs must still leave the selected page visible.
            a.Flottante();
            Assert.True(f.Onglets.SelectedTab.Visible);
            // Docked back at its place, the selected index's place.
            ((Form)a.Parent).Close();
            Assert.True(f.Onglets.SelectedTab.Visible);
            // After redocking, exactly one page is visible.
            Assert.Single(f.Onglets.TabPages.Cast<TabPage>().Where(p => p.Visible));
        }

        [Fact]
        public void ADockedBackTabKeepsItsAnchoredLayout()
        {
            Fiche f = Lance();
            Onglet tab = (Onglet)f.LoadedAddons.Single();
            // A list above a 30-pixel strip of buttons; the tab floats into a window lower than that strip.
            Panel liste = new Panel();
            // The list is 30 pixels shorter than the tab and anchored on all sides. The tab
            // shrinks in the floating window and grows back, and the anchors must bring the list
            // back to Height - 30.
            liste.SetBounds(0, 0, tab.Width, tab.Height - 30);
            liste.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tab.Controls.Add(liste);
            tab.Flottante();
            ((Form)tab.Parent).Close();
            Assert.Equal(tab.Height - 30, liste.Height);
        }

        [Fact]
        public void ADoubleClickOffTheSelectedTabDoesNotFloatIt()
        {
            Fiche f = Lance();
            Onglet tab = (Onglet)f.LoadedAddons.Single();
            // Right of the tab, at the strip's right end, where Mono draws its scroll arrows.
            DoubleClic(f.Onglets, new Point(f.Onglets.Width - 10, 8));
            Assert.False(tab.ModeFenetre);
            // A double click 4 pixels inside the first tab's rectangle floats it.
            DoubleClic(f.Onglets, f.Onglets.GetTabRect(0).Location + new Size(4, 4));
            Assert.True(tab.ModeFenetre);
        }

        static void DoubleClic(Control c, Point p)
        {
            // The cursor is placed over the point as well as passed in the event args, so both
            // ways of locating the click give the same spot.
            Cursor.Position = c.PointToScreen(p);
            Pump(50);
            // The protected handlers run by reflection: mouse down first, then double click.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void TreatmentsLockTheInputsUntilTheLastEnds()
        {
            Fiche f = Lance();
            VTextBox fermee = new VTextBox();
            fermee.Enabled = false;
            f.Controls.Add(fermee);
            object t1 = new object(), t2 = new object();
            // Inputs are locked per key object and unlocked only when every key is released.
            // Releasing t1 twice still leaves t2 holding the lock.
            f.IncInterface(t1);
            f.IncInterface(t2);
            Assert.False(f.Saisie.Enabled);
            f.DecInterface(t1);
            f.DecInterface(t1);
            Assert.False(f.Saisie.Enabled);
            f.DecInterface(t2);
            Assert.True(f.Saisie.Enabled);
            // A field already disabled before the treatment stays disabled, while the tab
            // container is enabled again.
            Assert.False(fermee.Enabled);
            Assert.True(f.Onglets.Enabled);

            // A field the window disables during a treatment stays disabled when it ends.
            f.IncInterface(t1);
            f.Saisie.Enabled = true;
            f.Saisie.Enabled = false;
            f.DecInterface(t1);
            Assert.False(f.Saisie.Enabled);
        }
    }
}

/*
 * Shows how one model's stock moved month by month, as a table and a bar chart. Changes to the
 * store selector, the "all models" checkbox, the year count or the start month call UpdateData,
 * and so does a Browse of an FSMere becoming visible. UpdateData builds a TmpWorkData from these
 * inputs and stops if it matches the cached run. Otherwise it maps each month of the window to an
 * array column and starts four SQL queries in the background. Each result set passes through
 * CalculEcoulement into AddQte, which fills DataByMonth and rebuilds past stock backwards from
 * today's stock. When the batch ends, AffichageEcoulement fills the table and calls DrawGraphic,
 * and the store list follows a static FSMere event that is unsubscribed when the host form closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using MelnoBex;
using MelnoBex.Templates;
using ObnoTor;
using Listes;
using VReport;
using DesignProgress;
using LienSGBDM;
using RepGestionSQL;
using TemplateObjet;
using Browse;
using RenraLix;
using GraphStat;
using LoadResources;
using Parametre;

namespace FicheStock
{
    /// <summary>
    /// Formulaire d'analyse de l'écoulement du stock d'un modèle, mois par mois.
    /// </summary>
    internal class Ecoulement : ObnoTor.FormFlottante.TabForm
    {
        #region Initialisations et constructeurs

        /// <summary>
        /// Constructeur par défaut du formulaire.
        /// </summary>
        public Ecoulement()
        {
            // The designer controls are created here, and every line below uses them, so this call
            // must come first.
            InitializeComponent();
            // The model-info control is built in code, not by the designer. It lives in vPanel1,
            // which becomes visible only in floating mode (Transfert_EventFlotant).
            infoModele1 = new IModele();
            vPanel1.Visible = false;
            vPanel1.Controls.Add(infoModele1);
            // The panel is sized to the model-info control plus 4 pixels.
            vPanel1.Height = infoModele1.Height + 4;
            infoModele1.Dock = DockStyle.Top;

            // Today is reused as a running date and moves back one month per item, so the list
            // covers the current month and the 11 before it.
            DateTime Today = DateTime.Now;
            // Item i is the month i months before today. UpdateData reads SelectedIndex as that
            // same offset.
            for (int i = 0; i < 12; i++)
            {
                // "MMM" gives the abbreviated month name of the current culture.
                string Valeur = Today.ToString("MMM");
                // Capitalises only the first letter of the abbreviated month name.
                string NomDuMois = Valeur[0].ToString().ToUpper() + Valeur.Substring(1, Valeur.Length - 1);
                vComboBoxMoisAnnee.Items.Add(NomDuMois + " - " + Today.Year.ToString());
                Today = Today.AddMonths(-1);
            }
            // The index is set before the DataChanged handler is attached on the next line, so
            // this first selection does not call UpdateData.
            vComboBoxMoisAnnee.SelectedIndex = 0;

            vComboBoxMoisAnnee.DataChanged += new EventHandler(vComboBoxMoisAnnee_DataChanged);

            if (!Params.DesignMode)
            {
                // Subscribes to a static event, which is removed again in Form_FormClosed. The
                // direct call applies the current store list straight away.
                FicheStock.FSMere.EvModificationDesMagasins += new EventHandler<FSMere.EventArgsListMagasin>(FSMere_EvModificationDesMagasins);
                FSMere_EvModificationDesMagasins(this, new FSMere.EventArgsListMagasin(FSMere.ListMagasin));
            }

            bListView1.NomDeSauveGarde = "browse2" + GetType().ToString();
        }

        /// <summary>
        /// e.ListMagasin holds the store numbers that must stay active on this screen's store
        /// selector.
        /// </summary>
        private void FSMere_EvModificationDesMagasins(object sender, FSMere.EventArgsListMagasin e)
        {
            // Every store is activated first, then each store not in the list is deactivated.
            avMagasin1.SetAllMagasinActive();
            foreach (InfosReaders.InfosMagasin InfoMag in avMagasin1.MagasinsDispo)
            {
                // A store is active only when its NoMagasin is in the list. Stores missing from
                // MagasinsDispo are not touched.
                avMagasin1.SetActivity(InfoMag, e.ListMagasin.Contains(InfoMag.NoMagasin));
            }
        }

        #endregion

        #region Calcul et affichage des données

        /// <summary>
        /// Runs when the background query batch finishes. It fills the table only when no error was
        /// raised. Rows come in one block per TypeDeDonnee value, in enum order, and each block has
        /// OnYear rows.
        /// </summary>
        private void AffichageEcoulement(Traitment Source, Exception ex, ref bool ExHandled)
        {
            // This is the same object UpdateData placed in ContextData before BeginExecute, so it
            // already holds everything CalculEcoulement accumulated.
            TmpWorkData Datas = ((ProgressTraitment)Source).ContextData as TmpWorkData;
            // The table is cleared even when an error came back. On error it stays empty and no
            // chart is drawn.
            bListView1.Items.Clear();

            if (ex == null)
            {
                // TmpDate walks backwards from StartingDate, one month per column.
                DateTime TmpDate = Datas.StartingDate;

                // Mise à jour des entêtes
                for (int iCol = bListView1.Columns.Count - 1; iCol > 0; iCol--)
                {
                    // The loop runs from the last column down to column 1. With the designer's 13
                    // columns, the rightmost column is StartingDate's month and column 1 is 11
                    // months earlier. Column 0 holds the row labels and is left alone.
                    bListView1.Columns[iCol].Width = 60;
                    bListView1.Columns[iCol].FormatChamp = ColumnCasing.Entier;
                    bListView1.Columns[iCol].ColAlign = ContentAlignment.MiddleRight;

                    // Capitalised the same way as the combo items in the constructor.
                    string MonthName = TmpDate.ToString("MMM");
                    bListView1.Columns[iCol].Text = MonthName[0].ToString().ToUpper() + MonthName.Substring(1, MonthName.Length - 1);
                    // Month and year are stored on the column so the fill loop below can rebuild
                    // each cell's "year-month" key without working out dates again.
                    bListView1.Columns[iCol].ContextData = new object[] { TmpDate.Month, TmpDate.Year };
                    TmpDate = TmpDate.AddMonths(-1);
                }

                // Remplissage
                int RegionIndex = 0;
                // Enum.GetNames returns names ordered by value, so RegionIndex equals the
                // DataByMonth row for this block.
                foreach (string RegionName in Enum.GetNames(typeof(TypeDeDonnee)))
                {
                    // One row per year of the window. For example, OnYear = 2 gives 2 rows per
                    // block and 8 rows in all.
                    BListViewItem[] ArReg = new BListViewItem[Datas.OnYear];
                    for (int iLig = 0; iLig < ArReg.Length; iLig++)
                    {
                        // Each item gets one cell per column, including the label column 0.
                        ArReg[iLig] = new BListViewItem(bListView1.Columns.Count);
                        // The first row of each block carries the block title and is bold. It
                        // still receives data for the most recent 12 months in the loop below.
                        if (iLig == 0)
                        {
                            // The translation key is built from the enum name, for example
                            // "Ecoulement.Ventes".
                            string TransName = "Ecoulement." + RegionName;
                            ArReg[iLig].data[0].donnee = LoadPack.Translate(TransName);
                            for (int iCol = 0; iCol < ArReg[iLig].data.Length; iCol++)
                            {
                                ArReg[iLig].data[iCol].Apparence = 1; // En gras
                            }
                        }
                        else
                        {
                            for (int iCol = 0; iCol < ArReg[iLig].data.Length; iCol++)
                            {
                                ArReg[iLig].data[iCol].Apparence = 0; // Normal
                            }
                            // A window ending in December stays inside one calendar year. Any
                            // other ending month spans two years. For example, a window ending in
                            // March 2024 is labelled "2023-2024".
                            if (Datas.StartingDate.Month == 12)
                            {
                                // For example, with a window ending December 2024, row 1 is
                                // labelled with the year 2023 only.
                                ArReg[iLig].data[0].donnee = LoadPack.Translate("Année") + " " + (Datas.StartingDate.Year - iLig).ToString();
                            }
                            else
                            {
                                ArReg[iLig].data[0].donnee = LoadPack.Translate("Année") + " " +
                                    (Datas.StartingDate.Year - iLig - 1).ToString() + "-" + (Datas.StartingDate.Year - iLig).ToString();
                            }
                        }
                    }

                    // With 13 columns, the oldest cell is 11 + 12 × (OnYear − 1) months before
                    // StartingDate, which is the first month of the window. Every key built below
                    // therefore exists in Indexes.
                    for (int iCol = 1; iCol < bListView1.Columns.Count; iCol++)
                    {
                        for (int iLig = 0; iLig < ArReg.Length; iLig++)
                        {
                            // ContextData was filled with { month, year } by the header loop
                            // above.
                            object[] ListDate = bListView1.Columns[iCol].ContextData as object[];
                            // Row iLig shows the same calendar month iLig years earlier. The key
                            // has no zero padding, for example "2023-3", which must match the keys
                            // built in UpdateData.
                            string Index = ((int)ListDate[1] - iLig).ToString() + "-" + ListDate[0].ToString();
                            // Indexes stores boxed ints, hence the cast back to int.
                            ArReg[iLig].data[iCol].donnee = Datas.DataByMonth[RegionIndex, (int)Datas.Indexes[Index]];
                        }
                    }

                    // A block is added only after all of its cells are filled.
                    bListView1.Items.AddRange(ArReg);
                    RegionIndex++;
                }

                // The chart uses the same work data. It is drawn only on the success path.
                DrawGraphic(Datas);
            }
        }

        /// <summary>
        /// Called once per result set. The query UID decides the series and how current stock is
        /// shifted. Sales are added to earlier months and deliveries are subtracted from them,
        /// because stock is rebuilt backwards from today's figure. Orders are only recorded.
        /// </summary>
        private void CalculEcoulement(SQLReader Source, SQLReaderResult Result)
        {
            // The reader belongs to the current result set. Result.Query.UID identifies which of
            // the four queries produced it.
            IDataReader Reader = Result.DataReader;
            // UIDs outside 1 to 4 are ignored.
            switch (Result.Query.UID)
            {
                case 1:
                    while (Reader.Read())
                    {
                        (Source as ProgressTraitment).CancelCheck();
                        // Current stock is keyed to today's year and month. If that month is
                        // outside the window, AddQte applies the quantity to every month.
                        AddQte(Source.ContextData as TmpWorkData, TypeDeDonnee.Stock,
                            DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString(),
                            Reader.GetInt32(0), OperationMath.Addition);
                    }
                    break;

                case 2:
                    while (Reader.Read())
                    {
                        (Source as ProgressTraitment).CancelCheck();
                        // A sale removed stock in its month, so its quantity is added back to
                        // every earlier month.
                        AddQte(Source.ContextData as TmpWorkData, TypeDeDonnee.Ventes,
                            Reader.GetString(0) + "-" + Reader.GetString(1), Reader.GetInt32(2), OperationMath.Addition);
                    }
                    break;

                case 3:
                    while (Reader.Read())
                    {
                        (Source as ProgressTraitment).CancelCheck();
                        // A delivery brought stock in, so before its month the stock was lower by
                        // that quantity.
                        AddQte(Source.ContextData as TmpWorkData, TypeDeDonnee.Livraisons,
                            Reader.GetString(0) + "-" + Reader.GetString(1), Reader.GetInt32(2), OperationMath.Soustraction);
                    }
                    break;

                case 4:
                    while (Reader.Read())
                    {
                        (Source as ProgressTraitment).CancelCheck();
                        // Orders fill their own row but never change the stock row.
                        AddQte(Source.ContextData as TmpWorkData, TypeDeDonnee.Commandes,
                            Reader.GetString(0) + "-" + Reader.GetString(1), Reader.GetInt32(2), OperationMath.NeRienFaire);
                    }
                    break;
            }
        }

        /// <summary>
        /// The columns of DataByMonth run from oldest (index 0) to StartingDate (last index). The
        /// quantity goes into its own month cell. Stock (row 0) is then corrected for every earlier
        /// month only. This makes a month's stock value the stock at the end of that month.
        /// </summary>
        private void AddQte(TmpWorkData WorkData, TypeDeDonnee Type, string Tag, int Qte, OperationMath Op)
        {
            // By default the target is one past the last index. A tag outside the window (for
            // example an event after StartingDate) therefore shifts stock for all months and
            // writes no cell.
            int val = WorkData.DataByMonth.GetLength(1);

            // Trouver quel mois est concerné par l'opération
            if (WorkData.Indexes.ContainsKey(Tag))
            {
                // val becomes the column of the tagged month. Only columns below it get the stock
                // correction.
                val = (int)WorkData.Indexes[Tag];
                // The cell of the operation's own series always gets +Qte, whatever Op is. Op only
                // sets the sign of the stock correction. For Stock, the type row is row 0 itself,
                // so the current figure lands in its month too.
                WorkData.DataByMonth[(int)Type, val] += Qte;
            }

            // Mettre à jour le stock pour tous les mois qui suivent l'op qui intervient
            switch (Op)
            {
                case OperationMath.Soustraction:
                    // Example with a window of 24 months where a delivery of 5 falls at index 10:
                    // indexes 0 to 9 lose 5, and index 10 keeps the post-delivery stock.
                    for (int i = 0; i < val; i++)
                    {
                        WorkData.DataByMonth[0, i] -= Qte;
                    }
                    break;
                // Example for current stock 50 tagged at index 23 in a 24-month window: cell 23
                // gets 50 above, and this loop adds 50 to indexes 0 to 22. Every month therefore
                // starts from 50 before sales and deliveries are applied.
                case OperationMath.Addition:
                    for (int i = 0; i < val; i++)
                    {
                        WorkData.DataByMonth[0, i] += Qte;
                    }
                    break;
                // Orders leave the stock row unchanged.
                case OperationMath.NeRienFaire:
                    break;
                default:
                    // Only the three OperationMath values are expected here.
                    throw new Exception("Ecoulement : Erreur sur l'opération à affecter");
            }
        }

        #endregion

        #region Méthodes du formulaire

        /// <summary>
        /// A null argument falls back to the last cached work data. EndGraph always runs, even if
        /// building the series fails.
        /// </summary>
        private void DrawGraphic(TmpWorkData Datas)
        {
            try
            {
                if (Datas == null)
                    Datas = _CacheData;

                // There is one bar series per TypeDeDonnee, and the series index equals the
                // DataByMonth row.
                int Dim = 0;
                // Dim is the number of TypeDeDonnee values, 4 here.
                Dim = Enum.GetNames(typeof(TypeDeDonnee)).Length;

                VReport.Graphs.TypeDonnees.Serie[] CreatedSerie = null;
                // One list per series type. Each list ends up holding exactly one series.
                List<VReport.Graphs.TypeDonnees.Serie>[] StatToAdd = new List<VReport.Graphs.TypeDonnees.Serie>[Dim];
                DateTime DateCourante, DateMax;
                CreatedSerie = new VReport.Graphs.TypeDonnees.Serie[Dim];

                for (int i = 0; i < Dim; i++)
                {
                    StatToAdd[i] = new List<VReport.Graphs.TypeDonnees.Serie>();
                }

                for (int i = 0; i < CreatedSerie.Length; i++)
                {
                    string SerieName = Enum.GetName(typeof(TypeDeDonnee), i).ToString();
                    // Each series is a histogram named by the translated enum name and formatted
                    // with "#0.00".
                    CreatedSerie[i] = new VReport.Graphs.TypeDonnees.Serie(LoadPack.Translate(SerieName), "#0.00", VReport.Graphs.TypeGraphSerie.Histogramme);

                    StatToAdd[i].Clear();
                    // The chart runs month by month from the oldest month of the window up to and
                    // including StartingDate. Months with no key in Indexes are plotted as
                    // 0.
                    DateCourante = Datas.StartingDate.AddMonths(1 - (Datas.OnYear * 12));
                    DateMax = Datas.StartingDate;
                    // The loop yields OnYear × 12 points. For example, OnYear = 2 gives 24 bars
                    // per series.
                    while (DateCourante <= DateMax)
                    {
                        string Index = DateCourante.Year + "-" + DateCourante.Month;
                        // The point label is the culture's abbreviated month followed by the year.
                        string PointDate = DateCourante.ToString("MMM") + " " + DateCourante.Year.ToString();
                        int Value = 0;
                        if (Datas.Indexes.ContainsKey(Index))
                        {
                            // The lookup uses the same "year-month" key format as UpdateData, so
                            // months of the window resolve to their DataByMonth column.
                            Value = Datas.DataByMonth[i, (int)Datas.Indexes[Index]];
                        }
                        CreatedSerie[i].Add(PointDate, Value);
                        DateCourante = DateCourante.AddMonths(1);
                    }
                    StatToAdd[i].Add(CreatedSerie[i]);
                }

                if (CreatedSerie != null)
                {
                    // BeginGraph is paired with EndGraph in the finally block.
                    graphStats.BeginGraph();
                }
                // Old series are cleared so a new run does not add to the previous chart.
                graphStats.Stat.Clear();
                foreach (List<VReport.Graphs.TypeDonnees.Serie> LsEc in StatToAdd)
                {
                    foreach (VReport.Graphs.TypeDonnees.Serie Ecoulement in LsEc)
                    {
                        // Series are keyed by their translated name.
                        graphStats.Stat.Add(Ecoulement.Name, Ecoulement);
                    }
                }
            }
            finally
            {
                graphStats.EndGraph();
            }
        }

        private void Transfert_Load(object sender, EventArgs e)
        {
            // The host form is found through the parent container.
            Form MonForm = Parent.FindForm();
            if (MonForm is FSMere)
            {
                RenraLix.AvMagasin CurrentBrowse = (MonForm as FSMere).CurrentMagasin;
                // The store selector is wired here and not in the constructor. It only triggers
                // recomputation when the tab sits in an FSMere.
                avMagasin1.DataChanged += new System.EventHandler(this.avMagasin1_DataChanged);
                // Closing the host form removes the static store-list subscription made in the
                // constructor.
                MonForm.FormClosed += new FormClosedEventHandler(Form_FormClosed);
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!Params.DesignMode)
            {
                // Removing a new delegate to the same method on the same instance removes the
                // earlier subscription, because delegates compare equal by target and method.
                FicheStock.FSMere.EvModificationDesMagasins -= new EventHandler<FSMere.EventArgsListMagasin>(FSMere_EvModificationDesMagasins);
            }
        }

        private void CurrentMagasin_DataChanged(object sender, EventArgs e)
        {
            // Mirrors the store choice of the sending AvMagasin onto this screen's store selector.
            avMagasin1.SelectedMagasin = (sender as AvMagasin).SelectedMagasin;
            avMagasin1.Checked = (sender as AvMagasin).Checked;
        }

        /// <summary>
        /// When a Browse of an FSMere becomes visible, this records its reference and model number
        /// and then recomputes.
        /// </summary>
        public override void ContextControlChanged(Control ContextControl, bool IsVisible)
        {
            // Only a Browse becoming visible triggers work. Any other call just reaches the base
            // method.
            if (IsVisible && ContextControl is Browse.Browse)
            {
                Form MonForm = ContextControl.FindForm();
                if (MonForm is FSMere)
                {
                    FSMere CurrentMere = MonForm as FSMere;
                    Browse.Browse CurrentBrowse = ContextControl as Browse.Browse;
                    // The model-info control keeps a reference to the Browse that now drives this
                    // screen.
                    infoModele1.BrowseRef = ContextControl as Browse.Browse;

                    // The model details shown come from the FSMere's current model.
                    infoModele1.ModifInfo(CurrentMere.InfoCurrentModele);
                    // The list view title becomes the model name.
                    bListView1.Text = infoModele1.NomDuModele();

                    string NewCritMod = CurrentBrowse.ChampDeReference.ToString();
                    // An empty reference is sent as "0" so the SQL filter still has a value to
                    // compare against.
                    if (NewCritMod == "")
                    {
                        NewCritMod = "0";
                    }
                    _noCritmod = NewCritMod;
                    // _noModele and _noCritmod both feed UpdateData, which picks one according to
                    // the "all models" checkbox.
                    _noModele = CurrentBrowse.GetCustomData(1).ToString();
                    // Unlike the control handlers, this recomputation does not check IsVisible.
                    UpdateData();
                }
            }
            // The base method runs in every case, visible or not.
            base.ContextControlChanged(ContextControl, IsVisible);
        }

        /// <summary>
        /// Single quotes are doubled so the value can sit between the quotes of a SQL literal.
        /// </summary>
        private static string EchapperSQL(object Valeur)
        {
            // Convert.ToString gives an empty string for null. For example, "a'b" becomes "a''b".
            return Convert.ToString(Valeur).Replace("'", "''");
        }

        /// <summary>
        /// Builds the work data from the current controls. The queries run only when the inputs
        /// differ from the cached run. The cache is replaced before the queries start.
        /// </summary>
        private void UpdateData()
        {
            // A new TmpWorkData starts with StartingDate = now, OnYear = 2 and empty filters. The
            // lines below overwrite the filters from the controls.
            TmpWorkData WorkData = new TmpWorkData();

            // magasins
            if (!avMagasin1.Checked)
            {
                // The trailing space keeps this clause apart from the GROUP BY that is appended
                // after it.
                WorkData.Magasin = String.Format("AND no_magasin = '{0}' ", EchapperSQL(avMagasin1.Choix));
            }

            // Référence
            if (vCheckBoxAllModele.Checked)
            {
                // The column name is placed unquoted in the SQL. Only these two constants are ever
                // used.
                WorkData.ReferenceType = "no_modele";
                WorkData.Reference = EchapperSQL(_noModele);
            }
            else
            {
                WorkData.ReferenceType = "no_critmod";
                WorkData.Reference = EchapperSQL(_noCritmod);
            }

            // Date de début et rapport arrière
            WorkData.OnYear = Convert.ToInt32(vNumericUpDown1.Value);
            // The combo index counts months back from today, matching how the constructor filled
            // the list.
            WorkData.StartingDate = WorkData.StartingDate.AddMonths(-vComboBoxMoisAnnee.SelectedIndex);

            // When the inputs match the cached run, nothing runs and the table and chart keep
            // their current content.
            if (!WorkData.IsSame(_CacheData))
            {
                // The queries fill this same object, so DrawGraphic(null) later reads these
                // results through _CacheData.
                _CacheData = WorkData;
                // The array has one row per TypeDeDonnee and one column per month. For example,
                // OnYear = 2 gives a 4 × 24 array.
                WorkData.DataByMonth = new int[Enum.GetNames(typeof(TypeDeDonnee)).Length, WorkData.OnYear * 12];

                // The lower bound is the first month of the window. For example, with StartingDate
                // in March 2024 and OnYear = 2, AddMonths(-23) gives April 2022. The queries use
                // '>=' against the first day of that month.
                DateTime PremierMois = WorkData.StartingDate.AddMonths(1 - (WorkData.OnYear * 12));
                // The date literal is the first day of the window's first month.
                string StartDate = RepCommon.StringSQL.FormatSQLDate(new DateTime(PremierMois.Year, PremierMois.Month, 1));

                DateTime DateCourante = WorkData.StartingDate;
                // Index n-1 is StartingDate's month and index 0 is the oldest month. AddQte relies
                // on this ordering when it adjusts "earlier" months by looping below an index.
                for (int i = (WorkData.OnYear * 12) - 1; i >= 0; i--)
                {
                    // For example, with StartingDate in March 2024 and OnYear = 2, "2024-3" maps
                    // to 23, "2024-2" to 22, and so on down to "2022-4" at 0.
                    WorkData.Indexes.Add(DateCourante.Year.ToString() + "-" + DateCourante.Month.ToString(), i);
                    DateCourante = DateCourante.AddMonths(-1);
                }

                #region Requetes

                StringBuilder StrReqFirstPass = new StringBuilder();
                // Summed current stock for the selected reference and store filter. Its single
                // column is read as Int32 under UID 1.
                StrReqFirstPass.Append("SELECT SUM(a.std + a.qlv + a.qrc - a.qrd - a.qvt) FROM article AS a LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) ");
                // The stock query has no date filter, because it sums current quantities.
                StrReqFirstPass.AppendFormat("WHERE c.{0} = '{1}' {2}", WorkData.ReferenceType, WorkData.Reference, WorkData.Magasin);

                StringBuilder StrReq = new StringBuilder();
                // Sales per year and month. Columns 0 and 1 are read as strings to form the
                // "year-month" key.
                StrReq.Append("SELECT date_part('year',e.date_vte) AS annee, date_part('month',e.date_vte) AS mois, SUM(d.qt_vte) ");
                StrReq.Append("FROM detvte AS d LEFT JOIN ligvte AS l ON (d.no_ligvte = l.no_ligvte) LEFT JOIN entvte AS e ON (e.no_entvte = l.no_entvte) ");
                StrReq.Append("LEFT JOIN critmod AS c ON (c.no_critmod = d.no_critmod) ");
                StrReq.AppendFormat("WHERE e.date_vte >= '{0}' ", StartDate);
                StrReq.AppendFormat("AND c.{0} = '{1}' {2}", WorkData.ReferenceType, WorkData.Reference, WorkData.Magasin);
                StrReq.Append("GROUP BY annee, mois ORDER BY annee, mois");

                StringBuilder StrReqLiv = new StringBuilder();
                // The query has the same shape as the sales query: year, month and summed
                // quantity, grouped and ordered by month. It adds filters on flag_type and maj.
                StrReqLiv.Append("SELECT\tdate_part('year', date_ent) AS annee, date_part('month', date_ent) AS mois, SUM(d.qt_liv) ");
                StrReqLiv.Append("FROM detmvt AS d LEFT JOIN ligmvt AS l ON (l.no_ligmvt = d.no_ligmvt) LEFT JOIN entmvt AS e ON (e.no_entmvt = l.no_entmvt) ");
                StrReqLiv.Append("LEFT JOIN critmod AS c ON (c.no_critmod = l.no_critmod) ");
                StrReqLiv.AppendFormat("WHERE e.flag_type < 256 AND maj = 2 AND date_ent >= '{0}' ", StartDate);
                StrReqLiv.AppendFormat("AND c.{0} = '{1}' {2}", WorkData.ReferenceType, WorkData.Reference, WorkData.Magasin);
                StrReqLiv.Append("GROUP BY annee, mois ORDER BY annee, mois");

                StringBuilder StrReqCde = new StringBuilder();
                // The orders query uses the same filters as deliveries, applied to the order
                // tables.
                StrReqCde.Append("SELECT\tdate_part('year', date_ent) AS annee, date_part('month', date_ent) AS mois, SUM(d.qt_liv) ");
                StrReqCde.Append("FROM detcde AS d LEFT JOIN ligcde AS l ON (l.no_ligcde = d.no_ligcde) LEFT JOIN entcde AS e ON (e.no_entcde = l.no_entcde) ");
                StrReqCde.Append("LEFT JOIN critmod AS c ON (c.no_critmod = l.no_critmod) ");
                StrReqCde.AppendFormat("WHERE e.flag_type < 256 AND maj = 2 AND date_ent >= '{0}' ", StartDate);
                StrReqCde.AppendFormat("AND c.{0} = '{1}' {2}", WorkData.ReferenceType, WorkData.Reference, WorkData.Magasin);
                StrReqCde.Append("GROUP BY annee, mois ORDER BY annee, mois");

                // The UIDs must match the cases in CalculEcoulement.
                SQLQuery[] QueryList = new SQLQuery[]
                { 
                    new SQLQuery(1, StrReqFirstPass.ToString(), LoadPack.Translate("Analyse du stock"), LoadPack.Translate("Calcul de votre stock actuel.")),
                    new SQLQuery(2, StrReq.ToString(), LoadPack.Translate("Analyse des ventes"), LoadPack.Translate("Pour retracer votre stock, toutes les ventes sont passées en revue.")),
                    new SQLQuery(3, StrReqLiv.ToString(), LoadPack.Translate("Analyse des livraisons"), LoadPack.Translate("Pour retracer votre stock, toutes les livraisons sont passées en revue.")),
                    new SQLQuery(4, StrReqCde.ToString(), LoadPack.Translate("Analyse des commandes"), LoadPack.Translate("Pour retracer votre stock, toutes les commandes sont passées en revue.")),
                };

                #endregion

                // The four queries run as one batch under this progress title.
                SQLReader NewExe = new SQLReader(LoadPack.Translate("Calcul de l'écoulement"), QueryList);
                // ContextData must be set before BeginExecute, because both handlers read the work
                // data from it.
                NewExe.ContextData = WorkData;
                // CalculEcoulement is called once per result set and AffichageEcoulement once when
                // the batch ends.
                NewExe.DatasTraitment += new SQLReader.DataTraitmentEventHandler(CalculEcoulement);
                NewExe.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(AffichageEcoulement);
                NewExe.BeginExecute(FindForm());
            }
        }

        #endregion

        #region Classe et énum de travail

        /// <summary>
        /// TmpWorkData holds the query inputs plus the month-by-type results of one run.
        /// </summary>
        private class TmpWorkData
        {
            /// <summary>
            /// The array is null until UpdateData allocates it on a cache miss. The initial
            /// _CacheData never gets one.
            /// </summary>
            public int[,] DataByMonth;
            /// <summary>
            /// This value has already been escaped for SQL by UpdateData.
            /// </summary>
            public string Reference = "";
            public string ReferenceType = "";
            /// <summary>
            /// The value is either an "AND no_magasin = ..." clause or empty when all stores are
            /// selected.
            /// </summary>
            public string Magasin = "";
            /// <summary>
            /// StartingDate is the last month of the window. Only its year and month go into keys
            /// and queries.
            /// </summary>
            public DateTime StartingDate = DateTime.Now;
            /// <summary>
            /// OnYear is the window length in years. The window spans OnYear × 12 months.
            /// </summary>
            public int OnYear = 2;
            /// <summary>
            /// Indexes maps "year-month" keys without zero padding to DataByMonth columns. Its
            /// values are boxed ints.
            /// </summary>
            public Hashtable Indexes = new Hashtable();

            /// <summary>
            /// Compares only the query inputs. DataByMonth and Indexes are not part of the
            /// comparison. StartingDate is compared exactly, including its time of day.
            /// </summary>
            public bool IsSame(TmpWorkData Other)
            {
                // Other must not be null. UpdateData always passes _CacheData, which is created
                // non-null.
                if (Other.Reference != Reference)
                    return false;
                if (Other.ReferenceType != ReferenceType)
                    return false;
                if (Other.Magasin != Magasin)
                    return false;
                if (Other.StartingDate != StartingDate)
                    return false;
                if (Other.OnYear != OnYear)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Row 0 must stay Stock because AddQte writes stock corrections to row 0 directly. The
        /// order of the names also sets the order of the table blocks and the chart series.
        /// </summary>
        private enum TypeDeDonnee : int
        {
            Stock = 0,
            Ventes = 1,
            Livraisons = 2,
            Commandes = 3
        }

        /// <summary>
        /// These values set how AddQte shifts the stock row for months before the operation.
        /// </summary>
        private enum OperationMath : int
        {
            Addition = 0,
            Soustraction = 1,
            NeRienFaire = 2
        }

        #endregion

        #region Events

        private void vButton1_Click(object sender, EventArgs e)
        {
            // CloseFlotante closes this tab's floating window.
            CloseFlotante();
        }

        private void Transfert_EventEncrage(object sender, EventArgs e)
        {
            // When docked, the model panel and the close button are hidden.
            vPanel1.Visible = false;
            vButton1.Visible = false;
        }

        private void Transfert_EventFlotant(object sender, EventArgs e)
        {
            // When floating, the model panel and the close button are shown again.
            vPanel1.Visible = true;
            vButton1.Visible = true;
        }

        private void avMagasin1_DataChanged(object sender, EventArgs e)
        {
            // Changes made while the screen is hidden do not trigger a recomputation.
            if (IsVisible)
            {
                UpdateData();
            }
        }

        private void vCheckBoxAllModele_CheckedChanged(object sender, EventArgs e)
        {
            // The same visibility rule applies to the model-scope checkbox.
            if (IsVisible)
            {
                UpdateData();
            }
        }

        private void vNumericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // Values below 1 are pushed back to 1. Setting Value raises ValueChanged again, and
            // that second call runs the recomputation.
            if (vNumericUpDown1.Value < 1)
            {
                vNumericUpDown1.Value = 1;
            }
            else if (IsVisible)
            {
                UpdateData();
            }
        }

        private void vComboBoxMoisAnnee_DataChanged(object sender, EventArgs e)
        {
            // The same visibility rule applies to the start-month combo.
            if (IsVisible)
            {
                UpdateData();
            }
        }

        #endregion

        #region Variables locales

        /// <summary>
        /// This is the model-info control created in the constructor.
        /// </summary>
        public IModele infoModele1;
        /// <summary>
        /// Set by ContextControlChanged. An empty reference is stored as "0".
        /// </summary>
        private string _noCritmod = "";
        private string _noModele = "";
        /// <summary>
        /// The cache starts non-null so the first IsSame call has something to compare against. Its
        /// inputs are the defaults.
        /// </summary>
        private TmpWorkData _CacheData = new TmpWorkData();

        #endregion        

        #region Composants du formulaire

        private System.ComponentModel.IContainer components = null;
        private MelnoBex.VPanel vPanel1;
        private MelnoBex.VPanel vPanel2;
        private MelnoBex.Templates.VButtonTemplate vButton1;
        internal RenraLix.AvMagasin avMagasin1;
        private Listes.BListView bListView1;
        private Listes.BColumnHeader bColumnHeader1;
        private Listes.BColumnHeader bColumnHeader2;
        private Listes.BColumnHeader bColumnHeader3;
        private Listes.BColumnHeader bColumnHeader4;
        private Listes.BColumnHeader bColumnHeader5;
        private Listes.BColumnHeader bColumnHeader6;
        private Listes.BColumnHeader bColumnHeader7;
        private Listes.BColumnHeader bColumnHeader8;
        private Listes.BColumnHeader bColumnHeader9;
        private Listes.BColumnHeader bColumnHeader10;
        private Listes.BColumnHeader bColumnHeader11;
        private Listes.BColumnHeader bColumnHeader12;
        private Listes.BColumnHeader bColumnHeader13;
        private MelnoBex.VCheckBox vCheckBoxAllModele;
        private MelnoBex.VLabel vLabelMoisRef;
        private MelnoBex.VNumericUpDown vNumericUpDown1;
        private MelnoBex.VLabel vLabelAnnee2;
        private MelnoBex.VLabel vLabelAnnee1;
        private MelnoBex.VComboBox vComboBoxMoisAnnee;
        private Listes.BStyle bStyle1;
        private Listes.BStyle bStyle2;
        private MelnoBex.VSplitContainer vSplitContainer1;
        private GraphStat.Graph graphStats;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: 13 columns, where column 0 is the label column and columns 1 to 12
        /// get their width reset to 60 in AffichageEcoulement. The year count defaults to 2 and
        /// "all stores" starts checked. The handlers wired here are for the numeric box, the
        /// checkbox, the close button, docking, floating and EvLoadConteneur.
        /// </summary>
        private void InitializeComponent()
        {
            this.vPanel1 = new MelnoBex.VPanel();
            this.vPanel2 = new MelnoBex.VPanel();
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.bListView1 = new Listes.BListView();
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.bColumnHeader2 = new Listes.BColumnHeader();
            this.bColumnHeader3 = new Listes.BColumnHeader();
            this.bColumnHeader4 = new Listes.BColumnHeader();
            this.bColumnHeader5 = new Listes.BColumnHeader();
            this.bColumnHeader6 = new Listes.BColumnHeader();
            this.bColumnHeader7 = new Listes.BColumnHeader();
            this.bColumnHeader8 = new Listes.BColumnHeader();
            this.bColumnHeader9 = new Listes.BColumnHeader();
            this.bColumnHeader10 = new Listes.BColumnHeader();
            this.bColumnHeader11 = new Listes.BColumnHeader();
            this.bColumnHeader12 = new Listes.BColumnHeader();
            this.bColumnHeader13 = new Listes.BColumnHeader();
            this.bStyle2 = new Listes.BStyle();
            this.bStyle1 = new Listes.BStyle();
            this.graphStats = new GraphStat.Graph();
            this.vComboBoxMoisAnnee = new MelnoBex.VComboBox();
            this.vLabelAnnee2 = new MelnoBex.VLabel();
            this.vLabelAnnee1 = new MelnoBex.VLabel();
            this.vNumericUpDown1 = new MelnoBex.VNumericUpDown();
            this.vLabelMoisRef = new MelnoBex.VLabel();
            this.vCheckBoxAllModele = new MelnoBex.VCheckBox();
            this.vButton1 = new MelnoBex.Templates.VButtonTemplate();
            this.avMagasin1 = new RenraLix.AvMagasin();
            this.vPanel2.SuspendLayout();
            this.vSplitContainer1.Panel1.SuspendLayout();
            this.vSplitContainer1.Panel2.SuspendLayout();
            this.vSplitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vPanel1
            // 
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanel1.Location = new System.Drawing.Point(0, 0);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(932, 25);
            this.vPanel1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vPanel1, "");
            // 
            // vPanel2
            // 
            this.vPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel2.Controls.Add(this.vSplitContainer1);
            this.vPanel2.Controls.Add(this.vComboBoxMoisAnnee);
            this.vPanel2.Controls.Add(this.vLabelAnnee2);
            this.vPanel2.Controls.Add(this.vLabelAnnee1);
            this.vPanel2.Controls.Add(this.vNumericUpDown1);
            this.vPanel2.Controls.Add(this.vLabelMoisRef);
            this.vPanel2.Controls.Add(this.vCheckBoxAllModele);
            this.vPanel2.Controls.Add(this.vButton1);
            this.vPanel2.Controls.Add(this.avMagasin1);
            this.vPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanel2.Location = new System.Drawing.Point(0, 25);
            this.vPanel2.Name = "vPanel2";
            this.vPanel2.Size = new System.Drawing.Size(932, 288);
            this.vPanel2.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vPanel2, "");
            // 
            // vSplitContainer1
            // 
            this.vSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainer1.Name = "vSplitContainer1";
            // 
            // vSplitContainer1.Panel1
            // 
            this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel1.Controls.Add(this.bListView1);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
            // 
            // vSplitContainer1.Panel2
            // 
            this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel2.Controls.Add(this.graphStats);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
            this.vSplitContainer1.Size = new System.Drawing.Size(932, 258);
            this.vSplitContainer1.SplitterDistance = 635;
            this.vSplitContainer1.TabIndex = 13;
            this.vSplitContainer1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer1, "");
            // 
            // bListView1
            // 
            this.bListView1.AllowDrop = true;
            this.bListView1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bListView1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListView1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListView1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListView1.ColorGrille = System.Drawing.Color.LightGray;
            this.bListView1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.bListView1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListView1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.bListView1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListView1.ColumnMove = false;
            this.bListView1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader1,
            this.bColumnHeader2,
            this.bColumnHeader3,
            this.bColumnHeader4,
            this.bColumnHeader5,
            this.bColumnHeader6,
            this.bColumnHeader7,
            this.bColumnHeader8,
            this.bColumnHeader9,
            this.bColumnHeader10,
            this.bColumnHeader11,
            this.bColumnHeader12,
            this.bColumnHeader13});
            this.bListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bListView1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListView1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListView1.HeaderCliquable = false;
            this.bListView1.Location = new System.Drawing.Point(0, 0);
            this.bListView1.Name = "bListView1";
            this.bListView1.Size = new System.Drawing.Size(635, 258);
            this.bListView1.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyle2,
            this.bStyle1});
            this.bListView1.TabIndex = 4;
            this.bListView1.TailleHeader = 20;
            this.bListView1.Tailleligne = 18;
            this.bListView1.TailleSupHeader = 20;
            this.bListView1.Text = "bListView1";
            this.vToolTip.SetToolTip(this.bListView1, "");
            this.bListView1.TreeColumn = null;
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ListView = this.bListView1;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.Width = 120;
            // 
            // bColumnHeader2
            // 
            this.bColumnHeader2.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader2.IconPackImg = null;
            this.bColumnHeader2.ListView = this.bListView1;
            this.bColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.Width = 35;
            // 
            // bColumnHeader3
            // 
            this.bColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader3.IconPackImg = null;
            this.bColumnHeader3.ListView = this.bListView1;
            this.bColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.Width = 35;
            // 
            // bColumnHeader4
            // 
            this.bColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader4.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader4.IconPackImg = null;
            this.bColumnHeader4.ListView = this.bListView1;
            this.bColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader4.Width = 35;
            // 
            // bColumnHeader5
            // 
            this.bColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader5.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader5.IconPackImg = null;
            this.bColumnHeader5.ListView = this.bListView1;
            this.bColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader5.Width = 35;
            // 
            // bColumnHeader6
            // 
            this.bColumnHeader6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader6.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader6.IconPackImg = null;
            this.bColumnHeader6.ListView = this.bListView1;
            this.bColumnHeader6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader6.Width = 35;
            // 
            // bColumnHeader7
            // 
            this.bColumnHeader7.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader7.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader7.IconPackImg = null;
            this.bColumnHeader7.ListView = this.bListView1;
            this.bColumnHeader7.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader7.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader7.Width = 35;
            // 
            // bColumnHeader8
            // 
            this.bColumnHeader8.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader8.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader8.IconPackImg = null;
            this.bColumnHeader8.ListView = this.bListView1;
            this.bColumnHeader8.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader8.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader8.Width = 35;
            // 
            // bColumnHeader9
            // 
            this.bColumnHeader9.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader9.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader9.IconPackImg = null;
            this.bColumnHeader9.ListView = this.bListView1;
            this.bColumnHeader9.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader9.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader9.Width = 35;
            // 
            // bColumnHeader10
            // 
            this.bColumnHeader10.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader10.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader10.IconPackImg = null;
            this.bColumnHeader10.ListView = this.bListView1;
            this.bColumnHeader10.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader10.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader10.Width = 35;
            // 
            // bColumnHeader11
            // 
            this.bColumnHeader11.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader11.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader11.IconPackImg = null;
            this.bColumnHeader11.ListView = this.bListView1;
            this.bColumnHeader11.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader11.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader11.Width = 35;
            // 
            // bColumnHeader12
            // 
            this.bColumnHeader12.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader12.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader12.IconPackImg = null;
            this.bColumnHeader12.ListView = this.bListView1;
            this.bColumnHeader12.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader12.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader12.Width = 35;
            // 
            // bColumnHeader13
            // 
            this.bColumnHeader13.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader13.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader13.IconPackImg = null;
            this.bColumnHeader13.ListView = this.bListView1;
            this.bColumnHeader13.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader13.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader13.Width = 35;
            // 
            // bStyle2
            // 
            this.bStyle2.BackColor = System.Drawing.Color.White;
            this.bStyle2.CadreColor = System.Drawing.Color.Black;
            this.bStyle2.EcritureStyleDefaut = false;
            this.bStyle2.FixFont = true;
            this.bStyle2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.bStyle2.IconPackImg = null;
            this.bStyle2.IconSize = 32;
            this.bStyle2.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle2.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle2.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle1
            // 
            this.bStyle1.BackColor = System.Drawing.Color.White;
            this.bStyle1.Bordure = System.Windows.Forms.AnchorStyles.Top;
            this.bStyle1.CadreColor = System.Drawing.SystemColors.ControlDarkDark;
            this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle1.IconPackImg = null;
            this.bStyle1.IconSize = 32;
            this.bStyle1.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle1.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle1.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // graphStats
            // 
            this.graphStats.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.graphStats.AutoScroll = true;
            this.graphStats.BackColor = System.Drawing.SystemColors.Control;
            this.graphStats.Location = new System.Drawing.Point(0, 0);
            this.graphStats.Name = "graphStats";
            this.graphStats.Size = new System.Drawing.Size(291, 255);
            this.graphStats.TabIndex = 3;
            this.vToolTip.SetToolTip(this.graphStats, "");
            // 
            // vComboBoxMoisAnnee
            // 
            this.vComboBoxMoisAnnee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vComboBoxMoisAnnee.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.vComboBoxMoisAnnee.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.vComboBoxMoisAnnee.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.vComboBoxMoisAnnee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vComboBoxMoisAnnee.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxMoisAnnee.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxMoisAnnee.FormattingEnabled = true;
            this.vComboBoxMoisAnnee.Location = new System.Drawing.Point(554, 266);
            this.vComboBoxMoisAnnee.Name = "vComboBoxMoisAnnee";
            this.vComboBoxMoisAnnee.Size = new System.Drawing.Size(106, 21);
            this.vComboBoxMoisAnnee.TabIndex = 11;
            this.vToolTip.SetToolTip(this.vComboBoxMoisAnnee, "");
            // 
            // vLabelAnnee2
            // 
            this.vLabelAnnee2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vLabelAnnee2.AutoSize = true;
            this.vLabelAnnee2.BackColor = System.Drawing.Color.Transparent;
            this.vLabelAnnee2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelAnnee2.Location = new System.Drawing.Point(797, 269);
            this.vLabelAnnee2.Name = "vLabelAnnee2";
            this.vLabelAnnee2.Size = new System.Drawing.Size(30, 13);
            this.vLabelAnnee2.TabIndex = 10;
            this.vLabelAnnee2.Text = "an(s)";
            this.vToolTip.SetToolTip(this.vLabelAnnee2, "");
            // 
            // vLabelAnnee1
            // 
            this.vLabelAnnee1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vLabelAnnee1.AutoSize = true;
            this.vLabelAnnee1.BackColor = System.Drawing.Color.Transparent;
            this.vLabelAnnee1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelAnnee1.Location = new System.Drawing.Point(666, 269);
            this.vLabelAnnee1.Name = "vLabelAnnee1";
            this.vLabelAnnee1.Size = new System.Drawing.Size(66, 13);
            this.vLabelAnnee1.TabIndex = 9;
            this.vLabelAnnee1.Text = "Analyses sur";
            this.vToolTip.SetToolTip(this.vLabelAnnee1, "");
            // 
            // vNumericUpDown1
            // 
            this.vNumericUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vNumericUpDown1.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDown1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDown1.Location = new System.Drawing.Point(738, 267);
            this.vNumericUpDown1.Name = "vNumericUpDown1";
            this.vNumericUpDown1.Size = new System.Drawing.Size(53, 21);
            this.vNumericUpDown1.TabIndex = 8;
            this.vToolTip.SetToolTip(this.vNumericUpDown1, "");
            this.vNumericUpDown1.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.vNumericUpDown1.ValueChanged += new System.EventHandler(this.vNumericUpDown1_ValueChanged);
            // 
            // vLabelMoisRef
            // 
            this.vLabelMoisRef.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vLabelMoisRef.AutoSize = true;
            this.vLabelMoisRef.BackColor = System.Drawing.Color.Transparent;
            this.vLabelMoisRef.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelMoisRef.Location = new System.Drawing.Point(471, 269);
            this.vLabelMoisRef.Name = "vLabelMoisRef";
            this.vLabelMoisRef.Size = new System.Drawing.Size(77, 13);
            this.vLabelMoisRef.TabIndex = 7;
            this.vLabelMoisRef.Text = "Mois de &départ";
            this.vToolTip.SetToolTip(this.vLabelMoisRef, "");
            // 
            // vCheckBoxAllModele
            // 
            this.vCheckBoxAllModele.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vCheckBoxAllModele.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxAllModele.ImageFromIconPack = null;
            this.vCheckBoxAllModele.Location = new System.Drawing.Point(353, 266);
            this.vCheckBoxAllModele.Name = "vCheckBoxAllModele";
            this.vCheckBoxAllModele.Size = new System.Drawing.Size(112, 22);
            this.vCheckBoxAllModele.TabIndex = 5;
            this.vCheckBoxAllModele.Text = "Tous les modèles";
            this.vToolTip.SetToolTip(this.vCheckBoxAllModele, "");
            this.vCheckBoxAllModele.UseVisualStyleBackColor = true;
            this.vCheckBoxAllModele.CheckedChanged += new System.EventHandler(this.vCheckBoxAllModele_CheckedChanged);
            // 
            // vButton1
            // 
            this.vButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButton1.ButtonTemplate = ((MelnoBex.Templates.VButtonTemplateType)(4));
            this.vButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButton1.IconSize = 32;
            this.vButton1.Image = null;
            this.vButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButton1.ImageFromIconPack = "Fermer";
            this.vButton1.Location = new System.Drawing.Point(857, 264);
            this.vButton1.MultiLineLabel = true;
            this.vButton1.Name = "vButton1";
            this.vButton1.Size = new System.Drawing.Size(75, 23);
            this.vButton1.TabIndex = 3;
            this.vButton1.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButton1, "Ferme la fenêtre");
            this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
            // 
            // avMagasin1
            // 
            this.avMagasin1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.avMagasin1.BackColor = System.Drawing.SystemColors.Control;
            this.avMagasin1.Checked = true;
            this.avMagasin1.Intitule = "T&ous les magasins";
            this.avMagasin1.Location = new System.Drawing.Point(0, 267);
            this.avMagasin1.Name = "avMagasin1";
            this.avMagasin1.Size = new System.Drawing.Size(347, 21);
            this.avMagasin1.TabIndex = 1;
            this.avMagasin1.TMagasin = ((RenraLix.AvMagasin.TypeAvMagasin)(0));
            this.vToolTip.SetToolTip(this.avMagasin1, "");
            // 
            // Ecoulement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(200, 200);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vPanel2);
            this.Controls.Add(this.vPanel1);
            this.FormMinimumSize = new System.Drawing.Size(624, 300);
            this.FormSize = new System.Drawing.Size(624, 300);
            this.FormWidth = 624;
            this.Name = "Ecoulement";
            this.NomDeSauveGarde = "";
            this.Size = new System.Drawing.Size(932, 313);
            this.Titre = "Ecoulements";
            this.vToolTip.SetToolTip(this, "");
            this.EventFlotant += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.Transfert_EventFlotant);
            this.EvLoadConteneur += new System.EventHandler(this.Transfert_Load);
            this.EventEncrage += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.Transfert_EventEncrage);
            this.vPanel2.ResumeLayout(false);
            this.vPanel2.PerformLayout();
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * Shows purchase figures for one plan, filtered by the chosen store, brand, sous-famille, category
 * and level values, and recalculates a plan's detplan figures from history and open orders. A read
 * starts in LecturePlan and runs lectureDetail_TraitmentProc in the background under _Mutex; that
 * step reads entplan only when the plan changes and recomputes only when the plan or a criterion
 * changes. The read ends in lectureDetail_TraitmentComplete, which stores the rows and size data
 * in static fields and raises _EvAffectation, so every open InfoPlan shows the same
 * BListViewItemCollection instance. All criteria, level masks and results are static, so every
 * panel shares one state. CalculPlan sums stock movements, transfers and orders per level key,
 * sends detplan updates to the replicator in groups, then calls ResetLecture so the panels read
 * the new figures.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Listes;
using DesignProgress;
using System.Threading;
using RepGestionSQL;
using LienSGBDM;
using RepCommon;
using MelnoBex;
using logger;
using NetworkLayer.Comm;
using RepGestionBase;
using RepClient;
using RepGestionBase.Replication;
using Filters;
using LoadResources;
using GraphStat;
using System.Drawing.Drawing2D;
using VReport.Graphs;
using VReport.Graphs.TypeDonnees;
using ObnoTor;
using Browse;
using TemplateObjet;
using ExtractionWindow;

namespace PlanAchat
{
    public partial class InfoPlan : MelnoBex.VUserControl
    {
        #region Variable local

        //Attention toutes les variables doivent être statique pour les traitements asynchrone
        public static string PlanAchatDefaut = "";

        /// <summary>
        /// Plan whose figures are loaded. lectureDetail_TraitmentProc compares it with the
        /// requested plan to decide whether entplan must be read again. An empty value stands for
        /// no usable plan, which yields the blank sheet.
        /// </summary>
        private static String _No_EntPlan = "";
        /// <summary>
        /// Detail mask read from entplan. Its Taille flag decides whether the size chart is
        /// computed during the read and shown in InfoPlan__EvAffectation.
        /// </summary>
        private static ElementDeSaisie _NiveauDetail = ElementDeSaisie.Aucun;
        /// <summary>
        /// Entry mask read from entplan. _CalNiveauSql uses it to choose which criteria filter and
        /// group the detplan queries.
        /// </summary>
        private static ElementDeSaisie _NiveauSaisie = ElementDeSaisie.Aucun;
        /// <summary>
        /// Update kind read from entplan. readEnt_DatasTraitment drops the plan unless this equals
        /// OpMaj.Totale.
        /// </summary>
        private static OpMaj _Maj = OpMaj.Aucune;
        /// <summary>
        /// Start of the plan's collection, read from the collection row joined to entplan. It is
        /// used with _DateFin to test the requested date.
        /// </summary>
        private static DateTime _DateDebut = DateTime.MinValue;
        /// <summary>
        /// Last day of the plan's collection, which is the day before the next collection starts,
        /// or DateTime.MaxValue when no later collection exists.
        /// </summary>
        private static DateTime _DateFin = DateTime.MinValue;
        /// <summary>
        /// Collection last asked for, not the one read from entplan. ResetLecture, UpdateIU and
        /// InfoPlan_EvChangeDefaut replay it.
        /// </summary>
        private static string _No_Collection = "";
        /// <summary>
        /// Set to true when there is no usable plan, or when _CalNiveauSql finds a level of the
        /// entry mask with no value.
        /// </summary>
        private static bool _PasDePlan = true;
        /// <summary>
        /// Serialises lectureDetail_TraitmentProc and ResetLecture over the shared static fields.
        /// </summary>
        private static Mutex _Mutex = new Mutex();
        /// <summary>
        /// Criteria of the last computed sheet, from here through _No_Niveau4. They are written
        /// only after every query of a recompute has run. A read whose plan and criteria all match
        /// them skips the queries and returns no data.
        /// </summary>
        private static string _No_Magasin = "";
        private static string _No_Marque = "";
        private static string _No_Sous_Famille = "";
        private static string _No_Categorie1 = "";
        private static string _No_Categorie2 = "";
        private static string _No_Categorie3 = "";
        private static string _No_Categorie4 = "";
        private static string _No_Niveau1 = "";
        private static string _No_Niveau2 = "";
        private static string _No_Niveau3 = "";
        private static string _No_Niveau4 = "";
        /// <summary>
        /// Date last asked for, replayed on refresh like _No_Collection. DateTime.MinValue turns
        /// the date check off in readEnt_DatasTraitment.
        /// </summary>
        private static DateTime _Date = DateTime.MinValue;
        /// <summary>
        /// Latest cache date of entplan or detplan seen by a read. lectureDetail_TraitmentComplete
        /// only ever raises it.
        /// </summary>
        public static DateTime DateDernierModif = DateTime.MinValue;
        /// <summary>
        /// Live panels, used by ResetLecture to find a form to start a read from. The constructor
        /// adds each panel outside design mode, and InfoPlan_FormClosed removes it.
        /// </summary>
        private static List<InfoPlan> _ListeControlInfo = new List<InfoPlan>();
        /// <summary>
        /// Rows of the last completed read. The same instance is handed to every panel, so all of
        /// them display one collection.
        /// </summary>
        private static BListViewItemCollection _Items = null;
        /// <summary>
        /// Size figures of the last completed read, keyed by size order. It is null when no size
        /// chart applies and empty when the plan was dropped.
        /// </summary>
        public static Dictionary<int, DonneesPlan> _DicTaille = null;

        /// <summary>
        /// Error codes raised through UEG_Exception for four cases: a missing plan, a plan that is
        /// not of the recalculable kind, a missing collection, and a collection without a start
        /// date or without a later collection.
        /// </summary>
        private const int ErreurPlanInexistant = 16777310;
        private const int ErreurPlanNonCalcule = 16777313;
        private const int ErreurCollectionInexistante = 16777311;
        private const int ErreurCollectionSansDate = 150994992;

        #endregion variable local

        #region Construction

        /// <summary>
        /// Outside design mode, each panel subscribes to the shared static events and joins
        /// _ListeControlInfo. It then receives every read result and can be used by ResetLecture.
        /// </summary>
        public InfoPlan()
        {
            InitializeComponent();
            // Design mode skips every registration, so a panel in the designer never takes part in
            // reads.
            if (!Parametre.Params.DesignMode)
            {
                // The handlers are static events, so they are removed in InfoPlan_FormClosed.
                // Otherwise a closed panel would stay referenced.
                _EvAffectation += new EventHandler<ItemsEventArgs>(InfoPlan__EvAffectation);
                EvChangeDefaut += new EventHandler(InfoPlan_EvChangeDefaut);

                _ListeControlInfo.Add(this);
            }
        }

        #endregion Construction

        /// <summary>
        /// Forces a full read. Clearing _No_EntPlan makes the next read see a plan change, so
        /// entplan is read again and the figures are recomputed even when the criteria are the
        /// same. The read uses PlanAchatDefaut with the criteria stored by the last read. When no
        /// live panel exists, nothing is started.
        /// </summary>
        public static void ResetLecture()
        {
            try
            {
                // All state is static and shared by the background reads, so each one runs under
                // this mutex.
                _Mutex.WaitOne();
                _No_EntPlan = "";
                foreach (InfoPlan info in _ListeControlInfo)
                {
                    if (!info.IsDisposed)
                    {
                        // FindForm gives the form hosting the panel. It goes to BeginExecute as
                        // its first argument and is not one of the context values that
                        // lectureDetail_TraitmentProc reads back.
                        LecturePlan(info.FindForm(),
                            PlanAchatDefaut, _No_Collection, _Date, _No_Magasin, _No_Marque,
                            _No_Sous_Famille, _No_Categorie1, _No_Categorie2,
                            _No_Categorie3, _No_Categorie4, _No_Niveau1,
                            _No_Niveau2, _No_Niveau3, _No_Niveau4);
                        // A single live control is enough to start the read, because the result
                        // reaches every control through _EvAffectation.
                        break;
                    }
                }
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// For example, the value l'an becomes l''an, which stays a single literal inside the
        /// quotes of the SQL format strings in this class.
        /// </summary>
        private static string SqlTexte(string Valeur)
        {
            // Quotes are doubled for SQL literals. Null is returned as it is.
            return Valeur == null ? Valeur : Valeur.Replace("'", "''");
        }

        #region Chargement des données

        //EvenTDeclaration
        static private event EventHandler<ItemsEventArgs> _EvAffectation = null;

        /// <summary>
        /// Static, so one call to OnEvChangeDefaut reaches every subscribed panel.
        /// </summary>
        static private event EventHandler EvChangeDefaut = null;

        /// <summary>
        /// Each subscribed panel starts its own read with PlanAchatDefaut, and the reads queue on
        /// _Mutex. When the first read found a usable plan, each later read finds the plan and
        /// criteria unchanged, returns no data, and the handlers redisplay the stored _Items.
        /// </summary>
        public static void OnEvChangeDefaut()
        {
            if (EvChangeDefaut != null)
            {
                EvChangeDefaut(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Replays the stored criteria with the current PlanAchatDefaut. The result reaches every
        /// panel through _EvAffectation, not only this one.
        /// </summary>
        private void InfoPlan_EvChangeDefaut(object sender, EventArgs e)
        {
            LecturePlan(FindForm(), PlanAchatDefaut, _No_Collection, _Date, _No_Magasin, _No_Marque,
                _No_Sous_Famille, _No_Categorie1, _No_Categorie2,
                _No_Categorie3, _No_Categorie4, _No_Niveau1,
                _No_Niveau2, _No_Niveau3, _No_Niveau4);
        }

        /// <summary>
        /// In design mode the method returns before base.UpdateIU runs and before SGBDM.Replicateur
        /// is read.
        /// </summary>
        public override void UpdateIU()
        {
            if (Parametre.Params.DesignMode)
            {
                return;
            }
            base.UpdateIU();
            // A replicator link change requires the displayed figures to be read again.
            if ((SGBDM.Replicateur.LinkState & RepClient.Constantes.RepLinkStatus.Changing) > 0)
            {
                // Each panel that gets UpdateIU during a link change starts its own read, and
                // _Mutex serialises those reads.
                LecturePlan(FindForm(),
                            PlanAchatDefaut, _No_Collection, _Date, _No_Magasin, _No_Marque,
                            _No_Sous_Famille, _No_Categorie1, _No_Categorie2,
                            _No_Categorie3, _No_Categorie4, _No_Niveau1,
                            _No_Niveau2, _No_Niveau3, _No_Niveau4);
            }
        }

        /// <summary>
        /// Runs in every subscribed panel each time a read completes, and receives the shared rows
        /// and size dictionary.
        /// </summary>
        private void InfoPlan__EvAffectation(object sender, ItemsEventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            // Skips the refresh when this list already shows the same collection.
            if (bListDonnee.Items != e.Items)
            {
                // The instance is assigned, not copied, so all panels hold the same row objects.
                // An unchanged read hands back the same _Items, so a panel that already shows it
                // skips this block and keeps its chart as it is.
                bListDonnee.Items = e.Items;
                bListDonnee.Invalidate();

                // The test uses the static _NiveauDetail from the last entplan read, so the chart
                // pane opens or closes the same way in every panel.
                if ((_NiveauDetail & ElementDeSaisie.Taille) == ElementDeSaisie.Taille)
                {
                    // graphique de bord des commandes
                    vSplitContainer1.Panel2Collapsed = false;
                    // stats
                    if (e.DicTaille != null)
                    {
                        // BeginGraph and EndGraph bracket the rebuild. EndGraph sits in finally,
                        // so it runs even when adding a series throws.
                        statGraph1.BeginGraph();
                        try
                        {
                            // The old series are removed first, so a new selection replaces the
                            // chart instead of stacking onto it.
                            statGraph1.Stat.Clear();

                            // Series 1 takes open-order quantities and series 2 takes stock
                            // received or transferred, each as a histogram with one bar per size
                            // label.
                            Serie serie1 = new Serie(LoadResources.LoadPack.Translate("Reliquat de commandes"), "n", TypeGraphSerie.Histogramme);
                            Serie serie2 = new Serie(LoadResources.LoadPack.Translate("Reçus + Transférés réalisés"), "n", TypeGraphSerie.Histogramme);
                            foreach (int TaillePriority in e.DicTaille.Keys)
                            {
                                DonneesPlan item = e.DicTaille[TaillePriority];
                                // Sizes with an empty label are left out of the chart.
                                if (item.Taille.Length > 0)
                                {
                                    // Both series get the same upper-cased label, so each size
                                    // gets one bar of each kind. For example, a size m with
                                    // QteRestCde 12 and StockEncours 30 adds M to the two series
                                    // with values 12 and 30.
                                    serie1.Add(item.Taille.ToUpper(), item.QteRestCde);
                                    serie2.Add(item.Taille.ToUpper(), item.StockEncours);
                                }
                            }
                            // Both series are added under the same translated title, Quantité.
                            statGraph1.Stat.Add(LoadResources.LoadPack.Translate("Quantité"), serie1);
                            statGraph1.Stat.Add(LoadResources.LoadPack.Translate("Quantité"), serie2);
                        }
                        finally
                        {
                            statGraph1.EndGraph();
                        }
                    }
                    else
                    {
                        // Clears the chart when there is no size data, so figures from an earlier
                        // selection do not stay on screen.
                        statGraph1.BeginGraph();
                        try
                        {
                            statGraph1.Stat.Clear();
                        }
                        finally
                        {
                            statGraph1.EndGraph();
                        }
                    }
                }
                else
                {
                    // Without the Taille flag the chart pane is hidden, and its content is left as
                    // it last was.
                    vSplitContainer1.Panel2Collapsed = true;
                }
            }
        }

        /// <summary>
        /// Builds the six rows at fixed positions. readdetail_DatasTraitment writes to rows 0 to 5
        /// by index, so the order must not change.
        /// </summary>
        private static void _FormeListe(out BListViewItemCollection items)
        {
            // Each row has four cells that match the list columns: label, purchase price, quantity
            // and average price. The values start empty, so a sheet with no data shows only the
            // labels.
            items = new BListViewItemCollection();

            BListViewItem l;

            // Row 0 holds the purchase budget read from detplan.
            l = new BListViewItem(4);
            l.data[0].donnee = LoadResources.LoadPack.Translate("Droits aux achats");
            l.data[1].donnee = "";
            l.data[2].donnee = "";
            l.data[3].donnee = "";
            // Rows 0, 1, 3 and 5 set Apparence to 4, 1, 3 and 3. Rows 2 and 4 keep the value
            // BListViewItem starts with.
            l.data[0].Apparence = 4;
            l.data[1].Apparence = 4;
            l.data[2].Apparence = 4;
            l.data[3].Apparence = 4;
            items.Add(l);

            // Row 1 holds the budget left after receipts and open orders.
            l = new BListViewItem(4);
            l.data[0].donnee = LoadResources.LoadPack.Translate("Reste des droits aux achats");
            l.data[1].donnee = "";
            l.data[2].donnee = "";
            l.data[3].donnee = "";
            l.data[0].Apparence = 1;
            l.data[1].Apparence = 1;
            l.data[2].Apparence = 1;
            l.data[3].Apparence = 1;
            items.Add(l);
            
            // Row 2 holds the open orders.
            l = new BListViewItem(4);
            l.data[0].donnee = LoadResources.LoadPack.Translate("Reliquat de commandes");
            l.data[1].donnee = "";
            l.data[2].donnee = "";
            l.data[3].donnee = "";
            items.Add(l);

            // Row 3 holds open orders as shares of the budget. Its average price cell is never
            // filled.
            l = new BListViewItem(4);
            l.data[0].donnee = LoadResources.LoadPack.Translate("% Reliquats de commandes");
            l.data[1].donnee = "";
            l.data[2].donnee = "";
            l.data[3].donnee = "";
            l.data[0].Apparence = 3;
            l.data[1].Apparence = 3;
            l.data[2].Apparence = 3;
            l.data[3].Apparence = 3;
            items.Add(l);

            // Row 4 holds the goods received or transferred.
            l = new BListViewItem(4);
            l.data[0].donnee = LoadResources.LoadPack.Translate("Reçus + Transférés réalisés");
            l.data[1].donnee = "";
            l.data[2].donnee = "";
            l.data[3].donnee = "";
            items.Add(l);

            // Row 5 holds receipts as shares of the budget. Its average price cell is never
            // filled.
            l = new BListViewItem(4);
            l.data[0].donnee = LoadResources.LoadPack.Translate("% Reçus + Transférés réalisés");
            l.data[1].donnee = "";
            l.data[2].donnee = "";
            l.data[3].donnee = "";
            l.data[0].Apparence = 3;
            l.data[1].Apparence = 3;
            l.data[2].Apparence = 3;
            l.data[3].Apparence = 3;
            items.Add(l);
        }

        /// <summary>
        /// Starts one background read. The fourteen values after Form become ContextDatas in this
        /// order, and lectureDetail_TraitmentProc reads them back by indices 0 to 13. The argument
        /// order here and there must stay in step.
        /// </summary>
        public static void LecturePlan(Form Form, string No_EntPlan, string No_Collection, DateTime Date,
                                        string No_Magasin, string No_Marque, string No_Sous_Famille,
                                        string No_Categorie1, string No_Categorie2,
                                        string No_Categorie3, string No_Categorie4, string No_Niveau1,
                                        string No_Niveau2, string No_Niveau3, string No_Niveau4)
        {
            // A new Traitment is created for each read and wired to the static handlers, so no
            // panel instance is needed once the read has started.
            Traitment traitement = new Traitment();
            traitement.TraitmentProc += new Traitment.TraitmentEventHandler(lectureDetail_TraitmentProc);
            traitement.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(lectureDetail_TraitmentComplete);
            traitement.BeginExecute(Form, No_EntPlan, No_Collection, Date, No_Magasin, No_Marque,
                                    No_Sous_Famille, No_Categorie1, No_Categorie2,
                                    No_Categorie3, No_Categorie4, No_Niveau1,
                                    No_Niveau2, No_Niveau3, No_Niveau4);
        }

        /// <summary>
        /// Runs when the background read ends. On an error nothing is stored, no panel is updated,
        /// and ExceptionHandled is left unchanged.
        /// </summary>
        private static void lectureDetail_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                if (Source.ContextReturnData != null)
                {
                    // Slot 0 is the sheet. Slot 1 is the size dictionary, which is null when no
                    // size chart was computed and empty when the plan was dropped.
                    _Items = (BListViewItemCollection)((object[])Source.ContextReturnDatas)[0];
                    _DicTaille = (Dictionary<int, DonneesPlan>)((object[])Source.ContextReturnDatas)[1];

                    // The change date only moves forward.
                    if (((object[])Source.ContextReturnDatas)[2] != null)
                    {
                        // When no replicator answered, maj is DateTime.MinValue, and that value
                        // never passes the test below.
                        DateTime UpdPlan = (DateTime)((object[])Source.ContextReturnDatas)[2];
                        if (DateDernierModif < UpdPlan)
                        {
                            DateDernierModif = UpdPlan;
                        }
                    }
                }
                else
                {
                    // Nothing was returned because the criteria were unchanged. The previous list
                    // is kept, and a blank one is built only if none exists yet.
                    if(_Items == null)
                    {
                        // The blank sheet comes with no size data, so the panels get labels only
                        // and a chart with nothing to draw.
                        _FormeListe(out _Items);
                        _DicTaille=null;
                    }
                }

                if (_EvAffectation != null)
                {
                    // One read feeds every open panel through the static event.
                    _EvAffectation(Source, new ItemsEventArgs(_Items, _DicTaille));
                }
            }
        }

        /// <summary>
        /// Background part of a read. It holds _Mutex for the whole run, so the static plan state
        /// it reads and writes matches the ContextReturnData it produces. When the plan and
        /// criteria match the last computed ones, it sets no ContextReturnData at all.
        /// </summary>
        private static void lectureDetail_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            try
            {
                _Mutex.WaitOne();

                DateTime maj = DateTime.MinValue;
                RepClient.RepStream repStream = SGBDM.Replicateur;
                if (repStream != null)
                {
                    // Sends a querycache request naming both tables through the replicator stream,
                    // with Source passed along to the send.
                    RepClient.RepMessage repMess = repStream.Send(Source, NetworkLayer.Comm.VNWPacket.BuildQuery("querycache", "entplan, detplan"));
                    // The answer holds the cache dates of entplan and detplan. maj keeps the later
                    // of the two and is returned as the last change date.
                    if (repMess.StringDatas.Length > 2)
                    {
                        // Element 0 of the answer is not used here. Elements 1 and 2 are SQL date
                        // strings converted by FromSQLDateTime.
                        maj = RepCommon.StringSQL.FromSQLDateTime(repMess.StringDatas[1]);
                        DateTime CacheDetplan = RepCommon.StringSQL.FromSQLDateTime(repMess.StringDatas[2]);
                        if (CacheDetplan > maj)
                        {
                            maj = CacheDetplan;
                        }
                    }
                }

                // controle param
                string No_EntPlan = (string)((object[])Source.ContextDatas)[0];
                string No_Collection = (string)((object[])Source.ContextDatas)[1];
                DateTime Date = (DateTime)((object[])Source.ContextDatas)[2];

                // Indices 3 to 13 are the criteria, in the order of LecturePlan's parameters after
                // the date.
                string No_Magasin = (string)((object[])Source.ContextDatas)[3];
                string No_Marque = (string)((object[])Source.ContextDatas)[4];
                string No_Sous_Famille = (string)((object[])Source.ContextDatas)[5];
                string No_Categorie1 = (string)((object[])Source.ContextDatas)[6];
                string No_Categorie2 = (string)((object[])Source.ContextDatas)[7];
                string No_Categorie3 = (string)((object[])Source.ContextDatas)[8];
                string No_Categorie4 = (string)((object[])Source.ContextDatas)[9];
                string No_Niveau1 = (string)((object[])Source.ContextDatas)[10];
                string No_Niveau2 = (string)((object[])Source.ContextDatas)[11];
                string No_Niveau3 = (string)((object[])Source.ContextDatas)[12];
                string No_Niveau4 = (string)((object[])Source.ContextDatas)[13];

                // Gives the Traitment a chance to stop the run here, before any database read,
                // when it was cancelled.
                Source.CancelCheck();

                // An empty plan is matched with an empty stored plan, so the check below sees no
                // change, entplan is not read, and the blank sheet is returned.
                if (No_EntPlan == "")
                {
                    _No_EntPlan = "";
                }

                // Set when the plan changed, so the recompute below runs even when every criterion
                // matches the stored one.
                bool NewNiveau = false;
                // A different plan forces entplan to be read again and the figures to be
                // recomputed.
                if (No_EntPlan != _No_EntPlan)
                {
                    NewNiveau = true;
                    // The requested plan is stored before entplan is read. readEnt_DatasTraitment
                    // clears it again when the plan cannot be used.
                    _No_EntPlan = No_EntPlan;

                    // lecture entplan
                    string Sql = String.Format("SELECT e.niveaudetail, e.niveausaisie, e.maj, e.no_collection, c.date_debut, (SELECT MIN(c1.date_debut) FROM collection AS c1 WHERE c1.date_debut > c.date_debut) FROM entplan AS e LEFT JOIN collection AS c ON(e.no_collection = c.no_collection) WHERE e.no_entplan = '{0}'", SqlTexte(No_EntPlan));
                    // The requested collection and date, passed as the extra Execute arguments,
                    // become the ContextDatas of readEnt_DatasTraitment.
                    SQLDirectReader readEnt = new SQLDirectReader(SGBDM.ListeConnexions, Sql);
                    readEnt.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readEnt_DatasTraitment);
                    // When entplan has no row for this plan, readEnt_DatasTraitment throws, and
                    // the read ends with that error in lectureDetail_TraitmentComplete.
                    readEnt.Execute(Source, No_Collection, Date);

                    Source.CancelCheck();
                }
                // readEnt may have cleared _No_EntPlan. In that case an empty sheet is returned
                // with no plan levels.
                if (_No_EntPlan == "")
                {
                    // Builds the blank sheet for the no-plan case. The empty dictionary in slot 1
                    // gives the chart no data, and the stored criteria are left as they are.
                    BListViewItemCollection Items;
                    _FormeListe(out Items);
                    _NiveauDetail = ElementDeSaisie.Aucun;
                    _NiveauSaisie = ElementDeSaisie.Aucun;
                    _PasDePlan = true;
                    // maj is still returned, so DateDernierModif can move forward even when there
                    // is no plan.
                    Source.ContextReturnData = new object[] { Items, new Dictionary<int, DonneesPlan>(), maj };
                }
                else
                {
                    // test modif
                    if (NewNiveau
                        || No_Magasin != _No_Magasin
                        || No_Marque != _No_Marque
                        || No_Niveau1 != _No_Niveau1
                        || No_Niveau2 != _No_Niveau2
                        || No_Niveau3 != _No_Niveau3
                        || No_Niveau4 != _No_Niveau4
                        || No_Categorie1 != _No_Categorie1
                        || No_Categorie2 != _No_Categorie2
                        || No_Categorie3 != _No_Categorie3
                        || No_Categorie4 != _No_Categorie4
                        || No_Sous_Famille != _No_Sous_Famille)
                    {
                        // _CalNiveauSql fills Where and Group. Where starts with the plan filter
                        // and gains one equality for each filled level. Group lists the same level
                        // columns.
                        string Where;
                        string Group;

                        // lecture quantité vendu le plus grosse du plan
                        Where = "";
                        Group = "";
                        // _PasDePlan becomes true when a level of the entry mask has no selected
                        // value.
                        _PasDePlan = _CalNiveauSql(_NiveauSaisie, out Where, out Group,
                                                    No_Magasin, No_Marque, No_Sous_Famille,
                                                    No_Categorie1, No_Categorie2, No_Categorie3,
                                                    No_Categorie4, No_Niveau1, No_Niveau2,
                                                    No_Niveau3, No_Niveau4);
                        // Every column in Group is also fixed by an equality in Where, so the
                        // GROUP BY yields at most one row. DetGroup adds those columns to the
                        // SELECT list so the grouped query is valid. For example, a Group of x, y
                        // gives the select suffix ", x, y" and the clause " GROUP BY x, y".
                        string DetGroup = "";
                        if (Group.Length > 0)
                        {
                            DetGroup = ", " + Group;
                            Group = " GROUP BY " + Group;
                        }
                        // MAX picks the single entered budget for the selection among the matching
                        // detplan rows.
                        string Sql = String.Format("SELECT MAX(dp.qtesai) AS qtesai, MAX(dp.pasai) AS pasai {1} FROM detplan AS dp WHERE {0}{2}", Where, DetGroup, Group);


                        // lecture détaillée
                        string WhereDet = "";
                        string GroupDet = "";
                        // This second call has the same arguments and builds the same filter and
                        // grouping. Only its strings are used; its return value is ignored.
                        _CalNiveauSql(_NiveauSaisie, out WhereDet, out GroupDet,
                                                    No_Magasin, No_Marque, No_Sous_Famille,
                                                    No_Categorie1, No_Categorie2, No_Categorie3,
                                                    No_Categorie4, No_Niveau1, No_Niveau2,
                                                    No_Niveau3, No_Niveau4);
                        if (GroupDet.Length > 0)
                        {
                            // As with the budget query, WhereDet fixes each grouped column, so
                            // SqlDet returns at most one row.
                            GroupDet = " GROUP BY " + GroupDet;
                        }

                        // SqlDet sums four values over the matching detplan rows: the quantity
                        // received, its purchase value, the open order quantity and its value.
                        // readdetail_DatasTraitment reads these four columns by position.
                        string SqlDet = "SELECT SUM(dp.qteencours), SUM(dp.paencours), SUM(dp.qterestcde), SUM(dp.parestcde) FROM detplan AS dp WHERE " + WhereDet + GroupDet;
                        // SqlDetTaille returns the same four sums once per size order. It joins
                        // libtaille to turn no_libtaille into lt.ordre, and its WHERE has no size
                        // condition.
                        string SqlDetTaille = "SELECT SUM(dp.qteencours), SUM(dp.paencours), SUM(dp.qterestcde), SUM(dp.parestcde) , lt.ordre FROM detplan AS dp LEFT JOIN libtaille AS lt ON(lt.no_libtaille = dp.no_libtaille)" +
                            string.Format("WHERE {0} GROUP BY lt.ordre ORDER BY lt.ordre", WhereDet);


                        // preparation fiche
                        BListViewItemCollection Items;
                        // A new sheet is built for each recompute, so this run never writes into
                        // the collection held by _Items and shown by the panels.
                        _FormeListe(out Items);
                        Source.CancelCheck();

                        // execution global
                        int QteTot = 0;
                        // The totals stay 0 when the budget query returns no row. The budget row's
                        // average cell and the percentage cells of rows 3 and 5 then stay empty.
                        decimal PaTot = 0;

                        // The budget query reads the MAX of the entered quantity and price.
                        // readsaisie_DatasTraitment returns them as an int and a decimal in a
                        // two-slot array.
                        SQLDirectReader readsaisie = new SQLDirectReader(SGBDM.ListeConnexions, Sql);
                        readsaisie.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readsaisie_DatasTraitment);
                        readsaisie.Execute(Source);
                        if (readsaisie.ContextReturnData != null)
                        {
                            QteTot = (int)((object[])readsaisie.ContextReturnDatas)[0];
                            PaTot = (decimal)((object[])readsaisie.ContextReturnDatas)[1];
                        }

                        // Checks for cancellation between the budget query and the detail query.
                        Source.CancelCheck();
                        // exection des calcul
                        SQLDirectReader readdetail = new SQLDirectReader(SGBDM.ListeConnexions, SqlDet);
                        readdetail.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readdetail_DatasTraitment);
                        // Items, QteTot and PaTot become the ContextDatas of
                        // readdetail_DatasTraitment at indices 0, 1 and 2. That handler writes the
                        // computed cells into Items.
                        readdetail.Execute(Source, Items, QteTot, PaTot);

                        // savoir si il y a une grille de taille
                        Dictionary<int, DonneesPlan> _DicTaille = null;
                        // The size chart needs Taille in the detail level and a chosen
                        // sous-famille, because the size grid comes from the sous-famille.
                        if ((_NiveauDetail & ElementDeSaisie.Taille) == ElementDeSaisie.Taille && No_Sous_Famille != "")
                        {
                            // The size grid lists the libtaille labels and their order for the
                            // grid of the chosen sous-famille, sorted by lt.ordre.
                            string SqlGrille = String.Format("SELECT lt.libelle, lt.ordre FROM libtaille AS lt LEFT JOIN sous_famille AS sf ON(lt.no_grille_taille = sf.no_grille_taille) WHERE sf.no_sous_famille = '{0}' ORDER BY lt.ordre", SqlTexte(No_Sous_Famille));
                            SQLDirectReader readgrille = new SQLDirectReader(SGBDM.ListeConnexions, SqlGrille);
                            readgrille.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readgrille_DatasTraitment);
                            // readgrille_DatasTraitment returns a new dictionary in
                            // ContextReturnData. The dictionary is stored in the local _DicTaille,
                            // which hides the static field of that name. The static field is set
                            // later from slot 1 in lectureDetail_TraitmentComplete.
                            readgrille.Execute(Source);
                            // Keys are the size order values. readtaille fills the figures into
                            // the same dictionary.
                            _DicTaille = (Dictionary<int, DonneesPlan>)readgrille.ContextReturnData;

                            // calcul 
                            SQLDirectReader readTaille = new SQLDirectReader(SGBDM.ListeConnexions, SqlDetTaille);
                            readTaille.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readtaille_DatasTraitment);
                            // The dictionary is passed as ContextDatas index 0, and
                            // readtaille_DatasTraitment fills the figures of the matching sizes in
                            // place.
                            readTaille.Execute(Source, _DicTaille);
                        }
                        // Slot order is items, size dictionary, change date.
                        // lectureDetail_TraitmentComplete reads the slots by these indices.
                        Source.ContextReturnData = new object[] { Items, _DicTaille, maj };
                        // mémorisation des critères
                        _No_Magasin = No_Magasin;
                        // The criteria are stored only after every query above has run. If one of
                        // those queries throws, the stored criteria keep their earlier values.
                        _No_Marque = No_Marque;
                        _No_Niveau1 = No_Niveau1;
                        _No_Niveau2 = No_Niveau2;
                        _No_Niveau3 = No_Niveau3;
                        _No_Niveau4 = No_Niveau4;
                        _No_Categorie1 = No_Categorie1;
                        _No_Categorie2 = No_Categorie2;
                        _No_Categorie3 = No_Categorie3;
                        _No_Categorie4 = No_Categorie4;
                        _No_Sous_Famille = No_Sous_Famille;
                    }
                }
            }
            finally
            {
                // Released in finally, so a failed or cancelled read does not leave later reads
                // and ResetLecture waiting.
                _Mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Builds the size dictionary: the key is lt.ordre and the value is a DonneesPlan holding
        /// only the label. readtaille_DatasTraitment fills its figures later. A grid with no rows
        /// gives an empty dictionary.
        /// </summary>
        private static void readgrille_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<int, DonneesPlan> Dic = new Dictionary<int, DonneesPlan>();

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                DonneesPlan Item = new DonneesPlan();
                // GetString needs a non-null label. The label is upper-cased later for the chart.
                Item.Taille = SqlDataResult.DataReader.GetString(0);
                // Add throws if two sizes of the grid share the same order value.
                Dic.Add(SqlDataResult.DataReader.GetInt32(1), Item);
            }

            Reader.ContextReturnData = Dic;
        }

        /// <summary>
        /// Writes the per-size sums into the dictionary made by readgrille_DatasTraitment. A size
        /// of the grid with no detplan rows keeps the figures a new DonneesPlan starts with.
        /// </summary>
        private static void readtaille_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<int, DonneesPlan> Dic = (Dictionary<int, DonneesPlan>)((object[])Reader.ContextDatas)[0];

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                // The order is read by name because it comes after the four sums, and those sums
                // are read by positions 0 to 3.
                int ordre = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("ordre"));
                // Orders missing from the grid are ignored.
                if (Dic.ContainsKey(ordre))
                {
                    Dic[ordre].StockEncours = SqlDataResult.DataReader.GetInt32(0);
                    Dic[ordre].PaEncours = SqlDataResult.DataReader.GetDecimal(1);
                    Dic[ordre].QteRestCde = SqlDataResult.DataReader.GetInt32(2);
                    Dic[ordre].PaRestCde = SqlDataResult.DataReader.GetDecimal(3);
                }
            }
        }

        /// <summary>
        /// Reads only the first row. With no row, ContextReturnData stays unset and the caller
        /// keeps totals of 0.
        /// </summary>
        private static void readsaisie_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            if (SqlDataResult.DataReader.Read())
            {
                Reader.ContextReturnData = new object[] { SqlDataResult.DataReader.GetInt32(0), SqlDataResult.DataReader.GetDecimal(1) };
            }
        }

        /// <summary>
        /// Fills the static plan levels, update kind and collection dates from the entplan row. It
        /// then decides whether the plan fits the requested collection and date.
        /// </summary>
        private static void readEnt_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // ContextDatas holds the collection and date that lectureDetail_TraitmentProc passed
            // to Execute.
            string No_Collection = (string)((object[])Reader.ContextDatas)[0];
            DateTime Date = (DateTime)((object[])Reader.ContextDatas)[1];
            if (!SqlDataResult.DataReader.Read())
            {
                // A missing plan row ends the whole read with ErreurPlanInexistant.
                throw new UEG_Exception(ErreurPlanInexistant, new object[0]);
            }

            // The integer columns are cast to the two flag masks and to the update kind.
            InfoPlan._NiveauDetail = (ElementDeSaisie)SqlDataResult.DataReader.GetInt32(0);
            InfoPlan._NiveauSaisie = (ElementDeSaisie)SqlDataResult.DataReader.GetInt32(1);
            InfoPlan._Maj = (OpMaj)SqlDataResult.DataReader.GetInt32(2);
            // Holds the plan's own collection until the test below, and is then replaced by the
            // requested one.
            InfoPlan._No_Collection = SqlDataResult.DataReader.GetString(3);
            InfoPlan._DateDebut = SqlDataResult.DataReader.GetDateTime(4);
            // The end of the collection is the day before the next collection starts. For example,
            // if the next collection starts on day 10, the last day of this one is day 9. The
            // latest collection has no next one (NULL): it has no end.
            InfoPlan._DateFin = SqlDataResult.DataReader.IsDBNull(5) ? DateTime.MaxValue : SqlDataResult.DataReader.GetDateTime(5).AddDays(-1);

            // Forget the plan when it is not of the OpCalcul kind, when it belongs to a collection
            // other than the one asked for, or when the requested date falls outside the
            // collection. Clearing _No_EntPlan makes the caller take the empty-list branch.
            if (InfoPlan._Maj != OpMaj.Totale || (No_Collection != "" && No_Collection != InfoPlan._No_Collection) || (Date != DateTime.MinValue && (Date < InfoPlan._DateDebut || Date > InfoPlan._DateFin)))
            {
                // An empty No_Collection skips the collection test, and a Date of
                // DateTime.MinValue skips the date test. For example, when both are unset, only
                // _Maj decides.
                InfoPlan._No_EntPlan = "";
            }

            // Store the collection and date that were asked for, not the ones read from entplan.
            // ResetLecture and the refresh handlers replay these values.
            InfoPlan._No_Collection = No_Collection;
            InfoPlan._Date = Date;
        }

        /// <summary>
        /// Fills rows 0 to 5 of the sheet from the one-row result of SqlDet and from the budget
        /// totals. With no row, the sheet keeps only its labels.
        /// </summary>
        private static void readdetail_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            if (!SqlDataResult.DataReader.Read())
            {
                return;
            }

            // lecture
            BListViewItemCollection _Items = (BListViewItemCollection)((object[])Reader.ContextDatas)[0];
            // QteTot and PaTot are the budget figures from the MAX query, or 0 when that query
            // returned no row.
            int QteTot = (int)((object[])Reader.ContextDatas)[1];
            decimal PaTot = (decimal)((object[])Reader.ContextDatas)[2];

            // The column order follows SqlDet: quantity and value received, then quantity and
            // value on order.
            int EncoursQte = SqlDataResult.DataReader.GetInt32(0);
            decimal EncoursPa = SqlDataResult.DataReader.GetDecimal(1);
            int CdeQte = SqlDataResult.DataReader.GetInt32(2);
            decimal CdePa = SqlDataResult.DataReader.GetDecimal(3);

            // The remaining budget is the budget minus goods received or transferred minus open
            // orders. For example, 100 budgeted, 30 received and 50 on order leaves 20. The result
            // can be negative when buying went over the budget.
            int CdeQte2 = (QteTot - EncoursQte - CdeQte);
            // The same rule applies to the value. For example, PaTot 5000, EncoursPa 1500 and
            // CdePa 2500 leave CdePa2 at 1000.
            decimal CdePa2 = (PaTot - EncoursPa - CdePa);
            // calcul et affect
            _Items[0].data[1].donnee = string.Format("{0:n0}", PaTot);
            // Value cells use {0:n0}, which rounds to a whole unit and adds group separators;
            // quantities are written plainly. Average prices use the user's TailleDecimal digits.
            // For example, PaTot 5000 and QteTot 200 give an average of 25 shown with that many
            // decimals.
            _Items[0].data[2].donnee = string.Format("{0}", QteTot);
            // Average prices and percentages are left blank when their divisor is zero.
            if(QteTot!=0)
                _Items[0].data[3].donnee = string.Format("{0:n"+Parametre.CurrentUser.Params.Comportement.TailleDecimal+"}", PaTot / QteTot);
            // Row 1 shows the remainder, which can be negative. Its average is the remaining value
            // divided by the remaining quantity, and it stays blank when that quantity is 0.
            _Items[1].data[1].donnee = string.Format("{0:n0}", CdePa2);
            _Items[1].data[2].donnee = string.Format("{0}", CdeQte2);
            if(CdeQte2!=0)
                _Items[1].data[3].donnee = string.Format("{0:n"+Parametre.CurrentUser.Params.Comportement.TailleDecimal+"}", CdePa2 / CdeQte2);
            // Rows 2 and 3 cover open orders. {0:p} multiplies by 100 and adds the culture's
            // percent sign, so CdePa 2500 over PaTot 5000 shows as 50 percent. The quantity share
            // is computed in decimal, so integer division does not truncate it.
            _Items[2].data[1].donnee = string.Format("{0:n0}", CdePa);
            _Items[2].data[2].donnee = string.Format("{0}", CdeQte);
            if(CdeQte!=0)
                _Items[2].data[3].donnee = string.Format("{0:n"+Parametre.CurrentUser.Params.Comportement.TailleDecimal+"}", CdePa / CdeQte);
            if(PaTot!=0)
                _Items[3].data[1].donnee = string.Format("{0:p}", CdePa/PaTot);
            if(QteTot!=0)
                _Items[3].data[2].donnee = string.Format("{0:p}", ((decimal)CdeQte) / ((decimal)QteTot));
            // Rows 4 and 5 repeat the layout of rows 2 and 3 for goods received or transferred.
            _Items[4].data[1].donnee = string.Format("{0:n0}", EncoursPa);
            _Items[4].data[2].donnee = string.Format("{0}", EncoursQte);
            if(EncoursQte!=0)
                _Items[4].data[3].donnee = string.Format("{0:n"+Parametre.CurrentUser.Params.Comportement.TailleDecimal+"}", EncoursPa / EncoursQte);
            if(PaTot !=0)
                _Items[5].data[1].donnee = string.Format("{0:p}", EncoursPa/PaTot);
            if(QteTot!=0)
                _Items[5].data[2].donnee = string.Format("{0:p}", ((decimal)EncoursQte) / ((decimal)QteTot));
        }

        /// <summary>
        /// Builds the detplan filter and grouping for the entry mask Element from the chosen
        /// criteria. It returns true when a level of the mask has no value. A level adds a
        /// condition only when its flag is in Element and its value is not empty, and levels are
        /// added in the enum's declaration order.
        /// </summary>
        private static bool _CalNiveauSql(ElementDeSaisie Element, out string SqlWhere, out string SqlGroup,
                                    string No_Magasin, string No_Marque, string No_Sous_Famille,
                                    string No_Categorie1, string No_Categorie2,
                                    string No_Categorie3, string No_Categorie4, string No_Niveau1,
                                    string No_Niveau2, string No_Niveau3, string No_Niveau4)
        {
            bool IsEmpty = false;
            SqlGroup = "";
            // The filter always starts with the current plan. _No_EntPlan must be set before this
            // is called.
            SqlWhere = string.Format("dp.no_entplan = '{0}'", SqlTexte(_No_EntPlan));

            // When Cpt's flag is absent from Element, the inner switch matches no case, so that
            // level adds nothing.
            foreach (ElementDeSaisie Cpt in Enum.GetValues(typeof(ElementDeSaisie)))
            {
                switch (Cpt)
                {
                    case ElementDeSaisie.Aucun:
                    case ElementDeSaisie.Taille:
                        // Taille is never part of this filter. Size figures are read by
                        // SqlDetTaille instead.
                        break;
                    default:
                        switch (Element & Cpt)
                        {
                            case ElementDeSaisie.Cat1:
                                // IsEmpty turns true as soon as a level in the mask has no value.
                                // A level with no value adds no filter and no grouping.
                                IsEmpty = (No_Categorie1 == "") ? true : IsEmpty;
                                if (No_Categorie1 != "")
                                {
                                    // For example, with Cat1 in the mask and No_Categorie1 equal
                                    // to 12, this appends an equality between that dp column and
                                    // '12', and adds the bare column name to the grouping.
                                    SqlWhere += String.Format(" AND dp.{0} = '{1}'", TagNInterne.Return(Element & Cpt), SqlTexte(No_Categorie1));
                                    SqlGroup += ", " + TagNInterne.Return(Element & Cpt);
                                }
                                break;
                            case ElementDeSaisie.Cat2:
                                IsEmpty = (No_Categorie2 == "") ? true : IsEmpty;
                                if (No_Categorie2 != "")
                                {
                                    SqlWhere += String.Format(" AND dp.{0} = '{1}'", TagNInterne.Return(Element & Cpt), SqlTexte(No_Categorie2));
                                    SqlGroup += ", " + TagNInterne.Return(Element & Cpt);
                                }
                                break;
                            case ElementDeSaisie.Cat3:
                                IsEmpty = (No_Categorie3 == "") ? true : IsEmpty;
                                if (No_Categorie3 != "")
                                {
                                    SqlWhere += String.Format(" AND dp.{0} = '{1}'", TagNInterne.Return(Element & Cpt), SqlTexte(No_Categorie3));
                                    SqlGroup += ", " + TagNInterne.Return(Element & Cpt);
                                }
                                break;
                            case ElementDeSaisie.Cat4:
                                IsEmpty = (No_Categorie4 == "") ? true : IsEmpty;
                                if (No_Categorie4 != "")
                                {
                                    SqlWhere += String.Format(" AND dp.{0} = '{1}'", TagNInterne.Return(Element & Cpt), SqlTexte(No_Categorie4));
                                    SqlGroup += ", " + TagNInterne.Return(Element & Cpt);
                                }
                                break;
                            case ElementDeSaisie.Magasin:
                                IsEmpty = (No_Magasin == "") ? true : IsEmpty;
                                if (No_Magasin != "")
                                {
                                    SqlWhere += String.Format(" AND dp.{0} = '{1}'", TagNInterne.Return(Element & Cpt), SqlTexte(No_Magasin));
                                    SqlGroup += ", " + TagNInterne.Return(Element & Cpt);
                                }
                                break;
                            case ElementDeSaisie.Marque:
                                IsEmpty = (No_Marque == "") ? true : IsEmpty;
                                if (No_Marque != "")
                                {
                                    SqlWhere += String.Format(" AND dp.{0} = '{1}'", TagNInterne.Return(Element & Cpt), SqlTexte(No_Marque));
                                    SqlGroup += ", " + TagNInterne.Return(Element & Cpt);
                                }
                                break;
                            case ElementDeSaisie.Niv1:
                                IsEmpty = (No_Niveau1 == "") ? true : IsEmpty;
                                if (No_Niveau1 != "")
                                {
                                    SqlWhere += String.Format(" AND dp.{0} = '{1}'", TagNInterne.Return(Element & Cpt), SqlTexte(No_Niveau1));
                                    SqlGroup += ", " + TagNInterne.Return(Element & Cpt);
                                }
                                break;
                            case ElementDeSaisie.Niv2:
                                IsEmpty = (No_Niveau2 == "") ? true : IsEmpty;
                                if (No_Niveau2 != "")
                                {
                                    SqlWhere += String.Format(" AND dp.{0} = '{1}'", TagNInterne.Return(Element & Cpt), SqlTexte(No_Niveau2));
                                    SqlGroup += ", " + TagNInterne.Return(Element & Cpt);
                                }
                                break;
                            case ElementDeSaisie.Niv3:
                                IsEmpty = (No_Niveau3 == "") ? true : IsEmpty;
                                if (No_Niveau3 != "")
                                {
                                    SqlWhere += String.Format(" AND dp.{0} = '{1}'", TagNInterne.Return(Element & Cpt), SqlTexte(No_Niveau3));
                                    SqlGroup += ", " + TagNInterne.Return(Element & Cpt);
                                }
                                break;
                            case ElementDeSaisie.Niv4:
                                IsEmpty = (No_Niveau4 == "") ? true : IsEmpty;
                                if (No_Niveau4 != "")
                                {
                                    SqlWhere += String.Format(" AND dp.{0} = '{1}'", TagNInterne.Return(Element & Cpt), SqlTexte(No_Niveau4));
                                    SqlGroup += ", " + TagNInterne.Return(Element & Cpt);
                                }
                                break;
                            case ElementDeSaisie.Sous_famille:
                                IsEmpty = (No_Sous_Famille == "") ? true : IsEmpty;
                                if (No_Sous_Famille != "")
                                {
                                    SqlWhere += String.Format(" AND dp.{0} = '{1}'", TagNInterne.Return(Element & Cpt), SqlTexte(No_Sous_Famille));
                                    SqlGroup += ", " + TagNInterne.Return(Element & Cpt);
                                }
                                break;
                            // Rayon and Famille are not chosen directly. They are derived from the
                            // chosen sous-famille through a subquery.
                            case ElementDeSaisie.Rayon:
                                // Rayon has no criterion of its own. It counts as empty when the
                                // sous-famille is empty, and otherwise it is compared with the
                                // rayon of that sous-famille.
                                IsEmpty = (No_Sous_Famille == "") ? true : IsEmpty;
                                if (No_Sous_Famille != "")
                                {
                                    // The subquery walks from sous_famille to famille to rayon and
                                    // reads the column of the same name from rayon, so detplan and
                                    // rayon must share that column name.
                                    SqlWhere += String.Format(" AND dp.{0} = (SELECT r.{0} FROM rayon AS r LEFT JOIN famille AS f ON(f.no_rayon = r.no_rayon) LEFT JOIN sous_famille AS sf ON(sf.no_famille = f.no_famille) WHERE sf.no_sous_famille = '{1}')", TagNInterne.Return(Element & Cpt), SqlTexte(No_Sous_Famille));
                                    SqlGroup += ", " + TagNInterne.Return(Element & Cpt);
                                }
                                break;
                            case ElementDeSaisie.Famille:
                                IsEmpty = (No_Sous_Famille == "") ? true : IsEmpty;
                                if (No_Sous_Famille != "")
                                {
                                    // Same scheme one level down: the famille of the chosen
                                    // sous-famille, read through a column of the same name in
                                    // famille.
                                    SqlWhere += String.Format(" AND dp.{0} = (SELECT f.{0} FROM famille AS f LEFT JOIN sous_famille AS sf ON(sf.no_famille = f.no_famille) WHERE sf.no_sous_famille = '{1}')", TagNInterne.Return(Element & Cpt), SqlTexte(No_Sous_Famille));
                                    SqlGroup += ", " + TagNInterne.Return(Element & Cpt);
                                }
                                break;
                        }
                        break;
                }
            }
            if (SqlGroup.Length > 0)
            {
                // Drops the leading ", ".
                SqlGroup = SqlGroup.Substring(2);
            }
            // The caller stores this value in _PasDePlan. The SQL strings are built either way.
            return IsEmpty;
        }

        #endregion Chargement des données

        #region Calcul du plan

        /// <summary>
        /// Starts the recalculation of one plan in the background, with two progress steps: checks
        /// and reading, then saving. The caller's Complete handler receives the result or the
        /// error. The run ends by calling ResetLecture, so the open panels read the new figures.
        /// </summary>
        public static void CalculPlan(Form Form, string No_Entplan, Traitment.TraitmentCompleteEventHandler Complete)
        {
            Traitment trait = new Traitment();
            trait.Stats.ClearSteps();
            trait.Stats.AddStep(new ProgressStep(LoadPack.Translate("Calculs"), LoadPack.Translate("Contrôle"), false));
            trait.Stats.AddStep(new ProgressStep(LoadPack.Translate("Enregistrement"), LoadPack.Translate("Enregistrement du plan d'achats"), true));
            trait.TraitmentProc += new Traitment.TraitmentEventHandler(calculplan_TraitmentProc);
            trait.TraitmentComplete += Complete;
            // No_Entplan becomes ContextDatas index 0.
            trait.BeginExecute(Form, No_Entplan);
        }

        /// <summary>
        /// Recalculation run. It reads the plan and its collections, sums received stock and
        /// transfers over the plan collection's dates for the articles of the reference collection,
        /// and adds the plan collection's open orders. It then updates the detplan row of each
        /// level key. It does not take _Mutex, but the ResetLecture call at the end does.
        /// </summary>
        private static void calculplan_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            // controle param
            string No_EntPlan = (string)((object[])Source.ContextDatas)[0];

            // lecture entplan
            SQLReader readPlan = new SQLReader(
                string.Format("SELECT filtrexml, niveaudetail ,niveausaisie, maj, no_collection,no_collectionref FROM entplan WHERE no_entplan =  '{0}'", SqlTexte(No_EntPlan)));
            // readplan_DatasTraitment throws when the plan is missing or is not of the Totale
            // kind, so the run stops here before any other query.
            readPlan.DatasTraitment += new SQLReader.DataTraitmentEventHandler(readplan_DatasTraitment);
            readPlan.Execute();
            // Slot 0 is the plan's XML filter.
            string FiltreXML = (string)((object[])readPlan.ContextReturnDatas)[0];

            // lecture filtre 
            FrontEndFilterComponent FFilter = new FrontEndFilterComponent();
            // The filter is prepared against modele m, critmod c and article a, the aliases that
            // SelectArticle and SelectCde also use. SQLFilter returns it as a condition that is
            // inserted after AND.
            FFilter.FilterQuery("FROM modele AS m, critmod AS c, article AS a");
            FFilter.XMLFilter = FiltreXML;
            string FiltreVar = FFilter.SQLFilter;

            // lecture paramétres
            ElementDeSaisie NiveauSaisie = (ElementDeSaisie)((object[])readPlan.ContextReturnDatas)[1];
            // Slot 1, read into NiveauSaisie just above, comes from the niveaudetail column. Slots
            // 3 and 4 are no_collection and no_collectionref.
            string No_Collection = (string)((object[])readPlan.ContextReturnDatas)[3];
            string No_Collection_Ref = (string)((object[])readPlan.ContextReturnDatas)[4];


            // lecture d'informations collections
            ((Traitment)Source).Stats[0].Description = LoadPack.Translate("Contôles des collections");
            // Reads the start of the plan's collection and the start of the next collection.
            // readercollection_DatasTraitment throws when either is missing, so a plan whose
            // collection is the latest one cannot be recalculated.
            SQLReader readercollection = new SQLReader(
            string.Format("SELECT c.date_debut, (SELECT MIN(c1.date_debut) FROM collection AS c1 WHERE c1.date_debut > c.date_debut) FROM collection AS c WHERE no_collection = '{0}'", SqlTexte(No_Collection)));
            readercollection.DatasTraitment += new SQLReader.DataTraitmentEventHandler(readercollection_DatasTraitment);
            readercollection.ThrowErrors = true;
            readercollection.Execute(Source);
            // Unlike in readEnt_DatasTraitment, the end kept here is the next collection's start
            // itself, not the day before. The queries below compare against it with <.
            DateTime No_Collection_Date_Deb = (DateTime)((object[])readercollection.ContextReturnDatas)[0];
            DateTime No_Collection_Date_Fin = (DateTime)((object[])readercollection.ContextReturnDatas)[1];

            // lecture d'informations collections de ref
            SQLReader readercollectionRef = new SQLReader(
                string.Format("SELECT c.date_debut, (SELECT MIN(c1.date_debut) FROM collection AS c1 WHERE c1.date_debut > c.date_debut) FROM collection AS c WHERE no_collection = '{0}'", SqlTexte(No_Collection_Ref)));
            // The reference collection goes through the same checks, but its dates are never read
            // back. The call only stops the run when that collection is missing or lacks dates.
            readercollectionRef.DatasTraitment += new SQLReader.DataTraitmentEventHandler(readercollection_DatasTraitment);
            readercollectionRef.ThrowErrors = true;
            readercollectionRef.Execute(Source);

            Stats[0].Quantifiable = true;
            // Step 0 counts two sub-steps: the history read and the order read, each one adds to
            // CurrentNbMade.
            Stats.ChangeToStep(0, 2);

            // lecture du nouveau fond
            Dictionary<string, DonneesPlan> NewPlan = new Dictionary<string, DonneesPlan>();

            // Champ collects the level columns for SELECT and GROUP BY, each prefixed by ", " and
            // its alias, in the enum's declaration order. For example, a mask with Marque and
            // Magasin gives two entries, one on m and one on a.
            string Champ = "";
            // Builds the grouping columns with the table alias that holds each level. Taille is
            // included here, unlike in _CalNiveauSql.
            foreach (ElementDeSaisie Cpt in Enum.GetValues(typeof(ElementDeSaisie)))
            {
                switch (Cpt)
                {
                    case ElementDeSaisie.Aucun:
                        break;
                    default:
                        switch (NiveauSaisie & Cpt)
                        {
                            case ElementDeSaisie.Sous_famille:
                            case ElementDeSaisie.Marque:
                            case ElementDeSaisie.Cat1:
                            case ElementDeSaisie.Cat2:
                            case ElementDeSaisie.Cat3:
                            case ElementDeSaisie.Cat4:
                                // These levels are read from modele, alias m.
                                Champ += String.Format(", m.{0}", TagNInterne.Return(NiveauSaisie & Cpt));
                                break;
                            case ElementDeSaisie.Magasin:
                            case ElementDeSaisie.Taille:
                                // Store and size are read from article, alias a.
                                Champ += String.Format(", a.{0}", TagNInterne.Return(NiveauSaisie & Cpt));
                                break;
                            case ElementDeSaisie.Niv1:
                            case ElementDeSaisie.Niv2:
                            case ElementDeSaisie.Niv3:
                            case ElementDeSaisie.Niv4:
                                // The four Niv levels are read from critmod, alias c.
                                Champ += String.Format(", c.{0}", TagNInterne.Return(NiveauSaisie & Cpt));
                                break;
                            case ElementDeSaisie.Rayon:
                            case ElementDeSaisie.Famille:
                                // Rayon and Famille are read from famille, alias f, reached
                                // through the model's sous_famille.
                                Champ += String.Format(", f.{0}", TagNInterne.Return(NiveauSaisie & Cpt));
                                break;
                        }
                        break;
                }
            }

            // COALESCE turns an empty sum into 0 so the reader can call GetInt32 on it.
            string SelectMvt = string.Format("SELECT 2, - COALESCE(SUM(dm.qt_liv), 0), - COALESCE(SUM(dm.qt_liv * dm.pa), 0){0} ", Champ) +
                "FROM detmvt AS dm " +
                "LEFT JOIN ligmvt AS lm ON(lm.no_ligmvt = dm.no_ligmvt) " +
                "LEFT JOIN entmvt AS em ON(em.no_entmvt = lm.no_entmvt) " +
                "LEFT JOIN article AS a ON(dm.no_article = a.no_article) " +
                "LEFT JOIN critmod AS c ON(c.no_critmod = a.no_critmod) " +
                "LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) " +
                "LEFT JOIN sous_famille AS sf ON(sf.no_sous_famille = m.no_sous_famille) " +
                "LEFT JOIN famille AS f ON(f.no_famille = sf.no_famille)";
            // Incoming side of transfers. It joins the article on no_articlec, values it at pac,
            // and is negated like SelectMvt.
            string SelectTraC = string.Format("SELECT 3, - COALESCE(SUM(dtc.qt_t), 0), - COALESCE(SUM(dtc.qt_t * dtc. pac), 0){0} ", Champ) +
                "FROM dettra AS dtc " +
                "LEFT JOIN ligtra AS ltc ON(ltc.no_ligtra = dtc.no_ligtra) " +
                "LEFT JOIN enttra AS etc ON(etc.no_enttra = ltc.no_enttra) " +
                "LEFT JOIN article AS a ON(dtc.no_articlec = a.no_article) " +
                "LEFT JOIN critmod AS c ON(c.no_critmod = a.no_critmod) " +
                "LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) " +
                "LEFT JOIN sous_famille AS sf ON(sf.no_sous_famille = m.no_sous_famille) " +
                "LEFT JOIN famille AS f ON(f.no_famille = sf.no_famille)";
            // Outgoing side of transfers. It joins the article on no_articled, values it at pad,
            // and stays positive, so the reader subtracts it.
            string SelectTraD = string.Format("SELECT 4, COALESCE(SUM(dtd.qt_t), 0), COALESCE(SUM(dtd.qt_t * dtd.pad), 0){0} ", Champ) +
                "FROM dettra AS dtd " +
                "LEFT JOIN ligtra AS ltd ON(ltd.no_ligtra = dtd.no_ligtra) " +
                "LEFT JOIN enttra AS etd ON(etd.no_enttra = ltd.no_enttra) " +
                "LEFT JOIN article AS a ON (dtd.no_articled = a.no_article) " +
                "LEFT JOIN critmod AS c ON(c.no_critmod = a.no_critmod) " +
                "LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) " +
                "LEFT JOIN sous_famille AS sf ON(sf.no_sous_famille = m.no_sous_famille) " +
                "LEFT JOIN famille AS f ON(f.no_famille = sf.no_famille)";
            // The remaining order quantity is the quantity ordered minus the quantity delivered
            // minus the quantity cancelled. For example, 10 - 4 - 1 = 5.
            string SelectCde = string.Format("SELECT 8, SUM(dc.qt_cde - dc.qt_liv - dc.qt_ann), SUM((dc.qt_cde - dc.qt_liv - dc.qt_ann) * dc.pa){0} ", Champ) +
                "FROM detcde AS dc " +
                "LEFT JOIN ligcde AS lc ON(lc.no_ligcde = dc.no_ligcde) " +
                "LEFT JOIN entcde AS ec ON(ec.no_entcde = lc.no_entcde) " +
                "LEFT JOIN article AS a ON(dc.no_article = a.no_article) " +
                "LEFT JOIN critmod AS c ON(c.no_critmod = a.no_critmod) " +
                "LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) " +
                "LEFT JOIN sous_famille AS sf ON(sf.no_sous_famille = m.no_sous_famille) " +
                "LEFT JOIN famille AS f ON(f.no_famille = sf.no_famille)";

            // SelectArticle lists distinct article numbers. WhereStd appends its own WHERE to it.
            string SelectArticle = "SELECT DISTINCT a.no_article FROM article AS a LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod) LEFT JOIN collection AS co ON(co.no_collection = c.no_collection) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) ";

            // lecture de l'historique pour ventilation
            Stats.CurrentNbMade++;
            Stats[0].Description=LoadPack.Translate("Réception en cours");
            Stats.Invalidate();

            // The articles come from the criteria seen in stock movements of the reference
            // collection, and are then narrowed by the plan filter.
            string SqlCriMod = string.Format("SELECT DISTINCT l.no_critmod FROM ligmvt AS l LEFT JOIN entmvt AS e ON(e.no_entmvt = l.no_entmvt) WHERE e.no_collection = '{0}' AND {1}", SqlTexte(No_Collection_Ref), InstPlantAchat.SqlTypeMvt("e"));
            // WhereStd keeps the articles whose critmod appears in qualifying movements of the
            // reference collection and that pass the plan filter. All three history queries use it
            // as an IN subquery.
            string WhereStd =
                string.Format("{0} WHERE (c.no_critmod IN({3})) AND {2} ",
                    SelectArticle, StringSQL.FormatSQLDate(No_Collection_Date_Fin), FiltreVar, SqlCriMod);

            // For stock movements the start date is excluded. For transfers the start date is
            // included. The end bound is the next collection's start date and is always excluded.
            string SqlStockHist =
                string.Format("{0} WHERE a.no_article IN({1}) AND em.date_ent > '{2}' AND em.date_ent < '{3}' AND {4}",
                    SelectMvt, WhereStd, StringSQL.FormatSQLDate(No_Collection_Date_Deb), StringSQL.FormatSQLDate(No_Collection_Date_Fin), InstPlantAchat.SqlTypeMvt("em"));
            // Transfer-in rows for the same articles and dates, with the start date included.
            string SqlTrCHist =
                string.Format("{0} WHERE a.no_article IN({1}) AND etc.date_ent >= '{2}' AND etc.date_ent < '{3}'",
                    SelectTraC, WhereStd, StringSQL.FormatSQLDate(No_Collection_Date_Deb), StringSQL.FormatSQLDate(No_Collection_Date_Fin));
            // Transfer-out rows, with the same date bounds as transfers in.
            string SqlTrDHist =
                string.Format("{0} WHERE a.no_article IN({1}) AND etd.date_ent >= '{2}' AND etd.date_ent < '{3}'",
                    SelectTraD, WhereStd, StringSQL.FormatSQLDate(No_Collection_Date_Deb), StringSQL.FormatSQLDate(No_Collection_Date_Fin));
            // Substring(2) drops the leading ", " from Champ.
            if (Champ.Length > 0)
            {
                // The three history queries group by the same columns, so each returns one row per
                // level key.
                SqlStockHist += string.Format(" GROUP BY {0}", Champ.Substring(2));
                SqlTrCHist += string.Format(" GROUP BY {0}", Champ.Substring(2));
                SqlTrDHist += string.Format(" GROUP BY {0}", Champ.Substring(2));
            }

            // The literal first column (2, 3 or 4) keeps identical rows from different sources
            // apart, so UNION does not drop one of them as a duplicate.
            SQLReader readerstockhist = new SQLReader(
                string.Format("{0} UNION {1} UNION {2}", SqlStockHist, SqlTrCHist, SqlTrDHist));
            readerstockhist.ThrowErrors = true;
            readerstockhist.DatasTraitment += new SQLReader.DataTraitmentEventHandler(newreaderstockfin_DatasTraitment);
            // NewPlan becomes ContextDatas index 0. newreaderstockfin_DatasTraitment fills it with
            // one entry per level key.
            readerstockhist.Execute(Source, NewPlan);


            // lecture des commandes de la nouvelle collection
            Stats.CurrentNbMade++;
            Stats[0].Description = LoadPack.Translate("Calcul des commandes de la nouvelle collections");
            Stats.Invalidate();
            // Open orders come from the plan's own collection and pass through the plan filter,
            // with no date bounds and no reference-collection restriction.
            string SqlCde = string.Format("{0} WHERE ec.no_collection = '{1}' AND {2}", SelectCde, SqlTexte(No_Collection), FiltreVar);
            if (Champ.Length > 0)
            {
                SqlCde += string.Format(" GROUP BY {0}", Champ.Substring(2));
            }
            SQLReader readercde = new SQLReader(SqlCde);
            readercde.ThrowErrors = true;
            readercde.DatasTraitment += new SQLReader.DataTraitmentEventHandler(readercde_DatasTraitment2);
            // Runs after the history read, so readercde_DatasTraitment2 adds to entries already in
            // NewPlan or creates new ones.
            readercde.Execute(NewPlan);

            // préparation des instructions
            Instructions insts = new Instructions();

            // ListChamp and Condition are computed once and shared by every instruction below.
            List<string> ListChamp = new List<string>();
            string Condition = "";
            // CalculBorne gets the same mask that built Champ, so the condition's placeholders
            // line up with each line's NiveauxDetail.
            CalculBorne(ListChamp, ref Condition, NiveauSaisie);

            // There is one update per level key found in history or orders. detplan rows whose key
            // appears in neither keep their previous figures.
            foreach (DonneesPlan Line in NewPlan.Values)
            {
                Source.CancelCheck();

                // One field for no_entplan, plus one per level value of the key.
                Field[] Fields = new Field[Line.NiveauxDetail.Count + 1];
                // Field 0 carries the plan number and matches placeholder {0} of Condition.
                Fields[0] = new Field("no_entplan", No_EntPlan);
                for (int Cpt = 0; Cpt < Line.NiveauxDetail.Count; Cpt++)
                {
                    // Index 0 of ListChamp is no_entplan, so the detail levels start at index 1.
                    // Their order matches Champ because both loops walk Enum.GetValues under the
                    // same mask.
                    Fields[Cpt + 1] = new Field(ListChamp[Cpt + 1],Line.NiveauxDetail[Cpt]);
                }
                // Each line updates the detplan row that matches the plan and its level values.
                // Quantities are written as they are, and purchase values are rounded to the
                // user's TailleDecimal digits.
                InstructionUpdateWithCondition inst = new InstructionUpdateWithCondition("detplan",
                    new Field[] {
                        new Field("qteencours", Line.StockEncours),
                        new Field("paencours",Math.Round(Line.PaEncours,Parametre.CurrentUser.Params.Comportement.TailleDecimal)),
                        new Field("qterestcde", Line.QteRestCde),
                        new Field("parestcde",Math.Round(Line.PaRestCde,Parametre.CurrentUser.Params.Comportement.TailleDecimal))
                    },
                    Condition,
                    Fields
                    );
                inst.Erreur = false;
                insts.Add(inst);
            }

            // execution des instructions
            Stats[1].Quantifiable = true;
            // Step 1 counts one unit per instruction.
            Stats.ChangeToStep(1, insts.Count);
            Instructions insts2 = new Instructions();
            foreach (Instruction inst in insts)
            {
                Source.CancelCheck();

                insts2.Add(inst);
                // Instructions are sent to the replicator in groups, not one by one. An answer
                // other than OkExecute stops the run with RepException, and the groups sent before
                // it are not undone here.
                if (insts2.Count > 20)
                {
                    // A group is sent once it holds 21 instructions. For example, 50 instructions
                    // go out as 21, then 21, then 8 in the final send below.
                    RepClient.RepMessage answer = SGBDM.SendToReplicateur(Source, RepCommon.Constantes.RepPriorities.High, insts2);
                    if (answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                    {
                        throw new RepGestionBase.RepException(answer);
                    }

                    Source.Stats.CurrentNbMade += 20;
                    insts2.Clear();
                }
            }
            // Sends whatever is left after the last full group.
            if (insts2.Count > 0)
            {
                // Checks for cancellation once more before the last send.
                Source.CancelCheck();
                RepClient.RepMessage answer = SGBDM.SendToReplicateur(Source, RepCommon.Constantes.RepPriorities.High, insts2);
                if (answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                {
                    throw new RepGestionBase.RepException(answer);
                }

                Source.Stats.CurrentNbMade += insts2.Count;
                insts2.Clear();
            }

            // rechargement du plan
            ResetLecture();
        }

        /// <summary>
        /// Builds the update condition with one numbered placeholder per field. For example, a mask
        /// with two levels gives "no_entplan = '{0}' AND x = '{1}' AND y = '{2}'". ListChamp
        /// receives the field names in the same order.
        /// </summary>
        public static void CalculBorne(List<string> ListChamp, ref string Condition, ElementDeSaisie ElementDeSaisie)
        {
            // The placeholder counter starts at 0 for no_entplan and rises by one for each level
            // in the mask, in the enum's declaration order.
            int Cpt = 0;
            // Condition is appended to, so the caller must pass an empty string.
            Condition += "no_entplan = '{" + Cpt + "}'";
            Cpt++;
            ListChamp.Add("no_entplan");
            foreach (ElementDeSaisie es in Enum.GetValues(typeof(ElementDeSaisie)))
            {
                // Aucun is skipped, and a level is added only when its flag is present in the
                // mask.
                if (es != ElementDeSaisie.Aucun &&
                    (ElementDeSaisie & es) != ElementDeSaisie.Aucun)
                {
                    // The same column name goes into the condition and into ListChamp, so index i
                    // of ListChamp names placeholder {i}.
                    string champ = TagNInterne.Return(ElementDeSaisie & es);
                    Condition += string.Format(" AND {0} = '{1}'", champ, "{" + Cpt + "}");
                    Cpt++;
                    ListChamp.Add(champ);
                }
            }
        }

        /// <summary>
        /// Reads the single entplan row for calculplan_TraitmentProc.
        /// </summary>
        private static void readplan_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            if (!SqlDataResult.DataReader.Read())
            {
                throw new UEG_Exception(ErreurPlanInexistant, new object[0]);
            }

            // Only plans of the OpCalcul kind can be recalculated. Any other kind raises
            // ErreurPlanNonCalcule.
            if (SqlDataResult.DataReader.GetInt32(3) != (int)OpMaj.Totale)
            {
                throw new UEG_Exception(ErreurPlanNonCalcule, new object[0]);
            }

            // The slots are 0 filtrexml, 1 niveaudetail, 2 niveausaisie, 3 no_collection and 4
            // no_collectionref. Column 3, the update kind, is checked above and not returned.
            Reader.ContextReturnData = new object[] { SqlDataResult.DataReader.GetString(0), SqlDataResult.DataReader.GetInt32(1), SqlDataResult.DataReader.GetInt32(2), SqlDataResult.DataReader.GetString(4),
                SqlDataResult.DataReader.GetString(5)};
           

        }

        /// <summary>
        /// Reads a collection's start and the start of the next collection. Both are required.
        /// </summary>
        private static void readercollection_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            if (!SqlDataResult.DataReader.Read())
            {
                throw new UEG_Exception(ErreurCollectionInexistante, new object[0]);
            }

            // The MinValue defaults are always replaced or left behind by an exception before they
            // are returned.
            DateTime dateDeb = DateTime.MinValue;
            DateTime dateFin = DateTime.MinValue;
            // A collection must have a start date, and there must be a later collection to mark
            // its end. Otherwise ErreurCollectionSansDate is raised.
            if (!SqlDataResult.DataReader.IsDBNull(0))
            {
                dateDeb = SqlDataResult.DataReader.GetDateTime(0);
            }
            else
            {
                throw new UEG_Exception(ErreurCollectionSansDate, new object[0]);
            }
            if (!SqlDataResult.DataReader.IsDBNull(1))
            {
                dateFin = SqlDataResult.DataReader.GetDateTime(1);
            }
            else
            {
                throw new UEG_Exception(ErreurCollectionSansDate, new object[0]);
            }
            // Slot 0 is the start and slot 1 the next collection's start, both kept as read.
            Reader.ContextReturnData = new object[] { dateDeb,dateFin };
            Reader.CancelCheck();
            
        }

        /// <summary>
        /// Adds open orders to NewPlan, keyed by level values as in
        /// newreaderstockfin_DatasTraitment, so the two sources meet on the same key.
        /// </summary>
        private static void readercde_DatasTraitment2(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<string, DonneesPlan> Dic = (Dictionary<string, DonneesPlan>)((object[])Reader.ContextDatas)[0];
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                // A new DonneesPlan is built for every row, but it is kept only when its key is
                // new.
                DonneesPlan itemplan = new DonneesPlan();

                string key = "";
                // Columns from index 3 onward are the detail level values, in the order of Champ.
                // They are joined with "-" to form the key. For example, the values M01 and B2
                // give "M01-B2".
                for (int j = 3; j < SqlDataResult.DataReader.FieldCount; j++)
                {
                    // GetString requires every level column to be a non-null string.
                    string NniCourant = SqlDataResult.DataReader.GetString(j);
                    itemplan.NiveauxDetail.Add(NniCourant);
                    key += "-" + NniCourant;
                }
                if (key.Length > 0)
                {
                    key = key.Substring(1);
                }

                // Order rows are merged with the stock rows already read under the same key. Keys
                // seen only here get an entry with zero stock.
                if (!Dic.ContainsKey(key))
                {
                    // Column 0 is the source marker 8 and is not read. Columns 1 and 2 are the
                    // remaining quantity and value.
                    itemplan.QteRestCde = SqlDataResult.DataReader.GetInt32(1);
                    itemplan.PaRestCde = SqlDataResult.DataReader.GetDecimal(2);
                    Dic.Add(key, itemplan);
                }
                else
                {
                    // Adding keeps the NiveauxDetail of the entry already stored, which holds the
                    // same values.
                    Dic[key].QteRestCde += SqlDataResult.DataReader.GetInt32(1);
                    Dic[key].PaRestCde += SqlDataResult.DataReader.GetDecimal(2);
                }
            }
        }

        /// <summary>
        /// Fills NewPlan from the union of stock movements and both sides of transfers, with one
        /// entry per level key holding received stock and its value.
        /// </summary>
        private static void newreaderstockfin_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<string, DonneesPlan> Dic = (Dictionary<string, DonneesPlan>)((object[])Reader.ContextDatas)[0];
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                DonneesPlan itemplan = new DonneesPlan();

                // Builds the key the same way as readercde_DatasTraitment2. With no level columns
                // the key is empty, so every row falls into one entry.
                string key = "";
                for (int j = 3; j < SqlDataResult.DataReader.FieldCount; j++)
                {
                    string NniCourant = SqlDataResult.DataReader.GetString(j);
                    itemplan.NiveauxDetail.Add(NniCourant);
                    key += "-" + NniCourant;
                }
                if (key.Length > 0)
                {
                    key = key.Substring(1);
                }

                if (!Dic.ContainsKey(key))
                {
                    // The SQL already negates the SelectMvt and SelectTraC sums, so subtracting
                    // them here makes them count positively. SelectTraD sums arrive positive, so
                    // subtracting them here lowers the stock. For example, 40 received, 5
                    // transferred in (C) and 3 transferred out (D) gives 40 + 5 - 3 = 42.
                    itemplan.StockEncours = -SqlDataResult.DataReader.GetInt32(1);
                    itemplan.PaEncours = -SqlDataResult.DataReader.GetDecimal(2);
                    Dic.Add(key, itemplan);
                }
                else
                {
                    // The three unioned queries can return the same level key. The rows are merged
                    // into one entry with the same sign rule.
                    Dic[key].StockEncours -= SqlDataResult.DataReader.GetInt32(1);
                    Dic[key].PaEncours -= SqlDataResult.DataReader.GetDecimal(2);
                }
            }
        }

        #endregion Calcul du plan

        /// <summary>
        /// Ties the panel's cleanup to the closing of its hosting form.
        /// </summary>
        private void InfoPlan_Load(object sender, EventArgs e)
        {
            if (!Parametre.Params.DesignMode)
            {
                // Hooked on Load because FindForm returns the form only once the control has been
                // placed on it.
                FindForm().FormClosed += new FormClosedEventHandler(InfoPlan_FormClosed);
            }
        }

        /// <summary>
        /// Undoes what the constructor registered, so the closed panel gets no more results and
        /// ResetLecture no longer picks it.
        /// </summary>
        private void InfoPlan_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!Parametre.Params.DesignMode)
            {
                // A new delegate for the same method and target compares equal, so this removes
                // the handler added in the constructor.
                _EvAffectation -= new EventHandler<ItemsEventArgs>(InfoPlan__EvAffectation);
                EvChangeDefaut -= new EventHandler(InfoPlan_EvChangeDefaut);
                // The check keeps Remove from running when the control was never added, as happens
                // in design mode.
                if (_ListeControlInfo.IndexOf(this) >= 0)
                {
                    _ListeControlInfo.Remove(this);
                }
            }
        }
    }
}

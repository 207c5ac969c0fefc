/*
 * Draws an interactive map of replicateur nodes and the links to their masters, with link colours,
 * dashes and pulsing rings driven by status bits pushed by SGBDM.Replicateur. LoadRepInfos reads
 * the node list and token counts from the database into a new dictionary, resolves master links,
 * swaps the dictionary in under _RepAccess and then re-applies status. After that, status events
 * and a 10 s token poll update the same nodes in place. Three timers advance the animation fields
 * and invalidate; OnPaint first computes every node's bounds, then draws nodes, links and hovered
 * boxes. Mouse handlers and the context menu read those painted bounds to select, move, recolour,
 * save the layout, raise token transfer requests and send repair commands, sharing the one mutex
 * with painting.
 */
namespace LanveTo
{
    using LoadResources;
    using logger;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using TemplateObjet;
    using MelnoBex;
    using LienSGBDM;
    using NetworkLayer.Comm;
    using RepClient;
    using RepClient.RepMessaging;
    using RepClient.Utilitaires;
    using RepCommon;
    using RepGestionBase;
    using RepGestionBase.Replication;
    using RepGestionSQL;
    using JaldaNex;
    using DesignProgress;
    using Parametre;

    /// <summary>
    /// Shared state is _VReplicateurs, keyed by replicateur number, plus the selection and
    /// animation fields; every method that walks or replaces _VReplicateurs does so while holding
    /// _RepAccess.
    /// </summary>
    public class AvRepView : VUserControl
    {
        private IContainer components;
        private System.Windows.Forms.Timer timerGraph;
        /// <summary>
        /// Alpha, 0x7d = 125 of 255, of the dark grey shadow drawn under links when a background
        /// image is shown.
        /// </summary>
        private const int _LineShadowFog = 0x7d;
        /// <summary>
        /// Shadow offset in pixels, added to both X and Y of each link end.
        /// </summary>
        private const float _LineShadowDistance = 2f;
        /// <summary>
        /// Side in pixels of the hover square in OnPaint, which is centred by subtracting half of
        /// it, 8, from the node centre.
        /// </summary>
        private const int _PointSize = 0x10;
        /// <summary>
        /// Highest ring phase: timerAnim steps _AnimSelectionKey through 0..6, so rings have seven
        /// phases and PaintRepLink takes the phase modulo 7.
        /// </summary>
        private const int _NbAnimSelectionKeys = 6;
        private System.Windows.Forms.Timer timerAnim;
        private System.Windows.Forms.Timer timerAnimFluide;
        private VContextMenu vContextMenu1;
        private VMenuItem vMenuItem1;
        private VMenuItem vMenuItem2;
        private VMenuItem vMenuItem3;
        private VMenuItem vMenuItem4;
        private VMenuItem vMenuItem7;
        private VMenuItem vMenuItem5;
        private VMenuItem vMenuItem6;
        private VMenuItem vMenuItem8;
        /// <summary>
        /// Polls token counts every 10 s; see timerRefreshData_Tick.
        /// </summary>
        private System.Windows.Forms.Timer timerRefreshData;

        [field: NonSerialized]
        [Description("L'utilisateur souhaite transférer des jetons"), Category("Comportement")]
        public event TokenTransfertEventHandler TokenTransfert;

        private bool _Refreshing;
        /// <summary>
        /// Guards _VReplicateurs and the nodes in it across the painting, mouse, menu, status and
        /// token-refresh handlers. A Mutex can be taken again by the thread that already owns it,
        /// so a nested WaitOne on one thread does not block, but each one needs its own
        /// ReleaseMutex.
        /// </summary>
        private Mutex _RepAccess = new Mutex();
        private VMenuItem vMenuItem9;
        private VMenuItem vMenuItem10;
        private VMenuItem vMenuItemRSL;
        private VMenuItem menuItemFullRSL;
        /// <summary>
        /// Backs ReadOnly; when true the context menu is detached.
        /// </summary>
        private bool _ReadOnly;
        /// <summary>
        /// Background map for the whole view. It is loaded from a root node's saved settings or
        /// chosen from a file, and it is saved back only into root nodes.
        /// </summary>
        private Image _BackImg;
        /// <summary>
        /// Toggled by the first menu item. While false, a left press still selects a node, but
        /// dragging neither moves it nor changes the cursor.
        /// </summary>
        private bool _MoveMode;
        /// <summary>
        /// Node painted with the gold ring; set on mouse release, by SelectReplicateur or through
        /// the SelectedRep property.
        /// </summary>
        private VisualReplicateur _SelectedRep;
        /// <summary>
        /// Last selection reported through SelectedChange, so the event fires only on a real
        /// change.
        /// </summary>
        private VisualReplicateur _OldSelectedRep;
        /// <summary>
        /// Node grabbed by the left button, held from press until release. While it is set, hover
        /// expansion is suppressed and moves apply to this node.
        /// </summary>
        private VisualReplicateur _SelectedRepForMove;
        /// <summary>
        /// Node under the cursor when the context menu opened; the colour, transfer and repair
        /// items act on it.
        /// </summary>
        private VisualReplicateur _LastPointedRep;
        /// <summary>
        /// Last cursor position, read by the hover test in OnPaint and by the hit test in the
        /// popup.
        /// </summary>
        private Point _MouseLastLocation = new Point();
        /// <summary>
        /// Flipped every 800 ms by timerGraph; drives the blinking of Offline, Paused and Unknown
        /// links and rings.
        /// </summary>
        private bool _AnimPhase;
        /// <summary>
        /// Grows by 10 on each timerAnimFluide tick and feeds the width and dash offset of the
        /// animated pens.
        /// </summary>
        private int _AnimKey;
        /// <summary>
        /// Current ring phase, 0 to 6, stepped every 150 ms and reset to 0 on each mouse release.
        /// </summary>
        private int _AnimSelectionKey;
        /// <summary>
        /// Nodes keyed by no_rep_replicateur; LoadRepInfos replaces the whole dictionary, and no
        /// other code adds or removes keys.
        /// </summary>
        private Dictionary<string, VisualReplicateur> _VReplicateurs = new Dictionary<string, VisualReplicateur>();
        private Font _NameFont;
        private Pen _PenLinkUnknow;
        private Pen _PenLinkUp;
        private Pen _PenLinkUpdateBase;
        private Pen _PenLinkUpdateSoft;
        private Pen _PenLinkDown;
        private Pen _PenLinkStopped;
        /// <summary>
        /// Offset from the node centre to the grabbed point, so a dragged node keeps the same spot
        /// under the cursor.
        /// </summary>
        private PointF _MovePoint = new PointF();
        /// <summary>
        /// Token line format. Only placeholders 0 and 2 appear, so each line shows the kind
        /// description and the Available count; the Used count passed as argument 1 is not printed.
        /// </summary>
        private string JetonsStr = "{0} : {2}";

        [field: NonSerialized]
        [Description("L'utilisateur sélectionne un réplicateur"), Category("Comportement")]
        public event SelectedChangeEventHandler SelectedChange;

        /// <summary>
        /// Pens are built once here and reused on every paint. GetPen hands out these same
        /// instances, and timerAnimFluide_Tick changes the Up and Update pens in place.
        /// </summary>
        public AvRepView()
        {
            // Double buffering avoids flicker from the three timers that each invalidate several
            // times per second.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // With AllPaintingInWmPaint the background erase is skipped, and OnPaint fills the
            // whole client area itself with the image or the window brush.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Must run before the menu assignment below, because vContextMenu1 is created inside
            // InitializeComponent.
            this.InitializeComponent();
            base.ContextMenu = this.vContextMenu1;
            // Bold variant of the control font, used for the url line both when measuring and when
            // drawing.
            this._NameFont = new Font(this.Font, FontStyle.Bold);
            // Alpha 140 of 255 keeps links partly see-through over the background map.
            int alpha = 140;
            // The width of 2 given here is replaced by 4 two lines below. The arrow anchor sits on
            // the start cap, so the arrowhead appears at the first point passed to DrawLine.
            this._PenLinkUnknow = new Pen(Color.FromArgb(alpha, this.GetColor(ReplicateurOperation.Unknown)), 2f);
            this._PenLinkUnknow.SetLineCap(LineCap.ArrowAnchor, LineCap.NoAnchor, DashCap.Flat);
            this._PenLinkUnknow.Width = 4f;
            // The other pens are clones of the Unknown pen, so they share its arrow cap and width
            // of 4 and differ only in colour; the Paused pen is also dashed.
            this._PenLinkDown = (Pen)this._PenLinkUnknow.Clone();
            this._PenLinkDown.Color = Color.FromArgb(alpha, this.GetColor(ReplicateurOperation.Offline));
            this._PenLinkUp = (Pen)this._PenLinkUnknow.Clone();
            this._PenLinkUp.Color = Color.FromArgb(alpha, this.GetColor(ReplicateurOperation.Online));
            this._PenLinkUpdateBase = (Pen)this._PenLinkUnknow.Clone();
            this._PenLinkUpdateBase.Color = Color.FromArgb(alpha, this.GetColor(ReplicateurOperation.UpdateBase));
            this._PenLinkUpdateSoft = (Pen)this._PenLinkUnknow.Clone();
            this._PenLinkUpdateSoft.Color = Color.FromArgb(alpha, this.GetColor(ReplicateurOperation.UpdateSoft));
            this._PenLinkStopped = (Pen)this._PenLinkUnknow.Clone();
            this._PenLinkStopped.DashCap = DashCap.Round;
            this._PenLinkStopped.DashStyle = DashStyle.Dash;
            this._PenLinkStopped.Color = Color.FromArgb(alpha, this.GetColor(ReplicateurOperation.Paused));
            // The designer marks the item checked. This brings the check mark back in line with
            // _MoveMode, which starts false, so move mode is off when the control opens.
            this.vMenuItem1.Checked = this._MoveMode;
            // FindForm can only find the parent form once the control sits on one, which is the
            // case by Load, so the form hook is set there.
            this.Load += new EventHandler(this.AvRepView_Load);
        }

        /// <summary>
        /// Disposing the container also frees the four timers, which were all created with it in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. timerGraph ticks every 800 ms, timerAnim every 150 ms, timerAnimFluide
        /// at the Timer default of 100 ms and timerRefreshData every 10 s, and all four start
        /// enabled. The context menu holds twelve items in index order, and the items with text "-"
        /// are separators. The token transfer item has no Click handler here; vContextMenu1_Popup
        /// fills its submenu or attaches handlers each time the menu opens.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.timerGraph = new System.Windows.Forms.Timer(this.components);
            this.timerAnim = new System.Windows.Forms.Timer(this.components);
            this.timerAnimFluide = new System.Windows.Forms.Timer(this.components);
            this.vContextMenu1 = new VContextMenu();
            this.vMenuItem1 = new VMenuItem();
            this.vMenuItem2 = new VMenuItem();
            this.vMenuItem9 = new VMenuItem();
            this.vMenuItem7 = new VMenuItem();
            this.vMenuItem3 = new VMenuItem();
            this.vMenuItem4 = new VMenuItem();
            this.vMenuItem5 = new VMenuItem();
            this.vMenuItem6 = new VMenuItem();
            this.vMenuItem8 = new VMenuItem();
            this.vMenuItem10 = new VMenuItem();
            this.vMenuItemRSL = new VMenuItem();
            this.menuItemFullRSL = new VMenuItem();
            this.timerRefreshData = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timerGraph
            // 
            this.timerGraph.Enabled = true;
            this.timerGraph.Interval = 800;
            this.timerGraph.Tick += new EventHandler(this.timerGraph_Tick);
            // 
            // timerAnim
            // 
            this.timerAnim.Enabled = true;
            this.timerAnim.Interval = 150;
            this.timerAnim.Tick += new EventHandler(this.timerAnim_Tick);
            // 
            // timerAnimFluide
            // 
            this.timerAnimFluide.Enabled = true;
            this.timerAnimFluide.Tick += new EventHandler(this.timerAnimFluide_Tick);
            // 
            // vContextMenu1
            // 
            this.vContextMenu1.ColorBar = SystemColors.Highlight;
            this.vContextMenu1.IconMenu = null;
            this.vContextMenu1.MenuItems.AddRange(new VMenuItem[] {
                this.vMenuItem1,
                this.vMenuItem2,
                this.vMenuItem9,
                this.vMenuItem7,
                this.vMenuItem3,
                this.vMenuItem4,
                this.vMenuItem5,
                this.vMenuItem6,
                this.vMenuItem8,
                this.vMenuItem10,
                this.vMenuItemRSL,
                this.menuItemFullRSL});
            this.vContextMenu1.Popup += new EventHandler(this.vContextMenu1_Popup);
            // 
            // vMenuItem1
            // 
            this.vMenuItem1.ActiveChecked = true;
            this.vMenuItem1.Checked = true;
            this.vMenuItem1.Image = null;
            this.vMenuItem1.ImageFromIconPack = null;
            this.vMenuItem1.Index = 0;
            this.vMenuItem1.OwnerDraw = true;
            this.vMenuItem1.Text = "Mode déplacement";
            this.vMenuItem1.Click += new EventHandler(this.vMenuItem1_Click);
            // 
            // vMenuItem2
            // 
            this.vMenuItem2.Image = null;
            this.vMenuItem2.ImageFromIconPack = null;
            this.vMenuItem2.Index = 1;
            this.vMenuItem2.OwnerDraw = true;
            this.vMenuItem2.Text = "Changer la carte de fond...";
            this.vMenuItem2.Click += new EventHandler(this.vMenuItem2_Click);
            // 
            // vMenuItem9
            // 
            this.vMenuItem9.Image = null;
            this.vMenuItem9.ImageFromIconPack = null;
            this.vMenuItem9.Index = 2;
            this.vMenuItem9.OwnerDraw = true;
            this.vMenuItem9.Text = "Pas de carte de fond";
            this.vMenuItem9.Click += new EventHandler(this.vMenuItem9_Click);
            // 
            // vMenuItem7
            // 
            this.vMenuItem7.Image = null;
            this.vMenuItem7.ImageFromIconPack = null;
            this.vMenuItem7.Index = 3;
            this.vMenuItem7.OwnerDraw = true;
            this.vMenuItem7.Text = "Changer la couleur...";
            this.vMenuItem7.Click += new EventHandler(this.vMenuItem7_Click);
            // 
            // vMenuItem3
            // 
            this.vMenuItem3.Image = null;
            this.vMenuItem3.ImageFromIconPack = null;
            this.vMenuItem3.Index = 4;
            this.vMenuItem3.OwnerDraw = true;
            this.vMenuItem3.Text = "-";
            // 
            // vMenuItem4
            // 
            this.vMenuItem4.Image = null;
            this.vMenuItem4.ImageFromIconPack = null;
            this.vMenuItem4.Index = 5;
            this.vMenuItem4.OwnerDraw = true;
            this.vMenuItem4.Text = "Recharger les informations";
            this.vMenuItem4.Click += new EventHandler(this.vMenuItem4_Click);
            // 
            // vMenuItem5
            // 
            this.vMenuItem5.Image = null;
            this.vMenuItem5.ImageFromIconPack = null;
            this.vMenuItem5.Index = 6;
            this.vMenuItem5.OwnerDraw = true;
            this.vMenuItem5.Text = "Sauver la présentation...";
            this.vMenuItem5.Click += new EventHandler(this.vMenuItem5_Click);
            // 
            // vMenuItem6
            // 
            this.vMenuItem6.Image = null;
            this.vMenuItem6.ImageFromIconPack = null;
            this.vMenuItem6.Index = 7;
            this.vMenuItem6.OwnerDraw = true;
            this.vMenuItem6.Text = "-";
            // 
            // vMenuItem8
            // 
            this.vMenuItem8.Image = null;
            this.vMenuItem8.ImageFromIconPack = null;
            this.vMenuItem8.Index = 8;
            this.vMenuItem8.OwnerDraw = true;
            this.vMenuItem8.Text = "Transférer des jetons...";
            // 
            // vMenuItem10
            // 
            this.vMenuItem10.Image = null;
            this.vMenuItem10.ImageFromIconPack = null;
            this.vMenuItem10.Index = 9;
            this.vMenuItem10.OwnerDraw = true;
            this.vMenuItem10.Text = "-";
            // 
            // vMenuItemRSL
            // 
            this.vMenuItemRSL.Image = null;
            this.vMenuItemRSL.ImageFromIconPack = null;
            this.vMenuItemRSL.Index = 10;
            this.vMenuItemRSL.OwnerDraw = true;
            this.vMenuItemRSL.Text = "Réparation de la réplication";
            this.vMenuItemRSL.Click += new EventHandler(this.vMenuItemRSL_Click);
            // 
            // menuItemFullRSL
            // 
            this.menuItemFullRSL.Index = 11;
            this.menuItemFullRSL.Text = "Réparation totale de la réplication";
            this.menuItemFullRSL.Click += new EventHandler(this.vMenuItemRSLFull_Click);
            // 
            // timerRefreshData
            // 
            this.timerRefreshData.Enabled = true;
            this.timerRefreshData.Interval = 10000;
            this.timerRefreshData.Tick += new EventHandler(this.timerRefreshData_Tick);
            // 
            // AvRepView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "AvRepView";
            this.Size = new Size(171, 150);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs once the control is on its form.
        /// </summary>
        private void AvRepView_Load(object sender, EventArgs e)
        {
            // In design mode neither the status event nor the form hook is set up.
            if (Parametre.Params.DesignMode == false)
            {
                // Subscribed only at run time and removed when the form closes, because the source
                // is static and would otherwise keep this control alive.
                SGBDM.Replicateur.ReplicateurStatusInfoChange += new RepStream.ReplicateurStatusInfoChangeEventHandler(this.Replicateur_ReplicateurStatusInfoChange);

                FindForm().Closed += DestroyObject;
            }
        }

        /// <summary>
        /// Counterpart of AvRepView_Load, run on the parent form's Closed event: it releases the
        /// window handle and removes the handler from the static status event.
        /// </summary>
        private void DestroyObject(object sender, EventArgs e)
        {
            DestroyHandle();

            SGBDM.Replicateur.ReplicateurStatusInfoChange -= Replicateur_ReplicateurStatusInfoChange;
        }

        /// <summary>
        /// Every status is cleared first, so a server missing from the new state set shows as
        /// Offline instead of keeping a stale status.
        /// </summary>
        private void Replicateur_ReplicateurStatusInfoChange(RepStream Replicateur, RepState state)
        {
            try
            {
                // The lock is held across the clearing and the reapplying, so OnPaint never draws
                // between the two steps, when every node would read as Offline.
                this._RepAccess.WaitOne();
                foreach (KeyValuePair<string, VisualReplicateur> vref in this._VReplicateurs)
                {
                    vref.Value.AdvancedStatus = null;
                }
                // The state argument is never read; all statuses come from RepAdvancedState. That
                // is why LoadRepInfos can pass null for it.
                this.UpdateStatusInfo(Replicateur.RepAdvancedState);
            }
            finally
            {
                this._RepAccess.ReleaseMutex();
            }
        }

        /// <summary>
        /// Matching ignores host case but needs an exact port, so one host can carry several
        /// replicateurs on different ports.
        /// </summary>
        private VisualReplicateur FindReplicationByUrl(string Host, int Port)
        {
            // Both sides are lower-cased before comparing. For example, a state for host "SRV1" on
            // port 8000 matches a node with Url "srv1" and Port 8000, but not the same host on
            // port 8001.
            string url = Host.ToLower();
            foreach (KeyValuePair<string, VisualReplicateur> kp in this._VReplicateurs)
            {
                // The first node that matches is returned; later nodes with the same host and port
                // are never reached.
                if ((kp.Value.Port == Port) && (kp.Value.Url.ToLower() == url))
                {
                    return kp.Value;
                }
            }
            return null;
        }

        private void UpdateStatusInfo(RepStateCollection statesToUpdate)
        {
            // States whose host and port match no node are ignored. If two states match one node,
            // the later one in the list stays.
            foreach (RepState state in statesToUpdate.GetList())
            {
                VisualReplicateur replication = FindReplicationByUrl(state.ServiceID.Host, state.ServiceID.Port);
                if (replication != null)
                {
                    replication.AdvancedStatus = state;
                }
            }
        }

        /// <summary>
        /// Runs the overload that takes a Traitment inside a progress worker titled for saving and
        /// shown over the parent form.
        /// </summary>
        public void SaveRepInfos()
        {
            Traitment worker = new Traitment();

            worker.Title = LoadPack.Translate("Sauvegarde de la configuration");

            worker.TraitmentProc += SaveTraitment_TraitmentProc;
            worker.BeginExecute(FindForm());
        }

        /// <summary>
        /// Same wrapper for loading; the "Recharger les informations" menu item calls it.
        /// </summary>
        public void LoadRepInfos()
        {
            Traitment worker = new Traitment();

            worker.Title = LoadPack.Translate("Chargement de la configuration");

            worker.TraitmentProc += LoadTraitment_TraitmentProc;
            worker.BeginExecute(FindForm());
        }

        /// <summary>
        /// These two adapt the worker callback signature to the overloads below; Stats is not used.
        /// </summary>
        private void SaveTraitment_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            SaveRepInfos(Source);
        }

        private void LoadTraitment_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            LoadRepInfos(Source);
        }

        public void SaveRepInfos(Traitment SaveProcess)
        {
        }

        /// <summary>
        /// Loads the full node set. Query 1 gives one row per replicateur with its master number
        /// and settings, and query 2 gives token counts per replicateur and type. Master links, the
        /// swap into _VReplicateurs and the status refresh follow in that order.
        /// </summary>
        public void LoadRepInfos(Traitment LoadProcess)
        {
            Dictionary<string, VisualReplicateur> newRepReplicateurs = new Dictionary<string, VisualReplicateur>();
            Dictionary<string, string> packReferences = new Dictionary<string, string>();

            // Query UIDs 1 and 2 select the branch in RepListing_DatasTraitment. Query 1 is
            // ordered by number, which fixes each node's animation offset.
            SQLReader repRepListing = new SQLReader(new SQLQuery[] { 
                new SQLQuery((int) 1, "SELECT no_rep_replicateur, no_replicateur_maitre, url, port, propagate, extraconf, repconf FROM rep_replicateur ORDER BY no_rep_replicateur"), 
                new SQLQuery((int) 2, "SELECT t.no_rep_replicateur, t.type, COUNT(t.no_rep_token) FROM rep_token AS t GROUP BY t.no_rep_replicateur, t.type") });
            // ContextData receives the nodes keyed by number, and ContextReturnData receives the
            // child-to-master number pairs.
            repRepListing.ContextData = newRepReplicateurs;
            repRepListing.ContextReturnData = packReferences;

            // The handler must be attached before Execute. The loop below relies on both
            // dictionaries being filled by the time Execute returns.
            repRepListing.DatasTraitment += RepListing_DatasTraitment;
            repRepListing.Execute(LoadProcess);

            // Master links are resolved only after all rows are read, because a child row can come
            // before its master. A pair is skipped when either number is not present in the
            // listing.
            foreach (KeyValuePair<string, string> vref in packReferences)
            {
                if (newRepReplicateurs.ContainsKey(vref.Value) && newRepReplicateurs.ContainsKey(vref.Key))
                    newRepReplicateurs[vref.Key].Master = newRepReplicateurs[vref.Value];
            }
            try
            {
                _RepAccess.WaitOne();

                // The new dictionary is built outside the lock and swapped in whole, so painting
                // and mouse handlers never see a half-loaded set.
                _VReplicateurs = newRepReplicateurs;
            }
            finally
            {
                _RepAccess.ReleaseMutex();
            }

            // The delegate is typed to the event signature, so BeginInvoke can call the status
            // handler with the current stream and a null state.
            RepStream.ReplicateurStatusInfoChangeEventHandler rsict = new RepStream.ReplicateurStatusInfoChangeEventHandler(Replicateur_ReplicateurStatusInfoChange);

            // Status is re-applied on the UI thread through BeginInvoke, because the new nodes
            // start with no AdvancedStatus and the loader runs on a worker.
            BeginInvoke(rsict, new object[] { SGBDM.Replicateur, null });
        }

        /// <summary>
        /// Called once per query result. The dictionaries come from the reader's context, so this
        /// handler only fills them and never touches _VReplicateurs.
        /// </summary>
        private void RepListing_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<string, VisualReplicateur> newReps = (Dictionary<string, VisualReplicateur>)Reader.ContextData;
            Dictionary<string, string> newPacks = (Dictionary<string, string>)Reader.ContextReturnData;

            // Row counter for this call only. The nth node read, counting from 0, gets n as its
            // AnimKeyDecay.
            int Idx = 0;
            // Spiral angle in degrees, starting from 0 for each node list read.
            float R;

            switch (SqlDataResult.Query.UID)
            {
                case 1: // LISTE Des REPLICATEURS
                    R = 0f;
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        string noRep = SqlDataResult.DataReader.GetString(0);
                        string noRepMaitre = SqlDataResult.DataReader.GetString(1);

                        VisualReplicateur rep = new VisualReplicateur(Idx++, noRep);
                        rep.Url = SqlDataResult.DataReader.GetString(2);
                        rep.Port = SqlDataResult.DataReader.GetInt32(3);
                        // The raw extraconf text is kept so vMenuItem5_Click can send only the
                        // layouts whose XML changed.
                        rep.LastParams = SqlDataResult.DataReader.GetString(5);
                        try
                        {
                            rep.RemoteConfig = RepRemoteConfig.LoadFromXML(SqlDataResult.DataReader.GetString(6));
                        }
                        catch
                        {
                            // Fausse la configuration distante :-)

                            rep.RemoteConfig = new RepRemoteConfig();
                        }

                        // Les paramètres étendus sont facultatifs...

                        if (rep.LastParams.Length > 0)
                        {
                            // When extraconf is empty, the node keeps the default VisualParams
                            // from its constructor: RoyalBlue at (0,0). A parse failure here is
                            // not caught in this method. Only a row whose master number is null or
                            // empty sets the background map, and if several such rows exist the
                            // last one read wins.
                            rep.VisualParams = SerializableXml<VisualReplicateurExtraConf>.LoadFromXML(rep.LastParams);

                            // On ne recharge pas l'image de fond pour chaque réplicateur...

                            if ((noRepMaitre == null || noRepMaitre == ""))
                                if (rep.VisualParams.Base64BackImg != "" &&
                                    rep.VisualParams.Base64BackImg != null)
                                    _BackImg = StringSQL.ImgFromSQL(rep.VisualParams.Base64BackImg);
                                else
                                    _BackImg = null;
                        }

                        // Auto placement des réplicateurs si inconnu...

                        if (rep.VisualParams.RelativePos == new PointF(0, 0) && rep.Master == null)
                        {
                            // Spiral placement for nodes with no saved position: each new node
                            // turns 36 degrees and moves slightly outward. The first gets angle 36
                            // and radius 0.1*(0.1+1) = 0.11; the tenth gets angle 360 and radius
                            // 0.2, so later nodes do not land on earlier ones.
                            R += 36;
                            // Master is still null for every node at this point, because links are
                            // resolved only after the read, so only a zero saved position starts
                            // the placement.
                            var rad = 0.1f * (R / 360f + 1f);
                            // The angle R is turned from degrees to radians, and the point lies
                            // rad from the centre in RelativePos units, where 1 reaches the
                            // control edge.
                            rep.VisualParams.RelativePos = new PointF((float)(rad * Math.Cos(R * Math.PI / 180)), (float)(rad * Math.Sin(R * Math.PI / 180)));
                        }

                        // A root row whose master column is empty still adds a pair here;
                        // LoadRepInfos drops it later unless some node's number is that empty
                        // text.
                        if (noRepMaitre != null)
                            newPacks.Add(noRep, noRepMaitre);

                        // Dictionary.Add throws on a repeated key, so two rows with the same
                        // no_rep_replicateur end the load.
                        newReps.Add(noRep, rep);
                    }
                    break;

                // Relies on query 1 having run first on this reader and filled newReps.
                case 2: // LISTE Des TOKENS chez chaque réplicateur
                    foreach (VisualReplicateur rep in newReps.Values)
                    {
                        // Lists are cleared even for nodes that get no token rows, so those nodes
                        // show "Aucun jeton".
                        rep.TokensInfos.Clear();
                    }

                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();

                        string noRep = SqlDataResult.DataReader.GetString(0);
                        // Enum.Parse throws on a type text TokenKind does not define, and that
                        // aborts the whole read.
                        TokenKind type = (TokenKind)Enum.Parse(typeof(TokenKind), SqlDataResult.DataReader.GetString(1));

                        // Rows for numbers absent from query 1 are dropped. GROUP BY yields one
                        // row per number and type, so Add does not meet the same kind twice for
                        // one node.
                        if (newReps.ContainsKey(noRep))
                        {
                            VisualReplicateur rep = newReps[noRep];

                            // Only the available count is loaded; Used is always 0 here.
                            rep.TokensInfos.Add(type, new TokenInfos(0, SqlDataResult.DataReader.GetInt32(2)));
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Base colour for each state; GetPen and PaintRepLink add alpha or blinking on top of it.
        /// A value outside the enum throws.
        /// </summary>
        public Color GetColor(ReplicateurOperation LinkState)
        {
            switch (LinkState)
            {
                case ReplicateurOperation.Unknown:
                    return Color.Gray;
                case ReplicateurOperation.Offline:
                    return Color.Crimson;
                case ReplicateurOperation.UpdateBase:
                    return Color.BlueViolet;
                case ReplicateurOperation.UpdateSoft:
                    return Color.RoyalBlue;
                case ReplicateurOperation.Paused:
                    return Color.Orange;
                case ReplicateurOperation.Online:
                    return Color.LimeGreen;
                case ReplicateurOperation.IsMaster:
                    return Color.YellowGreen;
            }
            throw new ArgumentOutOfRangeException("LinkState");
        }

        /// <summary>
        /// Returns the shared pens built in the constructor, never new ones, so callers must not
        /// dispose them. Online and IsMaster share the animated Up pen.
        /// </summary>
        public Pen GetPen(ReplicateurOperation LinkState)
        {
            switch (LinkState)
            {
                case ReplicateurOperation.Unknown:
                    return this._PenLinkUnknow;
                case ReplicateurOperation.Offline:
                    // Offline and Paused links blink between their own colour and the Unknown
                    // colour as _AnimPhase flips every 800 ms.
                    if (this._AnimPhase)
                    {
                        return this._PenLinkDown;
                    }
                    return this._PenLinkUnknow;
                case ReplicateurOperation.UpdateBase:
                    return this._PenLinkUpdateBase;
                case ReplicateurOperation.UpdateSoft:
                    return this._PenLinkUpdateSoft;
                case ReplicateurOperation.Paused:
                    if (this._AnimPhase)
                    {
                        return this._PenLinkStopped;
                    }
                    return this._PenLinkUnknow;
                case ReplicateurOperation.Online:
                case ReplicateurOperation.IsMaster:
                    return this._PenLinkUp;
            }
            throw new ArgumentOutOfRangeException("LinkState");
        }

        /// <summary>
        /// Squared distance; it is only compared, so no square root is needed.
        /// </summary>
        private float WeightOf(PointF From, PointF To)
        {
            // Absolute differences are taken by branching; their sign would not matter anyway,
            // since each one is squared. For example, (0,0) to (3,4) gives 25.
            float deltaX;
            if (From.X > To.X)
                deltaX = From.X - To.X;
            else
                deltaX = To.X - From.X;
            float deltaY;
            if (From.Y > To.Y)
                deltaY = From.Y - To.Y;
            else
                deltaY = To.Y - From.Y;
            return ((deltaX * deltaX) + (deltaY * deltaY));
        }

        /// <summary>
        /// Cote selects the side: 0 top, 1 bottom, 2 left, 3 right. decay shifts the point along
        /// that side as a fraction of the half-length. Any other value returns (0,0).
        /// </summary>
        private PointF GetRepStart(VisualReplicateur Rep, float decay, int Cote)
        {
            switch (Cote)
            {
                case 0:
                    // Example for side 0, with RealBounds X 100, Y 50, Width 40 and decay 0.2: x =
                    // 100 + 20 + 20 × 0.2 = 124 and y = 50 − 2 = 48. Points on the bottom and
                    // right sides sit 4 px out, those on the top and left 2 px.
                    return new PointF((Rep.VisualParams.RealBounds.X + (Rep.VisualParams.RealBounds.Width / 2)) + ((Rep.VisualParams.RealBounds.Width / 2) * decay), Rep.VisualParams.RealBounds.Y - 2f);

                case 1:
                    return new PointF((Rep.VisualParams.RealBounds.X + (Rep.VisualParams.RealBounds.Width / 2)) + ((Rep.VisualParams.RealBounds.Width / 2) * decay), Rep.VisualParams.RealBounds.Bottom + 4f);

                case 2:
                    return new PointF(Rep.VisualParams.RealBounds.X - 2f, (Rep.VisualParams.RealBounds.Y + (Rep.VisualParams.RealBounds.Height / 2)) + ((Rep.VisualParams.RealBounds.Height / 2) * decay));

                case 3:
                    return new PointF(Rep.VisualParams.RealBounds.Right + 4f, (Rep.VisualParams.RealBounds.Y + (Rep.VisualParams.RealBounds.Height / 2)) + ((Rep.VisualParams.RealBounds.Height / 2) * decay));
            }
            return new PointF();
        }

        /// <summary>
        /// Picks the pair of anchor points, one on each of the four sides of each box, with the
        /// shortest distance between them: 16 pairs are tried.
        /// </summary>
        private void BestLine(VisualReplicateur Rep, VisualReplicateur MasterRep, float decay, out PointF Start, out PointF End)
        {
            // Starting from MaxValue makes the first pair tried always the first best.
            float weight = float.MaxValue;
            Start = new PointF();
            End = new PointF();
            for (int I = 0; I < 4; I++)
            {
                PointF start = this.GetRepStart(Rep, decay, I);
                for (int J = 0; J < 4; J++)
                {
                    PointF end = this.GetRepStart(MasterRep, decay, J);
                    float tmpWeight = this.WeightOf(start, end);
                    // The strict less-than keeps the first pair found on a tie. Sides are scanned
                    // in the order top, bottom, left, right for the node, then the same for its
                    // master.
                    if (tmpWeight < weight)
                    {
                        weight = tmpWeight;
                        Start = start;
                        End = end;
                    }
                }
            }
        }

        /// <summary>
        /// Size must stay in step with the layout in PaintRepService: url, alias, separator gap,
        /// one line per token, then optional reconnect and error lines. Width is set by the longest
        /// line plus half a url-line height on each side.
        /// </summary>
        private RectangleF ComputeBoundsRepService(Graphics g, VisualReplicateur Replicateur, float X, float Y)
        {
            RectangleF rect;

            // A node not under the cursor gets a fixed 16 by 16 box whatever its content; text is
            // measured only for the hovered node.
            if (!Replicateur.MouseOver)
            {
                rect = new RectangleF(0f, 0f, 16, 16);
            }
            else
            {
                string url = Replicateur.Url;
                string label = Replicateur.RemoteConfig.RepAlias;
                url = url + " (" + Replicateur.Port.ToString() + ")";
                SizeF szUrl = g.MeasureString(url, this._NameFont);
                SizeF szLab = g.MeasureString(label, this.Font);
                // Token lines are sized from a sample string, not from the real texts, so every
                // token row has the same height.
                SizeF szReq = g.MeasureString(String.Format(JetonsStr, EnumDescription.ReturnDescription(TokenKind.Central), 999, 999), this.Font);  // À titre d'exemple
                string[] labReqs = new string[Replicateur.TokensInfos.Count];
                int count = 0;
                foreach (KeyValuePair<TokenKind, TokenInfos> vref in Replicateur.TokensInfos)
                {
                    // Token kinds with zero available are skipped. When none are left, one "Aucun
                    // jeton" line is shown so the box is never empty.
                    if (vref.Value.Available != 0)
                        labReqs[count++] = String.Format(JetonsStr, EnumDescription.ReturnDescription(vref.Key), vref.Value.Used, vref.Value.Available);
                }
                if (count == 0)
                {
                    labReqs = new string[] { LoadPack.Translate("Aucun jeton") };
                    count++;
                }

                // Half the url line height is the padding unit. It is used above the url, around
                // the separator, below the last line and on each side.
                float delta = szUrl.Height / 2;

                // On calcule la largeur max entre libellés et jetons
                float largeurMax = szUrl.Width;
                if (szLab.Width > largeurMax)
                    largeurMax = szLab.Width;
                if (szReq.Width > largeurMax)
                    largeurMax = szReq.Width;

                // On calcule la hauteur total après coup
                float hauteurTot = szUrl.Height + szLab.Height + szReq.Height * count + delta * 3;

                // On Ajout de supplément d'information de connexion intérieure
                string LibInf = String.Empty;
                // The reconnect line is considered only for nodes that have a master and a known
                // status.
                if (Replicateur.Master != null && Replicateur.AdvancedStatus != null)
                {
                    DateTime nextTry = Replicateur.AdvancedStatus.NextTryConnectDate;
                    // NextTryConnectDate is compared against UTC now. The countdown shows only
                    // when more than one second is left.
                    TimeSpan delay = Replicateur.AdvancedStatus.NextTryConnectDate - DateTime.Now.ToUniversalTime();

                    if (delay.TotalSeconds > 1)
                    {
                        LibInf = LoadPack.StringFormat("Reconnect.: {0}", LoadPack.FormatDuration(delay));
                    }
                }
                if (LibInf != String.Empty)
                {
                    SizeF szInf = g.MeasureString(LibInf, this.Font);

                    hauteurTot += szInf.Height;
                    // On calcule la largeur max entre libellés et jetons
                    if (szInf.Width > largeurMax)
                        largeurMax = szInf.Width;
                }

                string LibIErr = String.Empty;
                // The error line is added only when RepErrCount is above zero.
                if (Replicateur.AdvancedStatus != null && Replicateur.AdvancedStatus.RepErrCount > 0)
                {
                    LibIErr = LoadPack.StringFormat("{0} erreurs de rép.", Replicateur.AdvancedStatus.RepErrCount);
                }
                if (LibIErr != String.Empty)
                {
                    SizeF szErr = g.MeasureString(LibIErr, this.Font);

                    hauteurTot += szErr.Height;
                    // On calcule la largeur max entre libellés et jetons
                    if (szErr.Width > largeurMax)
                        largeurMax = szErr.Width;
                }

                // Example: a url height of 14, a label of 13, a sample token line of 13 and two
                // token lines give delta 7 and a height of 14 + 13 + 26 + 21 = 74. If the url, 120
                // wide, is the widest line, the width is 120 + 14 = 134.
                rect = new RectangleF(0f, 0f, largeurMax + (delta * 2), hauteurTot);
            }

            // The rectangle is centred on (X, Y), so the collapsed and expanded boxes of a node
            // share the same centre.
            rect.X += X - rect.Width / 2;
            rect.Y += Y - rect.Height / 2;
            // Stored on the node because painting, links, the mouse hit tests and the popup all
            // read it after this call.
            Replicateur.VisualParams.RealBounds = rect;
            return rect;
        }

        /// <summary>
        /// Draws a node from the bounds that ComputeBoundsRepService set earlier in the same paint.
        /// A collapsed node is a shaded ellipse, and a hovered node is a text box.
        /// </summary>
        private void PaintRepService(Graphics g, VisualReplicateur Replicateur, bool DrawSelected)
        {
            RectangleF rect = Replicateur.VisualParams.RealBounds;

            using (LinearGradientBrush linearGradientBrush = new LinearGradientBrush(rect.Location,
                new PointF(rect.Right, rect.Bottom), Color.WhiteSmoke, Replicateur.VisualParams.Clr))
            {
                if (Replicateur.MouseOver == false)
                {
                    using (LinearGradientBrush lgb = new LinearGradientBrush(new RectangleF(rect.Location.X, rect.Y, rect.Right, rect.Bottom),
                        Color.Gray, Color.FromArgb(0, Color.Gray), LinearGradientMode.Horizontal))
                    {
                        // Multiplication - pour effet style ombre lumineuse
                        lgb.ScaleTransform(0.8f, 0.8f);
                        // The shadow ellipse is the same size shifted 2 px right and down, so only
                        // its lower-right edge shows around the node.
                        g.FillEllipse(lgb, new RectangleF(rect.X + 2, rect.Y + 2, rect.Width, rect.Height));
                    }
                    g.FillEllipse(linearGradientBrush, rect);
                    g.DrawEllipse(Pens.DarkGray, rect);
                    // The gold ring follows a rectangle grown by half the pen width, so the 8 px
                    // ring lies just outside the circle's edge.
                    if (DrawSelected)
                    {
                        using (Pen pi = new Pen(Color.FromArgb(150, Color.Gold)))
                        {
                            pi.Width = 8;
                            float share = pi.Width / 2;
                            g.DrawEllipse(pi, new RectangleF(rect.X - share, rect.Y - share, rect.Width + 2 * share, rect.Height + 2 * share));
                        }
                    }
                }
                else
                {
                    string url = Replicateur.Url;
                    string label = Replicateur.RemoteConfig.RepAlias;
                    url = url + " (" + Replicateur.Port.ToString() + ")";
                    SizeF szUrl = g.MeasureString(url, this._NameFont);
                    SizeF szLab = g.MeasureString(label, this.Font);
                    SizeF szReq = g.MeasureString(String.Format(JetonsStr, EnumDescription.ReturnDescription(TokenKind.Central), 999, 999), this.Font);  // À titre d'exemple
                    string[] labReqs = new string[Replicateur.TokensInfos.Count];
                    int count = 0;
                    foreach (KeyValuePair<TokenKind, TokenInfos> vref in Replicateur.TokensInfos)
                    {
                        if (vref.Value.Available != 0)
                            labReqs[count++] = String.Format(JetonsStr, EnumDescription.ReturnDescription(vref.Key), vref.Value.Used, vref.Value.Available);
                    }
                    if (count == 0)
                    {
                        labReqs = new string[] { LoadPack.Translate("Aucun jeton") };
                        count++;
                    }

                    float delta = szUrl.Height / 2;

                    // On Ajout de supplément d'information de connexion intérieure
                    string LibInf = String.Empty;
                    if (Replicateur.Master != null && Replicateur.AdvancedStatus != null)
                    {
                        DateTime nextTry = Replicateur.AdvancedStatus.NextTryConnectDate;
                        TimeSpan delay = Replicateur.AdvancedStatus.NextTryConnectDate - DateTime.Now.ToUniversalTime();

                        if (delay.TotalSeconds > 1)
                        {
                            LibInf = LoadPack.StringFormat("Reconnect.: {0}", LoadPack.FormatDuration(delay));
                        }
                    }
                    string LibIErr = String.Empty;
                    if (Replicateur.AdvancedStatus != null && Replicateur.AdvancedStatus.RepErrCount > 0)
                    {
                        LibIErr = LoadPack.StringFormat("{0} erreurs de rép.", Replicateur.AdvancedStatus.RepErrCount);
                    }
                    // The three arcs reach 5 px past the right and bottom edges. Once the box is
                    // filled on top, only a 5 px rounded fringe of the dark gradient shows on
                    // those two sides.
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        RectangleF bounds = rect;

                        path.StartFigure();

                        float angle = 5;

                        path.AddLine(new PointF(bounds.Left, bounds.Top), new PointF(bounds.Right, bounds.Top));
                        path.AddArc(new RectangleF(new PointF(bounds.Right - angle, bounds.Top), new SizeF(angle * 2, angle * 2)), 270, 90);
                        path.AddArc(new RectangleF(new PointF(bounds.Right - angle, bounds.Bottom - angle), new SizeF(angle * 2, angle * 2)), 0, 90);
                        path.AddArc(new RectangleF(new PointF(bounds.Left, bounds.Bottom - angle), new SizeF(angle * 2, angle * 2)), 90, 90);

                        path.CloseFigure();

                        using (PathGradientBrush brush = new PathGradientBrush(path))
                        {
                            RectangleF rectRetrict = bounds;

                            brush.CenterPoint = new PointF(rectRetrict.Left + (rectRetrict.Width / 2), rectRetrict.Top + (rectRetrict.Height / 2));

                            brush.CenterColor = Color.Black;
                            Color[] colors = { Color.FromArgb(0, Color.Black) };
                            brush.SurroundColors = colors;

                            // FocusScales of 0.8 keeps the centre colour over the inner 80 percent
                            // and fades to transparent only near the outline.
                            brush.FocusScales = new PointF(0.8f, 0.8f);

                            g.FillPath(brush, path);
                        }
                    }

                    g.FillRectangle(linearGradientBrush, rect);
                    // Nodes with a master get a black border, and root nodes a crimson one.
                    if (Replicateur.Master != null)
                        g.DrawRectangle(Pens.Black, rect.X, rect.Y, rect.Width, rect.Height);
                    else
                        g.DrawRectangle(Pens.Crimson, rect.X, rect.Y, rect.Width, rect.Height);

                    // This vertical layout mirrors ComputeBoundsRepService line for line; a change
                    // in one needs the same change in the other, or the text spills out of the
                    // box.
                    float posy = rect.Y + delta;           
                    g.DrawString(url, _NameFont, Brushes.Black, rect.X + delta, posy);
                    posy += szUrl.Height;
                    g.DrawString(label, this.Font, new SolidBrush(Color.FromArgb(0x21, 0x21, 0x21)), rect.X + delta, posy);
                    posy += szLab.Height + delta;
                    // The separator is drawn in the middle of the delta gap below the label.
                    g.DrawLine(Pens.Black, rect.X + delta, posy - delta / 2, rect.Right - delta, posy - delta / 2);
                    for (int I = 0; I < count; I++)
                    {
                        g.DrawString(labReqs[I], this.Font, Brushes.Black, rect.X + delta, posy);
                        posy += szReq.Height;
                    }
                    // On ajoute les informations complémentaires après les enumeration des jetons...
                    if (LibInf != String.Empty)
                    {
                        SizeF szInf = g.MeasureString(LibInf, this.Font);
                        g.DrawString(LibInf, this.Font, Brushes.Crimson, rect.X + delta, posy);
                        posy += szInf.Height;
                    }
                    // Drawn at the last position in every case; when LibIErr is empty nothing
                    // visible appears.
                    g.DrawString(LibIErr, this.Font, Brushes.Crimson, rect.X + delta, posy);
                }
            }
        }

        /// <summary>
        /// Links to the master are drawn only while this node is hovered; otherwise the node gets a
        /// ring coloured by its combined link state. A root has no link, and its ring takes the
        /// IsMaster colour.
        /// </summary>
        private void PaintRepLink(Graphics g, VisualReplicateur Replicateur)
        {
            if (Replicateur.MouseOver)
            {
                if (Replicateur.Master != null)
                {
                    // The upward pen comes from GetLinkStateUp, and GetPen adds its blink or
                    // pulse.
                    Pen pen = this.GetPen(Replicateur.GetLinkStateUp());
                    PointF start;
                    PointF end;
                    // The two directions are drawn with opposite decay (-0.2 and 0.2), so the up
                    // and down lines sit side by side instead of on top of each other.
                    this.BestLine(Replicateur, Replicateur.Master, -0.2f, out start, out end);
                    // The drop shadow is drawn only over a background image, where the link would
                    // otherwise be hard to see.
                    if (_BackImg != null)
                    {
                        using (Pen backgroundPen = (Pen)pen.Clone())
                        {
                            backgroundPen.Color = Color.FromArgb(_LineShadowFog, Color.DarkGray);
                            g.DrawLine(backgroundPen, new PointF(end.X + _LineShadowDistance, end.Y + _LineShadowDistance), new PointF(start.X + _LineShadowDistance, start.Y + _LineShadowDistance));
                        }
                    }
                    // The up link is drawn end to start and the down link start to end. With the
                    // arrow cap on the start of the line, the two arrowheads point in opposite
                    // directions.
                    g.DrawLine(pen, end, start);
                    // The downward direction uses GetLinkStateDown and the opposite decay.
                    pen = this.GetPen(Replicateur.GetLinkStateDown());
                    this.BestLine(Replicateur, Replicateur.Master, 0.2f, out start, out end);
                    if (_BackImg != null)
                    {
                        using (Pen backgroundPen = (Pen)pen.Clone())
                        {
                            backgroundPen.Color = Color.FromArgb(_LineShadowFog, Color.DarkGray);
                            g.DrawLine(backgroundPen, new PointF(start.X + _LineShadowDistance, start.Y + _LineShadowDistance), new PointF(end.X + _LineShadowDistance, end.Y + _LineShadowDistance));
                        }
                    }
                    g.DrawLine(pen, start, end);
                }
            }
            else
            {
                ReplicateurOperation lineState = Replicateur.GetLinkState();
                Color color = this.GetColor(lineState);
                // Phase of the pulsing ring, 0 to 6. AnimKeyDecay offsets each node so rings do
                // not pulse in step; for example key 5 with decay 3 gives (5+3)%7 = 1.
                int anim = ((this._AnimSelectionKey) + (Replicateur.AnimKeyDecay)) % (_NbAnimSelectionKeys + 1);

                if (lineState == ReplicateurOperation.Paused ||
                    lineState == ReplicateurOperation.Offline ||
                    lineState == ReplicateurOperation.Unknown)
                {
                    // During one half of each 800 ms phase these rings turn grey, which makes them
                    // blink.
                    if (_AnimPhase)
                        color = GetColor(ReplicateurOperation.Unknown);

                    // Alpha drops by 33 per phase: phase 0 gives 250, phase 6 gives 52, so alpha
                    // stays positive as long as the phase never exceeds 7.
                    using (Pen lpen = new Pen(Color.FromArgb(250 - anim * 33, color)))
                    {
                        lpen.Width = 3;
                        // Fixed 5 px margin: these rings do not grow and only fade with the phase.
                        int delta = 5;
                        g.DrawEllipse(lpen, new RectangleF(Replicateur.VisualParams.RealBounds.X - delta, Replicateur.VisualParams.RealBounds.Y - delta,
                System.Convert.ToSingle((Replicateur.VisualParams.RealBounds.Width) + delta * 2), System.Convert.ToSingle((Replicateur.VisualParams.RealBounds.Height) + delta * 2)));
                    }
                }
                else
                {
                    using (Pen lpen = new Pen(Color.FromArgb(250 - anim * 33, color)))
                    {
                        // Width shrinks as the ring grows: phase 0 gives 4, phase 6 gives 1
                        // (integer division).
                        lpen.Width = (_NbAnimSelectionKeys - anim) / 2 + 1;

                        // The growing ring goes from offset 0 at phase 0 to 18 px at phase 6 while
                        // its alpha and width fall, so it spreads and fades.
                        int delta = anim * 3;

                        g.DrawEllipse(lpen, new RectangleF(Replicateur.VisualParams.RealBounds.X - delta, Replicateur.VisualParams.RealBounds.Y - delta,
                System.Convert.ToSingle((Replicateur.VisualParams.RealBounds.Width) + delta * 2), System.Convert.ToSingle((Replicateur.VisualParams.RealBounds.Height) + delta * 2)));
                    }
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // The lock is held for the whole paint, so a reload or a token refresh cannot swap
                // or clear the data in the middle of drawing.
                _RepAccess.WaitOne();

                Graphics g = e.Graphics;

                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                // The image is stretched to the client area, so RelativePos positions stay aligned
                // with it when the control is resized.
                if (_BackImg != null)
                    g.DrawImage(_BackImg, base.ClientRectangle);
                else
                    g.FillRectangle(SystemBrushes.Window, base.ClientRectangle);

                // Bounds are computed for all nodes before anything is drawn, because links and
                // hit tests read RealBounds from both ends.
                foreach (KeyValuePair<string, VisualReplicateur> vref in this._VReplicateurs)
                {
                    VisualReplicateur replicateur = vref.Value;

                    // RelativePos is in -1..1 around the control centre: (0,0) is the middle and
                    // (1,1) is the bottom-right corner, so the layout scales with the control
                    // size.
                    float X = this.Width / 2f + this.Width / 2f * replicateur.VisualParams.RelativePos.X;
                    float Y = this.Height / 2f + this.Height / 2f * replicateur.VisualParams.RelativePos.Y;

                    // The hover test uses a fixed 16 px square around the centre, not the drawn
                    // bounds, so the expanded tooltip box does not keep itself open.
                    Rectangle hitRect = new Rectangle((int)(X - 8f), (int)(Y - 8f), AvRepView._PointSize, AvRepView._PointSize);
                    // Hover is suppressed while a node is grabbed, so dragging does not expand the
                    // boxes it passes over.
                    if (hitRect.Contains(this._MouseLastLocation) && (this._SelectedRepForMove == null))
                    {
                        vref.Value.MouseOver = true;
                    }
                    else
                    {
                        vref.Value.MouseOver = false;
                    }
                    // Runs after MouseOver is set, because the hover state chooses the collapsed
                    // or the expanded size.
                    this.ComputeBoundsRepService(g, vref.Value, X, Y);
                }
                // Drawing order: plain nodes, then links, then hovered nodes, so the expanded box
                // covers the links and the other nodes.
                foreach (KeyValuePair<string, VisualReplicateur> kp in this._VReplicateurs)
                {
                    if (!kp.Value.MouseOver)
                        this.PaintRepService(g, kp.Value, kp.Value == _SelectedRep);
                }
                foreach (KeyValuePair<string, VisualReplicateur> pair2 in this._VReplicateurs)
                {
                    // Every node is passed; PaintRepLink itself chooses between link arrows and a
                    // ring.
                    this.PaintRepLink(g, pair2.Value);
                }
                foreach (KeyValuePair<string, VisualReplicateur> pair3 in this._VReplicateurs)
                {
                    if (pair3.Value.MouseOver)
                        this.PaintRepService(g, pair3.Value, pair3.Value == _SelectedRep);
                }
            }
            finally
            {
                _RepAccess.ReleaseMutex();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only a left press made while nothing is grabbed starts a grab.
            if (((this._SelectedRepForMove == null) 
                && (e.Button & MouseButtons.Left) > 0)) 
            {
                try
                {
                    this._RepAccess.WaitOne();
                    // The selection is cleared on press. OnMouseUp then turns the grabbed node
                    // into the selection, so a press on empty space ends with none.
                    _SelectedRep = null;
                    _SelectedRepForMove = null;

                    foreach (KeyValuePair<string, VisualReplicateur> vref in this._VReplicateurs)
                    {
                        VisualReplicateur rep = vref.Value;
                        // The hit test uses the RealBounds drawn in the last paint, so a hovered
                        // node can be grabbed anywhere on its expanded box.
                        if (rep.VisualParams.RealBounds.Contains(e.Location))
                        {
                            _SelectedRepForMove = rep;

                            if (this._MoveMode)
                                Cursor = Cursors.SizeAll;
                            // Offset of the click from the node centre. If nodes overlap, the last
                            // one in the dictionary wins.
                            _MovePoint.X = e.X - rep.VisualParams.RealBounds.X - (rep.VisualParams.RealBounds.Width / 2);
                            _MovePoint.Y = e.Y - rep.VisualParams.RealBounds.Y - (rep.VisualParams.RealBounds.Height / 2);
                        }
                    }
                }
                finally
                {
                    this._RepAccess.ReleaseMutex();
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // A release of any button runs this. A right-button release never grabs, so it leaves
            // the selection null.
            _SelectedRep = _SelectedRepForMove;
            _SelectedRepForMove = null;

            Cursor = Cursors.Default;

            // Restarts the ring pulse from its smallest phase on each click.
            _AnimSelectionKey = 0;
            Invalidate();

            // SelectedChange fires only when the selection really changes, including a change to
            // null after a click on empty space.
            if (!ReferenceEquals(_SelectedRep, _OldSelectedRep))
            {
                // Un seul replicateur en selection, valable entre réplication...
                _OldSelectedRep = _SelectedRep;

                // Handlers receive the new node, or null when nothing is selected.
                if (SelectedChange != null)
                    SelectedChange(this, _SelectedRep);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Stored before the move-mode check, so hover follows the cursor in both modes.
            _MouseLastLocation = e.Location;

            if (this._MoveMode)
            {
                if (_SelectedRepForMove == null)
                    return;

                // Pourrait sortir de la zone des déplacements possibles !
                _SelectedRepForMove.VisualParams.RelativePos.X = ((e.X - _MovePoint.X - this.Width / 2f) / this.Width) * 2;
                // Inverse of the mapping in OnPaint. With width 400, e.X 300 and _MovePoint.X 0, X
                // becomes ((300 − 0 − 200) / 400) × 2 = 0.5, and OnPaint then puts the centre back
                // at 200 + 200 × 0.5 = 300.
                _SelectedRepForMove.VisualParams.RelativePos.Y = ((e.Y - _MovePoint.Y - this.Height / 2f) / this.Height) * 2;

                // Outside move mode this handler asks for no repaint; hover changes appear at the
                // next timer repaint.
                Invalidate();
            }
        }

        private void timerGraph_Tick(object sender, EventArgs e)
        {
            // An 800 ms half period gives a 1.6 s blink cycle.
            this._AnimPhase = !this._AnimPhase;
            base.Invalidate();
        }

        private void timerAnim_Tick(object sender, EventArgs e)
        {
            // Steps 0..6 and wraps, so one full ring cycle takes 7 × 150 = 1050 ms.
            this._AnimSelectionKey++;
            if (this._AnimSelectionKey > _NbAnimSelectionKeys)
            {
                this._AnimSelectionKey = 0;
            }
            base.Invalidate() ;
        }

        private void timerAnimFluide_Tick(object sender, EventArgs e)
        {
            this._AnimKey += 10;
            // Link width oscillates between 3 and 7 as |cos| of the key. The key steps 10 per
            // tick, so the pulse repeats every 18 ticks, since |cos| has a period of 180 degrees.
            // 3.14 approximates pi.
            this._PenLinkUp.Width = 3f + (4f * Math.Abs((float)Math.Cos((double)((this._AnimKey / 360f) * 2f * 3.14f))));
            // The dash offset moves forward each tick, so the dashes appear to flow along the
            // link.
            this._PenLinkUp.DashOffset = ((float)this._AnimKey) / 12f;
            // These pens start solid, since they are clones of the Unknown pen; the first tick
            // makes them dashed.
            this._PenLinkUp.DashStyle = DashStyle.Dash;

            // The Update pens are animated the same way. The Down, Stopped and Unknown pens keep a
            // fixed width, changing only through the blink.
            this._PenLinkUpdateBase.Width = 3f + (4f * Math.Abs((float)Math.Cos((double)((this._AnimKey / 360f) * 2f * 3.14f))));
            this._PenLinkUpdateBase.DashOffset = ((float)this._AnimKey) / 12f;
            this._PenLinkUpdateBase.DashStyle = DashStyle.Dash;

            this._PenLinkUpdateSoft.Width = 3f + (4f * Math.Abs((float)Math.Cos((double)((this._AnimKey / 360f) * 2f * 3.14f))));
            this._PenLinkUpdateSoft.DashOffset = ((float)this._AnimKey) / 12f;
            this._PenLinkUpdateSoft.DashStyle = DashStyle.Dash;

            base.Invalidate();
        }

        /// <summary>
        /// Selects a node by number for code outside the control. It raises no SelectedChange and
        /// does not invalidate, so the ring appears at the next timer repaint. An unknown number
        /// clears the selection.
        /// </summary>
        public void SelectReplicateur(string NoInterne)
        {
            try
            {
                this._RepAccess.WaitOne();

                _SelectedRep = null;

                foreach (KeyValuePair<string, VisualReplicateur> vref in this._VReplicateurs)
                {
                    VisualReplicateur rep = vref.Value;
                    if (rep.NoInterne == NoInterne)
                    {
                        _SelectedRep = rep;
                        break;
                    }
                }
            }
            finally
            {
                this._RepAccess.ReleaseMutex();
            }
        }

        /// <summary>
        /// The getter reads only the transfer item, and the setter also toggles the separator above
        /// it.
        /// </summary>
        [Description("Obtient ou définit s'il est possible d'envoyer des jetons par le biais de cet objet"), Category("Comportement")]
        public bool ManageToken
        {
            get
            {
                return this.vMenuItem8.Visible;
            }
            set
            {
                this.vMenuItem6.Visible = value;
                this.vMenuItem8.Visible = value;
            }
        }

        /// <summary>
        /// Move mode can only be switched through the menu, so once the menu is removed _MoveMode
        /// keeps its current value.
        /// </summary>
        [Category("Comportement"), Description("Obtient ou définit si cet objet est en lecture seule")]
        public bool ReadOnly
        {
            get
            {
                return this._ReadOnly;
            }
            set
            {
                this._ReadOnly = value;
                if (this._ReadOnly)
                {
                    base.ContextMenu = null;
                }
                else
                {
                    base.ContextMenu = this.vContextMenu1;
                }
            }
        }

        /// <summary>
        /// The setter raises no event and leaves _OldSelectedRep unchanged, so the next mouse
        /// release compares against the last value that was reported.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VisualReplicateur SelectedRep
        {
            get
            {
                return this._SelectedRep;
            }
            set
            {
                this._SelectedRep = value;
                base.Invalidate();
            }
        }

        /// <summary>
        /// Flips move mode and mirrors it on the clicked item's check mark.
        /// </summary>
        private void vMenuItem1_Click(object sender, EventArgs e)
        {
            this._MoveMode = !this._MoveMode;
            ((VMenuItem)sender).Checked = this._MoveMode;
        }

        /// <summary>
        /// The chosen file replaces the background in memory only; vMenuItem5_Click stores it in
        /// the roots' settings. No repaint is asked for, so it appears at the next timer tick.
        /// Errors from the dialog or from image loading are logged.
        /// </summary>
        private void vMenuItem2_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.CheckFileExists = true;
                dlg.CheckPathExists = true;
                dlg.DefaultExt = "*.png";
                dlg.Filter = LoadPack.Translate("Image au format JPEG") + "|*.jpg|" + LoadPack.Translate("Image au format PNG") + "|*.png";
                dlg.Multiselect = false;
                dlg.RestoreDirectory = true;
                dlg.Title = LoadPack.Translate("Choisir une image...");

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _BackImg = Image.FromFile(dlg.FileName);
                }
            }
            catch (Exception ex)
            {
                logger.RensarenLogs.logs.AddError(ex);
            }
        }

        /// <summary>
        /// Reloads the whole node set through the progress worker.
        /// </summary>
        private void vMenuItem4_Click(object sender, EventArgs e)
        {
            this.LoadRepInfos();
        }

        /// <summary>
        /// The new colour goes into VisualParams.Clr and is saved through ClrTxt with the layout.
        /// </summary>
        private void vMenuItem7_Click(object sender, EventArgs e)
        {
            // Only enabled by the popup when a node was under the cursor, so rep is not null here.
            VisualReplicateur rep = _LastPointedRep;
            ColorDialog cd = new ColorDialog();
            cd.AllowFullOpen = true;
            cd.AnyColor = true;
            cd.Color = rep.VisualParams.Clr;
            if (cd.ShowDialog() == DialogResult.OK)
            {
                rep.AffectColor(cd.Color);
            }
            Invalidate();
        }

        /// <summary>
        /// Runs each time the menu opens. It finds the node under the last cursor position and,
        /// from it, rebuilds the enabled states and the transfer submenu.
        /// </summary>
        private void vContextMenu1_Popup(object sender, EventArgs e)
        {
            try
            {
                this._RepAccess.WaitOne();

                _LastPointedRep = null;

                foreach (KeyValuePair<string, VisualReplicateur> vref in this._VReplicateurs)
                {
                    VisualReplicateur rep = vref.Value;
                    // If bounds overlap, the last matching node in the dictionary wins.
                    if (rep.VisualParams.RealBounds.Contains(this._MouseLastLocation))
                    {
                        _LastPointedRep = rep;
                    }
                }

                // The old submenu items are dropped, so no handler from an earlier popup remains
                // reachable.
                vMenuItem8.MenuItems.Clear();
                if (_LastPointedRep == null)
                {
                    vMenuItem7.Enabled = false;
                    vMenuItem8.Enabled = false;
                    this.vMenuItemRSL.Enabled = false;
                    this.menuItemFullRSL.Enabled = false;
                }
                else
                {
                    vMenuItem7.Enabled = true;
                    vMenuItem8.Enabled = true;
                    foreach (KeyValuePair<TokenKind, TokenInfos> vref in _LastPointedRep.TokensInfos)
                    {
                        // Only kinds with at least one available token get an item.
                        if (vref.Value.Available > 0)
                        {
                            VMenuItem item = new VMenuItem(LoadPack.StringFormat("Transférer 1 jeton «{0}» vers", EnumDescription.ReturnDescription(vref.Key)));

                            // With more than two replicateurs each token kind gets a submenu of
                            // targets. With two, the only other node is appended to the item text
                            // and the item itself becomes clickable.
                            if (this._VReplicateurs.Count > 2)
                            {
                                foreach (KeyValuePair<string, VisualReplicateur> vref2 in this._VReplicateurs)
                                {
                                    VisualReplicateur tgt = vref2.Value;

                                    if (tgt != _LastPointedRep)
                                    {
                                        VMenuItem tmpI = new VMenuItem(tgt.Name);
                                        // The Tag order is kind, target, source. rep_item_Click
                                        // reads index 1 as FromRep and 2 as ToRep, then passes
                                        // ToRep as the "from" argument, so the two swaps cancel
                                        // out.
                                        tmpI.Tag = new object[] { vref.Key, tgt, _LastPointedRep };
                                        tmpI.Click += rep_item_Click;
                                        item.MenuItems.Add(tmpI);
                                    }
                                }
                            }
                            else
                            {
                                foreach (KeyValuePair<string, VisualReplicateur> vref2 in this._VReplicateurs)
                                {
                                    VisualReplicateur tgt = vref2.Value;

                                    if (tgt != _LastPointedRep)
                                    {
                                        item.Text += " " + tgt.Name;
                                        item.Tag = new object[] { vref.Key, tgt, _LastPointedRep };
                                        item.Click += rep_item_Click;
                                    }
                                }
                            }
                            vMenuItem8.MenuItems.Add(item);
                        }
                    }
                    // The transfer menu is disabled when no kind has available tokens.
                    if (vMenuItem8.MenuItems.Count < 1)
                    {
                        vMenuItem8.Enabled = false;
                    }
                    // Repair items need the repair right, a non-root node, and a link that is not
                    // Offline.
                    if (SGBDM.Replicateur.CurrentRights.ContainsAll(new CSTRights[] { CSTRights.Admin_Resync }) &&
                        _LastPointedRep.Master != null && 
                        _LastPointedRep.GetLinkState() != ReplicateurOperation.Offline)
                    {
                        this.vMenuItemRSL.Enabled = true;
                        this.menuItemFullRSL.Enabled = true;
                    }
                    else
                    {
                        this.vMenuItemRSL.Enabled = false;
                        this.menuItemFullRSL.Enabled = false;
                    }
                }
            }
            finally
            {
                this._RepAccess.ReleaseMutex();
            }
        }

        /// <summary>
        /// Raises TokenTransfert for one token of the tagged kind; nothing happens when no handler
        /// is attached. Errors thrown by handlers are logged.
        /// </summary>
        private void rep_item_Click(object sender, EventArgs e)
        {
            try
            {
                VMenuItem item = (VMenuItem)sender;
                TokenKind tk = (TokenKind)((object[])item.Tag)[0];
                VisualReplicateur FromRep = (VisualReplicateur)((object[])item.Tag)[1];
                VisualReplicateur ToRep = (VisualReplicateur)((object[])item.Tag)[2];

                if (TokenTransfert != null)
                {
                    this.TokenTransfert(this, ToRep.NoInterne, FromRep.NoInterne, 1, tk);
                }
            }
            catch (Exception ex)
            {
                logger.RensarenLogs.logs.AddError(ex);
            }
        }

        /// <summary>
        /// Saves the layout. Each node's VisualParams XML is compared with the text loaded, changed
        /// ones are queued as updates, and the queue is sent once after the lock has been released.
        /// </summary>
        private void vMenuItem5_Click(object sender, EventArgs e)
        {
            Instructions col = new Instructions();
            try
            {
                this._RepAccess.WaitOne();
                foreach (KeyValuePair<string, VisualReplicateur> vref in this._VReplicateurs)
                {
                    VisualReplicateur rep = vref.Value;

                    // L'image de fond n'est stocké que dans un des réplicateurs
                    if (rep.Master == null)
                    {
                        // Only roots carry the background image, stored empty when there is none.
                        if (_BackImg == null)
                            rep.VisualParams.Base64BackImg = "";
                        else
                            rep.VisualParams.Base64BackImg = StringSQL.ImgToSQL(_BackImg);
                    }

                    string visualparams = rep.VisualParams.ToXml();
                    // Only layouts that changed since loading are sent. LastParams is not updated
                    // here, so a second save resends them.
                    if (visualparams != rep.LastParams)
                    {
                        col.Add(GestionBase.Update.TokenExtraConfig(visualparams, rep.Url, rep.Port, rep.NoInterne));
                    }
                }
            }
            finally
            {
                this._RepAccess.ReleaseMutex();
            }
            
            // Nothing is sent when no layout changed.
            if (col.Count > 0)
            {
                SGBDM.SendToReplicateur(FindForm(), LoadPack.Translate("Sauvegarde des paramètres visuels..."), null, col);
            }
        }

        /// <summary>
        /// Cleared in memory only; it is saved as empty at the next layout save and disappears at
        /// the next repaint.
        /// </summary>
        private void vMenuItem9_Click(object sender, EventArgs e)
        {
            _BackImg = null;
        }

        #region Rafraichissement du résumé des jetons

        // Pas le choix, le résumé des jetons n'étant pas dynamique...

        private void timerRefreshData_Tick(object sender, EventArgs e)
        {
            // Token counts are polled every 10 s because they are not pushed with status changes.
            // Polling is skipped in design mode or when the replicateur link is offline.
            if (Parametre.Params.DesignMode || ((SGBDM.Replicateur.LinkState & RepClient.Constantes.RepLinkStatus.Connected) == (RepClient.Constantes.RepLinkStatus)0))
                return;

            // _Refreshing keeps at most one poll in flight. It is cleared in TraitmentComplete,
            // which also handles the error path.
            if (_Refreshing == false)
            {
                _Refreshing = true;

                // Same query text as query 2 of the full load.
                SQLReader list = new SQLReader("SELECT t.no_rep_replicateur, t.type, COUNT(t.no_rep_token) FROM rep_token AS t GROUP BY t.no_rep_replicateur, t.type");
                // Both handlers are attached before BeginExecute starts the read.
                list.TraitmentComplete += this.RepTokensRefresh_TraitmentComplete;

                list.DatasTraitment += RepTokensRefresh_DatasTraitment;

                list.BeginExecute(FindForm());
            }
        }

        private void RepTokensRefresh_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // Invalidate shows the refreshed counts at once instead of waiting for a timer.
            this._Refreshing = false;
            Invalidate();
        }

        private void RepTokensRefresh_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            try
            {
                this._RepAccess.WaitOne();
                foreach (KeyValuePair<string, VisualReplicateur> vref in this._VReplicateurs)
                {
                    // Counts are cleared and rebuilt under the lock, so a node whose tokens all
                    // disappear shows none.
                    vref.Value.TokensInfos.Clear();
                }
                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();

                    string noRep = SqlDataResult.DataReader.GetString(0);
                    // Same parsing rule as in the full load: a type text that TokenKind does not
                    // define throws.
                    TokenKind type = (TokenKind)Enum.Parse(typeof(TokenKind), SqlDataResult.DataReader.GetString(1));

                    // Nodes added in the database since the last full load have no entry here and
                    // appear only after a reload.
                    if (this._VReplicateurs.ContainsKey(noRep))
                    {
                        VisualReplicateur rep;
                        rep = this._VReplicateurs[noRep];
                        rep.TokensInfos.Add(type, new TokenInfos(0, SqlDataResult.DataReader.GetInt32(2)));
                    }
                }
            }
            finally
            {
                this._RepAccess.ReleaseMutex();
            }
        }

        #endregion

        private void vMenuItemRSL_Click(object sender, EventArgs e)
        {
            try
            {
                // The node is copied to a local at click time, so a later popup that changes
                // _LastPointedRep does not redirect this request.
                VisualReplicateur rep = _LastPointedRep;
                if (rep != null)
                {
                    // The target is identified as lower-case host:port, and an answer code other
                    // than 250 is raised as an error by the worker.
                    string repName = rep.Url.ToLower() + ":" + rep.Port.ToString();

                    // The surrounding try covers only creating and starting the worker; the
                    // exception thrown inside TraitmentProc goes to the worker.
                    Traitment worker = new Traitment(LoadPack.Translate("Demande de réparation locale"));
                    worker.TraitmentProc += (Source, Stats) =>
                        {
                            // Sends the CTRLREP REPAIR query naming the target as host:port.
                            RepMessage rmsg = SGBDM.Replicateur.Send(Source, VNWPacket.BuildQuery("CTRLREP REPAIR", repName));
                            if (rmsg.AnswerCode != RepProtocol.OK)
                                throw new RepException(rmsg);
                        };
                    worker.BeginExecute(FindForm());
                }
            }
            catch (Exception ex)
            {
                logger.RensarenLogs.logs.AddError(ex);
            }
        }

        private void vMenuItemRSLFull_Click(object sender, EventArgs e)
        {
            try
            {
                VisualReplicateur rep = _LastPointedRep;
                if (rep != null)
                {
                    // Full repair asks for confirmation first because of the load it puts on
                    // replication and bandwidth; local repair does not.
                    if (MessageBox.Show(LoadPack.Translate("Vous êtes sur le point de déclencher une réparation totale de la réplication sur ce poste.") + " "
                    + LoadPack.Translate("L'opération peut pénaliser la réplication et votre bande passante. Souhaitez-vous continuer ?"),
                    LoadPack.Translate("Attention !"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        // The target is named the same way as for the local repair.
                        string repName = rep.Url.ToLower() + ":" + rep.Port.ToString();

                        Traitment worker = new Traitment(LoadPack.Translate("Demande de réparation totale"));
                        worker.TraitmentProc += (Source, Stats) =>
                        {
                            // Same flow as the local repair, with the CTRLREP FULLREPAIR query.
                            RepMessage rmsg = SGBDM.Replicateur.Send(Source, VNWPacket.BuildQuery("CTRLREP FULLREPAIR", repName));
                            if (rmsg.AnswerCode != RepProtocol.OK)
                                throw new RepException(rmsg);
                        };
                        worker.BeginExecute(FindForm());
                    }
                }
            }
            catch (Exception ex)
            {
                logger.RensarenLogs.logs.AddError(ex);
            }
        }

        /// <summary>
        /// Values are ordered by severity for GetLinkState. Both directions return IsMaster
        /// together, and only for a root, so it never competes with another state.
        /// </summary>
        public enum ReplicateurOperation
        {
            Unknown = 1,
            Offline = 2,
            UpdateSoft = 3,
            UpdateBase = 4,
            Paused = 5,
            Online = 6,
            IsMaster = 7
        }

        /// <summary>
        /// Raised from OnMouseUp with the new node or null.
        /// </summary>
        public delegate void SelectedChangeEventHandler(AvRepView Source, AvRepView.VisualReplicateur SelectedReplicateur);

        /// <summary>
        /// Raised from rep_item_Click, always with Nb equal to 1.
        /// </summary>
        public delegate void TokenTransfertEventHandler(AvRepView Source, string NoReplicateurFrom, string NoReplicateurTo, int Nb, TokenKind Type);

        /// <summary>
        /// Token counts for one kind on one node. Both loaders fill it as (0, count), and Available
        /// drives both the box lines and the transfer menu.
        /// </summary>
        public class TokenInfos
        {
            public TokenInfos(int U, int A)
            {
                this.Available = A;
                this.Used = U;
            }

            public int Available;
            public int Used;
        }

        /// <summary>
        /// Runtime view of one replicateur: its identity comes from the database, its display
        /// settings live in VisualParams, and its status and master link are set after loading.
        /// </summary>
        public class VisualReplicateur
        {
            public void AffectColor(Color Clr)
            {
                this.VisualParams.Clr = Clr;
            }

            /// <summary>
            /// State of the link from this replicateur up to its master. Checks run in priority
            /// order: no master, missing status on either end, update in progress, propagation
            /// option off on either side, then not propagating. Bit 1 of this side's options and
            /// bit 2 of the master's govern this direction.
            /// </summary>
            public ReplicateurOperation GetLinkStateUp()
            {
                if (this.Master == null)
                    return (ReplicateurOperation.IsMaster);
                if (this.AdvancedStatus == null || this.Master.AdvancedStatus == null)
                    return (ReplicateurOperation.Offline);
                // Example: ActionInProgress 3 has both bits set; bit 1 is tested first, so the
                // link shows UpdateBase.
                if ((((int)this.AdvancedStatus.ActionInProgress) & 1) == 1)
                    return (ReplicateurOperation.UpdateBase);
                if ((((int)this.AdvancedStatus.ActionInProgress) & 2) == 2)
                    return (ReplicateurOperation.UpdateSoft);
                // Example: OptionPropagate 2 here and 3 on the master makes the upward link
                // Paused, since bit 1 is clear here. Downward, bit 2 here and bit 1 on the master
                // are both set, so that direction goes on to the IsPropagating test.
                if ((((int)this.AdvancedStatus.OptionPropagate) & 1) == 0 || (((int)this.Master.AdvancedStatus.OptionPropagate) & 2) == 0)
                    return (ReplicateurOperation.Paused);
                if ((((int)this.AdvancedStatus.IsPropagating) & 1) == 0)
                    return (ReplicateurOperation.Offline);
                return (ReplicateurOperation.Online);
            }

            /// <summary>
            /// Mirror of GetLinkStateUp for the master-to-child direction: the bits are swapped, so
            /// bit 2 on this side and bit 1 on the master decide Paused, and bit 2 of IsPropagating
            /// decides Offline.
            /// </summary>
            public ReplicateurOperation GetLinkStateDown()
            {
                if (this.Master == null)
                    return (ReplicateurOperation.IsMaster);
                if (this.AdvancedStatus == null || this.Master.AdvancedStatus == null)
                    return (ReplicateurOperation.Offline);
                if ((((int)this.AdvancedStatus.ActionInProgress) & 1) == 1)
                    return (ReplicateurOperation.UpdateBase);
                if ((((int)this.AdvancedStatus.ActionInProgress) & 2) == 2)
                    return (ReplicateurOperation.UpdateSoft);
                if ((((int)this.AdvancedStatus.OptionPropagate) & 2) == 0 || (((int)this.Master.AdvancedStatus.OptionPropagate) & 1) == 0)
                    return (ReplicateurOperation.Paused);
                if ((((int)this.AdvancedStatus.IsPropagating) & 2) == 0)
                    return (ReplicateurOperation.Offline);
                return (ReplicateurOperation.Online);
            }

            public ReplicateurOperation GetLinkState()
            {
                ReplicateurOperation upState = GetLinkStateUp();
                ReplicateurOperation downState = GetLinkStateDown();

                // The combined state is the smaller of the two directions, so the enum order sets
                // priority: Unknown(1) beats Offline(2), which beats UpdateSoft(3), UpdateBase(4),
                // Paused(5) and Online(6). Reordering the enum values changes which direction
                // wins.
                if (downState < upState)
                    return downState;
                // Example: an upward state of Online (6) and a downward state of Paused (5) give
                // Paused.
                return upState;
            }

            public int Port;
            /// <summary>
            /// Compared case-insensitively with the host of each status, together with Port.
            /// </summary>
            public string Url = "";
            public string LastParams = "";
            public int AnimKeyDecay = 0;

            public VisualReplicateurExtraConf VisualParams = new VisualReplicateurExtraConf();

            public string Name
            {
                get
                {
                    // Falls back to "url (port)" when there is no alias.
                    if (RemoteConfig != null && RemoteConfig.RepAlias != "")
                        return RemoteConfig.RepAlias;
                    return (this.Url + " (" + this.Port.ToString() + ")");
                }
            }
            /// <summary>
            /// Replicateur number from no_rep_replicateur; it is the dictionary key and the
            /// identifier used by SelectReplicateur and by token transfers.
            /// </summary>
            public readonly string NoInterne = "";
            /// <summary>
            /// Each load or refresh clears and refills these counts.
            /// </summary>
            public Dictionary<TokenKind, TokenInfos> TokensInfos = new Dictionary<TokenKind, TokenInfos>();
            /// <summary>
            /// Recomputed on every paint from the cursor position.
            /// </summary>
            public bool MouseOver;
            /// <summary>
            /// Set after all rows are read; null marks a root.
            /// </summary>
            public VisualReplicateur Master = null;
            /// <summary>
            /// Latest status for this host and port; the link state methods read null as Offline.
            /// </summary>
            public RepState AdvancedStatus = null;
            public RepRemoteConfig RemoteConfig;

            public VisualReplicateur(int Index, string NoRep)
            {
                // Default colour; it is lost when the loader replaces VisualParams with the
                // settings parsed from extraconf.
                AffectColor(Color.RoyalBlue);
                this.NoInterne = NoRep;
                // The index becomes the animation phase offset, capped back to 0 above 6 so ring
                // phases stay within range.
                this.AnimKeyDecay = Index;

                if (this.AnimKeyDecay > _NbAnimSelectionKeys)
                    this.AnimKeyDecay = 0;
            }
        }

        public class VisualReplicateurExtraConf : SerializableXml<VisualReplicateurExtraConf>
        {
            /// <summary>
            /// Color is not XML-serializable, so it is skipped here and stored as text through
            /// ClrTxt.
            /// </summary>
            [XmlIgnore]
            public Color Clr = Color.RoyalBlue;
            /// <summary>
            /// Image text produced by StringSQL.ImgToSQL; it is filled only in the saved settings
            /// of root nodes.
            /// </summary>
            public string Base64BackImg = "";
            /// <summary>
            /// The loader reads (0,0) as "no saved position", so a node saved exactly at the centre
            /// is placed on the spiral again at the next load.
            /// </summary>
            public PointF RelativePos = new PointF(0, 0);
            /// <summary>
            /// Pixel bounds from the last paint; every reader sees the collapsed or expanded size
            /// chosen during that paint.
            /// </summary>
            public RectangleF RealBounds = new RectangleF();

            /// <summary>
            /// Uses the standard Color type converter, whose text StringToColor reads back.
            /// </summary>
            private string ColorToString(Color Color)
            {
                return TypeDescriptor.GetConverter(typeof(Color)).ConvertToString(Color);
            }

            private Color StringToColor(string Color)
            {
                // Throws on text the converter cannot read.
                return (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString(Color);
            }

            /// <summary>
            /// Text form of Clr carried in the XML; setting it rebuilds Clr through the converter.
            /// </summary>
            public string ClrTxt
            {
                get
                {
                    return ColorToString(Clr);
                }
                set
                {
                    Clr = StringToColor(value);
                }
            }
        }
    }
}

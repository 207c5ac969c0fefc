using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.PieChart;
using System.Threading;
using System.Windows.Forms;
using LoadResources;
using TemplateObjet;
using MelnoBex;

namespace DesignProgress
{
    public class VProgressControl : VUserControl
    {
        ///<summary>
        /// Required designer variable.
        ///</summary>
        private IContainer components = null;

        ///<summary>
        /// Clean up any resources being used.
        ///</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        ///<summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(VProgressControl));
            this.vLabel1 = new MelnoBex.VLabel();
            this.vTimerRender = new MelnoBex.VTimer();
            this.vPanelOperation = new MelnoBex.VPanel();
            this.vSeparator2 = new MelnoBex.VSeparator();
            this.vSeparator1 = new MelnoBex.VSeparator();
            this.MyCancelButton = new MelnoBex.VButton();
            this.panelInfos = new MelnoBex.VPanel();
            this.vPanelImg = new MelnoBex.VPanel();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vLabel4 = new MelnoBex.VLabel();
            this.vPanelWorking = new MelnoBex.VPanel();
            this.vPanel1 = new MelnoBex.VPanel();
            this.vPanelOperation.SuspendLayout();
            this.vGroupBox1.SuspendLayout();
            this.vPanelWorking.SuspendLayout();
            this.vPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vLabel1
            // 
            resources.ApplyResources(this.vLabel1, "vLabel1");
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ColorFix = true;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.vLabel1.Name = "vLabel1";
            // 
            // vTimerRender
            // 
            this.vTimerRender.Enabled = true;
            this.vTimerRender.Interval = 50;
            this.vTimerRender.Tick += new System.EventHandler(this.vTimerClignotement_Tick);
            // 
            // vPanelOperation
            // 
            this.vPanelOperation.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelOperation.Controls.Add(this.vSeparator2);
            this.vPanelOperation.Controls.Add(this.vSeparator1);
            this.vPanelOperation.Controls.Add(this.MyCancelButton);
            this.vPanelOperation.Controls.Add(this.panelInfos);
            this.vPanelOperation.Controls.Add(this.vLabel1);
            resources.ApplyResources(this.vPanelOperation, "vPanelOperation");
            this.vPanelOperation.Name = "vPanelOperation";
            // 
            // vSeparator2
            // 
            resources.ApplyResources(this.vSeparator2, "vSeparator2");
            this.vSeparator2.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator2.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator2.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator2.Name = "vSeparator2";
            // 
            // vSeparator1
            // 
            resources.ApplyResources(this.vSeparator1, "vSeparator1");
            this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator1.Name = "vSeparator1";
            resources.ApplyResources(this.MyCancelButton, "MyCancelButton");
            this.MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.MyCancelButton.IconSize = 32;
            this.MyCancelButton.ImageFromIconPack = null;
            this.MyCancelButton.MultiLineLabel = true;
            this.MyCancelButton.Name = "MyCancelButton";
            this.MyCancelButton.Click += new System.EventHandler(this.MyCancelButton_Click);
            // 
            // panelInfos
            // 
            resources.ApplyResources(this.panelInfos, "panelInfos");
            this.panelInfos.BackColor = System.Drawing.SystemColors.Control;
            this.panelInfos.Name = "panelInfos";
            // 
            // vPanelImg
            // 
            this.vPanelImg.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.vPanelImg, "vPanelImg");
            this.vPanelImg.Name = "vPanelImg";
            this.vPanelImg.SizeChanged += new System.EventHandler(this.vPanelImg_SizeChanged);
            // 
            // vGroupBox1
            // 
            resources.ApplyResources(this.vGroupBox1, "vGroupBox1");
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vLabel4);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.TabStop = false;
            // 
            // vLabel4
            // 
            resources.ApplyResources(this.vLabel4, "vLabel4");
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ColorFix = true;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.vLabel4.Name = "vLabel4";
            // 
            // vPanelWorking
            // 
            this.vPanelWorking.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelWorking.Controls.Add(this.vGroupBox1);
            resources.ApplyResources(this.vPanelWorking, "vPanelWorking");
            this.vPanelWorking.Name = "vPanelWorking";
            // 
            // vPanel1
            // 
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Controls.Add(this.vPanelImg);
            this.vPanel1.Controls.Add(this.vPanelWorking);
            resources.ApplyResources(this.vPanel1, "vPanel1");
            this.vPanel1.Name = "vPanel1";
            // 
            // VProgressControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vPanel1);
            this.Controls.Add(this.vPanelOperation);
            this.Name = "VProgressControl";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.ProgressBox_Load);
            this.vPanelOperation.ResumeLayout(false);
            this.vGroupBox1.ResumeLayout(false);
            this.vPanelWorking.ResumeLayout(false);
            this.vPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private VPictureBox CurrentWorkingOn;
        private VLabel vLabel1;
        private VPanel vPanelOperation;
        private VPanel vPanelImg;
        private VPanel vPanelWorking;
        private VLabel vLabel4;
        private VPanel vPanel1;
        private VGroupBox vGroupBox1;
        private VPanel panelInfos;
        private VButton MyCancelButton;
        private VSeparator vSeparator1;
        private VSeparator vSeparator2;

        private PieChartControl m_panelDrawing = new PieChartControl();

        private Mutex ProgressStatsExclusion = new Mutex();

        private ProgressStats _ProgressStats = new ProgressStats();

        private decimal[] _pievalues = new decimal[3];

        private Color[] piecolors = new Color[3];

        private int oldperc = -1;
        private int oldstep = -1;

        private int NoQuantifierAnimKey = 0;
        private int NoQuantifierAnimKeyWay = 5;
        
        private Color _OriginalPieColor1;
        private int TickBlinking;
        private VTimer vTimerRender;

        public VProgressControl()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //set initial datas...
            InitPieChart();
        }

        public bool CancelInProgress
        {
            get { return !MyCancelButton.Enabled; }
        }

        public void EndOperation()
        {
            this.vTimerRender.Enabled = false;
        }

        public int AddStep(ProgressStep Step)
        {
            int retour = -1;

            try
            {
                this.ProgressStatsExclusion.WaitOne();
                retour = this._ProgressStats.AddStep(Step);
            }
            finally
            {
                this.ProgressStatsExclusion.ReleaseMutex();
            }

            return retour;
        }

        private void ProgressBox_Load(object sender, EventArgs e)
        {
            //purge area
            this.WindowOrganize();
        }

        private Color BrightColor(Color color, int perc)
        {
            //brighten up color...
            int RValue = color.R + perc;
            int BValue = color.B + perc;
            int GValue = color.G + perc;

            if (RValue > 255)
                RValue = 255;
            if (BValue > 255)
                BValue = 255;
            if (GValue > 255)
                GValue = 255;
            if (RValue < 0)
                RValue = 0;
            if (BValue < 0)
                BValue = 0;
            if (GValue < 0)
                GValue = 0;

            Color Clignote = Color.FromArgb(RValue, GValue, BValue);

            return Clignote;
        }

        private void vTimerClignotement_Tick(object sender, EventArgs e)
        {

            //pour pas déranger le graphic thread principal
            //on fait clignoter un processus en cours séparé...
            try
            {
                this.TickBlinking++;
                if (this.TickBlinking > 3)
                {
                    this.TickBlinking = 0;
                    if (this.CurrentWorkingOn != null)
                        this.CurrentWorkingOn.Visible = !this.CurrentWorkingOn.Visible;
                }

                if (_ProgressStats.CurrentStepIndex > -1)
                {
                    if (!_ProgressStats[_ProgressStats.CurrentStepIndex].Quantifiable)
                    {
                        //on annime le camambert... avec la couleur en cours...
                        this.NoQuantifierAnimKey += this.NoQuantifierAnimKeyWay;
                        if (this.NoQuantifierAnimKey > 89 || this.NoQuantifierAnimKey < -89)
                            this.NoQuantifierAnimKeyWay *= -1;

                        this.piecolors[1] = this.BrightColor(this._OriginalPieColor1, NoQuantifierAnimKey);
                        this.m_panelDrawing.Colors = piecolors;

                        this.m_panelDrawing.SliceRelativeDisplacements = new float[]
						{
							0.1f, 
							0.1f + Math.Abs(NoQuantifierAnimKey)/500f, 
							0.1f
						};
                        m_panelDrawing.Refresh();
                    }
                }


                this.UpdateUI(false);

            }
            catch
            {
            }
        }

        private void vPanelImg_SizeChanged(object sender, EventArgs e)
        {
            m_panelDrawing.SuspendLayout();

            Rectangle myrect = this.vPanelImg.ClientRectangle;

            //on se fait un rapport de 2/3 mini...
            Rectangle myrect2 = this.vPanelImg.ClientRectangle;
            myrect.Height = (int)(myrect2.Width / 1.5f);

            //on centre en hauteur...
            myrect.Y = myrect.Y + (this.vPanelImg.ClientRectangle.Height - myrect.Height) / 2;

            m_panelDrawing.Bounds = myrect;

            m_panelDrawing.ResumeLayout(true);
        }

        public void Cancel()
        {
            if (this.MyCancelButton.Enabled)
            {
                //on désactive le bouton...
                this.MyCancelButton.Enabled = false;
                this.MyCancelButton.Text = LoadPack.Translate("Annulation...");

                //on informe de la demande d'annulation...
                if (this.cancelAskedHandlers != null)
                    this.cancelAskedHandlers(this);
            }
        }

        private void MyCancelButton_Click(object sender, EventArgs e)
        {
            this.Cancel();
        }

        #region Méthodes...

        private VProgressBoxStdEventHandler cancelAskedHandlers;
        public event VProgressBoxStdEventHandler CancelAsked
        {
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.cancelAskedHandlers = (VProgressBoxStdEventHandler)
                Delegate.Combine(this.cancelAskedHandlers, value);
            }
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.cancelAskedHandlers =
                (VProgressBoxStdEventHandler)Delegate.Remove(this.cancelAskedHandlers, value);
            }
        }

        #endregion

        #region Propriété par défaut hèrite du contrôle vtbutton


        [Description("Fixe la couleur de fond")]
        [Browsable(true)]
        [Category("Apparence")]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;

                //on ajuste les couleurs...
                this.vLabel1.BackColor = Color.Transparent;
                this.panelInfos.BackColor = Color.Transparent;
                this.vGroupBox1.BackColor = Color.Transparent;
                this.vPanelImg.BackColor = Color.Transparent;
                this.vPanel1.BackColor = Color.Transparent;
                this.m_panelDrawing.BackColor = Color.Transparent;
            }
        }

        [Category("Apparence")]
        [Browsable(true)]
        [Description("Affiche/Cache les informations de progression")]
        public bool PanelProgression
        {
            get { return this.vPanelWorking.Visible; }
            set { this.vPanelWorking.Visible = value; }
        }

        [Description("Affiche/Cache le panneau d'attente")]
        [Browsable(true)]
        [Category("Apparence")]
        public bool PanelAttente
        {
            get { return this.vPanelOperation.Visible; }
            set { this.vPanelOperation.Visible = value; }
        }

        [Category("Progression")]
        [Description("Fixe les étapes de la progression")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [DefaultValue(false)]
        public ProgressStats ProgressStats
        {
            get { return this._ProgressStats; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();


                //on bloque du note...
                this.ProgressStatsExclusion.WaitOne();

                this._ProgressStats = value;

                this.ProgressStatsExclusion.ReleaseMutex();

                this.oldstep = -1;
                this.oldperc = -1;

                if (this.Visible)
                    this.BeginInvoke(new UpdateUIDelegate(this.UpdateUI), new object[] { true });
            }
        }

        [Category("Progression")]
        [Description("Fixe le topic de progression")]
        [Browsable(true)]
        [DefaultValue(false)]
        public string ProcessTitle
        {
            get { return vLabel1.Text; }
            set
            {
                this.vLabel1.Text = value;
                this.Invalidate();
            }
        }

        [Category("Dégradé")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("Obtient ou définit la couleur des traitements restant à faire")]
        public Color ColorToDo
        {
            get { return this.piecolors[2]; }
            set
            {
                this.piecolors[2] = value;
                this.UpdateUI(true);
            }
        }

        [Description("Obtient ou définit la couleur de dessin de la partie du processus qui est achevée")]
        [Category("Dégradé")]
        [Browsable(true)]
        [DefaultValue(false)]
        public Color ColorDone
        {
            get { return this.piecolors[0]; }
            set
            {
                this.piecolors[0] = value;
                this.UpdateUI(true);
            }
        }

        [Description("Obtient ou définit la couleur de dessin de la partie du processus qui est à achevé pour l'étape en cours")]
        [Category("Dégradé")]
        [Browsable(true)]
        [DefaultValue(false)]
        public Color ColorToDoThisStep
        {
            get { return this._OriginalPieColor1; }
            set
            {
                this._OriginalPieColor1 = value;
                this.piecolors[1] = this._OriginalPieColor1;
                this.UpdateUI(true);
            }
        }


        #endregion


        #region Methods

        private void InitPieChart()
        {
            m_panelDrawing.SuspendLayout();

            m_panelDrawing.Bounds = vPanelImg.ClientRectangle;

            m_panelDrawing.EdgeColorType = EdgeColorType.FullContrast;
            m_panelDrawing.ShadowStyle = ShadowStyle.GradualShadow;
            m_panelDrawing.EdgeLineWidth = 1.0f;
            m_panelDrawing.FitChart = true;
            m_panelDrawing.InitialAngle = -15;
            m_panelDrawing.SliceRelativeHeight = 0.1f;
            m_panelDrawing.LeftMargin = 10.0f;
            m_panelDrawing.RightMargin = 10.0f;
            m_panelDrawing.TopMargin = 10.0f;
            m_panelDrawing.BottomMargin = 10.0f;
            m_panelDrawing.Parent = this.vPanelImg;

            m_panelDrawing.Texts = new string[] { "", "", "" };
            m_panelDrawing.ToolTips = new string[] {
                LoadPack.Translate("Fait"), 
                LoadPack.Translate("En cours..."), 
                LoadPack.Translate("Reste à faire") };

            this._OriginalPieColor1 = Color.IndianRed;
            this.piecolors[0] = Color.LimeGreen;
            this.piecolors[1] = this._OriginalPieColor1;
            this.piecolors[2] = Color.Gold;

            m_panelDrawing.Colors = piecolors;

            //les déplacement des zones...
            this.m_panelDrawing.SliceRelativeDisplacements = new float[]
			{
				0.1f, 
				0.1f, 
				0.1f
			};

            //on met à jour...
            this.UpdateUI(true);
            m_panelDrawing.ResumeLayout();
        }

        private void WindowOrganize()
        {
            try
            {
                this.ProgressStatsExclusion.WaitOne();
                this.panelInfos.SuspendLayout();

                this.panelInfos.Controls.Clear();

                int Gauche = 8;   //marge entre cadre et bords...
                int Top = 8;

                //RAZ...
                int IconWidth = 24;
                int MinHeight = 16;
                this.piecolors[1] = _OriginalPieColor1;

                m_panelDrawing.Colors = piecolors;

                //les déplacement des zones...
                this.m_panelDrawing.SliceRelativeDisplacements = new float[]
				{
					0.1f, 
					0.1f, 
					0.1f
				};

                //Création des unités d'affichages...
                int current_top = Top;

                //si on avait anciennement un picturebox de working on on le supprimme...
                if (CurrentWorkingOn != null)
                {
                    this.CurrentWorkingOn.Visible = false;
                    //on recrée l'objet lorsque le ticket sera passé par le render...
                    CurrentWorkingOn = null;
                }
                lock (this._ProgressStats)
                {
                    for (int i1 = 0; i1 < this._ProgressStats.NbSteps; i1++)
                    {
                        //object type picture box...
                        VPictureBox mypicturebox = new VPictureBox();
                        mypicturebox.SizeMode = PictureBoxSizeMode.CenterImage;
                        mypicturebox.Width = IconWidth;
                        mypicturebox.Top = current_top;
                        mypicturebox.Left = Gauche;

                        VLabel mynewlabel = new VLabel();
                        mynewlabel.Name = "myNewStepLabel" + i1.ToString();
                        mynewlabel.Text = this._ProgressStats[i1].Title;
                        if (this._ProgressStats.NbSteps > 1)
                        {
                            mynewlabel.Text = (i1 + 1).ToString() + ". " + mynewlabel.Text;
                        }
                        mynewlabel.Width = this.panelInfos.Width - Gauche * 2 - IconWidth;
                        mynewlabel.Left = Gauche + IconWidth;
                        mynewlabel.Top = current_top;
                        mynewlabel.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                        mynewlabel.TextAlign = ContentAlignment.MiddleLeft;

                        if (i1 == this._ProgressStats.CurrentStepIndex)
                        {
                            mynewlabel.Font = new Font(mynewlabel.Font, FontStyle.Bold);
                            mynewlabel.ForeColor = Color.IndianRed;
                            mynewlabel.ColorFix = true;

                            //on calcule la hauteur selon le font...
                            Graphics _otherGraphic = CreateGraphics();

                            try
                            {
                                mynewlabel.Height = (int)(_otherGraphic.MeasureString(mynewlabel.Text, mynewlabel.Font, mynewlabel.Width).Height);
                                if (mynewlabel.Height < MinHeight)
                                    mynewlabel.Height = MinHeight;

                                //force la hauteur de l'icone au nveau de celle du label...
                                mypicturebox.Height = mynewlabel.Height;
                                if (mypicturebox.Height < MinHeight)
                                    mypicturebox.Height = MinHeight;


                                mypicturebox.ImageFromIconPack = "WorkingOn";
                                this.CurrentWorkingOn = mypicturebox;

                                //on positionne le top pour l'élement suivant...
                                current_top += mynewlabel.Height + Top;

                                //on enregistre...
                                this.panelInfos.Controls.Add(mynewlabel);

                                //on ajoute un deuxième label en dessous...
                                if (this._ProgressStats[i1].Description != "")
                                {
                                    int margingauche = 24;

                                    VLabel mynewlabel2 = new VLabel();
                                    mynewlabel2.ForeColor = Color.IndianRed;
                                    mynewlabel2.ColorFix = true;
                                    mynewlabel2.Name = "myNewStepDescLabel" + i1.ToString();
                                    mynewlabel2.Width = this.panelInfos.Width - Gauche * 2 - IconWidth - margingauche;
                                    mynewlabel2.MaximumSize = new Size(mynewlabel2.Width, 0);
                                    mynewlabel2.AutoSize = true;
                                    mynewlabel2.Left = Gauche + IconWidth + margingauche;
                                    mynewlabel2.Top = current_top;
                                    mynewlabel2.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                                    mynewlabel2.TextAlign = ContentAlignment.TopLeft;
                                    mynewlabel2.Text = this._ProgressStats[i1].Description;
                                    this.panelInfos.Controls.Add(mynewlabel2);

                                    //on renseigne...
                                    current_top += mynewlabel2.DisplayRectangle.Height + 2 * Top;
                                }
                            }
                            finally
                            {
                                _otherGraphic.Dispose();
                            }
                        }
                        else
                        {
                            if (i1 > this._ProgressStats.CurrentStepIndex)
                            {
                                mynewlabel.Font = new Font(mynewlabel.Font, FontStyle.Bold);
                                mypicturebox.ImageFromIconPack = "";
                            }
                            else
                            {
                                //il faut mettre une petite coche verte...
                                mypicturebox.ImageFromIconPack = "Coche";
                            }
                        
                            //on calcule la hauteur selon le font...
                            Graphics _otherGraphic = CreateGraphics();
                            mynewlabel.Height = (int)(_otherGraphic.MeasureString(mynewlabel.Text, mynewlabel.Font, mynewlabel.Width).Height);
                            _otherGraphic.Dispose();
                            if (mynewlabel.Height < MinHeight)
                                mynewlabel.Height = MinHeight;

                            //force la hauteur de l'icone au nveau de celle du label...
                            mypicturebox.Height = mynewlabel.Height;
                            if (mypicturebox.Height < MinHeight)
                                mypicturebox.Height = MinHeight;

                            //on positionne le top pour l'élement suivant...
                            current_top += mynewlabel.Height + 2 * Top;

                            this.panelInfos.Controls.Add(mynewlabel);
                        }

                        if (mypicturebox.ImageFromIconPack != "")
                            this.panelInfos.Controls.Add(mypicturebox);
                    }   //fin for each...
                }
            }
            finally
            {
                this.ProgressStatsExclusion.ReleaseMutex();
                this.panelInfos.ResumeLayout(true);
            }
        }

        private delegate void UpdateUIDelegate(bool bForce);

        private void UpdateUI(bool bForce)
        {
            decimal doneperc = 0;
            int donepercint = 0;
            int actualstep = 0;
            decimal doingperc = 0;

            try
            {
                this.ProgressStatsExclusion.WaitOne();

                //on force à true si l'objet en a fortement besoin...
                bForce |= this._ProgressStats.NeedInvalidate;
                this._ProgressStats.NeedInvalidate = false;

                lock (this._ProgressStats)
                {
                    //0.567 c'est en fractionnel, on veiut 56,7%

                    //si pas de changement on continu pas dans l'IHM...
                    if (!bForce && this._ProgressStats.PrecisePercentMade == this.oldperc)
                        return;

                    this.oldperc = this._ProgressStats.PrecisePercentMade;

                    //pourcentage réalisé...
                    doneperc = (decimal)(this.oldperc / (double)100);

                    //pourcentage réalisé entier, et étape actuelle...
                    donepercint = this._ProgressStats.PercentMade;
                    actualstep = this._ProgressStats.CurrentStepIndex;

                    if (this._ProgressStats.NbSteps > 1)
                    {
                        //pourcentage en cours de faisage dans l'étape actuelle...
                        doingperc = ((actualstep + 1) * 100 / this._ProgressStats.NbSteps) - doneperc;
                    }
                }

                if (bForce || actualstep != this.oldstep)
                {
                    //reorganise l'affichage
                    this.WindowOrganize();

                    this.oldstep = actualstep;
                }

                this._pievalues[0] = doneperc;
                this._pievalues[1] = doingperc;
                this._pievalues[2] = 100 - doingperc - doneperc;
                this.m_panelDrawing.Values = this._pievalues;

                if (donepercint > 95)
                    this.vLabel4.ForeColor = Color.IndianRed;
                else
                    this.vLabel4.ForeColor = SystemColors.Highlight;

                this.vLabel4.Text = donepercint.ToString() + "%";

                m_panelDrawing.Invalidate();
            }
            finally
            {
                this.ProgressStatsExclusion.ReleaseMutex();
            }

            this.Refresh();
        }




        #endregion
    }
}

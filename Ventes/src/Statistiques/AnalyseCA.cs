/*
 * Shows a small always-on-top window with today's sales for the current store: quantity sold,
 * turnover and store name. A timer asks SGBDM whether detvte has changed, and only a newer change
 * date starts a background query whose single result row fills the three labels. Display settings
 * are static and shared by every open instance; Config raises a static event so each instance
 * reapplies them through _Config.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LienSGBDM;
using ObnoTor;
using MelnoBex;
using LoadResources;
using RepCommon;

namespace Ventes.Statistiques
{
    /// <summary>
    /// C.A. en surimpression
    /// </summary>
    public class AnalyseCA : VForm
    {
        private System.ComponentModel.IContainer components;
        public static event EventHandler EvConfig;
        /// <summary>
        /// These settings are shared by all instances: the TopMost flag, the opacity percent that
        /// _Config clamps to 10..100, and the refresh interval in milliseconds that it raises to at
        /// least 500.
        /// </summary>
        public static bool TjsVisible = true;
        public static int P100Visible = 80;
        public static int Delay = 2000;
        /// <summary>
        /// Holds the last detvte change date seen. Because it starts at MinValue, the first
        /// non-null date received triggers a query.
        /// </summary>
        private DateTime _DateDernierModif = DateTime.MinValue;
        private VTimer vTimer1;
        private VLabel vLabel1;
        private VLabel vLabel2;

        private VLabel vLabel3;

        public AnalyseCA()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            _Config();
            // The static event keeps a reference to each subscribed instance, so FormClosed
            // removes this handler again.
            EvConfig += new EventHandler(this.AnalyseCA_EvConfig);
            vTimer1_Tick(this, EventArgs.Empty);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vTimer1 = new MelnoBex.VTimer();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vLabel3 = new MelnoBex.VLabel();
            this.SuspendLayout();
            // 
            // vTimer1
            // 
            this.vTimer1.Enabled = true;
            this.vTimer1.Interval = 2000;
            this.vTimer1.Tick += new System.EventHandler(this.vTimer1_Tick);
            // 
            // vLabel1
            // 
            this.vLabel1.AutoEllipsis = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(12, 9);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(302, 20);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "....";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vLabel2
            // 
            this.vLabel2.AutoEllipsis = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(12, 33);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(149, 20);
            this.vLabel2.TabIndex = 1;
            this.vLabel2.Text = "....";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vLabel3
            // 
            this.vLabel3.AutoEllipsis = true;
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(167, 33);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(147, 20);
            this.vLabel3.TabIndex = 2;
            this.vLabel3.Text = "....";
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // AnalyseCA
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(326, 55);
            this.Controls.Add(this.vLabel3);
            this.Controls.Add(this.vLabel2);
            this.Controls.Add(this.vLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AnalyseCA";
            this.Opacity = 0.8;
            this.Text = "C.A. du jour";
            this.vToolTip.SetToolTip(this, "");
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AnalyseCA_FormClosed);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Un config a eu lieux
        /// Propagation aux autres utilisateurs
        /// </summary>
        private void AnalyseCA_EvConfig(object sender, EventArgs e)
        {
            _Config();
        }

        /// <summary>
        /// Pour MAJ des affichages
        /// </summary>
        private void vTimer1_Tick(object sender, EventArgs e)
        {
            // Nothing happens while the form is disabled or hidden. ModificationFichier is given
            // detvte and traiment_TraitmentComplete, which reads what it returns.
            if (Enabled && Visible)
            {
                SGBDM.ModificationFichier(this.FindForm(), "detvte", this.traiment_TraitmentComplete);
            }
        }

        void traiment_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // When set, values[0] holds a DateTime. A refresh query starts only if that date is
            // later than _DateDernierModif, so unchanged data triggers no aggregate query.
            object[] values = (object[])Source.ContextReturnDatas;
            if (values[0] != null)
            {
                DateTime datevte = (DateTime)values[0];
                if (_DateDernierModif < datevte)
                {
                    _DateDernierModif = datevte;
                    DesignProgress.Traitment t = new DesignProgress.Traitment();
                    t.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(this.traitement_TraitmentProc);
                    t.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(this.traitement_TraitmentComplete);
                    t.BeginExecute(this);
                }
            }
        }
        void traitement_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                if (Source.ContextReturnData != null)
                {
                    object[] values = (object[])Source.ContextReturnDatas;
                    // Columns follow the SELECT: 0 is the quantity sum and 1 the net amount; 2 to
                    // 5 are store code, store name, town and company name; 6 is the currency
                    // symbol passed to PPrix.
                    vLabel1.Text = LoadPack.StringFormat("Ventes du magasin {0} du {1:d}",
                        ProcedureFormatage.PMagasin(Parametre.CurrentUser.Params, values[2], values[3], values[4], values[5]),
                        DateTime.Now);
                    vLabel2.Text = LoadPack.StringFormat("C.A. : {0}", ProcedureFormatage.PPrix(Parametre.CurrentUser.Params, values[1], values[6]));
                    vLabel3.Text = LoadPack.StringFormat("Quantités vendues : {0}", values[0]);
                }
            }
            else
            {
                // Any error in the query disables the timer, so no further refreshes happen.
                vTimer1.Enabled = false;
            }
        }
        void traitement_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            // LEFT JOINs keep the store row even with no sales, and COALESCE turns missing
            // quantity, price and discount into 0, so the sums give 0 rather than dropping the
            // row. The date is tested in the ligvte join, so headers from other days contribute
            // only zeros; turnover is price minus discount per detail line.
            RepGestionSQL.SQLDirectReader reader = new RepGestionSQL.SQLDirectReader(
                SGBDM.ListeConnexions,
                string.Format(@"SELECT SUM(COALESCE(d.qt_vte, 0)), SUM(COALESCE(d.pvt, 0) - COALESCE(d.remise, 0)), m.code_magasin, m.nom, m.ville, s.nom, mon.symbole FROM magasin AS m LEFT JOIN societe AS s ON(m.no_societe = s.no_societe) LEFT JOIN entvte AS e ON(e.no_magasin = m.no_magasin) LEFT JOIN ligvte AS l ON(l.no_entvte = e.no_entvte AND e.date_vte = '{1}') LEFT JOIN detvte AS d ON(d.no_ligvte = l.no_ligvte) LEFT JOIN monnaies AS mon ON(m.no_monnaies = mon.no_monnaies) WHERE m.no_magasin = '{0}' GROUP BY m.code_magasin, m.nom, m.ville, s.nom, mon.symbole", Convert.ToString((object)SGBDM.Replicateur.CurrentService.NoMagasin).Replace("'", "''"), RepCommon.StringSQL.FormatSQLDate(DateTime.Now)));
            reader.DatasTraitment += new RepGestionSQL.SQLDirectReader.DataTraitmentEventHandler(this.reader_DatasTraitment);
            reader.Execute(Source);
            // The reader's result is copied onto the Traitment so the completion handler can read
            // it.
            Source.ContextReturnData = reader.ContextReturnData;
        }
        void reader_DatasTraitment(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            // The result is reset first so an empty query leaves null. With several rows the last
            // one wins, and CancelCheck lets the background job stop between rows.
            Reader.ContextReturnData = null;
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                object[] values = new object[7];
                SqlDataResult.DataReader.GetValues(values);
                Reader.ContextReturnData = values;
            }
        }


        private void _Config()
        {
            if (!IsDisposed)
            {
                this.TopMost = TjsVisible;
                // Out-of-range values are written back to the static fields. For example, Delay
                // 200 becomes 500, and P100Visible 150 becomes 100, giving Opacity 1.0.
                if (Delay < 500)
                    Delay = 500;
                if (P100Visible < 10)
                    P100Visible = 10;
                if (P100Visible > 100)
                    P100Visible = 100;
                vTimer1.Interval = Delay;
                Opacity = P100Visible / 100.0;
            }
        }
        /// <summary>
        /// Raises EvConfig with a null sender so every subscribed instance reapplies the current
        /// static settings.
        /// </summary>
        public static void Config()
        {
            if (EvConfig != null)
                EvConfig(null, EventArgs.Empty);
        }
        private void AnalyseCA_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removing with a new delegate works because delegates compare equal by target and
            // method.
            EvConfig -= new EventHandler(this.AnalyseCA_EvConfig);
            vTimer1.Stop();
        }
    }

}

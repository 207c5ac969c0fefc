/*
 * Shows a mailing's results and closes the mailing. The constructor loads the entmail row through
 * _Lecture. For an open mailing, vOk computes the returns in a background Traitment and writes
 * them to entmail through the replicator. The close date must not precede the sending date, and
 * the query counts purchases up to the end of the close day. The number and date go to the worker
 * as context data instead of being read from controls there.
 */
using System;
using System.Windows.Forms;

using ObnoTor;
using MelnoBex;
using LienSGBDM;
using DesignProgress;
using TemplateObjet;
using RepGestionSQL;
using RepGestionBase.Replication;
using LoadResources;

namespace Mailing
{
    /// <summary>
    /// Clôture d'un mailing (ListeMailing, bouton Clôture) : les retours du mailing sont comptés
    /// sur les achats de ses membres entre la date d'expédition et la date de clôture (membres et
    /// familles en retour, articles vendus, C.A.), puis enregistrés dans entmail avec la date de
    /// clôture. La fenêtre se ferme avec DialogResult.Retry pour que la liste se recharge.
    /// Un mailing déjà clôturé (bouton Historique) montre ses résultats sans pouvoir clôturer.
    /// </summary>
    public class MailingCloture : ObnoTor.VForm
    {
        private MelnoBex.Templates.VButtonTemplate vFermer;
        private MelnoBex.Templates.VButtonTemplate vOk;
        private MelnoBex.VLabel vLabelMailing;
        private MelnoBex.VLabel vLabel1;
        private ObnoTor.AvDate avDateCloture;
        private MelnoBex.VLabel vLabelResultat;

        /// <summary>
        /// Stays empty with the parameterless constructor, so nothing is read in that case.
        /// </summary>
        private string _No_EntMail = "";
        /// <summary>
        /// MinValue until _Lecture sets it; while it is MinValue, any close date passes the check
        /// in vOk_Click.
        /// </summary>
        private DateTime _DateExp = DateTime.MinValue;

        public MailingCloture()
        {
            InitializeComponent();
        }

        public MailingCloture(object No_EntMail) : this()
        {
            _No_EntMail = Convert.ToString(No_EntMail);
            // Skipping the read in design mode keeps the form designer from querying the database.
            if (Parametre.Params.DesignMode == false)
                _Lecture();
        }

        private string _NoSql
        {
            // Doubling single quotes lets the number sit inside the quoted '{0}' literal; for
            // example, a'b becomes a''b.
            get { return (_No_EntMail ?? "").Replace("'", "''"); }
        }

        /// <summary>
        /// Lit le mailing : libellé, date d'expédition, date de clôture et résultats.
        /// </summary>
        private void _Lecture()
        {
            // The column order matters: lecture_DatasTraitment reads the columns by index 0 to 8.
            SQLReader reader = new SQLReader(string.Format("SELECT libelle, date_exp, date_clo, n_cl_sel, n_cl_ret, n_fam_sel, n_fam_ret, n_article, ca FROM entmail WHERE no_entmail = '{0}'", _NoSql));
            reader.DatasTraitment += new SQLReader.DataTraitmentEventHandler(lecture_DatasTraitment);
            reader.ThrowErrors = true;
            // ThrowErrors is set before Execute, so a query failure surfaces as an exception from
            // the constructor.
            reader.Execute();
        }

        private void lecture_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            // When no row matches, the exception propagates out of the constructor and the form is
            // not shown.
            if (SqlDataResult.DataReader.Read() == false)
                throw new logger.UEG_Exception(16777307);
            System.Data.IDataReader R = SqlDataResult.DataReader;
            _DateExp = SqlDataResult.DataReader.GetDateTime(1);
            vLabelMailing.Text = string.Format(LoadPack.Translate("Mailing \"{0}\" expédié le {1:d}"), R.GetString(0), _DateExp);
            // When date_clo is present, the date and the Clôturer button are disabled, leaving
            // only Fermer.
            if (R.GetString(2) != null)
            {
                // Déjà clôturé : historique des résultats.
                this.Text = LoadPack.Translate("Historique du mailing");
                avDateCloture.Date = SqlDataResult.DataReader.GetDateTime(2);
                avDateCloture.Enabled = false;
                vOk.Enabled = false;
            }
            else
            {
                avDateCloture.Date = DateTime.Today;
            }
            // Missing result values are displayed as "0".
            vLabelResultat.Text = string.Format(LoadPack.Translate("Membres sélectionnés : {0}\nMembres en retour : {1}\nFamilles sélectionnées : {2}\nFamilles en retour : {3}\nArticles vendus : {4}\nC.A. : {5}"),
                R.GetString(3) ?? "0", R.GetString(4) ?? "0", R.GetString(5) ?? "0", R.GetString(6) ?? "0", R.GetString(7) ?? "0", R.GetString(8) ?? "0");
        }

        private void vFermer_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void vOk_Click(object sender, EventArgs e)
        {
            // Only dates are compared, so closing on the sending day is allowed. A close date one
            // day before the sending date is rejected: a hot spot marks the date control and
            // nothing is computed.
            if (avDateCloture.Date < _DateExp.Date)
            {
                new VCtrlHotSpot(avDateCloture, 150994952);
                return;
            }
            Traitment t = new Traitment();
            t.Stats.AddStep(new ProgressStep(LoadPack.Translate("Clôture"), LoadPack.Translate("Calcul des retours du mailing"), false));
            t.TraitmentProc += new Traitment.TraitmentEventHandler(cloture_TraitmentProc);
            t.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(cloture_TraitmentComplete);
            // The two trailing arguments become ContextDatas: index 0 is the number and index 1 is
            // the date, in the order cloture_TraitmentProc casts them.
            t.BeginExecute(this, _No_EntMail, avDateCloture.Date);
        }

        private void cloture_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // DialogResult.Retry is set only on success. On error the form stays open, so the
            // closing can be retried.
            if (Error == null)
            {
                this.DialogResult = DialogResult.Retry;
                this.Close();
            }
        }

        private void cloture_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            // The indexes follow the argument order of BeginExecute.
            string No_EntMail = (string)((object[])Source.ContextDatas)[0];
            DateTime DateClo = (DateTime)((object[])Source.ContextDatas)[1];

            // Les achats des membres du mailing depuis l'expédition jusqu'au soir de la clôture.
            SQLReader reader = new SQLReader(string.Format(
                "SELECT COUNT(DISTINCT a.no_membre), COUNT(DISTINCT m.no_familleclient), COALESCE(SUM(a.qt_vte), 0), COALESCE(SUM(a.pvt), 0)" +
                " FROM climailing AS cl" +
                " INNER JOIN entmail AS ma ON(ma.no_entmail = cl.no_entmail)" +
                " INNER JOIN achats AS a ON(a.no_membre = cl.no_membre AND a.date_vte >= ma.date_exp AND a.date_vte < '{1}')" +
                " LEFT JOIN membre AS m ON(m.no_membre = cl.no_membre)" +
                " WHERE cl.no_entmail = '{0}' AND cl.quarantaine = 0",
                (No_EntMail ?? "").Replace("'", "''"), RepCommon.StringSQL.FormatSQLDate(DateClo.Date.AddDays(1))));
            reader.DatasTraitment += new SQLReader.DataTraitmentEventHandler(retours_DatasTraitment);
            reader.ThrowErrors = true;
            // Runs inside the Traitment. The handler stores the four totals in ContextReturnData,
            // which is read just below.
            reader.Execute(Source);
            object[] Retours = (object[])reader.ContextReturnData;

            // The casts match the GetInt64 and GetDecimal reads in retours_DatasTraitment. Writing
            // date_clo makes the next _Lecture show this mailing as closed.
            InstructionUpdate Inst = new InstructionUpdate("entmail", new Field[] {
                    new Field("date_clo", DateClo),
                    new Field("n_cl_ret", (long)Retours[0]),
                    new Field("n_fam_ret", (long)Retours[1]),
                    new Field("n_article", (long)Retours[2]),
                    new Field("ca", (decimal)Retours[3])
                }, No_EntMail);
            RepClient.RepMessage R = SGBDM.SendToReplicateur(Source, Inst);
            // A non-OK answer throws, so TraitmentComplete gets an error and the form stays open.
            if (R.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                throw new RepGestionBase.RepException(R);
        }

        private void retours_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            // An aggregate query without GROUP BY returns exactly one row. COUNT and COALESCE give
            // zeros when no purchase matches, so no value is null.
            SqlDataResult.DataReader.Read();
            Reader.ContextReturnData = new object[] {
                SqlDataResult.DataReader.GetInt64(0),
                SqlDataResult.DataReader.GetInt64(1),
                SqlDataResult.DataReader.GetInt64(2),
                SqlDataResult.DataReader.GetDecimal(3)
            };
        }

        private void InitializeComponent()
        {
            this.vFermer = new MelnoBex.Templates.VButtonTemplate();
            this.vOk = new MelnoBex.Templates.VButtonTemplate();
            this.vLabelMailing = new MelnoBex.VLabel();
            this.vLabel1 = new MelnoBex.VLabel();
            this.avDateCloture = new ObnoTor.AvDate();
            this.vLabelResultat = new MelnoBex.VLabel();
            this.SuspendLayout();
            // 
            // vLabelMailing
            // 
            this.vLabelMailing.Location = new System.Drawing.Point(8, 8);
            this.vLabelMailing.Name = "vLabelMailing";
            this.vLabelMailing.Size = new System.Drawing.Size(360, 16);
            // 
            // vLabel1
            // 
            this.vLabel1.Location = new System.Drawing.Point(8, 36);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(110, 16);
            this.vLabel1.Text = "Date de clôture";
            // 
            // avDateCloture
            // 
            this.avDateCloture.Location = new System.Drawing.Point(124, 32);
            this.avDateCloture.Name = "avDateCloture";
            this.avDateCloture.Size = new System.Drawing.Size(120, 21);
            this.avDateCloture.TabIndex = 0;
            // 
            // vLabelResultat
            // 
            this.vLabelResultat.Location = new System.Drawing.Point(8, 64);
            this.vLabelResultat.Name = "vLabelResultat";
            this.vLabelResultat.Size = new System.Drawing.Size(360, 96);
            // 
            // vOk
            // 
            this.vOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vOk.IconSize = 32;
            this.vOk.Location = new System.Drawing.Point(212, 168);
            this.vOk.Name = "vOk";
            this.vOk.Size = new System.Drawing.Size(75, 23);
            this.vOk.TabIndex = 1;
            this.vOk.Text = "&Clôturer";
            this.vOk.Click += new System.EventHandler(this.vOk_Click);
            // 
            // vFermer
            // 
            this.vFermer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vFermer.IconSize = 32;
            this.vFermer.Location = new System.Drawing.Point(293, 168);
            this.vFermer.Name = "vFermer";
            this.vFermer.Size = new System.Drawing.Size(75, 23);
            this.vFermer.TabIndex = 2;
            this.vFermer.Text = "&Fermer";
            this.vFermer.Click += new System.EventHandler(this.vFermer_Click);
            // 
            // MailingCloture
            // 
            this.ClientSize = new System.Drawing.Size(376, 200);
            this.Controls.Add(this.vLabelMailing);
            this.Controls.Add(this.vLabel1);
            this.Controls.Add(this.avDateCloture);
            this.Controls.Add(this.vLabelResultat);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.vFermer);
            this.Name = "MailingCloture";
            this.Text = "Clôture du mailing";
            this.ResumeLayout(false);
        }
    }
}

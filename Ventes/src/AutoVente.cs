/*
 * Opens the sales screen for today's till without user input: a hidden form looks up the sale
 * header for the current date, till and store, then either resumes it or opens the entry window to
 * create one. The lookup runs in a background Traitment whose query handler fills local variables,
 * and the completion handler reads them to choose the branch. If the header is closed or at end of
 * day, or the creation window is not confirmed, the form closes itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DesignProgress;
using TemplateObjet;
using RepGestionSQL;
using ObnoTor;
using Listes;
using LienSGBDM;
using RepCommon;

namespace Ventes
{
    public class AutoVente : VForm
    {
        public AutoVente()
        {
            // The lookup starts from Shown rather than from the constructor, so it runs once the
            // form is displayed. The 1x1 size at a negative position keeps this host form out of
            // sight, and SauvePos is turned off.
            Shown += new System.EventHandler(this.AutoVente_Shown);
            SauvePos = false;
            Location = new Point(-40, -40);
            Size = new Size(1, 1);
        }

        private void AutoVente_Shown(object sender, EventArgs e)
        {
            // Both anonymous handlers capture these locals: the reader writes them and the
            // completion handler reads them. If no row matches, no_entvte keeps its initial value
            // and the creation branch runs.
            string no_entvte = "";
            DateTime datevte = DateTime.MinValue;
            int code_magasin = 0;
            int caisse = 0;
            string no_magasin = "";
            bool cloture = false ;
            bool findejournee = false;
            Traitment traitement = new Traitment();
            traitement.TraitmentProc += new Traitment.TraitmentEventHandler(
                        delegate(Traitment Source, ProgressStats Stats)
                        {
                            // The current token supplies the till code and store number. Single
                            // quotes are doubled before those values go inside the quoted
                            // literals, and the join to magasin adds code_magasin.
                            SQLDirectReader query = new SQLDirectReader(
                                SGBDM.ListeConnexions,
                                string.Format("SELECT e.no_entvte, e.date_vte, m.code_magasin, e.caisse, m.no_magasin, e.cloture, e.findejournee FROM entvte AS e LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) WHERE e.date_vte = '{0}' AND e.caisse ='{1}' AND e.no_magasin = '{2}'", 
                                    StringSQL.FormatSQLDate(DateTime.Now),
                                    Convert.ToString((object)SGBDM.Replicateur.CurrentToken.CodeCaisse).Replace("'", "''"),
                                    Convert.ToString((object)SGBDM.Replicateur.CurrentToken.NoMagasin).Replace("'", "''")
                                    ));
                            query.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(
                                    delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                                    {
                                        // Only the first row is read, so if several headers match,
                                        // the others are ignored.
                                        if (SqlDataResult.DataReader.Read())
                                        {
                                            no_entvte = SqlDataResult.DataReader.GetString(0);
                                            datevte = SqlDataResult.DataReader.GetDateTime(1);
                                            code_magasin = SqlDataResult.DataReader.GetInt32(2);
                                            caisse = SqlDataResult.DataReader.GetInt32(3);
                                            no_magasin = SqlDataResult.DataReader.GetString(4);
                                            cloture = SqlDataResult.DataReader.GetBoolean(5);
                                            findejournee = SqlDataResult.DataReader.GetBoolean(6);
                                        }
                                    }
                                );
                            query.Execute(Source);
                        }
            );
            traitement.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(
                        delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
                        {
                            if (Error == null)
                            {
                                if (no_entvte != "")
                                {
                                    // When VerificationCloture returns true for the closed and
                                    // end-of-day flags, the sale is not reopened and the host form
                                    // closes.
                                    if (ListeVentes.VerificationCloture(cloture, findejournee, this))
                                    {
                                        Close();
                                        return;
                                    }

                                    // An open header is resumed with its number, date, store code,
                                    // store number and till, and this form is passed to Run.
                                    OVentes vtes = new OVentes();
                                    vtes.Run(no_entvte, this, datevte, code_magasin, no_magasin, caisse);
                                }
                                else
                                {
                                    // With no header for today, a ModifVente record window is
                                    // created with this form as parent and loaded with an empty
                                    // key.
                                    IBrowseRecordFormTemplate iwin = new ModifVente();
                                    VForm win = iwin.CreateRecordWindow(this);
                                    win.ApresParentReactive += new EventHandler(
                                        delegate(object sender1, EventArgs e1)
                                        {
                                            // When the parent is reactivated after that window,
                                            // any result other than OK closes the host form, so
                                            // cancelling creation leaves nothing open.
                                            VForm fenetre = (VForm)sender1;
                                            if (fenetre.DialogResult != System.Windows.Forms.DialogResult.OK)
                                            {
                                                Close();
                                            }
                                        }
                                    );
                                    win.Owner = this;
                                    iwin.LoadData("");
                                }
                            }
                        }
            );
            // Both handlers must be attached before this call, which starts the background work
            // with this form as owner.
            traitement.BeginExecute(this);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AutoVente
            // 
            this.AutoVisible = false;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "AutoVente";
            this.vToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);

        }
    }
}

/*
 * Lets the user tick analyses and edition elements in two lists, then writes the ticked items,
 * with a title, description, editor and author, into one distribution XML file in the chosen
 * folder. A checkbox change in either list rescans both lists to enable the accept button.
 * Accepting needs a non-blank title, then runs Exportation inside a Traitment worker with one
 * progress step, and the dialog closes only if the worker ends without an exception. Rows are
 * matched to their hidden XML by row index, so GetCustomData column positions must follow the
 * SqlAddColSelect order set in the designer.
 */
using LienSGBDM;
using LoadResources;
using Listes;
using JaldaNex.Distribution;
using ManagedReports.Fichiers;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using logger;
using ManagedReports.Params;
using TemplateObjet;
using DesignProgress;

namespace MReportDesigner.UI
{
    public partial class ElementExportForm : ObnoTor.VForm
    {
        bool _CheckBrowse1 = false;
        bool _CheckBrowse3 = false;

        public ElementExportForm()
        {
            InitializeComponent();
            // The licence name prefills the editor box, whose trimmed text becomes the file's
            // Editor.
            vTextBox1.Text = SGBDM.Replicateur.CurrentLicence.Name;
            //Limitation des éléments aux éléments crées par le membre et/ou publics:
            browse1.SqlAddWhere = "no_profil = '" + Convert.ToString(SGBDM.Replicateur.CurrentUser.No_Profil).Replace("'", "''") + "' OR (options&" + ((Int16)ManagedReports.Constantes.EMEditionOptions.Public) + ">0)";
        }

        #region Export data
        /// <summary>
        /// Export the elements
        /// </summary>
        private void vButtonTemplate1_Click(object sender, EventArgs e)
        {
            // A title that is blank after trimming flags the title field and stops, because the
            // title also names the output file.
            if (renraLixLangue1.LangElement.ToString().Trim() == "")
            {
                new ObnoTor.VCtrlHotSpot(renraLixLangue1, 150994945);
                return;
            }
            Traitment T = new Traitment();
            T.Title = LoadPack.Translate("Exportation en cours...");
            T.Stats.AddStep(new ProgressStep(LoadPack.Translate("Calcul et exportation des données"), LoadPack.Translate("Le programme calcule et exporte les données sélectionnées..."), true));
            T.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(Traitment_TraitmentComplete);
            T.TraitmentProc += new Traitment.TraitmentEventHandler(Exportation);
            // Exportation runs as the worker body; Traitment_TraitmentComplete decides whether the
            // dialog closes.
            T.BeginExecute(this);
        }

        void Traitment_TraitmentComplete(Traitment Source, Exception ex, ref bool ExHandled)
        {
            // On failure the dialog stays open, so the user keeps the ticks and can change the
            // title or folder.
            if (ex == null)
                this.Close();
        }
        /// <summary>
        /// Counts rows whose first-column checkbox is Checked; indeterminate rows are not counted.
        /// Three rows with two ticked give 2.
        /// </summary>
        private int CountObjectsToDo(Listes.BListViewItemCollection Collection)
        {
            int c = 0;
            foreach (BListViewItem item in Collection)
            {
                if (item.data[0].Check == CheckState.Checked)
                    c++;
            }
            return c;
        }

        private void Exportation(Traitment Traitment, ProgressStats Stats)
        {
            int count = CountObjectsToDo(browse1.Items) + CountObjectsToDo(browse3.Items);
            // The step range is the total ticked in both lists, e.g. 2 analyses plus 3 elements
            // gives 5.
            Stats.ChangeToStep(0, count);
            DistributionFile<ElementsDistribution> InputFile = new DistributionFile<ElementsDistribution>();
            InputFile.Data.Editor = vTextBox1.Text.Trim();
            InputFile.Data.Author = string.Format("{0} ({1})", SGBDM.Replicateur.CurrentUser.Name, SGBDM.Replicateur.CurrentLicence.LicenceID);
            List<object> L = new List<object>();
            int i = 0;
            i = 0;
            foreach (BListViewItem item in browse3.Items)
            {
                if (item.data[0].Check == CheckState.Checked)
                {
                    // Column 1 is type_element: 0 loads an SQL element, any other value loads an
                    // operation element; column 0 holds the element XML.
                    if ((int)browse3.GetCustomData(i, 1) == 0)
                        L.Add(ManagedReports.Elements.EMSQLElement.FromXml(browse3.GetCustomData(i, 0) as string));
                    else
                        L.Add(ManagedReports.Elements.EMOperationElement.FromXml(browse3.GetCustomData(i, 0) as string));
                }
                // The index advances on every row, ticked or not, so it stays the row index that
                // GetCustomData expects.
                i++;
            } 
            
            // Cancellation checkpoint between the element phase and the analysis phase.
            Traitment.CancelCheck();
            i = 0;
            foreach (BListViewItem item in browse1.Items)
            {
                if (item.data[0].Check == CheckState.Checked)
                    L.Add(EMEdition.LoadFromXML(browse1.GetCustomData(i, 0) as string));
                i++;
            }
            Traitment.CancelCheck();
            // Elements come first in the collection, then analyses, each in list order.
            InputFile.Data.Collection = L.ToArray();

            InputFile.Data.Description = renraLixLangue3.LangElement;
            InputFile.Data.Title = renraLixLangue1.LangElement;
            StreamWriter W = null;
            try
            {
                try
                {
                    // The file name is the title exactly as typed, so characters a path cannot
                    // hold make the writer throw; that error is logged and fails the worker, so
                    // the dialog stays open.
                    string OutFile = avRepertoire1.Repertoire + "\\" + InputFile.Data.Title.ToString() + ".pereport.xml";
                    W = new StreamWriter(OutFile);
                    InputFile.ExportToXml(W.BaseStream);
                    // W is cleared after closing so the finally block does not close it a second
                    // time.
                    W.Close(); W = null;

                    Traitment.CancelCheck();

                    // The file is signed only when a private key is loaded; otherwise it stays
                    // unsigned.
                    if (JaldaNex.JaldaNex.ZALVARENPrivateKey != null)
                        DistributionSignature.Sign(OutFile);
                }
                catch (Exception ex)
                {
                    RensarenLogs.logs.AddEntry(LogType.Error, ex);
                    throw;
                }
            }
            finally
            {
                // Closes the writer only when ExportToXml threw before the explicit close.
                if (W != null)
                    W.Close();
            }
        }
        #endregion

        private void UpdateValidateButton()
        {
            // Either flag being set is enough to enable the accept button.
            if (this._CheckBrowse1 || this._CheckBrowse3)
                this.vButtonAccept.Enabled = true;
            else
                this.vButtonAccept.Enabled = false;
        }

        private void vButtonTemplate2_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel.
            this.Close();
        }

        private void browse1_EvCheckBoxChange(object sender, Listes.EventArgsCheckBox e)
        {
            CheckBrowses();
        }

        private void browse3_EvCheckBoxChange(object sender, Listes.EventArgsCheckBox e)
        {
            CheckBrowses();
        }

        private void CheckBrowses()
        {
            // Both lists are rescanned on every checkbox change, and the scan returns at the first
            // ticked row in either list.
            this._CheckBrowse1 = false;
            foreach (Listes.BListViewItem item in this.browse1.Items)
            {
                if (item.data[0].Check == CheckState.Checked)
                {
                    this._CheckBrowse1 = true;
                    UpdateValidateButton();
                    return;
                }
            }
            foreach (Listes.BListViewItem item in this.browse3.Items)
            {
                if (item.data[0].Check == CheckState.Checked)
                {
                    this._CheckBrowse1 = true;
                    UpdateValidateButton();
                    return;
                }
            }
            UpdateValidateButton();
        }
    }
}

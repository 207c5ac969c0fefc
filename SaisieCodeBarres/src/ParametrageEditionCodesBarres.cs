/*
 * Lets the user choose bar code print options, restoring them from the user's saved comfort
 * parameters and saving them back before printing. The constructor loads the XML stored under the
 * form name and the key "OptionsEditionCB", then fills the combo boxes and check boxes from it.
 * The print button copies those choices into an OptionSaisieBarre built from No_entete and
 * TypeSaisie, which the caller sets beforehand. It stores the choices under the same key, runs the
 * print in a Traitment, and closes the form once that ends without error.
 */
using System;
using System.Windows.Forms;
using LienSGBDM;
using DesignProgress;
using LoadResources;
using TemplateObjet;

namespace SaisieCodeBarres
{
    public partial class ParametrageEditionCodesBarres : ObnoTor.VForm
    {
        public ParametrageEditionCodesBarres()
        {
            InitializeComponent();

            // The fallback is the XML of a freshly built options object, so a user with nothing
            // saved gets its default values.
            var opt = SerializableXml<Port.Params.ParametrageEditionSaisieBarre>.LoadFromXML((string)Parametre.CurrentUser.ConfortParams.GetParam(this.Name, "OptionsEditionCB", new Port.Params.ParametrageEditionSaisieBarre().ToXml()));

            avComboBoxCriteres.SelectedItem = opt.AffichageCriteres;
            avComboBoxTri.SelectedItem = opt.TriCriteres;
            this.vCheckBoxCodeModele.Checked = opt.AfficherCodeModele;
            this.vCheckBoxLibModele.Checked = opt.AfficherLibelleModele;
        }


        #region Evenements bouttons et des formulaires
        private void vButtonCancel_Click(Object sender, EventArgs e)
        {
            this.Close();
        }

        private void vButtonPrint_Click(Object sender, EventArgs e)
        {
            Port.Params.OptionSaisieBarre options = new Port.Params.OptionSaisieBarre(No_entete, TypeSaisie, Parametre.CurrentUser.Params, SGBDM.Replicateur.CurrentRights);
            options.OptionsEdition.AffichageCriteres = (Port.Params.ModesAffichageCritere)avComboBoxCriteres.SelectedItem;
            options.OptionsEdition.TriCriteres = (Port.Params.ModesTriAffichageCritere)avComboBoxTri.SelectedItem;
            options.OptionsEdition.AfficherCodeModele = this.vCheckBoxCodeModele.Checked;
            options.OptionsEdition.AfficherLibelleModele = this.vCheckBoxLibModele.Checked;
            // The choices are saved before printing starts, so they are kept even when the print
            // fails.
            Parametre.CurrentUser.ConfortParams.SetParam(this.Name, "OptionsEditionCB", options.OptionsEdition.ToXml());
            Traitment trait;
            trait = new Traitment(LoadPack.Translate("Impression en cours"));
            trait.TraitmentProc += delegate (Traitment Source, ProgressStats Stats)
            {
                ImpressionDirect.ParamIDirect.OptionIDirect.PortTicket.PrintSaisieBarre(Source, options);
            };
            trait.BeginExecute(this);
            trait.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(traitment_TraitmentComplete);
        }

        /// <summary>
        /// On error the form stays open, and ExceptionHandled is left unchanged.
        /// </summary>
        private void traitment_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                
                this.Close();
            }
        }

        #endregion

        public Port.TypeSaisie TypeSaisie;
        public string No_entete = "";

        private void avComboBoxTri_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}

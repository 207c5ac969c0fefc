/*
 * Shows a warning dialog whose text comes from an embedded resource loaded into a web browser,
 * with a checkbox to stop showing it again. Identifieur both selects the resource and keys the
 * per-user "Active" flag. The XML load and save events copy that flag to and from the checkbox,
 * and ShowOwned uses it to skip display. Every settings access is skipped in design mode.
 */
using System;
using System.Windows.Forms;
using MelnoBex;
using MelnoBex.Templates;

namespace ObnoTor
{
    public partial class FormWarning : VForm
    {

        [System.ComponentModel.Category("FormWarning")]
        [System.ComponentModel.Description("Nom de sauvegarde et nom de la ressource")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue("")]
        public string Identifieur
        {
            get
            {
                return _Identifieur;
            }
            set
            {
                _Identifieur = value;
                // The assembly name is the text before the first dot, so "ObnoTor.Alerte.html"
                // loads assembly "ObnoTor" and reads resource "ObnoTor.Alerte.html". MessageBox
                // returns vWebBrowser1, so this setter needs InitializeComponent to have run
                // first.
                MessageBox.DocumentStream = System.Reflection.Assembly.Load(_Identifieur.Split('.')[0])
                                            .GetManifestResourceStream(_Identifieur);
            }
        }
        private string _Identifieur = "";

        [System.ComponentModel.Category("FormWarning")]
        [System.ComponentModel.Description("Browse Web du message")]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Browsable(true)]
        public VWebBrowser MessageBox
        {
            get
            {
                return vWebBrowser1;
            }
        }

        public FormWarning()
        {
            InitializeComponent();
        }

        private void FormWarning_ApresLectureXml(object sender, EventArgs e)
        {
            // An unset flag defaults to false, which leaves the box unticked.
            if (!Parametre.Params.DesignMode)
                vCheckmessage.Checked = (bool)Parametre.CurrentUser.ConfortParams
                    .GetParam(_Identifieur, "Active", false);
        }

        private void FormWarning_AvantSauvegardXml(object sender, EventArgs e)
        {
            if (!Parametre.Params.DesignMode)
                Parametre.CurrentUser.ConfortParams
                    .SetParam(_Identifieur, "Active", vCheckmessage.Checked);
        }

        private void vButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        public override void ShowOwned(Form Owner)
        {
            if (!Parametre.Params.DesignMode)
            {
                // Cache is true when the user ticked the box during an earlier save.
                bool Cache = (bool)Parametre.CurrentUser.ConfortParams
                    .GetParam(_Identifieur, "Active", false);

                // L'utilisateur peut rajouter Control pour forcer l'affichage de FormWarning
                if ((ModifierKeys & Keys.Control) != Keys.Control)
                    if (Cache)
                        return;

                // Reached only when the message is not hidden or when Control is held.
                base.ShowOwned(Owner);
            }
        }
    }
}

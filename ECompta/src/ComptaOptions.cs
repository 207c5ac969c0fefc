/*
 * Edits the settings of a scheduled accounting export as XML. LoadFromString deserializes the XML
 * into _CronArgsCompta and copies each value into the widgets. SaveToString checks the input,
 * writes the widget values back into that same object and serializes it, so LoadFromString has to
 * run first. The handlers keep the form consistent: the force box unlocks the date pickers,
 * choosing EBP fills in a date format, and ticking a journal clears the error marker. In design
 * mode the public methods return at once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelnoBex;
using LanveTo;
using RenraLix;
using RepCommon;
using CronDesigner.LocalControls;
using ObnoTor.VirtualForms;
using ObnoTor;
using Listes;
using RepGestionBase.Utilitaire.TacheCron;

namespace ECompta
{
    public partial class ComptaOptions : VUserControl, RepGestionBase.Utilitaire.TacheCron.ICronConfControl
    {
        #region Champs et propriétés
        /// <summary>
        /// Shared by load and save. SaveToString changes this object in place, so any property it
        /// does not assign keeps the value read at load time.
        /// </summary>
        valsaNo.CronArgsCompta _CronArgsCompta;
        #endregion Champs et propriétés

        #region Constructeurs

        /// <summary>
        /// Constructeur par défaut de la classe ComptaOptions.
        /// </summary>
        public ComptaOptions()
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();
            // Limits the send options to file, FTP and email. It also turns the first journal
            // column into checkboxes, and load and save read and write those boxes.
            if (!Parametre.Params.DesignMode)
            {
                //on remonte le sendWorkControl
                sendWorkControl1.ConsiderOnly(SendWorkMethods.File | SendWorkMethods.FTP | SendWorkMethods.Email);
                //On active la colonne en mode checkbox
                avListEnum1.Columns[0].CheckBox = true;
            }
        }
        #endregion Constructeurs

        #region Méthodes publiques

     
        /// <summary>
        /// Méthode permettant de charger le controle avec la chaine XML.
        /// </summary>
        /// <param name="XML">chaine XML.</param>
        public void LoadFromString(string XML)
        {
            if (Parametre.Params.DesignMode)
                return;

            // An XML string that gives null falls back to a default object, so none of the
            // following lines works on a null reference.
            _CronArgsCompta = TemplateObjet.SerializableXml<valsaNo.CronArgsCompta>.LoadFromXML(XML);
            if (_CronArgsCompta == null)
                _CronArgsCompta = new valsaNo.CronArgsCompta();
            avDateDeb.Date = _CronArgsCompta.DateDeb;
            avDateFin.Date = _CronArgsCompta.DateFin;
            vForce.Checked = _CronArgsCompta.ForceExport;

            vEntête.Checked = _CronArgsCompta.Entete;
            avComboBoxEnum1.SelectedItem = _CronArgsCompta.Format;
            vTextBox1.Text = _CronArgsCompta.FormatDate;
            vEntVte.Checked = _CronArgsCompta.EntVte;
            vUTF8.Checked = _CronArgsCompta.UTF8;
            // The magasin list is loaded here and again once by avMultiMag_BrowseGenerated.
            avMultiMag1.LoadListMags(_CronArgsCompta.ListeMagasin);
            // Permet aux histos de se dédoubler correctement
            avMultiMag1.BrowseGenerated += new EventHandler(avMultiMag_BrowseGenerated);
            vCheckBoxIncludeFCRegl.Checked = _CronArgsCompta.IncludeFCJRegl;
            vMonnaies.Text = _CronArgsCompta.Monnaies;
            vExtension.Text = _CronArgsCompta.Extension;
            vDecimal.Text = _CronArgsCompta.Decimal;
            vScripteVte.Text = _CronArgsCompta.ScriptLibelleVte;
            vScripteBon.Text = _CronArgsCompta.ScriptLibelleBon;
            vRemiseReg.Checked = _CronArgsCompta.RemiseReg;

            // Each row keeps its enum value in the data slot just past the visible columns (index
            // Columns.Count). Rows whose journal is in ListJournaux are ticked; the others keep
            // their current state.
            foreach (BListViewItem item in avListEnum1.Items)
            {
                JournauxCompta journal = (JournauxCompta)item.data[avListEnum1.Columns.Count].donnee;
                if (_CronArgsCompta.ListJournaux.IndexOf(journal) >= 0)
                    item.data[0].Check = CheckState.Checked;
            }

            switch (_CronArgsCompta.URL.Protocol)
            {
                case "file":
                    sendWorkControl1.SelectedMethod = SendWorkMethods.File;
                    sendWorkControl1.FilePath = _CronArgsCompta.URL.Path;
                    break;
                 case "ftp":
                 case "pftp":   
                    sendWorkControl1.SelectedMethod = SendWorkMethods.FTP;
                    break;
                case "email":
                default:
                    sendWorkControl1.SelectedMethod = SendWorkMethods.Email;
                    sendWorkControl1.EMail = _CronArgsCompta.EmailAddress;
                    sendWorkControl1.Subject = _CronArgsCompta.EmailSubject;
                    break;
            }
            // This is assigned for every protocol, after SelectedMethod has been set.
            sendWorkControl1.URLAddress = _CronArgsCompta.URL;
            avListEnum1.Invalidate();
        }
        // Permet aux histos de se dédoubler correctement
        void avMultiMag_BrowseGenerated(object sender, EventArgs e)
        {
            if (Parametre.Params.DesignMode)
                return;
            // Reloads the magasins once the browse exists, then detaches itself so this runs only
            // once per subscription.
            avMultiMag1.LoadListMags(_CronArgsCompta.ListeMagasin);
            avMultiMag1.BrowseGenerated -= new EventHandler(avMultiMag_BrowseGenerated);
        }

        public void PostData(string NoProfil)
        {
        }
        /// <summary>
        /// Méthode permettant de récuperer la chaine XML du controle
        /// </summary>
        /// <returns>String si tout est ok. Chaine vide si une erreur est détectée.</returns>
        public string SaveToString()
        {
            if (Parametre.Params.DesignMode)
                return "";
            // Clears a marker left by an earlier failed save before checking again.
            if (_VCtrlHotSpot2 != null)
                _VCtrlHotSpot2.Close();
            _VCtrlHotSpot2 = null;

            bool errorSaisie = false;
            // A true result from ControlSaisie is treated as an input error.
            if (avMultiMag1.ControlSaisie(true, true, true, "", new string[0]))
                errorSaisie = true;
            // At least one journal must be ticked. Both checks run before the return, so both
            // error markers can show together.
            bool found = false;
            foreach (BListViewItem item in avListEnum1.Items)
            {
                JournauxCompta journal = (JournauxCompta)item.data[avListEnum1.Columns.Count].donnee;
                if (item.data[0].Check == CheckState.Checked)
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                errorSaisie = true;
                _VCtrlHotSpot2 = new VCtrlHotSpot(avListEnum1, 150994945);
            }
            // On error an empty string is returned and _CronArgsCompta is left unchanged.
            if (errorSaisie)
                return "";

            // File and Email change the existing URL object in place, while FTP replaces it with
            // the control's object.
            switch (sendWorkControl1.SelectedMethod)
            {
                case SendWorkMethods.File:
                    _CronArgsCompta.URL.Protocol = "file";
                    _CronArgsCompta.URL.Path = sendWorkControl1.FilePath;
                    break;
                case SendWorkMethods.FTP:
                    _CronArgsCompta.URL = sendWorkControl1.URLAddress;
                    break;
                case SendWorkMethods.Email:
                    _CronArgsCompta.URL.Protocol = "email";
                    _CronArgsCompta.EmailAddress = sendWorkControl1.EMail;
                    _CronArgsCompta.EmailSubject = sendWorkControl1.Subject;
                    break;
            }

            _CronArgsCompta.DateDeb = avDateDeb.Date;
            _CronArgsCompta.DateFin = avDateFin.Date;
            _CronArgsCompta.ForceExport = vForce.Checked;

            _CronArgsCompta.Entete = vEntête.Checked;
            _CronArgsCompta.EntVte = vEntVte.Checked;
            _CronArgsCompta.UTF8 = vUTF8.Checked;
            _CronArgsCompta.IncludeFCJRegl = vCheckBoxIncludeFCRegl.Checked;
            _CronArgsCompta.Monnaies = vMonnaies.Text;
            _CronArgsCompta.Format = (valsaNo.FormatCompta)avComboBoxEnum1.SelectedItem;
            _CronArgsCompta.Extension = vExtension.Text;
            _CronArgsCompta.Decimal = vDecimal.Text;
            _CronArgsCompta.ScriptLibelleVte = vScripteVte.Text;

            _CronArgsCompta.ScriptLibelleBon = vScripteBon.Text;

            _CronArgsCompta.RemiseReg = vRemiseReg.Checked;
            // An empty box stores the default from DateDefaut instead of an empty format.
            if (vTextBox1.Text != "")
                _CronArgsCompta.FormatDate = vTextBox1.Text;
            else
                _CronArgsCompta.FormatDate = valsaNo.CronArgsCompta.DateDefaut();

            // Both lists are emptied before refilling. Without this, entries kept from the load
            // would be added again, so the saved lists match exactly what is on screen now.
            _CronArgsCompta.ListeMagasin.Clear();
            _CronArgsCompta.ListeMagasin.AddRange(avMultiMag1.GetListMags());
            _CronArgsCompta.ListJournaux.Clear();
           foreach (BListViewItem item in avListEnum1.Items)
            {
                JournauxCompta journal = (JournauxCompta)item.data[avListEnum1.Columns.Count].donnee;
                if (item.data[0].Check == CheckState.Checked)
                    _CronArgsCompta.ListJournaux.Add(journal);
            }
            return _CronArgsCompta.ToXml();
        }
        #endregion Méthodes publiques

        #region Evennements
        /// <summary>
        /// Permet de supprimer la balise.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void avListEnum1_EvCheckBoxChange(object sender, EventArgsCheckBox e)
        {
            // Any change to a journal checkbox removes the "no journal selected" marker set by
            // SaveToString.
            if (_VCtrlHotSpot2 != null)
                _VCtrlHotSpot2.Close();
            _VCtrlHotSpot2 = null;
        }

        /// <summary>
        /// The dates start disabled in the designer and can be edited only while forcing is
        /// checked.
        /// </summary>
        private void vForce_CheckedChanged(object sender, EventArgs e)
        {
            avDateDeb.Enabled = vForce.Checked;
            avDateFin.Enabled = vForce.Checked;
        }

        private void avComboBoxEnum1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing EBP replaces the date format with ddMMyyyy; other formats leave the text as
            // it is.
            if ((valsaNo.FormatCompta)avComboBoxEnum1.SelectedItem == valsaNo.FormatCompta.EBP)
                vTextBox1.Text = "ddMMyyyy";
        }

        private void vScripteVte_TextChanged(object sender, EventArgs e)
        {

        }

        #endregion Evennements
    }
}

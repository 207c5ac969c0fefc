/*
 * Edits a cron task's passage-counter settings held in a CronArgsCompter. LoadFromString parses
 * the XML, or starts from a new instance, binds the sensor list, port options and counter
 * catalogue, then fills the fields. SaveToString checks the fields, copies them back and returns
 * the XML, or an empty string on error. ChargementCompter resizes the sensor list to the selected
 * counter's NbCapteur and switches between the serial-port control and the file/FTP panel. It does
 * nothing until LoadFromString has set _LectureEnCours.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ObnoTor;
using melnoZo;
using melnoZo.GestionCompter;
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;
using static melnoZo.OptionCompter;
using MelnoBex;

namespace CompteurPassage
{
    public partial class ArgsCompter : VUserControl, ICronConfControl
    {
        private CronArgsCompter _CronArgsCompter = null;
        /// <summary>
        /// Stays false until LoadFromString has bound the list and chosen a counter, so any
        /// selection change raised before then is ignored by ChargementCompter.
        /// </summary>
        private bool _LectureEnCours = false;
        public ArgsCompter()
        {
            InitializeComponent();
            bColumnHeader2.procStyle = RepCommon.ProcedureFormatage.PEnum;
        }

        public void LoadFromString(string XML)
        {
            // When parsing yields null, a new instance is used so the rest of the method still has
            // an object to read.
            _CronArgsCompter = SerializableXml<CronArgsCompter>.LoadFromXML(XML);
            if (_CronArgsCompter == null)
                _CronArgsCompter = new CronArgsCompter();
            browseCapteur1.Liste = _CronArgsCompter.OptionCompter.OptionsCapteurs;
            avCompter1.ClassXML = TypeCompters.Compters;
            controlParamPort1.SerialiseurOption = _CronArgsCompter.OptionCompter.SerialiseurOption;
            // A stored counter name missing from the catalogue falls back to the first catalogue
            // entry.
            if (TypeCompters.Compters.DicDonnee.ContainsKey(_CronArgsCompter.OptionCompter.Nom))
                avCompter1.SelectedXML = TypeCompters.Compters.DicDonnee[_CronArgsCompter.OptionCompter.Nom];
            else
                avCompter1.SelectedXML = TypeCompters.Compters.List[0];

            // The flag is raised only after SelectedXML is assigned, so ChargementCompter runs
            // here explicitly, then the sensor list is redrawn.
            _LectureEnCours = true;
            ChargementCompter();
            browseCapteur1.GeneListeNonThread();

            avRechFile1.Choix = _CronArgsCompter.OptionCompter.No_Magasin;
            vNumericUpDown1.Value = _CronArgsCompter.OptionCompter.IdMachine;
            vNameFiles.Text = _CronArgsCompter.OptionCompter.NameFiles;
            ftpConfigurator1.URL = _CronArgsCompter.OptionCompter.URL;
            vSupFile.Checked = _CronArgsCompter.OptionCompter.DeleteServeur;
            vArchive.Checked = _CronArgsCompter.OptionCompter.Archive;
            // The archive path is stored with '/' and shown with '\'. SaveToString converts it
            // back.
            avRepertoire1.Repertoire = _CronArgsCompter.OptionCompter.CheminArchive.Replace('/', '\\');
        }

        public void PostData(string NoProfil)
        {

        }

        public string SaveToString()
        {
            bool lError = false;
            // Later checks still run after a failure, so each faulty field gets its own hotspot.
            if (!avRechFile1.CheckMustExist(true))
                lError = true;
            if (vArchive.Checked && avRepertoire1.Repertoire == "")
            {
                new VCtrlHotSpot(avRepertoire1, 150994945);
                lError = true;
            }
            else if (vArchive.Checked)
            {
                try
                {
                    // The DirectoryInfo is built only to see whether the path is accepted. The
                    // directory need not exist, but a malformed path throws and is flagged.
                    DirectoryInfo d = new DirectoryInfo(avRepertoire1.Repertoire);                    
                }
                catch
                {
                    new VCtrlHotSpot(avRepertoire1, 150994999);
                    lError = true;
                }
            }

            // On any error nothing is written into _CronArgsCompter and the caller gets an empty
            // string.
            if (lError)
                return "";

            _CronArgsCompter.OptionCompter.No_Magasin = avRechFile1.Choix;
            _CronArgsCompter.OptionCompter.IdMachine = vNumericUpDown1.ValueInt;
            _CronArgsCompter.OptionCompter.SerialiseurOption = controlParamPort1.SerialiseurOption;
            _CronArgsCompter.OptionCompter.Nom = avCompter1.SelectedXML.Name;
            _CronArgsCompter.OptionCompter.NbCapteur = avCompter1.SelectedXML.NbCapteur;
            _CronArgsCompter.OptionCompter.NameFiles = vNameFiles.Text;
            _CronArgsCompter.OptionCompter.URL = ftpConfigurator1.URL;
            _CronArgsCompter.OptionCompter.DeleteServeur = vSupFile.Checked;
            _CronArgsCompter.OptionCompter.Archive = vArchive.Checked;
            _CronArgsCompter.OptionCompter.CheminArchive = avRepertoire1.Repertoire.Replace('\\', '/');

            return _CronArgsCompter.ToXml();
        }

        private void avCompter1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChargementCompter();
        }

        private void ChargementCompter()
        {
            if (!_LectureEnCours)
                return;
            // The list is trimmed or padded to NbCapteur. With 4 entries and a counter of 2,
            // indices 3 then 2 are removed from the end. With 1 entry and a counter of 3, entries
            // with IdCapteur 1 and 2 are added.
            if (_CronArgsCompter.OptionCompter.OptionsCapteurs.Count > avCompter1.SelectedXML.NbCapteur)
            {
                for (int i = _CronArgsCompter.OptionCompter.OptionsCapteurs.Count - 1; i >= avCompter1.SelectedXML.NbCapteur; i--)
                    _CronArgsCompter.OptionCompter.OptionsCapteurs.RemoveAt(i);
                browseCapteur1.GeneListeNonThread();
            }
            else if (_CronArgsCompter.OptionCompter.OptionsCapteurs.Count < avCompter1.SelectedXML.NbCapteur)
            {
                for (int i = _CronArgsCompter.OptionCompter.OptionsCapteurs.Count; i < avCompter1.SelectedXML.NbCapteur; i++)
                {
                    OptionCapteur oc = new OptionCapteur();
                    oc.IdCapteur = i;
                    _CronArgsCompter.OptionCompter.OptionsCapteurs.Add(oc);
                }
                browseCapteur1.GeneListeNonThread();
            }
            // File-based counters use the file/FTP panel instead of the port. The sensor grid
            // stays enabled only if the counter has sensors.
            if (((InfoCompter)avCompter1.SelectedItem).TypeFile)
            {
                if (((InfoCompter)avCompter1.SelectedItem).NbCapteur == 0)
                    browseCapteur1.Enabled = false;
                else
                    browseCapteur1.Enabled = true;
                controlParamPort1.Enabled = false;
                vPanel1.Enabled = true;
                // Defaults fill in only when the stored options have no file names. The check
                // reads the saved value, not the text box.
                if (_CronArgsCompter.OptionCompter.NameFiles == "")
                {
                    vNameFiles.Text = ((InfoCompter)avCompter1.SelectedItem).TypeFichierDefaut;
                    ftpConfigurator1.URL.Path = ((InfoCompter)avCompter1.SelectedItem).CheminDefaut;
                }
            }
            else
            {
                browseCapteur1.Enabled = true;
                controlParamPort1.Enabled = true;
                vPanel1.Enabled = false;
            }
        }

        private void browseCapteur1_ValideChampSaisie(object sender, Listes.EventArgsEdit e)
        {
            // The row's data slot just past the last column holds its OptionCapteur. The first
            // element of the edit control's object array is the chosen direction.
            OptionCapteur o = (OptionCapteur)browseCapteur1.Items[e.Ligne].data[browseCapteur1.Columns.Count].donnee;
            o.Sens = (TSens)((object[])e.ControlSaisie.Donnee)[0];
        }

        private void vArchive_CheckedChanged(object sender, EventArgs e)
        {
            avRepertoire1.Enabled = vArchive.Checked;
        }
    }
}

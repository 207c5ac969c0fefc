/*
 * Connects a settings control to a serialized options object: LoadFromString parses XML into a
 * CronArgsPririfen and copies its values into the supplier picker, export check boxes, date, day
 * count, store list, delivery control and the store mapping grid. SaveToString validates the
 * screen, marks failing controls and copies the values back, writing into the object
 * LoadFromString created, so it expects that call first. Per-store mapping text lives in _DicMapp,
 * which is filled on load, read when grid rows are built, updated by grid edits and written out on
 * save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MelnoBex;
using System.IO;
using System.Xml.Serialization;
using RepGestionBase.Utilitaire.TacheCron;
using CronDesigner.LocalControls;
using LanveTo;
using obraVel;
using Listes;
using Browse;
using TemplateObjet;

namespace Pririfen
{
    public partial class ArgsPririfen : MelnoBex.VUserControl, ICronConfControl
    {
        /// <summary>
        /// Keyed by store number; the grid, its edit handler, load and save all share this one
        /// instance.
        /// </summary>
        private Dictionary<string, CronArgsPririfen.MapMagasin> _DicMapp = new Dictionary<string, CronArgsPririfen.MapMagasin>();

        public ArgsPririfen()
        {
            InitializeComponent();
            AutoFormat.ForceFormat(browseColumnHeader2, FormatHeaderType.Magasin, new string[] { "mag", "soc" });
            sendWorkControl1.ConsiderOnly(SendWorkMethods.File | SendWorkMethods.FTP | SendWorkMethods.Email);
            // Each row the grid builds passes through _TransformeGT, which overlays any stored
            // mapping.
            bMapp.procGT = _TransformeGT;
        }

        /// <summary>
        /// Acts on the last item in the collection, which is the row just added. It reads its store
        /// number and, if a mapping exists, puts it in the second cell, the editable mapping
        /// column. Rows without an entry keep the column's SQL value.
        /// </summary>
        void _TransformeGT(System.Data.IDataReader Reader, int l, BrowseColumnHeader[] TmpTableColAdd, BListViewItemCollection items)
        {
            string No = Convert.ToString(bMapp.GetChampDeReference(items[items.Count - 1]));
            if (_DicMapp.ContainsKey(No))
            {
                items[items.Count - 1].data[1].donnee = _DicMapp[No].Mapping;
            }
        }

        public void LoadFromString(string XML)
        {            
            // A null parse result is replaced by a default options object, so the later reads have
            // an object to use.
            _OptionPririfen = CronArgsPririfen.LoadFromXML(XML);
            if (_OptionPririfen == null)
                _OptionPririfen = new CronArgsPririfen();
            avFournisseur.Choix = _OptionPririfen.No_Fournisseur;
            vArticle.Checked = _OptionPririfen.ExportArticle;
            vMagasin.Checked = _OptionPririfen.ExportMagasin;
            vVente.Checked = _OptionPririfen.ExportVente;
            vDate.Text = _OptionPririfen.Date;
            vJour.Value = _OptionPririfen.NbJours;
            avMultiMag1.LoadListMags(_OptionPririfen.ListeMagasin);
            // The handler reloads the store list once the browse has been generated, then removes
            // itself.
            avMultiMag1.BrowseGenerated += new System.EventHandler(avMultiMag_BrowseGenerated);
            // "ftp" and "pftp" select FTP; "file" also restores the path; any other protocol,
            // "email" included, falls to the email branch with address and subject.
            switch (_OptionPririfen.URL.Protocol)
            {
                case "ftp":
                case "pftp":
                    sendWorkControl1.SelectedMethod = SendWorkMethods.FTP;
                    break;
                case "file":
                    sendWorkControl1.SelectedMethod = SendWorkMethods.File;
                    sendWorkControl1.FilePath = _OptionPririfen.URL.Path;
                    break;
                case "email":
                default:
                    sendWorkControl1.SelectedMethod = SendWorkMethods.Email;
                    sendWorkControl1.EMail = _OptionPririfen.EmailAddress;
                    sendWorkControl1.Subject = _OptionPririfen.EmailSubject;
                    break;
            }
            sendWorkControl1.URLAddress = _OptionPririfen.URL;            

            // Cleared so a second load drops old entries; when a store number appears twice, the
            // first entry is kept.
            _DicMapp.Clear();
            foreach (CronArgsPririfen.MapMagasin map in _OptionPririfen.MappingMagasin)
            {
                if (!_DicMapp.ContainsKey(map.No_Magasin))
                    _DicMapp.Add(map.No_Magasin, map);
            }
            // Regenerated only after the dictionary is filled, so _TransformeGT sees the loaded
            // mappings.
            bMapp.GeneListe();
        }

        void avMultiMag_BrowseGenerated(object sender, System.EventArgs e)
        {
            avMultiMag1.LoadListMags(_OptionPririfen.ListeMagasin);
            avMultiMag1.BrowseGenerated -= new System.EventHandler(avMultiMag_BrowseGenerated);
        }

        public void PostData(string NoProfil)
        {
        }

        private CronArgsPririfen _OptionPririfen;

        public string SaveToString()
        {
            // Markers from an earlier failed save are closed so they do not pile up.
            if (_VCtrlHotSpot1 != null)
                _VCtrlHotSpot1.Close();
            _VCtrlHotSpot1 = null;
            if (_VCtrlHotSpot2 != null)
                _VCtrlHotSpot2.Close();
            _VCtrlHotSpot2 = null;
            // Every check runs before returning, so several markers can show at once; an empty
            // string tells the caller the save failed.
            bool erreurVerification = false;
            if (!avFournisseur.CheckMustExist(true))
                erreurVerification = true;
            if (avMultiMag1.Enabled && avMultiMag1.GetArrayListMags().Count == 0)
            {
                _VCtrlHotSpot1 = new ObnoTor.VCtrlHotSpot(avMultiMag1, 150994945);
                erreurVerification = true;
            }
            if (!vArticle.Checked && !vMagasin.Checked && !vVente.Checked)
                erreurVerification = true;
            //verification mappage
            bool erreurMapp = false;
            // Each selected store needs an entry with non-empty text. With stores "1" and "2"
            // selected and only "1" mapped, the loop stops at "2" and marks the grid.
            foreach (string id in avMultiMag1.GetListMags())
            {
                if (!_DicMapp.ContainsKey(id))
                {
                    erreurMapp = true;
                    break;
                }
                else if (_DicMapp[id].Mapping == String.Empty)
                {
                    erreurMapp = true;
                    break;
                }
            }
            if (erreurMapp)
            {
                _VCtrlHotSpot2 = new ObnoTor.VCtrlHotSpot(bMapp, 150994945);
                erreurVerification = true;
            }

            if (erreurVerification)
                return String.Empty;

            // File keeps the existing URL and changes only protocol and path, while FTP replaces
            // the whole URL object.
            switch (sendWorkControl1.SelectedMethod)
            {
                case SendWorkMethods.File:
                    _OptionPririfen.URL.Protocol = "file";
                    _OptionPririfen.URL.Path = sendWorkControl1.FilePath;
                    break;

                case SendWorkMethods.FTP:
                    _OptionPririfen.URL = sendWorkControl1.URLAddress;
                    break;

                case SendWorkMethods.Email:
                    _OptionPririfen.URL.Protocol = "email";
                    _OptionPririfen.EmailAddress = sendWorkControl1.EMail;
                    _OptionPririfen.EmailSubject = sendWorkControl1.Subject;
                    break;
                default:
                    break;
            }
            _OptionPririfen.No_Fournisseur = avFournisseur.Choix;
            _OptionPririfen.ExportArticle = vArticle.Checked;
            _OptionPririfen.ExportMagasin = vMagasin.Checked;
            _OptionPririfen.ExportVente = vVente.Checked;
            _OptionPririfen.Date = vDate.Text;            
            _OptionPririfen.NbJours = vJour.ValueInt;
            // Lists are cleared before refilling so the saved state matches the screen. Every
            // mapping entry is written, including ones for stores that are no longer selected.
            _OptionPririfen.ListeMagasin.Clear();
            _OptionPririfen.ListeMagasin.AddRange(avMultiMag1.GetListMags());
            _OptionPririfen.MappingMagasin.Clear();
            _OptionPririfen.MappingMagasin.AddRange(_DicMapp.Values);
            return _OptionPririfen.ToXml();
        }

        ObnoTor.VCtrlHotSpot _VCtrlHotSpot1, _VCtrlHotSpot2;

        /// <summary>
        /// Applies the edit only if the edit control validates, creating the store's entry on first
        /// edit and then storing the typed text.
        /// </summary>
        void bMapp_ValideEdit(object sender, EventArgsEdit e)
        {
            if (bMapp.ControlSaisies[0].OnValidating())
            {
                string No = Convert.ToString(bMapp.GetChampDeReference(e.Ligne));
                if (!_DicMapp.ContainsKey(No))
                {
                    CronArgsPririfen.MapMagasin map = new CronArgsPririfen.MapMagasin();
                    map.No_Magasin = No;
                    _DicMapp.Add(No, map);
                }
                _DicMapp[No].Mapping = (string)bMapp.ControlSaisies[0].Donnee;
            }
        }
    }
}

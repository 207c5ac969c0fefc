/*
 * Provides the settings panel for a scheduled sales-import task: LoadFromString turns saved XML
 * into a CronArgsVte and fills the controls, and SaveToString checks the inputs and writes them
 * back as XML. Store mappings live in _DicMapp, keyed by store number. The dictionary is filled on
 * load, read by _TransformeGT to show each store's mapping in the list, updated by
 * bMapp_ValideEdit and copied into MappingMagasin on save. SaveToString relies on LoadFromString
 * having run first, since only it assigns _CronArgsVte.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using LanveTo;
using ObnoTor;
using Browse;
using CronDesigner;
using Listes;
using obraVel;
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;


namespace Pririfen
{
    public partial class ArgsVte : MelnoBex.VUserControl, ICronConfControl
    {
        private VCtrlHotSpot _VCtrlHotSpot1 = null, _VCtrlHotSpot2 = null;


        private CronArgsVte _CronArgsVte;
        /// <summary>
        /// Holds only stores that were loaded or edited, so a store never given a mapping is not
        /// written on save.
        /// </summary>
        private Dictionary<string, CronArgsPririfen.MapMagasin> _DicMapp = new Dictionary<string, CronArgsPririfen.MapMagasin>();
        public ArgsVte()
        {
            InitializeComponent();
            AutoFormat.ForceFormat(browseColumnHeader2, FormatHeaderType.Magasin, "mag", "soc");
            // Hooks the row transform so rows built by the list can pick up their mapping from
            // _DicMapp.
            bMapp.procGT = _TransformeGT;
        }

        private void _TransformeGT(IDataReader Reader, int l, BrowseColumnHeader[] TmpTableColAdd, BListViewItemCollection items)
        {
            // Treats the last item in the collection as the current row; column 1 is the editable
            // Pririfen number column, overwritten only when a mapping exists.
            var tag = Convert.ToString(bMapp.GetChampDeReference(items[items.Count - 1]));
            if (_DicMapp.ContainsKey(tag))
            {
                items[items.Count - 1].data[1].donnee = _DicMapp[tag].Mapping;
            }
        }

        public void LoadFromString(string XML)
        {
            _CronArgsVte = SerializableXml<CronArgsVte>.LoadFromXML(XML);

            // If deserialization gives null, a default object is used so the controls and a later
            // save still have a target.
            if (_CronArgsVte == null)
            {
                _CronArgsVte = new CronArgsVte();

            }
            ftpConfigurator1.URL = _CronArgsVte.URL;
            _DicMapp.Clear();
            foreach (var mappable in _CronArgsVte.MappingMagasin)
            {
                // If the saved list repeats a store number, only the first entry is kept.
                if (!_DicMapp.ContainsKey(mappable.No_Magasin))
                {
                    _DicMapp.Add(mappable.No_Magasin, mappable);
                }
            }
            // Called after the dictionary is rebuilt, since _TransformeGT reads it.
            bMapp.GeneListe();

            vForceMaj.Checked = _CronArgsVte.ForceMAJ;
            vModifVte.Checked = _CronArgsVte.ModifVte;
            vSansStock.Checked = _CronArgsVte.SansModifStock;
            avVendeur.Choix = _CronArgsVte.No_Vendeur;
            avRFS.Choix = _CronArgsVte.No_Sous_Famille;
            vCheckSupp.Checked = _CronArgsVte.Suppression;
            vArchive.Checked = _CronArgsVte.Archive;
            // Paths are stored with '/' and shown with '\\', so a stored "D:/arch/vte" displays as
            // "D:\\arch\\vte".
            avRepertoire1.Repertoire = _CronArgsVte.CheminArchive.Replace('/', '\\');
            
        }

        public void PostData(string NoProfil)
        {

        }

        /// <summary>
        /// Enregistrement
        /// </summary>
        public string SaveToString()
        {
            if (_VCtrlHotSpot1 != null)
                _VCtrlHotSpot1.Close();
            _VCtrlHotSpot1 = null;

            if (_VCtrlHotSpot2 != null)
                _VCtrlHotSpot2.Close();
            _VCtrlHotSpot2 = null;

            bool Gerr = false;

            // Every check runs and only sets Gerr, so all invalid fields are flagged in one pass.
            if (!avRFS.CheckMustExist(true))
            { Gerr = true; }

            if (!avVendeur.CheckMustExist(true))
            { Gerr = true; }

            if (vArchive.Checked && avRepertoire1.Repertoire == "")
            {
                new VCtrlHotSpot(avRepertoire1, 150994945);
                Gerr = true;
            }
            else if (vArchive.Checked)
            {
                try
                {
                    // The constructor only rejects a malformed path; a folder that does not exist
                    // yet still passes.
                    new System.IO.DirectoryInfo(avRepertoire1.Repertoire);
                }
                catch
                {
                    new VCtrlHotSpot(avRepertoire1, 150994999);
                    Gerr = true;
                }
            }

            if (Gerr)
            {
                // An empty string signals failed validation, and _CronArgsVte is left unchanged.
                return "";
            }

            _CronArgsVte.URL = ftpConfigurator1.URL;
            // Replaces the stored mappings with the dictionary contents.
            _CronArgsVte.MappingMagasin.Clear();
            _CronArgsVte.MappingMagasin.AddRange(_DicMapp.Values);
            _CronArgsVte.ForceMAJ = vForceMaj.Checked;
            _CronArgsVte.ModifVte = vModifVte.Checked;
            _CronArgsVte.SansModifStock = vSansStock.Checked;
            _CronArgsVte.No_Vendeur = avVendeur.Choix;
            _CronArgsVte.No_Sous_Famille = avRFS.Choix;
            _CronArgsVte.Suppression = vCheckSupp.Checked;
            _CronArgsVte.Archive = vArchive.Checked;
            _CronArgsVte.CheminArchive = avRepertoire1.Repertoire.Replace('\\','/');
           return _CronArgsVte.ToXml();





        }

        private void bMapp_ValideEdit(object sender, EventArgsEdit e)
        {
            // Records only a value accepted by the edit control, creating the store's entry first
            // if it has none.
            if (bMapp.ControlSaisies[0].OnValidating())
            {
                var noMag = Convert.ToString(bMapp.GetChampDeReference(e.Ligne));
                if (!_DicMapp.ContainsKey(noMag))
                {
                    var mappable = new CronArgsPririfen.MapMagasin();
                    mappable.No_Magasin = noMag;
                    
                    _DicMapp.Add(noMag, mappable);
                }
                _DicMapp[noMag].Mapping = (string)bMapp.ControlSaisies[0].Donnee;
            }
        }

        private void vArchive_CheckedChanged(object sender, EventArgs e)
        {
            // The folder picker is usable only while archiving is on; setting Checked in
            // LoadFromString also runs this.
            avRepertoire1.Enabled = vArchive.Checked;
        }
    }
}

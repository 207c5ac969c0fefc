/*
 * Edits the settings of a scheduled-task client: an FTP URL and a mapping from store numbers to
 * codes typed in the second list column. LoadFromString parses the XML into
 * _CronArgsPririfenClient, shows the URL and indexes the mappings by store number in _DicMapp,
 * then rebuilds the list. While the list is built, _TransformeGT writes each stored mapping into
 * its row. Edits made in the list update _DicMapp, and SaveToString copies the URL and the
 * dictionary values back into the same object before serializing it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MelnoBex;
using ObnoTor;
using RepGestionSQL;
using DesignProgress;
using System.Collections.Generic;
using Browse;
using TemplateObjet;
using Listes;
using RepGestionBase.Utilitaire.TacheCron;

namespace Pririfen
{
    public partial class ArgsPririfenClient : VUserControl, ICronConfControl
    {
        private VCtrlHotSpot _VCtrlHotSpot1;
        private VCtrlHotSpot _VCtrlHotSpot2;

        /// <summary>
        /// Keyed by the row reference value (mag.no_magasin). Holds only stores that had a mapping
        /// loaded or edited, so stores never touched are not saved.
        /// </summary>
        private Dictionary<String, obraVel.CronArgsPririfen.MapMagasin> _DicMapp = new Dictionary<string, obraVel.CronArgsPririfen.MapMagasin>();
        private obraVel.CronArgsPririfenClient _CronArgsPririfenClient;




        public ArgsPririfenClient()
        {
            InitializeComponent();
            AutoFormat.ForceFormat(browseColumnHeader2, FormatHeaderType.Magasin, "mag", "soc");
            // Set before any GeneListe call so that every row built from the query can receive its
            // mapping.
            bMapp.procGT = _TransformeGT;
        }

        /// <summary>
        /// Called as each row is added, so the last item in items is the new row; if its store is
        /// mapped, the mapping replaces the empty string the query puts in column 1.
        /// </summary>
        private void _TransformeGT(System.Data.IDataReader Reader, int n, BrowseColumnHeader[] TmpTableColAdd, BListViewItemCollection items)
        {
            var code = "" + bMapp.GetChampDeReference(items[items.Count - 1]);
            if (_DicMapp.ContainsKey(code))
            {
                items[items.Count - 1].data[1].donnee = _DicMapp[code].Mapping;
            }
        }

        public void LoadFromString(String XML)
        {
            _CronArgsPririfenClient = SerializableXml<obraVel.CronArgsPririfenClient>.LoadFromXML(XML);
            if (_CronArgsPririfenClient == null)
            {
                _CronArgsPririfenClient = new obraVel.CronArgsPririfenClient();
            }

            this.ftpConfigurator1.URL = _CronArgsPririfenClient.URL;


            // Clearing first keeps mappings from an earlier load out of this one; when the XML
            // repeats a store number, the first entry wins and later ones are dropped.
            _DicMapp.Clear();
            foreach (var map in _CronArgsPririfenClient.MappingMagasin)
            {
                if (!_DicMapp.ContainsKey(map.No_Magasin))
                {
                    _DicMapp.Add(map.No_Magasin, map);
                }
            }
            bMapp.GeneListe();

        }

        public void PostData(String NoProfil)
        {

        }

        /// <summary>
        /// LoadFromString must have run first, because _CronArgsPririfenClient is only set there.
        /// </summary>
        public String SaveToString()
        {
            if (_VCtrlHotSpot1 != null)
            {
                _VCtrlHotSpot1.Close();
            }
            _VCtrlHotSpot1 = null;
            if (_VCtrlHotSpot2 != null)
            {
                _VCtrlHotSpot2.Close();
            }
            _VCtrlHotSpot2 = null;

            _CronArgsPririfenClient.URL = this.ftpConfigurator1.URL;

            // The list is rebuilt from the dictionary, so entries dropped as duplicates at load
            // stay dropped and every edit is included.
            _CronArgsPririfenClient.MappingMagasin.Clear();
            _CronArgsPririfenClient.MappingMagasin.AddRange(_DicMapp.Values);

            return _CronArgsPririfenClient.ToXml();
        }

        private void bMapp_ValideEdit(object sender, EventArgsEdit e)
        {
            // Only a value accepted by the first edit control is stored; otherwise the dictionary
            // is left unchanged.
            if (bMapp.ControlSaisies[0].OnValidating())
            {
                var beurkCode = "" + bMapp.GetChampDeReference(e.Ligne);
                // A store edited for the first time gets a new MapMagasin entry; later edits only
                // overwrite its Mapping.
                if (!_DicMapp.ContainsKey(beurkCode))
                {
					obraVel.CronArgsPririfen.MapMagasin item = new obraVel.CronArgsPririfen.MapMagasin();
					item.No_Magasin = beurkCode;
                    _DicMapp.Add(beurkCode, item);
                }
                _DicMapp[beurkCode].Mapping = (String)bMapp.ControlSaisies[0].Donnee;
            }
        }

    }
}

/*
 * Lets a user configure a scheduled photo-export task and converts those settings to and from the
 * XML of ExportPhotosModeleCronArgs. SaveToString reads photo size, fill colour, strictness,
 * filter and delivery settings from the child controls into a new args object and serializes it,
 * and LoadFromString does the reverse. Both give the filter component the same FROM clause before
 * touching its XMLFilter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;
using Filters;
using Filters.Extractor;
using RepCommon;
using RepGestionBase.Utilitaire.TacheCron;
using EditionsSpec.Cron;

namespace CronDesigner.CronTabConfControls {
    public partial class ArgsExportPhotosModeleConf : VUserControl, ICronConfControl {

        /// <summary>
        /// Args object from the last SaveToString or LoadFromString call, replaced wholesale each
        /// time.
        /// </summary>
        private ExportPhotosModeleCronArgs _data;

        public ArgsExportPhotosModeleConf() {
            InitializeComponent();

            // Restricts the delivery methods the control offers to file and FTP.
            sendWorkControl1.ConsiderOnly(SendWorkMethods.File | SendWorkMethods.FTP);
            sendWorkControl1.SetText(LoadResources.LoadPack.Translate( "Vous pouvez utiliser dans le nom les raccourcis suivants : <Modele>, <Niveau1>, <Niveau2>, <Niveau3>, <Niveau4> et <Ordre>. Les caractères «\\» et «/» sont interdits." ));
        }

        public void PostData( string NoProfil ) {
            //N/A
        }

        public string SaveToString( ) {
            _data = new ExportPhotosModeleCronArgs();

            // Only the delivery control is validated; on failure the method returns an empty
            // string and _data stays a blank args object.
            Boolean valid = true;
            if ( !sendWorkControl1.CheckData() )
                valid = false;

            if ( !valid )
                return "";

            _data.Height = vNumericUpDownH.ValueInt;
            _data.Width = vNumericUpDownW.ValueInt;
            _data.HTMLColor = StringSQL.getHTMLColorCode( avCouleurs1.Color );
            // The checkbox means the values are maximums, so checked stores Strict as false.
            _data.Strict = !vCheckBox1.Checked;

            _data.Filename = sendWorkControl1.Filename;

            // Sets the same FROM clause LoadFromString uses before XMLFilter is read.
            frontEndFilterComponent1.FilterQuery("FROM critmod AS c LEFT JOIN listesequencephoto AS ls ON(c.no_sequencephoto = ls.no_sequencephoto) LEFT JOIN photo AS p ON(ls.no_photo = p.no_photo) LEFT JOIN modele AS m ON(c.no_modele = m.no_modele)");
            _data.Filters = frontEndFilterComponent1.XMLFilter;

            switch ( sendWorkControl1.SelectedMethod ) {
                case SendWorkMethods.File:
                    _data.URL.Protocol = "file";
                    _data.URL.Path = sendWorkControl1.FilePath;
                    break;
                case SendWorkMethods.FTP:
                    // FTP replaces the whole URL object, whereas file and email only set fields on
                    // the existing one.
                    _data.URL = sendWorkControl1.URLAddress;
                    break;
                case SendWorkMethods.Email:
                    _data.URL.Protocol = "email";
                    _data.EmailAddress = sendWorkControl1.EMail;
                    _data.EmailSubject = sendWorkControl1.Subject;
                    break;
            }

            return _data.ToXml();
        }

        public void LoadFromString( string XML ) {
            _data = ExportPhotosModeleCronArgs.LoadFromXML( XML );
            
            // Falls back to a default args object when LoadFromXML returns null, so the reads
            // below have values.
            if( _data == null )
                _data = new ExportPhotosModeleCronArgs();

            frontEndFilterComponent1.FilterQuery("FROM critmod AS c LEFT JOIN listesequencephoto AS ls ON(c.no_sequencephoto = ls.no_sequencephoto) LEFT JOIN photo AS p ON(ls.no_photo = p.no_photo) LEFT JOIN modele AS m ON(c.no_modele = m.no_modele)");
            frontEndFilterComponent1.XMLFilter = _data.Filters;

            vNumericUpDownH.ValueInt = _data.Height;
            vNumericUpDownW.ValueInt = _data.Width;

            // A colour code FromHTMLColorCode cannot convert leaves the picker on white, the
            // designer's default.
            try {
                avCouleurs1.Color = StringSQL.FromHTMLColorCode(_data.HTMLColor);
            } catch {
                avCouleurs1.Color = Color.White;
            }
            

            vCheckBox1.Checked = !_data.Strict;

            // "ftp" and "pftp" select FTP, "file" selects file delivery, and any other protocol
            // falls through to email.
            switch ( _data.URL.Protocol ) {
                case "file":
                    sendWorkControl1.SelectedMethod = SendWorkMethods.File;
                    sendWorkControl1.FilePath = _data.URL.Path;
                    break;
                case "ftp":
                case "pftp":
                    sendWorkControl1.SelectedMethod = SendWorkMethods.FTP;
                    break;
                default:
                    sendWorkControl1.SelectedMethod = SendWorkMethods.Email;
                    sendWorkControl1.EMail = _data.EmailAddress;
                    sendWorkControl1.Subject = _data.EmailSubject;
                    break;
            }

            // Runs after the switch for every protocol, so the FTP address is restored too.
            sendWorkControl1.URLAddress = _data.URL;

            sendWorkControl1.Filename = _data.Filename;
        }
    }
}

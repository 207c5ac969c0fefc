/*
 * Holds the descriptive data of one report edition so it can be shown as an ICategorizableItem:
 * category path, title, id, image, editable flag, UID and edition options. The constructor
 * supplies all of them at once. Only the category path and the title can be changed afterwards;
 * the other values are read-only.
 */
using JaldaNex;
using TemplateObjet.Interfaces;

namespace MReportDesigner.Manager
{
    public class Edition : ICategorizableItem
    {
        private string _Titre;
        private string _Categorie;
        private string _Id;
        private string _Image;
        private bool _IsEditable;
        private string _UID;
        private ManagedReports.Constantes.EMEditionOptions _Options;
        public string CategoryPath
        {
            get
            {
                return _Categorie;
            }
            set
            {
                _Categorie = value;
            }
        }

        public string Id
        {
            get
            {
                return _Id;
            }
        }

        public string Image
        {
            get
            {
                return _Image;
            }
        }

        public bool IsEditable
        {
            get
            {
                return _IsEditable;
            }
        }

        /// <summary>
        /// Ignores the rights passed in and reports every edition as enabled.
        /// </summary>
        public bool IsEnabled(Rights Rights)
        {
            return true;
        }

        public string Titre
        {
            get
            {
                return _Titre;
            }
            set
            {
                _Titre = value;
            }
        }

        public ManagedReports.Constantes.EMEditionOptions Options
        {
            get
            {
                return _Options;
            }
        }

        public string UID { get { return _UID; } }

        /// <summary>
        /// Path becomes the category path and name becomes the title; the other arguments are
        /// stored as given, with no checks.
        /// </summary>
        public Edition( string Path , string Icon , string Id , string name , bool Editable , 
            string UID, ManagedReports.Constantes.EMEditionOptions Options )
        {
            _Categorie = Path;
            _Image = Icon;
            _Id = Id;
            _Titre = name;
            _IsEditable = Editable;
            this._Options = Options;
            _UID = UID;
        }

    }
}

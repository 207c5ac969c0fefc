using System;
using Listes;
using TemplateObjet;
using logger;

namespace Mailing.Tag
{
    public class TypeChamp : System.Attribute, IAttributeEnum
    {
        private ColumnCasing _Style = ColumnCasing.Normal;
        #region Accés aux donneés
        public ColumnCasing Style
        {
            get { return _Style; }
        }
        #endregion
        #region Constructeur
        /// <summary>
        /// Without an argument the header keeps ColumnCasing.Normal.
        /// </summary>
        public TypeChamp()
        {
        }
        public TypeChamp(ColumnCasing _Style)
        {
            this._Style = _Style;
        }
        #endregion
        #region IAttributeEnum Membres
        /// <summary>
        /// L'objet Tag retourné Correspond au style appliquer au header de la colonne
        /// </summary>
        public object Tag
        {
            get { return _Style; }
        }
        /// <summary>
        /// Retourne le TypeOf que doit avoir le header
        /// </summary>
        static public ColumnCasing Return(Mailing.ChampExport ChampExport)
        {
            object valeur = AttributeEnum<TypeChamp>.Return(ChampExport);
            if (valeur == null)
                throw new UEG_Exception(16777308, new object[] { "TypeChamp " + ChampExport.ToString() });
            // The cast assumes the attribute Tag is the stored ColumnCasing.
            return (Listes.ColumnCasing)valeur;
        }
        #endregion
    }
}

/*
 * Holds two XML-serializable classes. Ville is one town with a name, postal code, country and
 * decimal coordinates. Ventes groups arrays of Magasin and Ville with a type, a path and map
 * coordinates.
 */
using System;
using System.Windows.Forms;
using LienSGBDM;
using TemplateObjet;
using RepCommon;
using GestionBase;

 namespace GestionVteBis.GeoVentes
 {
    #region TABLE VILLE
    public class Ville : TemplateObjet.SerializableXml<Ville>
    {
        public string           Ventes			    = "";
        public string		Nom			    = "";
        public string		Code_postal		    = "";
        public string		Pays			    = "";
        public decimal		Lat			    = 0;
        public decimal		Lng			    = 0;

        public Ville() : base(){;}
    }
    #endregion
    #region VENTES
    public class Ventes : TemplateObjet.SerializableXml<Ventes>
    {
        public Magasin[]    Magasins;
        public Ville[]      VillesVentes;
        public string       Type = "";
        public string       Path = "";
        /// <summary>
        /// Unlike the decimal Lat and Lng of Ville, these map coordinates are held as text.
        /// </summary>
        public string       MapLAT = "";
        public string       MapLNG = "";

        public Ventes() : base(){;}
    }

    #endregion
}

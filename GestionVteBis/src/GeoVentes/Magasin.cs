/*
 * Holds a store's name, address, postal code and decimal coordinates, serialized to XML through
 * its base class.
 */
using System.Windows.Forms;
using TemplateObjet;

namespace GestionVteBis.GeoVentes
{
  public class Magasin : SerializableXml<Magasin>
  {
    public string Nom = "";
    public string Adresse1 = "";
    public string Ville = "";
    public string Code_postal = "";
    public decimal Lat;
    public decimal Lng;

  }
}

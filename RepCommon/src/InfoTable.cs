/*
 * Describes a database table: its name and TypeTable, primary key, further keys in Index, fields,
 * descending and ascending relations, and an owner. Reference is kept out of XML, and both
 * Reference and ToString return Table.
 */
using System;
using System.Xml.Serialization;

using RepCommon;

namespace RepCommon
{
public class InfoTable:TChamp
{
	  
  public string Table;
  public TypeTable TypeTable;
  [XmlIgnore]
  public string Reference
  {
    get
    {
      return Table;
    }
  }
  public override string ToString()
  {
    return Table;
  }
  public DescriptionCle ClePrimaire = new DescriptionCle();
  public DescriptionCles Index = new DescriptionCles();
  public DescriptionChamps Champs = new DescriptionChamps();
  public DescriptionRelations RelationDescendante = new DescriptionRelations();
  public DescriptionRelations RelationMontante = new DescriptionRelations();
    public string Owner="";

}
}

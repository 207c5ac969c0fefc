/*
 * Defines a select-list entry whose data type is ListCrit, with a SQL FROM clause that left-joins
 * modele to critmod on no_modele.
 */
using System;
using JaldaNex;


namespace PlugIns
{
  public class PluginSelectModele : PluginSelectList
  {
    public const string SQL = "FROM critmod AS c LEFT JOIN modele AS m ON (m.no_modele = c.no_modele)";

    public PluginSelectModele(string SelectListName, Type SelectListType, params JaldaNex.CSTRights[] Rights)
      : base(SelectListName, SelectListType, Rights)
    { 
    }


    public override TypeParam TypeDonnees
    {
      get
      {
        return TypeParam.ListCrit;
      }
    }
  }
}

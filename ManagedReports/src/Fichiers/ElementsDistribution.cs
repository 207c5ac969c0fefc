/*
 * Serializable package of report elements with a title, a description, an author, an editor and a
 * UTC timestamp. Its untyped Collection can hold SQL elements, editions or operation elements,
 * which XmlInclude makes known to XML serialization. Files of this kind use the Extension suffix.
 */
using System;
using ManagedReports.Elements;
using VReport.Configuration;
using VReport.Constantes;
using System.Xml.Serialization;
using RepCommon;
using LoadResources;
using ManagedReports.Params;

namespace ManagedReports.Fichiers
{
  [Serializable]
  [XmlInclude(typeof(EMSQLElement))]
  [XmlInclude(typeof(EMEdition))]
  [XmlInclude(typeof(EMOperationElement))]
  public class ElementsDistribution
  {
    public LocalizableString Title;

    public LocalizableString Description;

    public string Author = "";
    public string Editor = "";
    /// <summary>
    /// Captured in UTC when the instance is created; deserialization overwrites it with the stored
    /// value.
    /// </summary>
    public DateTime UDate = DateTime.Now.ToUniversalTime();

    public const string Extension = ".pereport.xml";

    public object[] Collection;

    #region Constructeurs
    public ElementsDistribution()
    {

    }
    #endregion
  }
}

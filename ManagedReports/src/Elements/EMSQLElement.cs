/*
 * Report element backed by exactly one SQL field. Its table list and field list are both taken
 * from that field. It can be rebuilt from XML through XmlSerializer, either statically or through
 * the export interface.
 */
using System;
using VReport.Constantes;
using VReport.Configuration;
using System.IO;
using System.Xml.Serialization;
using ManagedReports.QueryComputer;
using RepCommon;
using VReport;
using RepGestionBase;
using ManagedReports.Params;
using LoadResources;

namespace ManagedReports.Elements
{
  [Serializable]
  [XmlInclude(typeof(LocalizableString))]
  public class EMSQLElement : EMElement, IEMExportable
  {
    #region Constantes

    /// <summary>
    /// The single expression that Tables and SqlFields expose; replacing or editing it changes
    /// both.
    /// </summary>
    public EMSQLField SQLField = new EMSQLField();

    #endregion

    public override string[] Tables
    {
      get
      {
        // Delegates to NeededTables, which caches its result until one of the field's setters
        // runs.
        return this.SQLField.NeededTables;
      }
    }

    public override EMSQLField[] SqlFields
    {
      get
      {
        // A new one-element array is built on each call, but it wraps the same field object.
        return new EMSQLField[] { this.SQLField };
      }
    }

    public override int GetBaseType()
    {
      return 0;
    }

    #region Constructeurs

    public EMSQLElement()
      : base()
    {
    }

    #endregion

    #region Méthodes

    public static EMSQLElement FromXml(string Xml)
    {
      // The reader is closed in the finally block, so it is released even when deserialization
      // throws.
      StringReader ce = new StringReader(Xml);
      try
      {
        XmlSerializer Serializer = new XmlSerializer(typeof(EMSQLElement));

        EMSQLElement Coll = Serializer.Deserialize(ce) as EMSQLElement;

        return Coll;
      }
      finally
      {
        ce.Close();
      }
    }

    public IEMExportable ImportFromXml(string Xml)
    {
      // Ignores this instance's state and returns a newly deserialized element.
      return EMSQLElement.FromXml(Xml);
    }

    #endregion
  }
}

/*
 * Pairs an SQL element with an aggregation mode to form one operand of an operation, defaulting to
 * Sum. Its identity is the encoded text "{uid/mode}", which is rebuilt on every read. Its display
 * text combines the element's title with the mode, formatted for the current culture. SqlElement
 * must be set before UID, Encode or ToString are used.
 */
using VReport.Constantes;
using VReport.Configuration;
using System.Xml.Serialization;
using ManagedReports.QueryComputer;
using RepCommon;
using VReport;
using RepGestionBase;
using ManagedReports.Params;
using LoadResources;

namespace ManagedReports.Elements
{
  public class EMOperationComposante
  {
    public EMSQLElement SqlElement;
    /// <summary>
    /// Recomputed on every read, so it follows any later change to SqlElement or AgregatMode.
    /// </summary>
    public string UID { get { return this.Encode(); } }

    /// <summary>
    /// Ne marche que au premier niveau
    /// </summary>
    public VReportAgregatMode AgregatMode = VReportAgregatMode.Sum;

    #region Constructeurs
    public EMOperationComposante()
    {
    }

    public EMOperationComposante(EMSQLElement sqlElement)
    {
      this.SqlElement = sqlElement;
    }

    public EMOperationComposante(EMSQLElement sqlElement, VReportAgregatMode agregatMode)
      : this(sqlElement)
    {
      this.AgregatMode = agregatMode;
    }
    #endregion

    #region Méthodes
    public override string ToString()
    {
      return ColumnParameter.GetTitleWithAgregat(LoadResources.LoadPack.CurrentCulture, this.AgregatMode, this.SqlElement.Title.ToString());
    }

    public string Encode()
    {
      // For example, an element whose UID is "abc" with mode Sum gives "{abc/Sum}".
      return "{" + this.SqlElement.UID + "/" + this.AgregatMode.ToString() + "}";
    }
    #endregion

  }
}

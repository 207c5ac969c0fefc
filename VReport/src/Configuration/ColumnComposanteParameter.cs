/*
 * Holds the aggregation mode of one report column component and keeps it consistent with the
 * component's field type. GetDefaultValue picks a mode from the type, and RestrictAgregat replaces
 * any mode the type does not accept with Invariant. SetDefaultAgregate runs both in that order,
 * and the typed constructor calls it, so a component built that way starts with a valid mode. The
 * parameterless constructor keeps Sum without any check, so code that later sets the type or mode
 * should call RestrictAgregat itself.
 */
namespace VReport.Configuration
{
  using global::VReport.Constantes;
  using System;
  [Serializable]
  public class ColumnComposanteParameter : ElementParameter
  {
    /// <summary>
    /// Sum is only the starting value. The typed constructor overwrites it through
    /// SetDefaultAgregate, while the parameterless one leaves Sum unchecked.
    /// </summary>
    public VReportAgregatMode AgregatMode = VReportAgregatMode.Sum;

    public ColumnComposanteParameter()
    {
    }

    /// <summary>
    /// Only changes a mode the type does not accept, and always to Invariant. For example, Texte
    /// with Maximum becomes Invariant, Date with Maximum stays Maximum, and Image with List becomes
    /// Invariant. Types not listed here, such as Money, keep any mode.
    /// </summary>
    public void RestrictAgregat()
    {
      switch (Type)
      {
        case ElementFieldType.Reference:
          if (AgregatMode == VReportAgregatMode.Invariant || AgregatMode == VReportAgregatMode.List)
            break;
          AgregatMode = VReportAgregatMode.Invariant;
          break;
        case ElementFieldType.Texte:
          if (AgregatMode == VReportAgregatMode.Invariant || AgregatMode == VReportAgregatMode.List)
            break;
          AgregatMode = VReportAgregatMode.Invariant;
          break;
        // Time-like types accept Maximum and Minimum as well as Invariant and List, since a latest
        // or earliest value still makes sense.
        case ElementFieldType.Date:
        case ElementFieldType.Semaine:
        case ElementFieldType.Quinzaine:
        case ElementFieldType.Mois:
        case ElementFieldType.Trimestre:
        case ElementFieldType.Heure:
          if (AgregatMode == VReportAgregatMode.Invariant || AgregatMode == VReportAgregatMode.List || AgregatMode == VReportAgregatMode.Maximum || AgregatMode == VReportAgregatMode.Minimum)
            break;
          AgregatMode = VReportAgregatMode.Invariant;
          break;
        case ElementFieldType.Bool:
          if (AgregatMode == VReportAgregatMode.Invariant || AgregatMode == VReportAgregatMode.List)
            break;
          AgregatMode = VReportAgregatMode.Invariant;
          break;
        case ElementFieldType.CodeBon:
          if (AgregatMode == VReportAgregatMode.Invariant || AgregatMode == VReportAgregatMode.List)
            break;
          AgregatMode = VReportAgregatMode.Invariant;
          break;
        case ElementFieldType.Enum:
          if (AgregatMode == VReportAgregatMode.Invariant || AgregatMode == VReportAgregatMode.List)
            break;
          AgregatMode = VReportAgregatMode.Invariant;
          break;
        // Pictures cannot be listed or combined, so Invariant is the only mode they keep.
        case ElementFieldType.Image:
        case ElementFieldType.RefPhoto:
          if (AgregatMode == VReportAgregatMode.Invariant)
            break;
          AgregatMode = VReportAgregatMode.Invariant;
          break;
      }
    }

    /// <summary>
    /// UnitPrice defaults to Average, because adding unit prices gives no useful total. Every type
    /// not named here falls through to Sum.
    /// </summary>
    public static VReportAgregatMode GetDefaultValue(ElementFieldType Type)
    {
      switch (Type)
      {
        case ElementFieldType.Reference:
        case ElementFieldType.Texte:
        case ElementFieldType.Bool:
        case ElementFieldType.CodeBon:
        case ElementFieldType.Enum:
        case ElementFieldType.Image:
        case ElementFieldType.RefPhoto:
          return VReportAgregatMode.Invariant;
        case ElementFieldType.Date:
        case ElementFieldType.Semaine:
        case ElementFieldType.Quinzaine:
        case ElementFieldType.Mois:
        case ElementFieldType.Trimestre:
        case ElementFieldType.Heure:
          return VReportAgregatMode.Invariant;
        case ElementFieldType.UnitPrice:
          return VReportAgregatMode.Average;
        default:
          return VReportAgregatMode.Sum;
      }
    }

    /// <summary>
    /// With the current defaults RestrictAgregat leaves the value unchanged. It still runs after
    /// the default so that a default not allowed by the restriction table would be corrected.
    /// </summary>
    public void SetDefaultAgregate()
    {
      AgregatMode = ColumnComposanteParameter.GetDefaultValue(Type);
      RestrictAgregat();
    }

    public ColumnComposanteParameter(ElementFieldType Type)
        : base(Type)
    {
      SetDefaultAgregate();
    }
  }
}

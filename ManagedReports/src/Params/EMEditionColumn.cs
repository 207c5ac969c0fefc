/*
 * Edition settings for one report column, which are pushed onto its ColumnParameter.
 * BaseInitialize builds the components from the template: one for an SQL element, or one per
 * PrimaryData operand, each keeping its own mode, for an operation element. _Initialize then
 * copies the display flags and, for SQL templates, forces this column's Agregate onto the single
 * component. A column is computed only when it has a template, its rights are satisfied and it is
 * not temporarily deactivated.
 */
using System;
using ManagedReports.Elements;
using VReport.Configuration;
using VReport.Constantes;
using TemplateObjet;
using System.Xml.Serialization;

namespace ManagedReports.Params
{
  [Serializable]
  public class EMEditionColumn : EMEditionElement<ColumnParameter>
  {
    #region Proprietés

    public bool ClearZeros = true;
    public bool EvolutionQteWF = false;
    public bool CompareWF = true;
    /// <summary>
    /// CompareWF is copied to the element's ShowOnGraphics in _Initialize.
    /// </summary>
    public bool EvolutionPercWF = true;

    /// <summary>
    /// Ne marche que au premier niveau (SQL). Pas de niveau 3++ (opération de 3 à N termes).
    /// </summary>
    public VReportAgregatMode Agregate = VReportAgregatMode.Sum;
    public EMEditionDetail ColumnsDetail = null;
    public DataRelevance Relevance;
    public ReportRelativeOp Presentation;
    /// <summary>
    /// These comparison helper columns are left out of cloning and of serialization.
    /// </summary>
    [NonClone, NonSerialized, XmlIgnore] public ColumnParameter CompareModeFilter2Column;
    [NonSerialized, XmlIgnore, NonClone] public ColumnParameter CompareModeEvolutionQteColumn, CompareModeEvolutionPercColumn;

    public override bool Compute
    {
      get
      {
        return this.TemplateElement != null && this.TemplateElement.RightsAreOKAY && !this.TemporaryDeactivated;
      }
    }

    #endregion

    #region Constructeurs

    public EMEditionColumn()
      : base()
    {
      // Columns default to the longest label format; a detail column is switched to the shortest
      // one in BaseInitialize.
      this.LibFormat = ReportLibFormat.Longest;
    }
    public EMEditionColumn(string UID)
      : base(UID)
    {
      this.LibFormat = ReportLibFormat.Longest;
    }
    #endregion

    public override void ApplyDefaults()
    {
      base.ApplyDefaults();

      // Replaces any earlier Agregate with the default for the element's type.
      this.Agregate = ColumnComposanteParameter.GetDefaultValue(this._Element.Type);
    }

    #region Méthodes

    internal override void _Initialize(EMElement TemplateElement)
    {
      base._Initialize(TemplateElement);

      this._Element.ClearZeros = this.ClearZeros;
      this._Element.Presentation = Presentation;
      this._Element.ShowOnGraphics = this.CompareWF;

      // The detail is re-initialized with its own template element.
      if(this.ColumnsDetail!=null)
        this.ColumnsDetail._Initialize(ColumnsDetail.TemplateElement);

      if (TemplateElement is EMSQLElement)
      {// il faut ils aient tous l'agrégation du niveau d'operation
        // Relies on Composantes holding an entry, which BaseInitialize creates for SQL templates.
        this._Element.Composantes[0].AgregatMode = Agregate;
        this._Element.Composantes[0].RestrictAgregat();
      }
    }

    public override void BaseInitialize(EMElementsCollection Collection, EMElement TemplateElement)
    {
      base.BaseInitialize(Collection, TemplateElement);

      if(this.ColumnsDetail!=null)
      {
        this.ColumnsDetail.LibFormat = ReportLibFormat.Shortest;

        this.ColumnsDetail.Initialize(Collection);

        this._Element.DetailsElement = this.ColumnsDetail._Element;

        // If the detail produced no element, it is dropped so later steps skip it.
        if (this._Element.DetailsElement == null)
          this.ColumnsDetail = null;
      }

      if (TemplateElement is EMSQLElement)
      {
        this._Element.Formula = "";
        // An SQL template always gets exactly one component, built from its type, and an empty
        // formula.
        this._Element.Composantes = new ColumnComposanteParameter[] { new ColumnComposanteParameter(TemplateElement.Type) };
      }
      else if (TemplateElement is EMOperationElement)
      {
        EMOperationElement OpTempl = (EMOperationElement)TemplateElement;

        this._Element.Formula = OpTempl.ExecutableFormula;
        this._Element.FormulaHandleNull = OpTempl.FormulaHandleNull;

        // When PrimaryData is null, Composantes is left unchanged. Otherwise two operands with Sum
        // and Avg give two components carrying Sum and Avg in the same order.
        if (OpTempl.PrimaryData != null)
        {
          this._Element.Composantes = new ColumnComposanteParameter[OpTempl.PrimaryData.Length];

          int i = 0;
          foreach (EMOperationComposante eComp in OpTempl.PrimaryData)
          {
            ColumnComposanteParameter nComp = new ColumnComposanteParameter(eComp.SqlElement.Type);
            nComp.AgregatMode = eComp.AgregatMode;
            this._Element.Composantes[i++] = nComp;
          }
        }
      }
    }

    public bool IsColumnSearchedForOperandResolution(string OperandUID)
    {
      // Delegates to the underlying column parameter.
      return this._Element.IsColumnSearchedForOperandResolution(OperandUID);
    }

    public string GetUIDForOperand()
    {
      return this._Element.GetUIDForOperand();
    }

    #endregion
  }
}

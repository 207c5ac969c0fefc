namespace Claviers
{
    /// <summary>
    /// Keyboards (table typeclaviers) of the sales entry screens, by their record number.
    /// Written for ParamClavier.ClavierDefaut, its only caller: the keyboard of the invoice entry
    /// is the first keyboard record, 16384, the number that the keyboard-type setting
    /// (070 CParamTypeClaviers) selects when it holds no value.
    /// </summary>
    public enum TypeEnregVentes
    {
        SA_Facture = 16384
    }
}

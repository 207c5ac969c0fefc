namespace sydaZo.Importation.Requests
{
    /// <summary>
    /// Payment kind a web site sends in SOAPRequestUseCC.TypePayment.
    /// </summary>
    public enum EServicePaiement
    {
        CarteBancaire = 0,
        Cheque = 1,
        Virement = 2,
        Especes = 3
    }
}

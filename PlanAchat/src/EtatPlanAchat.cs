namespace PlanAchat
{
    /// <summary>
    /// State of a purchase plan in the PlanDAchat list: the index of the row's style (bStyle1 to
    /// bStyle6 of the browse). The first three show the image of the state (EnAttente,
    /// MiseJourErr, MiseJourOK); the last three are the same for the default plan.
    /// </summary>
    public enum EtatPlanAchat
    {
        Provisoire = 0,
        Indisponible = 1,
        Valide = 2,
        ProDef = 3,
        IndispoDef = 4,
        ValideDef = 5
    }
}

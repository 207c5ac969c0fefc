namespace Ventes.GestionVente
{
    /// <summary>
    /// Till deposit at the end of day when the deposit is not blind (FinJournee, option
    /// EnAveugle off): the same entry and write as RBAvengle, one amount per payment type, but
    /// the amounts typed are taken as they are, with no comparison to the expected totals and no
    /// count of failed tries.
    /// </summary>
    public class RemiseBanque : RBAvengle
    {
        protected override bool CheckData()
        {
            return true;
        }
    }
}

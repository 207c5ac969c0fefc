using Listes;

namespace Ventes
{
    /// <summary>
    /// Edit box of the sale grids (quantity, payment amount, payment data): an EditBoxSaisie
    /// that can be put back to its default value, which OVentes does through iDefaut when an
    /// entry is abandoned.
    /// </summary>
    public abstract class EditBoxVte : EditBoxSaisie, iDefaut
    {
        public abstract void Defaut();
    }
}

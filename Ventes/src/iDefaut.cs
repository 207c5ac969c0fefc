namespace Ventes
{
    /// <summary>
    /// An entry control of the sale grids that can be reset to its default value.
    /// </summary>
    public interface iDefaut
    {
        void Defaut();
    }
}

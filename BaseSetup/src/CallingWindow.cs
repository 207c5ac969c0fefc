/*
 * Liste is pinned to zero, the enum's default value, and Entite to one.
 */
namespace BaseSetup
{
    public enum CallingWindow : int
    {
        Liste = 0,
        Entite = 1,
    }
}

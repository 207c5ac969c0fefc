/*
 * Enumerates four database engine kinds with explicit values 0 to 3, so each number stays fixed
 * even if members are reordered.
 */
namespace LienSGBDM
{
    public enum TypeSGBDM
    {
        SqlServer = 0,
        Oracle10 = 1,
        MySQL5 = 2,
        PostgreSql8 = 3
    }
}

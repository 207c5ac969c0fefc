/*
 * Holds a fixed SQL FROM clause aliasing the modele, critmod and article tables.
 */
namespace RepCommon
{
    public class InfoPlanAchat
    {
        public const string DefinitionFiltre = @"FROM modele AS m, critmod AS c, article AS a";
    }
}

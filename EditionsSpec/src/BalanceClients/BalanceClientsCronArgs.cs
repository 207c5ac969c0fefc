/*
 * Holds two option objects, one for the report output and one for the balance itself, in a class
 * that derives from SerializableXml. Its constructor sets the default output name to the product
 * name, the translated title and brace placeholders joined by dashes.
 */
using TemplateObjet;
using RepGestionBase;
using Utilitaire = RepGestionBase.Utilitaire;
using RepClient;

using LoadResources;


namespace EditionsSpec.BalanceClients
{
    public class BalanceClientsCronArgs : SerializableXml<BalanceClientsCronArgs>
    {
        public Utilitaire.TacheCron.CronArgsReport ReportOptions=new Utilitaire.TacheCron.CronArgsReport();
        public BalanceClientsArgs BalanceOptions=new BalanceClientsArgs();
        public BalanceClientsCronArgs():base()
        {
            ReportOptions.Name=LoadPack.ProductName+"-"+LoadPack.Translate("Balance clients")+"-{y}-{m}-{d}-{h}-{i}";
        }
    }

}

/*
 * Address kinds, with delivery as 0 and billing as 1.
 */
namespace iCatalog.UserInterface
{
    public enum TypeAdresse { Livraison = 0, Facturation = 1 };
}

/*
 * Account kind: Famille is 0, Membre is 1.
 */
namespace RepCommon
{
	public enum TypeCompte
	{
		Famille = 0,
		Membre = 1
    }
}

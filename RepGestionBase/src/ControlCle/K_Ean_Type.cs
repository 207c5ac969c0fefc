/*
 * Key check that reads the "type" value and fails only when it equals "10"; any other returned
 * value passes.
 */
namespace RepGestionBase.ControlCle
{
	using RepGestionBase;
	using RepGestionBase.Replication;

	// EAN 13 Controlleur
	public class K_Ean_Type : ControleurCle
	{
		public K_Ean_Type(Fields Fields) : base(Fields)
		{
		}

		public override bool Verifie()
		{
			string type = RetourneValeur("type");

			if (type == "10") // Devise monnaie
			{
				return false;
			}

			return true;
		}
	}
}

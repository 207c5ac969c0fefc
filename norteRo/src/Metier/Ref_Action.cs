namespace norteRo.Metier
{
	/// <summary>
	/// Base de l'objet Finaliser pour classe ACDE, ATRA et AMVT
	/// </summary>
	public abstract class Ref_Action : RepMetier.TRefTable
	{
		private readonly string _Champ;

		/// <summary>
		/// Constructeur de l'objet finaliser, base pour les 3 derniers objets
		/// </summary>
		/// <param name="Table">Table des objets Création, Transfert & Mouvement (entcde, etcde, entmvt)</param>
		public Ref_Action(string Table)
			: base(Table)
		{
			// The key column is named after the table, e.g. "entcde" gives "no_entcde".
			_Champ = "no_" + Table;

			// Ignores every column except the key, no_magasin and action, so only action is
			// written back.
			this.EvConstruction += delegate(object sender, EventArgsConstruction e)
			{
				e.Parent.Comportement.ForceAll(RepCommon.TypeRW.Ignore);
				e.Parent.Comportement.Force(RepCommon.TypeRW.Read, _Champ);
				// The enttra table gets no no_magasin column here, which shifts the positions of
				// the values in Champs.
				if (Table != "enttra")
				{
					e.Parent.Comportement.Force(RepCommon.TypeRW.Read, "no_magasin");
				}
				e.Parent.Comportement.Force(RepCommon.TypeRW.Write, "action");
			};
			this.EvAddNewClassTable += delegate(object sender, EventArgsAddNewClassTable e)
			{
				// Champs order is key, no_magasin, action; for enttra it is key, action.
				e.ClassTable[_Champ] = ((object[])e.Champs)[0];
				if (Table != "enttra")
				{
					e.ClassTable["no_magasin"] = ((object[])e.Champs)[1];
					e.ClassTable["action"] = ((object[])e.Champs)[2];
				}
				else
				{
					e.ClassTable["action"] = ((object[])e.Champs)[1];
				}
			};
		}
	}
	/// <summary>
	/// Objet Finaliser mouvement
	/// </summary>
	public class Ref_AMvt : Ref_Action
	{
		/// <summary>
		/// Constructeur de l'objet finaliser mouvements
		/// </summary>
		public Ref_AMvt()
			: base("entmvt")
		{ }
	}
	/// <summary>
	/// Objet Finaliser création
	/// </summary>
	public class Ref_ACde : Ref_Action
	{
		/// <summary>
		/// Constructeur de l'objet finaliser création
		/// </summary>
		public Ref_ACde()
			: base("entcde")
		{ }
	}
	/// <summary>
	/// Objet Finaliser transfert
	/// </summary>
	public class Ref_ATra : Ref_Action
	{
		/// <summary>
		/// Constructeur de l'objet finaliser transfert
		/// </summary>
		public Ref_ATra()
			: base("enttra")
		{ }
	}
}

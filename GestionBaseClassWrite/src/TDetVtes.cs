using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase;
using RepGestionBase.Replication;
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{
	/// <summary>Classe de stockage de TDetVte.<br>
	/// Elle contient une OArrayList contenant des instances de<br>
	/// TDetVte.</br></br></summary>
	
	public class TDetVtes : TClassWrites<TDetVte>
	{
		// <summary>Constructeur de classe pour TDetVtes.</summary>

		public TDetVtes()
		{

		}

		/// <summary>
		/// Retire les détails de vente pas encore enregistrés dont la quantité est à zéro.
		/// </summary>
		public void AutoCleanMAJ()
		{
			for (int i = Count - 1; i >= 0; i--)
				if (!this[i].ReadOk() && this[i].QT_Vte == 0)
					Remove(this[i]);
		}
	}
}

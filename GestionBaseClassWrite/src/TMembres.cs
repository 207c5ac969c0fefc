using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{
	/// <summary>Classe de stockage de TMembre.<br>
	/// Elle contient une OArrayList contenant des instances de<br>
	/// TMembre.</br></br></summary>
	
	public class TMembres : TClassWrites<TMembre>
	{
		///<summary>Constructeur de classe pour TMembres.</summary>

		public TMembres()
		{

		}
	}
}

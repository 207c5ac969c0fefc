namespace RepGestionBase.Replication
{
	using TemplateObjet;
	using System.Xml.Serialization;
	
	


	/// <summary>
	/// TLiens contiens une liste des tablology liés a une tablology...
	/// </summary>
	public class TLiens : RepCommon.CollectionClass<uint>
	{
		/// <summary>
		/// Constructeur.
		/// </summary>
		public TLiens()
		{
		}
	}
}

/*
 * Typed list of Cle key entries, adding no behavior of its own.
 */
namespace RepGestionBase.Replication
{
	using logger;
	using RepCommon;
	using System.Collections.Generic;
	using System.Xml.Serialization;

	// Liste des clés
	public class Cles : List<Cle>
	{
		public Cles()
		{
		}
	}
}

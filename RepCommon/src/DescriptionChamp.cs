/*
 * Describes one table column; Reference returns Nom, which TChamps collections use as the lookup
 * key.
 */
using System.Xml.Serialization;

namespace RepCommon
{
	public class DescriptionChamp: TChamp
	{
		public string Nom;
		public int OrdinalPosition;
		public string TypeChamp;
		public bool NotNull;
		public decimal Taille;
		[XmlIgnore()]
		public string Reference 
		{
			get{return Nom;}
		}
		public override string ToString()
		{
			return Nom;
		}
	}
}

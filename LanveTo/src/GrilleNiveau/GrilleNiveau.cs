/*
 * Holds a grid's label and number, plus a string list deriving from a SerializableXml base.
 */
using System.Collections.Generic;

namespace LanveTo.GrilleNiveau
{
	public class GrilleNiveau
	{
		public string Libelle="";
		public string No_GrilleNiveau="";
	}

	public class ListRecante:TemplateObjet.SerializableXml<ListRecante>
	{
		public List<string> Liste = new List<string>();
	}
}

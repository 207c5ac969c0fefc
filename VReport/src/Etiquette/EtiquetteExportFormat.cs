/*
 * Label export settings that can be saved as XML. One record holds a named label format with its
 * scaling percentage, start and offset values, type and layout, and a container keeps a list of
 * these records.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TemplateObjet;

namespace VReport.Etiquette
{
	public class EtiquetteExportFormat : SerializableXml<EtiquetteExportFormat>
	{
		public string Libelle = "";
		public double Reduction = 0;//pourcentage
		public double DebutEdition = 0;
		public double Decalage = 0;
		public int TypeEtiquette = 0;
		public Etiquettes Format;
	}

	public class EtiquettesExportFormat : SerializableXml<EtiquettesExportFormat>
	{
		[NonSerialized, XmlIgnore]
		public List<EtiquetteExportFormat> Liste = new List<EtiquetteExportFormat>();

		/// <summary>
		/// The XML serializer reads and writes this array. Setting it replaces the whole list, and
		/// getting it returns a new array copy, so changes made to the returned array do not reach
		/// Liste.
		/// </summary>
		public EtiquetteExportFormat[] Etiquettes
		{
			set
			{   
				Liste.Clear();
				Liste.AddRange(value);
			}
			get
			{ 
				return Liste.ToArray();
			}
		}
	}
}

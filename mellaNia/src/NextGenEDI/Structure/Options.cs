/*
 * Loads option sets from XML embedded resources into Options objects keyed by their Code.
 * ReadOptions scans resource names that start with a prefix and hands each suffix to
 * LoadFromRecourceXML. That method deserializes the set and rebuilds DicElements from Elements,
 * since the dictionary is excluded from XML.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using Xml = TemplateObjet;

namespace mellaNia.NextGenEDI.Structure
{
	public class Options : Xml.SerializableXml<Options>
	{
		internal static Options LoadFromRecourceXML(string DonneeXML)
		{
			Options Lien = null;
			// The suffix received from ReadOptions has the NextGenEDI.CheminOption prefix put back
			// in front to form the full resource name.
			string info2 = NextGenEDI.CheminOption + DonneeXML;
			Stream myStream = Assembly.GetCallingAssembly().GetManifestResourceStream(info2);
			StreamReader XmlReader = new StreamReader(myStream, Encoding.Default);
			try
			{
				Lien = (Xml.SerializableXml<Options>.LoadFromXML(XmlReader));
			}
			finally
			{
				XmlReader.Close();
			}
			// A duplicate option code makes Add throw; it is rethrown with the set code and option
			// code in the message.
			Lien.DicElements.Clear();
			foreach(Option Opt in Lien.Elements)
			{
				try
				{ Lien.DicElements.Add(Opt.Code, Opt); }
				catch(Exception ex)
				{
					throw new Exception(Lien.Code+" "+Opt.Code, ex);
				}
			}
			return Lien;
		}
		
		internal static Dictionary<string ,Options> ReadOptions(string Chemin)
		{
			Dictionary<string, Options> DicOption = new Dictionary<string, Options>();
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			
			foreach (string info in myAssembly.GetManifestResourceNames())
			{
				if (info.StartsWith(Chemin))
				{
					Options Lien = LoadFromRecourceXML(info.Substring(Chemin.Length));
					
					// Two resources sharing the same Code make this Add throw.
					if (Lien != null)
					{ DicOption.Add(Lien.Code ,Lien); }
				}
			}
			
			return DicOption;
		}
		
		public string Code = "";
		public string Nom = "";
		public string Description = "";
		public readonly List<Option> Elements = new List<Option>();
		[NonSerialized]
		[XmlIgnore()]
		public Dictionary<string ,Option> DicElements = new Dictionary<string, Option>();
	}
}

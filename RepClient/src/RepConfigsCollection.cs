using System;
using System.Collections.Generic;
using TemplateObjet;

namespace RepClient
{
	/// <summary>
	/// Contenu du fichier repdconf.xml : une configuration RepConfig par service de réplication
	/// de la machine.
	/// </summary>
	[Serializable]
	public sealed class RepConfigsCollection : SerializableXml<RepConfigsCollection>, SerializableXml<RepConfigsCollection>.IOperationAfterXmlLoad
	{
		public List<RepConfig> RepServices = new List<RepConfig>();

		/// <summary>
		/// Les RepConfig lus dans la collection reçoivent la même normalisation que lus seuls.
		/// </summary>
		public void OnXmlLoad()
		{
			foreach (RepConfig c in RepServices)
				c.OnXmlLoad();
		}
	}
}

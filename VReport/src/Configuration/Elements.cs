/*
 * Generic cloneable list of configuration elements; adds only a public parameterless constructor.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using TemplateObjet;

namespace VReport.Configuration
{
     [Serializable]
     public class Elements<T> : ListeClone<T>
        where T:IAutoObject
	{
       public Elements()
		{
		}
	}
}

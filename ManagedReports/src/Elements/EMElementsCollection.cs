/*
 * Keeps report elements keyed by UID, filled either from the mr_element table or from XML, and
 * written back to XML. The database path runs a direct reader whose callback fills the collection
 * passed in as context data. That callback rejects duplicate UIDs and stores each row's third
 * column as InternalNo. It then sorts the collection by name and, only once every row is loaded,
 * links each operation element to the whole collection. XML reading and writing pick a serializer
 * for each element by its concrete type, EMSQLElement or EMOperationElement.
 */
using System.Xml.Serialization;
using System.Xml;
using RepGestionSQL;using System.Xml.Schema;
using logger;using System.Threading;
using TemplateObjet;

namespace ManagedReports.Elements
{
	public class EMElementsCollection : OrderedHashedList<EMElement>, IXmlSerializable
	{
		#region Proporiétés et Attributs
		public readonly Mutex LockCollection = new Mutex();
		#endregion
		#region Fonctions Spécifiques
		/// <summary>
		/// This key is what the UID indexer in LectureElement looks elements up by.
		/// </summary>
		protected override object GetKey(EMElement item)
		{
			return item.UID;
		}
		#region Lecture de la DB
		/// <summary>
		/// Returns whatever LectureElement leaves in ContextData; a null Collection makes the
		/// callback create a new one.
		/// </summary>
		public static EMElementsCollection GetGeneralCollection(ProgressTraitment LoadingTraitment, ISqlConnectionsPool DbLinker, EMElementsCollection Collection)
		{
			SQLDirectReader LectureRepository = new SQLDirectReader(DbLinker, "SELECT type_element, xml_def, no_mr_element FROM mr_element");
			LectureRepository.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(LectureElement);
			LectureRepository.ContextData = Collection;
			LectureRepository.Execute(LoadingTraitment);
			return LectureRepository.ContextData as EMElementsCollection;
		}

		private static void LectureElement(SQLDirectReader TRead, SQLReaderResult Results)
		{
			EMElementsCollection Collection;
			if (TRead.ContextData != null)
			{
				Collection = TRead.ContextData as EMElementsCollection;
			}
			else
			{
				Collection = new EMElementsCollection();

			}
			// Clearing first makes a reload replace the contents instead of appending to them.
			Collection.Clear();
			while (Results.DataReader.Read())
			{
				// Checked once per row, so a long load can stop between elements.
				TRead.CancelCheck();
				EMElement Element;
				// A type of 0 is parsed as an SQL element; any other value is parsed as an
				// operation element.
				if (Results.DataReader.GetInt32(0) == 0)
				{
					Element = EMSQLElement.FromXml(Results.DataReader.GetString(1));
				}
				else
				{
					Element = EMOperationElement.FromXml(Results.DataReader.GetString(1));
				}
				// A duplicate UID aborts the load with an exception that cites both the new
				// element and the one already stored.
				if (Collection.Contains(Element))
					throw new UEG_Exception(UEG_Exception.Erreurs.erreur, Element.ToString(), Collection[Element.UID].ToString());
				Element.InternalNo = Results.DataReader.GetValue(2).ToString();
				Collection.Add(Element);
			}
			Collection.SortByName();
			// Linking waits until every row is added, so an operation element can reach elements
			// read after it.
			foreach (EMElement Element in Collection)
			{
				if (Element is EMOperationElement)
				{
					(Element as EMOperationElement).LinkWithContext(Collection);
				}
			}
			TRead.ContextData = Collection;

		}
		#endregion

		#region Implémentation de IXmlSerializable
		public XmlSchema GetSchema()
		{
			return null;
		}
		#region Lecture
		public void ReadXml(XmlReader reader)
		{
			XmlSerializer XmlSQLSerializer = new XmlSerializer(typeof(EMSQLElement));
			XmlSerializer XmlOperationSerializer = new XmlSerializer(typeof(EMOperationElement));


			// This must be captured before Read(), because a self-closing element has no end tag
			// for ReadEndElement to consume.
			bool IsEmptyCollection = reader.IsEmptyElement;
			reader.Read();
			if (IsEmptyCollection)
				return;
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				EMElement CurrentItem = null;
				if (reader.LocalName == typeof(EMSQLElement).Name)
				{
					CurrentItem = XmlSQLSerializer.Deserialize(reader) as EMElement;
				}
				else if (reader.LocalName == typeof(EMOperationElement).Name)
				{
					CurrentItem = XmlOperationSerializer.Deserialize(reader) as EMElement;
				}
				else
				{
					// Unknown child elements are skipped whole, so the loop still advances.
					reader.ReadOuterXml();
				}
				// Skips whitespace, so the loop test sees either the next element or the closing
				// tag.
				reader.MoveToContent();
				if (CurrentItem != null)
					Add(CurrentItem);
			}
			reader.ReadEndElement();
		}
		#endregion
		#region Ecriture
		public void WriteXml(XmlWriter writer)
		{
			XmlSerializer XmlSQLSerializer = new XmlSerializer(typeof(EMSQLElement));
			XmlSerializer XmlOperationSerializer = new XmlSerializer(typeof(EMOperationElement));			
				
			// Only the two known subtypes are written, which are the same ones ReadXml recognises.
			foreach (EMElement Element in this)
			{
				if (Element is EMSQLElement)
				{
					XmlSQLSerializer.Serialize(writer, Element);
				}
				else if (Element is EMOperationElement)
				{
					XmlOperationSerializer.Serialize(writer, Element);

				}

			}
		}

		#endregion
		#endregion
		public void SortByTitle()
		{
			Sort(EMElement.ComparisonByTitle);
		}


		public void SortByName()
		{
			Sort(EMElement.ComparisonByName);
		}
		#endregion
	}

}

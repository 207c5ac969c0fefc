using System.IO;
using System.Text;

namespace TemplateObjet
{
	/// <summary>
	/// Description résumée de ISerializableXml.
	/// </summary>
	public interface ISerializableXml 
	{
		#region méthodes disponibles
		/// <summary>
		/// Sérialise un objet et sauve les données dans un FileStream PROTEGEE
		/// </summary>
        /// <param name="s">Un stream accesible en ecriture </param>
        void SaveAsXML(Stream s);

        /// <summary>
        /// Sérialise un objet et sauve les données dans un FileStream PROTEGEE
        /// </summary>
        /// <param name="s">Un TextWriter accesible en ecriture </param>
        void SaveAsXML(TextWriter s);
		
		
		/// <summary>
		/// Sérialise un objet et sauve les données dans un fichier
		/// </summary>
		/// <param name="Filename">le chemin & le nom du fichier</param>
		/// <param name="Encoding">un encodage pour le fichier final</param>
		void SaveToXmlFile(string Filename, Encoding Encoding);
		
		/// <summary>
		/// Sérialise un objet et sauve les données dans un fichier
		/// </summary>
		/// <param name="Filename">le chemin & le nom du fichier</param>
		void SaveToXmlFile(string Filename);
		
		/// <summary>
		/// 	Convertion de un objet en texte XML
		/// </summary>
		/// <returns> string au Format d'un message XML</returns>
		string ToXml();

		#endregion
	}
}

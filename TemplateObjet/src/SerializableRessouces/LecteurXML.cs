using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace TemplateObjet.SerializableRessouces
{
	/// <summary>
	/// Description résumée de LecteurXML.
	/// </summary>
	public abstract class LecteurXML<TClass> : ILecteurXML where TClass : class, IRessourceXML 
	{
		#region Variables privées
		private Dictionary<string, TClass>	_DicDonnee		= new Dictionary<string, TClass>();
		private List<TClass>				_List			= new List<TClass>();
		private string						_MessageErr		= "";
		protected event EventHandler		EvDoublon;
		#endregion

		#region Assesseurs
		/// <summary>
		/// Dictionnaire des données
		/// </summary>
		public Dictionary<string, TClass> DicDonnee
		{
			get {return _DicDonnee;}
		}

		/// <summary>
		/// Message qui indique les erreurs de chargement
		/// </summary>
		public string MessageErr
		{
			get {return _MessageErr;}
		}

		/// <summary>
		/// Liste des données
		/// </summary>
		public List<TClass> List
		{
			get {return _List;}
		}
		#endregion

		#region ILecteurXML Members

		/// <summary>
		/// Lecture du répertoire de l'assembli
		/// </summary>
		/// <param name="Assembly">L'assembly à chager</param>
		/// <param name="SousDossier">Le sous dossier où rechercher les xml </param>
		public List<TClass> LectureParamDynamiques(Assembly Assembly, string SousDossier)
		{
			List<TClass> TempList = new List<TClass>();
			//Recherche les fichiers xml de conception d'Onglet et de page
			foreach (string srcFile in Assembly.GetManifestResourceNames())
			{
				// Matches resource names containing ".<SousDossier>." and ".xml". A match at
				// position 0 is skipped because the test is > 0.
				if (srcFile.IndexOf(string.Format(".{0}.", SousDossier))> 0 && srcFile.IndexOf(".xml") > 0)
				{
					TClass NewDonnee		= LoadXml(Assembly, srcFile);
					TempList.Add(NewDonnee);
				}
			}
			return TempList;
		}

		public void AddAssembly(Assembly Assembly, string SousDossier)
		{
			// The first entry with a given Name wins. Later duplicates only overwrite MessageErr
			// with the last collision and raise EvDoublon.
			foreach(TClass Item in LectureParamDynamiques(Assembly, SousDossier))
			{
				//Teste si il existe déjà
				if (!_DicDonnee.ContainsKey(Item.Name))
				{
					_DicDonnee.Add(Item.Name, Item);
					_List.Add(Item);
					// Called only for newly added items, after they are in both the dictionary and
					// the list.
					AddOK(Item);
				}
				else
				{
					_MessageErr	= string.Format("{0} / {1} / {2}", Assembly.ToString(), SousDossier, Item.Name);
					if (EvDoublon != null)
						EvDoublon(this, EventArgs.Empty);
				}
			}
		}

		protected virtual void AddOK(TClass Donnee)
		{
		}

		public TClass LoadXml(Assembly Assembly, string XMLSchemaName)
		{
			//chargement des paramètres
			TClass OCSSchema	= default(TClass);
			// Returns null when the resource name is missing, and Close would then throw.
			Stream xmlStream	= Assembly.GetManifestResourceStream(XMLSchemaName);

			try
			{
				XmlSerializer xml = new XmlSerializer(typeof(TClass));
				// A root element of the wrong type yields null through the 'as' cast.
				OCSSchema		  = xml.Deserialize(xmlStream) as TClass;
			}
			finally
			{
				xmlStream.Close();
			}

			return OCSSchema;
		}
		#endregion
	}
}

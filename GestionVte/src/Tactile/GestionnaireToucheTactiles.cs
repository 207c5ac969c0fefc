/*
 * Holds touch-key lists for XML storage. ToucheTactiles is a plain list of ToucheTactile, and
 * ToucheTactilesXML pairs one with a size value that defaults to 4, serialized through
 * SerializableXml with Bitmap declared as a known type. GetToucheTactiles calls Base64ToImage on
 * each key before returning the list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using RepGestionBase.Replication;
using TemplateObjet;
using RepGestionBase;

namespace GestionVte.Tactile 
{
	public class ToucheTactiles : List<ToucheTactile> 
	{
		public ToucheTactiles()
		{
		}
	}

	[XmlInclude(typeof(Bitmap))]
	public class ToucheTactilesXML : SerializableXml<ToucheTactilesXML>
	{
		private int _Taille = 4;
		private ToucheTactiles _ToucheTactiles = new ToucheTactiles();
		public int Taille
		{
			get
			{
				return this._Taille;
			}
			set
			{
				this._Taille = value;
			}
		}

		public ToucheTactiles ToucheTactiles
		{
			get
			{
				return this._ToucheTactiles;
			}
		}

		public ToucheTactilesXML()
		{
		}
		
		public ToucheTactilesXML(ToucheTactiles ToucheTactiles, int Taille)
		{
			this._ToucheTactiles = ToucheTactiles;
			this._Taille = Taille;
		}

		/// <summary>
		/// The conversion runs on every call, and the stored list itself is returned.
		/// </summary>
		public ToucheTactiles GetToucheTactiles()
		{
			foreach (ToucheTactile current in this._ToucheTactiles)
			{
				current.Base64ToImage();
			}
			return this._ToucheTactiles;
		}

	}
}

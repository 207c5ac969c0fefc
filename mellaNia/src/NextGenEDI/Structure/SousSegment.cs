using System;
using System.Collections.Generic;
using TemplateObjet;


namespace mellaNia.NextGenEDI.Structure
{
	/// <summary>
	/// Sous segments
	/// </summary>
	public class SousSegment : CodeUtilise
	{
		/// <summary>
		/// Elements du Segment
		/// </summary>
		public readonly List<Element> Elements = new List<Element>();

		/// <summary>
		/// Construction d'un segment
		/// </summary>
		public SousSegment()
		{

		}

		/// <summary>
		/// Construction d'un segment
		/// </summary>
		internal SousSegment(AideSousSegment AideSousSegment)
			: this()
		{
			// Code is copied before Construction so the segment is identified even if none of its
			// elements are found.
			this.Code = AideSousSegment.Code;
			this.Construction(AideSousSegment);
		}

		/// <summary>
		/// Convertion en SousSegment avec l'ensemble de ces champs remplis
		/// </summary>
		/// <returns>Sous segment convertit</returns>
		internal SousSegment ToSousSegment()
		{
			// Builds a new segment carrying the same code and type, with each element converted
			// through ToElement instead of shared.
			SousSegment SousSegment = new SousSegment();
			SousSegment.Code = this.Code;
			SousSegment.Type = this.Type;

			foreach (Element o in Elements)
			{
				SousSegment.Elements.Add(o.ToElement());
			}

			return SousSegment;
		}

		/// <summary>
		/// Convertion en SousSegment avec l'ensemble de ces champs remplis
		/// </summary>
		/// <returns>Sous segment convertit</returns>
		internal override CodeUtilise ToCodeUtilise()
		{
			return this.ToSousSegment();
		}

		/// <summary>
		/// Convertion en SousSegment avec l'ensemble de ces champs remplis
		/// </summary>
		/// <returns>Sous segment convertit</returns>
		internal SousSegment ToCodeUtiliseBase()
		{
			// Copies only code and type and leaves the element list empty, unlike ToSousSegment.
			return new SousSegment()
			{
				Code = this.Code,
				Type = this.Type
			}; ;
		}

		/// <summary>
		/// Méthode qui calcul la clef des éléments du segment
		/// </summary>
		/// <param name="Cle">Clef parent</param>
		internal override void _CalCulCleSegmentDeDonnee(string Cle)
		{
			base._CalCulCleSegmentDeDonnee(Cle);

			foreach (Element e in Elements)
			{
			    // Children take the key this segment has just computed, so the base call must come
			    // first.
			    e._CalCulCleSegmentDeDonnee(_Cle);
			}
		}

		#region Methode Interne

		/// <summary>
		/// Construction en fonction de l'aide des champs
		/// </summary>
		/// <param name="AideSousSegment"></param>
		internal void Construction(AideSousSegment AideSousSegment)
		{
			Element Element;
			foreach (string Code in AideSousSegment.Elements)
			{
				// Codes missing from the shared element dictionary are silently skipped, so
				// Elements can end up shorter than the help list or empty.
				if (NextGenEDI._AideElements.DicElements.ContainsKey(Code))
				{
					Element = new Element(NextGenEDI._AideElements.DicElements[Code]);
					this.Elements.Add(Element);
				}
			}
		}
		#endregion
	}
}

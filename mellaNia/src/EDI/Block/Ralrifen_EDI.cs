/*
 * Writes two EDIFACT segments, PRI and BGM, as text using the separators and terminator from the
 * UNA passed to the constructor. Each starts with its tag and a composite, then adds each element
 * after a separator, passed through FiltreService with a length argument. Trailing separators are
 * trimmed before the terminator is appended.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using TemplateObjet;
using TemplateObjet.ParamsControl.TypeParametre;

namespace mellaNia.EDI.Block
{
	internal class PRI:SegmentEDIFACT
	{
		public C509 C509= new C509();
		public string ModificationDuPrixDansLaSous_ligne="";

		public PRI(UNA UNA):base(UNA)
		{

		}

		public override string WriteEDI()
		{
			// Without a UNA there are no separators to write with, so no segment is produced and
			// null is returned.
			if(_UNA==null)
				return null;
			StringBuilder SB = new StringBuilder();
			SB.Append("PRI");

			SB.Append(C509.WriteEDI(_UNA));

			#region ModificationDuPrixDansLaSous_ligne 45 à an..3 45
			SB.Append(_UNA.Separateur);
			SB.Append(_UNA.FiltreService(ModificationDuPrixDansLaSous_ligne,3));
			#endregion

			// TrimEnd removes every trailing element and composite separator. An empty
			// ModificationDuPrixDansLaSous_ligne, together with any empty trailing composite
			// parts, leaves nothing after the last filled value.
			return SB.ToString().TrimEnd(new char[]{_UNA.Separateur,_UNA.SerparateurInterne}) +_UNA.FinSegment;
		}
	}

	internal class BGM:SegmentEDIFACT
	{
		public C002 C002 = new C002();

		public string NumeroDuDocumentOuMessage="";
		public string FonctionDuMessage="";
		public string TypeDeReponse="";

		public BGM(UNA UNA):base(UNA)
		{

		}

		public override string WriteEDI()
		{
			if(_UNA==null)
				return null;
			StringBuilder SB = new StringBuilder();
			SB.Append("BGM");

			SB.Append(C002.WriteEDI(_UNA));

			#region NumeroDuDocumentOuMessage	N° de bon de commande message 87	an..35
			SB.Append(_UNA.Separateur);

			//Réceptionne : ne pas passer en majuscule le numéro de commande répondue
			SB.Append(_UNA.FiltreService(NumeroDuDocumentOuMessage,35));
			#endregion

			#region FonctionDuMessage		Code de type de réponse 60	an..3
			SB.Append(_UNA.Separateur);

			SB.Append(_UNA.FiltreService(FonctionDuMessage,3));
			#endregion

			#region TypeDeReponse			réponse en casse 24	
			SB.Append(_UNA.Separateur);

			SB.Append(_UNA.FiltreService(TypeDeReponse,3));
			#endregion

			// If TypeDeReponse and FonctionDuMessage are both empty, both of their separators are
			// stripped, so the segment ends right after the order number.
			return SB.ToString().TrimEnd(new char[]{_UNA.Separateur,_UNA.SerparateurInterne}) +_UNA.FinSegment;
		}
	}
}

using System;
using System.Text;

namespace mellaNia.EDI.Block
{
	internal class PIA : SegmentEDIFACT
	{
		public string QualifiantDeLaFonctionIdentificationDuProduit = ""; // AF Type de code article
		public C212 C212_0 = new C212();		// 7143 Code article		AN..17
		public C212 C212_1 = new C212();		// 1131 Liste des codes 	AN..3
		public C212 C212_2 = new C212();		// 3055 Version de la liste	AN..3
		public C212 C212_3 = new C212();		// 7140 Code sous-type item (EDCF) EN, PI, UP
		public C212 C212_4 = new C212();		// 7143 Code sous-type item (EDCF) EN, PI, UP

		public PIA(UNA UNA)
			: base(UNA) { } 


		public override string WriteEDI()
		{
			if (_UNA == null)
				return null;
			StringBuilder strBuild = new StringBuilder();
			strBuild.Append("PIA");
			strBuild.Append(_UNA.Separateur);
			strBuild.Append(_UNA.FiltreService(QualifiantDeLaFonctionIdentificationDuProduit, 3));
			strBuild.Append(C212_0.WriteEDI(_UNA));
			strBuild.Append(C212_1.WriteEDI(_UNA));
			strBuild.Append(C212_2.WriteEDI(_UNA));
			strBuild.Append(C212_3.WriteEDI(_UNA));
			strBuild.Append(C212_4.WriteEDI(_UNA));
			return strBuild.ToString().TrimEnd(_UNA.Separateur, _UNA.SerparateurInterne) + _UNA.FinSegment;
		}
	}
}

/*
 * Holds the XML-serialised parameters of a transfer update: the transfer number, store numbers,
 * dates for new requests and supplier orders, supplier priorities, an optional line range or list,
 * and options. The range bounds are also given as 64-bit numbers.
 */
using System;
using TemplateObjet;

namespace zenbeVex
{
	public class MiseAJourArgs : SerializableXml<MiseAJourArgs>
	{
		public string NoEntTra = "";
		public string NoMagasinE;
		public string NoMagasinR;
		public DateTime DateNouvelleDemandeTransfert = DateTime.Now;
		public DateTime DateCommandeFournisseur = DateTime.Now;
		public string[] PrioriteFournisseurs = new string[]{};

		public string CodeLigTraDebut;
		public string CodeLigTraFin;
		public string[] NoLigTras;
		
		public OptionsMiseAJour Options;

		public MiseAJourArgs() { }
		public MiseAJourArgs(OptionsMiseAJour options) { this.Options = options; }

		/// <summary>
		/// A plain number is used as it is. For "a-b", b is shifted left 14 bits and added: "12-3"
		/// gives 12 + 49152 = 49164. Null, or more than one dash, gives 0.
		/// </summary>
		public long CodeLigTraDebutInt64
		{
			get
			{
				if (this.CodeLigTraDebut == null) return 0;
				string[] tab = this.CodeLigTraDebut.Split(new char[] { '-' });
				if (tab.Length == 1)
					return System.Convert.ToInt64(tab[0]);
				if (tab.Length == 2)
					return System.Convert.ToInt64(tab[0]) + (System.Convert.ToInt64(tab[1]) << 14);
				return 0;
			}
		}
		/// <summary>
		/// Same encoding as CodeLigTraDebutInt64, applied to the upper bound.
		/// </summary>
		public long CodeLigTraFinInt64
		{
			get
			{
				if (this.CodeLigTraFin == null) return 0;
				string[] tab = this.CodeLigTraFin.Split(new char[] { '-' });
				if (tab.Length == 1)
					return System.Convert.ToInt64(tab[0]);
				if (tab.Length == 2)
					return System.Convert.ToInt64(tab[0]) + (System.Convert.ToInt64(tab[1]) << 14);
				return 0;
			}
		}
	}
}

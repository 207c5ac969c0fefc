/*
 * Turns a list of long codes into text, with one entry per group of codes that share the same low
 * 14 bits. ToString, which Plage also calls, sorts the list in place and writes each group as one
 * code or as a range from its first to its last code. It then caches the text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LoadResources;

namespace RepCommon.Utilitaires
{
	public class PlagesText
	{
		/// <summary>
		/// Null means the text must be rebuilt; only AddCode and Clear set it back to null.
		/// </summary>
		private string _CacheResult;

		public string Plage
		{
			get
			{
				return this.ToString();
			}
		}

		private List<long> _Codes = new List<long>();
		public string Separateur = ", ";
		public string TagSimple = "{0}";
		public string TagPlage = LoadPack.MarkForTranslation("de {0} à {1}"); 

		public void AddCode(long Code)
		{
			_Codes.Add(Code);
			_CacheResult = null;
		}

		/// <summary>
		/// Drops every code added so far.
		/// </summary>
		public void Clear()
		{
			_Codes.Clear();
			_CacheResult = null;
		}

		/// <summary>
		/// Orders by the low 14 bits first, then by the bits above them; for example, 16386 (low 2)
		/// sorts before 5 (low 5).
		/// </summary>
		private int TriDesCodes(long A, long B)
		{
			int iAv = (int)A & (int)ConstId.Masque;
			long lAp = A >> (int)ConstId.DecalageDroit;
			int iBv = (int)B & (int)ConstId.Masque;
			long lBp = B >> (int)ConstId.DecalageDroit;

			if (iAv < iBv)
				return -1;
			if (iAv > iBv)
				return 1;
			if (lAp < lBp)
				return -1;
			if (lAp > lBp) 
				return 1;
			
			return 0;
		}


		public override string ToString()
		{
			if (_CacheResult == null)
			{
				if (_Codes.Count == 0)
				{
					_CacheResult = "";
					return _CacheResult;
				}
				
				StringBuilder str = new StringBuilder();

				// On trie les indexes
				_Codes.Sort(new Comparison<long>(this.TriDesCodes)); 
				 
				int iPrecedent = (int)_Codes[0] & (int)ConstId.Masque;
				long iPremier = _Codes[0];
				long iDernier = _Codes[0];
				
				int iCourrant;
				foreach (long index in _Codes)
				{
					iCourrant = (int)index & (int)ConstId.Masque;
					// A change of low bits ends the current group: that group is written, then a
					// new group starts at this code.
					if (iCourrant != iPrecedent)
					{
						if (str.Length != 0)
							str.Append(Separateur);

						// Equal ends, as with a single code or copies of it, give TagSimple;
						// otherwise TagPlage shows only the first and the last code.
						if (iPremier == iDernier)
							str.Append(LoadPack.StringFormat(TagSimple, new object[] { StringSQL.FormatNoInterne(iPremier.ToString()) }));
						else
							str.Append(LoadPack.StringFormat(TagPlage, 
								new object[] { StringSQL.FormatNoInterne(iPremier.ToString()), 
											   StringSQL.FormatNoInterne(iDernier.ToString()) }));

						iPrecedent = iCourrant;
						iPremier = index;
					}
					iDernier = index;
				}
				// The loop never writes the last group, so it is written here.
				if (str.Length != 0)
					str.Append(Separateur);

				if (iPremier == iDernier)
					str.Append(LoadPack.StringFormat(TagSimple, new object[] { StringSQL.FormatNoInterne(iPremier.ToString()) })); 
				else
					str.Append(LoadPack.StringFormat(TagPlage, 
						new object[] { StringSQL.FormatNoInterne(iPremier.ToString()), 
											   StringSQL.FormatNoInterne(iDernier.ToString()) }));

				_CacheResult = str.ToString();
			}
			return _CacheResult;
		}
	}
}

/*
 * Tracks the longest formatted text seen for a report element and how many values were added. Add
 * and AddDetailed format a value through the element and pass the text to AddString. AddString
 * keeps the longest text, line by line for multi-line text types, and returns the line count.
 * TakeBiggest merges measurements from other instances.
 */
using System;
using VReport.Configuration;
using VReport.Constantes;
using System.Drawing;

namespace VReport.ReportDatas
{
	public class BiggestValueInfo
	{
        private const char BestFitChar = 'V';
        string _ExactString = "";
        #region Plus grande chaine
	    public string StringTag
	    {
	        get { return this._ExactString; }
	    }
	    /// <summary>
	    /// A run of 'V' characters as long as StringTag; "abc" gives "VVV".
	    /// </summary>
	    public string StringAverageTag
	    {
	        get
	        {
	            string retour = "";
	            for (int position = 0; position < StringTag.Length; position++)
	                retour += BestFitChar;
	            return retour;
	        }
	    }
        #endregion

		public BiggestValueInfo()
		{
		}
		/// <summary>
		/// Copies text and count from each other instance whose text is at least as long. On equal
		/// lengths the later instance wins.
		/// </summary>
		public void TakeBiggest(params BiggestValueInfo[] Others)
		{
			foreach(BiggestValueInfo current in Others)
			{
				if(this._ExactString.Length<=current._ExactString.Length)
        		{
					this._ExactString = current._ExactString;
					this._NbDataDone = current._NbDataDone;
 				}
			}
		}
        private int _NbDataDone = 0;
	    public int AddDetailed(ColumnParameter Column, object Data)
        {
            return AddString(Column, Column.DetailedFormat(Data).Text);
        }
        public int Add(ElementParameter Element, object Data)
        {
            return AddString(Element, Element.Format(Data).Text);
        }
        /// <summary>
        /// Empty text returns 1 without being counted. Image and RefPhoto return 1 without being
        /// measured or counted. Text-like types split on '\n', keep the longest line and return the
        /// number of lines, so "ab\ncdef" keeps "cdef" and returns 2. Other types compare the whole
        /// text and return 1.
        /// </summary>
        public int AddString(ElementParameter Element,string Pretender)
        {
            if (Pretender.Length == 0)
                return 1;
            int NbLigne = 1;
            switch (Element.Type)
            {
                case ElementFieldType.Image:
                case ElementFieldType.RefPhoto:
                    return 1;
                case ElementFieldType.Reference:
                case ElementFieldType.Texte:
                case ElementFieldType.Enum:
                case ElementFieldType.Semaine:
                case ElementFieldType.Quinzaine:
                    //On regarde si la chaine est multiligne
                    if (Pretender.IndexOf('\n') > -1)
                    {
                        string[] CutObject = Pretender.Split('\n');
                        NbLigne = CutObject.Length;
                        Pretender = "";
                        foreach (string CuttedString in CutObject)
                            if (CuttedString.Length > Pretender.Length)
                                Pretender = CuttedString;
                    }
                    if (Pretender.Length > _ExactString.Length)
                        _ExactString = Pretender;
                    break;
                default:
                    //Si la chaine est plus grande que celle actuellement stockée,
                    //on prend
                    if (Pretender.Length > _ExactString.Length)
                        _ExactString = Pretender;
                    break;
            }
            _NbDataDone++;
            return NbLigne;
        }
	}
}

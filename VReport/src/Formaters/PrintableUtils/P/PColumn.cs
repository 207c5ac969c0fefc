/*
 * Abstract base for a printable report column. It copies the title, group title, width, line
 * count, data id and minimum height multiplier from a column definition, fixes the column's
 * horizontal position and keeps a link to the owning schema. Subclasses draw the separator,
 * measure a data line, switch visibility by data id and render one data line.
 */
#region Using directives

using PdfSharp.Drawing;
using PdfSharp.Pdf;
using VReport.Utilitaires;
using VReport.Configuration;
using VReport.ReportDatas;
#endregion

namespace VReport.Formaters.PrintableUtils.P
{
	/// <summary>
	/// Description résumée de PColumn.
	/// </summary>
	public abstract class PColumn
	{
		public readonly PSchema Schema;
		public PrintableString Title = new PrintableString("");
		public readonly string DataUID;
		public readonly string MultiTitle="";
		public readonly double PosX;
		private bool _ContainsImages;
		public double Width;
		public double NbLines;
		public double MinLineHeightMult;
		public bool ContainsImages
		{
			get{return _ContainsImages;}
			set
			{
				_ContainsImages=value;
				// Each write is passed on to the schema, so the schema's flag holds the last value
				// written by any column.
				Schema.ContainsImages=value;
			}
		}
		public PColumn(PSchema Schema,global::VReport.Formaters.PrintableUtils.C.CColumn Base,double XPos)
		{
			this.Schema=Schema;
			PosX=XPos;
			Title=Base.Title;
			MultiTitle=Base.MultiTitle;
			Width=Base.Width;
			NbLines=Base.NbLines;
			DataUID=Base.DataUID;
			MinLineHeightMult=Base.MinHeightMultiply;
		}
		public override string ToString()
		{
			// When a group title is set, the text is the group title, a slash, then the title;
			// otherwise it is the title text alone.
			if (MultiTitle!="")
				return MultiTitle+"/"+Title;
			else
				return Title.Text;
		}
		public abstract PColumn SetVisibility(string DataUID,bool Visible);
		public abstract void RenderHSep(double Y,double pY);
		public abstract void GetMaxSize(DataSetLine Data,ref double BaseLine,ref double Add);
		public abstract double RenderDataLine(double Position,DataSetLine Data,bool Simulate,bool lCondition,bool dCondition);
	}
}

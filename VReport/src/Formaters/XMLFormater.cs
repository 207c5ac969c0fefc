/*
 * Exports a report data set as XML, to a file path or a caller-supplied stream. Render sets up the
 * tag-name rules, opens the writer and the report root, then drives page rendering through
 * RenderLine. RenderLine opens an element when a group key changes and writes each leaf line with
 * one child per visible column. Element names come from element titles, reduced to lowercase
 * letters, digits and underscores, and are cached per title. Only a stream opened here from a path
 * is closed afterward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;

using LoadResources;
using VReport.Configuration;
using VReport.ReportDatas;

namespace VReport.Formaters {
	public class XMLFormater : VReportFormater {
		private string _Filename = "";
		private System.IO.StreamWriter _FileStream;
		private bool _MustCloseStream;
		private XmlWriter _Writer;

		public XMLFormater(string Filename) {
			this._Filename = Filename;
		}

		/// <summary>
		/// Wraps the stream in a StreamWriter. _MustCloseStream stays false, so Render does not
		/// close it.
		/// </summary>
		public XMLFormater(System.IO.Stream Stream) {
			this._FileStream = new System.IO.StreamWriter(Stream);
		}

		public XMLFormater(System.IO.StreamWriter Stream) {
			this._FileStream = Stream;
		}

		public override string ToString() {
			if (_Filename != "") {
				return LoadResources.LoadPack.StringFormat("Exportation XML vers le fichier '{0}'", Path.GetFileName(_Filename));
			}
			return LoadResources.LoadPack.Translate("Exportation XML");
		}


		/// <summary>
		/// Key of the currently open element per group level, indexed by Level; null means no
		/// element has been opened yet for that level.
		/// </summary>
		private string[] _LastLevels;

		private Dictionary<char,char>_ReplaceChar = new Dictionary<char,char>();
		

		private Dictionary<string,string>_Cache = new Dictionary<string,string>();

		private List<char> _PermChar;
		/// <summary>
		/// Lowercases the title, maps the listed accented letters to plain ones, and turns any
		/// other character outside a-z and 0-9 into an underscore. An underscore is prefixed when
		/// the result is empty or starts with a digit. Example: "2e Année" gives "_2e_annee".
		/// </summary>
		private string GetTitle(ElementParameter Element) {
			string fullTitle = Element.CompleteLocalizedTitle.ToLower();
			if(_Cache.ContainsKey(fullTitle)){
				return _Cache[fullTitle];
			}
			string title = "";

			string rtitle = fullTitle;
			foreach(KeyValuePair<char,char>oneChar in _ReplaceChar){
				rtitle = rtitle.Replace(oneChar.Key, oneChar.Value);
			}

			foreach (char c in rtitle) {
				if (_PermChar.Contains(c)) {
					title += c;
				} else {
					title += "_";
				}
			}
			if (title.Length == 0 || char.IsDigit(title[0])) {
				title = "_" + title;
			}

			_Cache.Add(fullTitle,title);
			return title;
		}	
		
		/// <summary>
		/// Detail lines and the measuring pass write nothing, and every call reports zero height.
		/// </summary>
		protected override double RenderLine(double Position, DataSetLine Datas, bool Evaluate) {
			if (Datas.DetailLevel != 0) {
				return 0;
			}
			if (!Evaluate) {
				// The level test comes first, so _LastLevels, sized _nbLevels, is indexed only for
				// group lines. A changed key closes the element already open for that level, if
				// any, then opens a new one. Level 0 opens "data"; other levels are named after
				// their definition, with the formatted key as the name attribute.
				if(Datas.Level != this._nbLevels && _LastLevels[Datas.Level] != Datas.Key.ToString()){
					if (_LastLevels[Datas.Level] != null) {
						_Writer.WriteEndElement();
					}
					_LastLevels[Datas.Level] = Datas.Key.ToString();
					if (Datas.Level > 0) {
						_Writer.WriteStartElement(GetTitle(this.ReportDataSet._LevelsDef[Datas.Level - 1]));
						_Writer.WriteAttributeString("name", this.ReportDataSet._LevelsDef[Datas.Level - 1].Format(Datas.Key).ToString());
					} else {
						_Writer.WriteStartElement("data");
					}
					return 0;
				}
				// A line reaching here is written as one element named after its level, with a
				// child per visible column.
				_Writer.WriteStartElement(GetTitle(this.ReportDataSet._LevelsDef[Datas.Level - 1]));
				_Writer.WriteAttributeString("name", this.ReportDataSet._LevelsDef[Datas.Level - 1].Format(Datas.Key).ToString());
				object objvalue;
				foreach (ColumnParameter col in this.ReportDataSet._ColumnsDef) {
					if (col.Visible) {
						objvalue = Datas.ColumnsDatas[col.DataStockIndex];
						_Writer.WriteStartElement(GetTitle(col));
						// A detailed column writes its overall value under a translated "total"
						// child, then one child per extended key in sorted order. A data index
						// outside the line's data is formatted as null.
						if (col.DetailsElement != null) {							
							_Writer.WriteElementString(LoadPack.Translate("total"), col.Format(objvalue).Text);
							foreach (object TrueKey in col.ExDataInfosSortedKeys) {
								int exDataStockIndex = col.ExDataInfos[TrueKey].DataIndex;
								if (exDataStockIndex >= 0 && exDataStockIndex < Datas.ColumnsDatas.Count) {
									objvalue = Datas.ColumnsDatas[exDataStockIndex];
								} else {
									objvalue = null;
								}
								_Writer.WriteStartElement(GetTitle(col.DetailsElement));
								_Writer.WriteAttributeString("name",col.DetailsElement.Format(TrueKey).ToString());
								_Writer.WriteString(col.Format(objvalue).Text);
								_Writer.WriteEndElement();
							}
						} else {
							_Writer.WriteString(col.Format(objvalue).Text);
						}
						_Writer.WriteEndElement();
					}
				}
				_Writer.WriteEndElement();
			}
			return 0;
		}

		public override void Render(DataSet DataSet) {
			base.Render(DataSet);
			char[] perms = {
				   'a','b','c','d','e','f','g','h','i','j','k','l','m','n','o','p','q', 'r', 's', 't', 'u', 'v','w', 'x', 'y', 'z', '0', '1', '2', '3', '4', '5','6', '7', '8', '9'
			};
			this._ReplaceChar.Clear();
			this._ReplaceChar.Add('é','e');
			this._ReplaceChar.Add('è','e');
			this._ReplaceChar.Add('ê','e');
			this._ReplaceChar.Add('à','a');
			this._ReplaceChar.Add('â','a');
			this._ReplaceChar.Add('î','i');
			this._PermChar = new List<char>(perms);
			this._LastLevels = new string[this._nbLevels];
			try {
				// The file is opened here only when no stream was given, and only then closed in
				// the finally block. XmlWriter.Create with default settings does not close the
				// StreamWriter it writes to.
				if (_FileStream == null) {
					_MustCloseStream = true;
					_FileStream = new System.IO.StreamWriter(_Filename);
				}
				_Writer = XmlWriter.Create(_FileStream);
				_Writer.WriteStartDocument(true);
				_Writer.WriteComment("Rensaren XML Generation");
				_Writer.WriteComment("Generated on (UTC) " + DateTime.Now.ToUniversalTime().ToShortDateString());
				_Writer.WriteStartElement("report");
				this._Cache.Clear();
				// RenderPage is called with false until it returns true; all line output goes
				// through RenderLine.
				do {
				} while (!this.RenderPage(false));
				int i;
				// Closes one open element per opened level before the root is closed.
				for (i = 0; i < this._nbLevels; i++) {
					if (_LastLevels[i] != null) {
						_Writer.WriteEndElement();
					}
				}
				// WriteEndDocument closes any elements still open, including the report root.
				_Writer.WriteEndDocument();
			} finally {
				if (_Writer != null) {
					_Writer.Close();
				}
				if (_FileStream != null && _MustCloseStream) {
					_FileStream.Close();
				}
				// The character list and title cache are dropped, so a later Render rebuilds them
				// from scratch.
				this._PermChar = null;
				this._Cache.Clear();

			}
		}

	}
}

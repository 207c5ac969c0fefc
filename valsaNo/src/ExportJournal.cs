/*
 * Exports accounting journal lines for the selected stores. Traitement first fills _CodeJournal
 * with journal codes keyed by store and till, then calls Export, which reads rows from the
 * subclass query and looks up each row's journal code. For every row with a nonzero amount, Export
 * asks the subclass to build lines in the configured format and writes them to the output stream.
 * Subclasses supply the journal type, the query and the per-format line builders. The label
 * methods turn a configured script into a format template once, then fill it for each call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using LoadResources;
using logger;
using RepCommon;
using RepGestionBase;
using RepGestionSQL;
using System.Data;

namespace valsaNo
{
    abstract class ExportJournal
    {
        /// <summary>
        /// Placeholder tokens in the configured label scripts; the label methods replace them with
        /// composite format items or remove them.
        /// </summary>
        const string Magasin = "<Magasin>";
        const string Debit = "<Debit>";
        const string Caisse = "<Caisse>";
        const string Collection = "<Collection>";
        const string Bon = "<Bon>";
        const string TypeReg = "<TypeReg>";
        const string LibReg = "<LibReg>";

        protected Data _Data;
        protected NumberFormatInfo _Format;
        private string _GetLibelleVteLong;
        private string _GetLibelleVteCourt;
        private string _GetLibelleBon;
        protected abstract JournauxCompta JournauxCompta { get; }
        /// <summary>
        /// Keys are "store-till", for example "12-3"; a key whose till is -1 is the fallback for
        /// any till of that store.
        /// </summary>
        protected Dictionary<string,string> _CodeJournal=new Dictionary<string, string>();
        protected string MaxType="";

        public ExportJournal(Data Data)
        {
            _Data = Data;
            // InvariantInfo is read-only, so it is cloned before being changed. An empty group
            // separator keeps large amounts unsplit, for example 1234.5 rather than 1,234.5.
            _Format = (NumberFormatInfo) NumberFormatInfo.InvariantInfo.Clone();
            _Format.NumberGroupSeparator = "";
            _Format.CurrencyDecimalDigits = _Data.UserParam.Comportement.TailleDecimal;
            _Format.NumberDecimalSeparator = _Data.CronArgsCompta.Decimal;

        }

        public void Traitement()
        {
            StringBuilder SqlQuery = new StringBuilder();

            SqlQuery.Append("SELECT cj1.codejournal, m.code_magasin, cj1.caisse, 0 AS ordre ");
            SqlQuery.Append("FROM magasin AS m ");
            // First branch: journals attached directly to the store, tagged ordre 0.
            SqlQuery.AppendFormat("LEFT JOIN cpt_journal AS cj1 ON(cj1.type = '{0}' AND cj1.no_magasin = m.no_magasin AND cj1.quarantaine = 0) ", (int)JournauxCompta);
            SqlQuery.AppendFormat("WHERE cj1.codejournal IS NOT NULL AND m.no_magasin IN({0})", StringSQL.GenerationIN(_Data.CronArgsCompta.ListeMagasin));
            // Second branch: journals attached to the store's company, tagged ordre 1. The
            // differing ordre values keep UNION from merging a store row with a company row.
            SqlQuery.Append("UNION ");
            SqlQuery.Append("SELECT cj2.codejournal, m.code_magasin, cj2.caisse, 1 AS ordre ");
            SqlQuery.Append("FROM magasin AS m ");
            SqlQuery.AppendFormat("LEFT JOIN cpt_journal AS cj2 ON(cj2.type = '{0}' AND cj2.no_societe = m.no_societe AND cj2.quarantaine = 0) ", (int)JournauxCompta);
            SqlQuery.AppendFormat("WHERE cj2.codejournal IS NOT NULL AND m.no_magasin IN({0})", StringSQL.GenerationIN(_Data.CronArgsCompta.ListeMagasin));
            SqlQuery.Append(" ORDER BY ordre");

            SQLDirectReader SqlRead = new SQLDirectReader(_Data.SqlConnection, SqlQuery.ToString());
            SqlRead.DatasTraitment += (Reader, SqlDataResult) =>
                                          {
                                              while (SqlDataResult.DataReader.Read())
                                              {
                                                  // A null journal code raises error 150995032 rather
                                                  // than being stored.
                                                  if (SqlDataResult.DataReader.IsDBNull(0)) throw new UEG_Exception(150995032);
                                                  // Columns 1 and 2 (store code and till) form the
                                                  // same "store-till" key that GetCodeJournal
                                                  // rebuilds.
                                                  string Clef = string.Format("{0}-{1}",SqlDataResult.DataReader.GetInt32(1),SqlDataResult.DataReader.GetInt32(2));
                                                  // The store-level rows are sorted first (ordre 0), and
                                                  // the first code stored for a key is kept, so a
                                                  // store journal wins over a company journal with the
                                                  // same store and till.
                                                  if (!_CodeJournal.ContainsKey(Clef)) _CodeJournal.Add(Clef, SqlDataResult.DataReader.GetString(0));
                                              }
                                          };
            SqlRead.Execute(_Data.CronTraitment);

            // Export depends on _CodeJournal, so it must run only after the lookup query has
            // filled it.
            Export();
        }

        public string GetCodeJournal(int Code_magasin, long Caisse)
        {
            // A till outside -1..1000 is treated as -1, so only the store-wide entry can match.
            if (Caisse < -1 || Caisse > 1000) Caisse = -1;

            string Clef = string.Format("{0}-{1}", Code_magasin, Caisse);

            if (_CodeJournal.ContainsKey(Clef)) return _CodeJournal[Clef];

            // Falls back to the store-wide key. Example: GetCodeJournal(12, 3) tries "12-3", then
            // "12--1", and otherwise returns "".
            if (Caisse > -1)
            {
                Clef = string.Format("{0}-{1}", Code_magasin, -1);

                if (_CodeJournal.ContainsKey(Clef)) return _CodeJournal[Clef];
            }

            return "";
        }

        protected void Export()
        {

            SQLDirectReader SqlRead = new SQLDirectReader(_Data.SqlConnection, SQLLecture());
            SqlRead.DatasTraitment += (Reader, SqlDataResult) =>{
                                                                    // Counts EBP lines across the whole result set. It
                                                                    // is incremented before each EBP call and passed by
                                                                    // ref, so the writer can advance it further.
                                                                    var CptLine = 0;
                                                                  while (SqlDataResult.DataReader.Read())
                                                                  {
                                                                      // Checked on every row so a long export can be
                                                                      // cancelled between rows.
                                                                      Reader.CancelCheck();
                                                                      // Column 2 is the store and column 3 the till.
                                                                      // Convert.ToInt64 accepts whichever numeric type the
                                                                      // till column holds.
                                                                      string CodeJournal = GetCodeJournal(SqlDataResult.DataReader.GetInt32(2), Convert.ToInt64(SqlDataResult.DataReader.GetValue(3)));
                                                                      // Rows whose amount in column 6 is zero are skipped
                                                                      // entirely. A missing journal code therefore raises
                                                                      // an error only for rows that would produce output.
                                                                      if(SqlDataResult.DataReader.GetDecimal(6)!=0)
                                                                      {
                                                                          if (CodeJournal == "") throw new UEG_Exception(150995031, LoadPack.Translate("Le code journal n'existe pas"));

                                                                          List<string> Valeurs=null;
                                                                          switch (_Data.CronArgsCompta.Format)
                                                                          {
                                                                              case FormatCompta.Normal:
                                                                                  Valeurs = SQLWriteNormal(SqlDataResult.DataReader, CodeJournal);
                                                                                  break;

                                                                              case FormatCompta.EBP:
                                                                                  CptLine++;
                                                                                  Valeurs = SQLWriteEBP(SqlDataResult.DataReader, CodeJournal, ref CptLine);
                                                                                  break;
                                                                          }

                                                                          foreach (var s in Valeurs )
                                                                          {
                                                                              // Each returned line passes through
                                                                              // Data.GetTextASCII before it is written.
                                                                              _Data.Flux.WriteLine(Data.GetTextASCII(s));
                                                                          }
                                                                      }
                                                                  }
                                                              };
            SqlRead.Execute(_Data.CronTraitment);
        }

        /// <summary>
        /// The query must return the store code as an int in column 2, the till in column 3 and a
        /// decimal amount in column 6.
        /// </summary>
        protected abstract string SQLLecture();

        /// <summary>
        /// Each writer returns the lines for one row; the EBP writer also receives the shared line
        /// counter by ref.
        /// </summary>
        protected abstract List<string> SQLWriteNormal(IDataReader Reader, string Journal);
        protected abstract List<string> SQLWriteEBP(IDataReader Reader, string Journal, ref int CptLine);

        public string GetLibelleVteLong(int code_magasin, short codecaisse, long codedebit, string typereg, string libreg)
        {
            // The template is built on the first call and cached. Store becomes {0}, till {1},
            // debit {2}, payment type {3} and payment label {4}, while the collection and voucher
            // tokens are dropped. Example: the script "<Magasin> <Caisse>" gives "Magasin {0}
            // Caisse {1}", which formats as "Magasin 12 Caisse 3".
            if (_GetLibelleVteLong == null) _GetLibelleVteLong = _Data.CronArgsCompta.ScriptLibelleVte
                                                                  .Replace(Magasin, LoadPack.Translate("Magasin {0}"))
                                                                  .Replace(Caisse, LoadPack.Translate("Caisse {1}"))
                                                                  .Replace(Debit, LoadPack.Translate("Débit {2}"))
                                                                  .Replace(Collection, "")
                                                                  .Replace(Bon, "")
                                                                  .Replace(TypeReg, "{3}")
                                                                  .Replace(LibReg, "{4}");
            // The debit number is formatted through ProcedureFormatage.PCode before insertion.
            return String.Format(_GetLibelleVteLong, code_magasin, codecaisse, ProcedureFormatage.PCode(null, codedebit), typereg, libreg);
        }

        public string GetLibelleVteCourt(int code_magasin, short codecaisse, string typereg, string libreg)
        {
            // Same mapping as the long label, except the debit token is removed. The value still
            // passed as {2} is therefore not used by this template.
            if (_GetLibelleVteCourt == null) _GetLibelleVteCourt = _Data.CronArgsCompta.ScriptLibelleVte
                                                                  .Replace(Magasin, LoadPack.Translate("Magasin {0}"))
                                                                  .Replace(Caisse, LoadPack.Translate("Caisse {1}"))
                                                                  .Replace(Debit, "")
                                                                  .Replace(Collection, "")
                                                                  .Replace(Bon, "")
                                                                  .Replace(TypeReg, "{3}")
                                                                  .Replace(LibReg, "{4}");
            return String.Format(_GetLibelleVteCourt, code_magasin, codecaisse, ProcedureFormatage.PCode(null, 0), typereg, libreg);
        }

        public string GetLibelleBon(int code_magasin, string collection, long bon)
        {
            // The voucher template maps the store to {0}, the collection to {1} and the voucher
            // number to {2}; every sales-related token is removed. It is cached after the first
            // call.
            if(_GetLibelleBon==null) _GetLibelleBon = _Data.CronArgsCompta.ScriptLibelleBon
                .Replace(Magasin, LoadPack.Translate("Magasin {0}"))
                .Replace(Caisse, "")
                .Replace(Debit, "")
                .Replace(Collection,"Collection {1}")
                .Replace(Bon, "Numéro de bon {2}")
                .Replace(TypeReg, "")
                .Replace(LibReg, "");
            // The voucher number is formatted through ProcedureFormatage.PCode before it fills
            // {2}.
            return String.Format(_GetLibelleBon, code_magasin, collection, ProcedureFormatage.PCode(null,bon));
        }

    }
}

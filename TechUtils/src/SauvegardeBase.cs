/*
 * Exports the data of every table in the connected database as a plain SQL script of INSERT
 * statements, written in UTF-8 to the current directory. Run deletes any earlier Base*.sql files,
 * then streams each non-view table through a data reader. For each table it writes statements that
 * disable the triggers, empty the table, insert every row and re-enable the triggers. Every line
 * passes through AddLigne, which counts characters and rolls over to a new numbered file once
 * about 100 MiB has been written. The SET lines go only into Base0000UTF8.sql, and one table's
 * statements can span two files, so the parts must be replayed in number order.
 */
using System;
using System.Text;
using TechUtils;
using System.IO;
using System.Windows.Forms;
using RepCommon;
using System.Data;
using System.Globalization;
using RepGestionSQL;

namespace TechUtils
{
    namespace Utilitaires
    {
        public class SauvegardeBase : IUtilitaires
        {
            /// <summary>
            /// Approximate character count of the file being written; AddLigne adds each line's
            /// length plus 2 for the line break and resets the count to 0 on each rollover.
            /// </summary>
            Int32 _Cpt;
            /// <summary>
            /// Number of the current output file, formatted as four digits: 0 gives
            /// Base0000UTF8.sql and 3 gives Base0003UTF8.sql.
            /// </summary>
            Int32 _CptFile;
            /// <summary>
            /// Writer for the current output file; AddLigne replaces it on rollover, and Run closes
            /// whichever one is open at the end.
            /// </summary>
            StreamWriter _File;

            public override string ToString()
            {
                return "Sauvegarde de la base en SQL";
            }

            public override void Run(TemplateObjet.ProgressTraitment Traitment)
            {
                try
                {
                    // This check runs before connecting, so nothing is read while the service is
                    // online.
                    AssureRepIsNotOnline(Traitment);

                    SqlConnexion(true);

                    // The schema is sorted once before export, so tables are written in the order
                    // InfoTables defines.
                    InfoTables Shema = InfoTables.GetShema(base.SqlConnection);
                    Shema.Sort();
                    // Old parts are removed first; otherwise a previous, longer export would leave
                    // stale higher-numbered files beside the new ones.
                    FileInfo[] f = new DirectoryInfo(Environment.CurrentDirectory).GetFiles("Base*.sql");
                    foreach(FileInfo File in f)
                        File.Delete();

                    Int32 c = 0;
                    _Cpt = 0;
                    _CptFile = 0;

                    // The first part is always number 0000, and the following SET lines set the
                    // session options that the generated literals rely on.
                    _File = new StreamWriter(String.Format("Base{0:0000}UTF8.sql", _CptFile), false, System.Text.Encoding.UTF8);
                    try
                    {
                        AddLigne("SET client_encoding = 'UTF8';");
                        // With standard_conforming_strings off, backslashes inside quoted literals
                        // act as escapes, which the string and bytea formatting below depends on.
                        AddLigne("SET standard_conforming_strings = off;");
                        AddLigne("SET check_function_bodies = false;");
                        AddLigne("SET client_min_messages = warning;");
                        AddLigne("SET escape_string_warning = off;");
                        AddLigne("SET search_path = public, pg_catalog;");

                        foreach (InfoTable T in Shema)
                        {
                            // Progress is taken before the counter is incremented: with 40
                            // entries, the 11th gets 10 * 100 / 40 = 25. An empty schema never
                            // enters the loop, so the division by Count cannot run with zero.
                            ParentForm.DoProgress(c * 100 / Shema.Count);
                            c++;
                            // Views hold no rows of their own and are skipped; every other entry
                            // is exported.
                            if (T.TypeTable != TypeTable.View)
                            {
                                Log(String.Format("Fichier en cours : {0}", T.Table), IUtilitaires.LogType.Infos);
                                // Triggers are disabled for the delete and the inserts so that
                                // replaying them fires no trigger logic, and they are re-enabled
                                // after the table's last row.
                                AddLigne(String.Format("ALTER TABLE {0} DISABLE TRIGGER ALL;", T.Table));
                                AddLigne(String.Format("DELETE FROM {0};", T.Table));

                                IDbCommand q = CreateQuery(String.Format("SELECT * FROM {0}", T.Table));
                                IDataReader Reader = q.ExecuteReader();
                                try
                                {
                                    while (Reader.Read())
                                    {
                                        String Champs = "";
                                        String Valeurs = "";
                                        for (Int32 i = 0; i < Reader.FieldCount; i++)
                                        {
                                            String Champ = Reader.GetName(i);
                                            Champs += String.Format(", {0}", Champ);
                                            // Nulls become a bare null; dates, decimals, doubles
                                            // and times go through the StringSQL formatters;
                                            // strings are escaped (backslashes doubled, since the
                                            // script reads them as escapes), with newlines written as \n and
                                            // carriage returns dropped, so CRLF comes back as LF;
                                            // floats use the invariant culture, binary data is
                                            // written as octal bytea escapes, and any other type
                                            // is quoted from its ToString text.
                                            if (Reader.IsDBNull(i))
                                                Valeurs += ", null";
                                            else
                                                if (Reader.GetValue(i) is DateTime)
                                                    Valeurs += String.Format(", '{0}'", StringSQL.FormatSQLDateTime((DateTime)Reader.GetValue(i)));
                                                else
                                                    if (Reader.GetValue(i) is Decimal)
                                                        Valeurs += String.Format(", '{0}'", StringSQL.FormatSQLDecimal((Decimal)Reader.GetValue(i)));
                                                    else
                                                        if (Reader.GetValue(i) is Double)
                                                            Valeurs += String.Format(", '{0}'", StringSQL.FormatSQLDouble((Double)Reader.GetValue(i)));
                                                        else
                                                            if (Reader.GetValue(i) is TimeSpan)
                                                                Valeurs += String.Format(", '{0}'", StringSQL.FormatSQLTime((TimeSpan)Reader.GetValue(i)));
                                                            else
                                                                if (Reader.GetValue(i) is String)
                                                                    Valeurs += String.Format(", '{0}'", StringSQL.AddSlash((String)Reader.GetValue(i)).Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", ""));
                                                                else
                                                                    if (Reader.GetValue(i) is Single)
                                                                        Valeurs += String.Format(", '{0}'", ((Single)Reader.GetValue(i)).ToString("R", CultureInfo.InvariantCulture));
                                                                    else
                                                                        if (Reader.GetValue(i) is Byte[])
                                                                            Valeurs += String.Format(", '{0}'", FormatSQLBytes((Byte[])Reader.GetValue(i)));
                                                                        else
                                                                            Valeurs += String.Format(", '{0}'", Reader.GetValue(i));
                                        }
                                        // Each name and value was prefixed with ", ", so the first
                                        // two characters are dropped: ", a, b" becomes "a, b".
                                        Champs = Champs.Substring(2);
                                        Valeurs = Valeurs.Substring(2);
                                        AddLigne(String.Format("INSERT INTO {0} ({1}) VALUES({2});", T.Table, Champs, Valeurs));
                                    }
                                }
                                finally
                                {
                                    // The reader is closed even if a row fails, because the next
                                    // table's query uses the same connection.
                                    Reader.Close();
                                }
                                AddLigne(String.Format("ALTER TABLE {0} ENABLE TRIGGER ALL;", T.Table));
                            }
                        }
                    }
                    finally
                    {
                        _File.Close();
                    }
                }
                catch (Exception E)
                {
                    throw E;
                }
                finally
                {
                    // The connection is released whether the export succeeds or throws.
                    SqlDeconnexion();
                }
            }

            /// <summary>
            /// The size check runs after the line is written, so a statement is never split between
            /// two files. The new file starts without the SET header.
            /// </summary>
            private void AddLigne(String Ligne)
            {
                _Cpt += Ligne.Length + 2;
                _File.WriteLine(Ligne);
                // The limit is 100 * 1024 * 1024 = 104,857,600 counted characters. Multi-byte
                // UTF-8 characters make the real file somewhat larger.
                if (_Cpt > 100 * 1024 * 1024)
                {
                    _Cpt = 0;
                    _File.Close();
                    _CptFile++;
                    _File = new StreamWriter(String.Format("Base{0:0000}UTF8.sql", _CptFile), false, System.Text.Encoding.UTF8);
                }
            }

            /// <summary>
            /// Formats binary data in the escaped bytea text form, using five characters per byte,
            /// which is also the builder's starting capacity.
            /// </summary>
            private static String FormatSQLBytes(Byte[] Octets)
            {
                StringBuilder sb = new StringBuilder(Octets.Length * 5);
                foreach (Byte b in Octets)
                    sb.Append("\\\\").Append(Convert.ToString(b, 8).PadLeft(3, '0'));
                return sb.ToString();
            }

        }
    }
}

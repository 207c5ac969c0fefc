/*
 * Loads the vouchers a member can use on a sale date and keeps them in a list sorted with the
 * latest validity date first. CreateToMembre runs one query on the bon table, filtered by member,
 * currency and date. The reader callback builds one OBon per row and sorts the list once every row
 * has been read. The list can be added to or cleared, while its removal methods throw.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using RepGestionSQL;
using RepCommon;
using TemplateObjet;

namespace Ventes
{
    public class OBons : List<OBon>
    {
        DateTime _DateVte;

        public OBons(DateTime DateVte)
        {
            _DateVte = DateVte;
        }

        new public void Add(OBon OBon)
        {
            base.Add(OBon);
        }

        public void AddRange(IEnumerable<OBon> IOBons)
        {
            foreach (OBon OBon in IOBons)
                Add(OBon);
        }

        new public void Clear()
        {
            base.Clear();
        }

        /// <summary>
        /// The removal methods throw, so vouchers leave the list only through Clear. These members
        /// hide the base ones rather than override them, so a call made through a List&lt;OBon&gt;
        /// reference still reaches the base methods.
        /// </summary>
        new public void RemoveRange(int index, int count)
        {
            throw new Exception("Fonction OComptes non supportée");
        }

        new public void RemoveAt(int index)
        {
            throw new Exception("Fonction OComptes non supportée");
        }

        new public void RemoveAll(Predicate<OBon> OBon)
        {
            throw new Exception("Fonction OComptes non supportée");
        }

        new public void Remove(OBon OBon)
        {
            throw new Exception("Fonction OComptes non supportée");
        }

        public new void Sort()
        {
            base.Sort(new Comp());
        }
        
        /// <summary>
        /// Orders by validity date, latest first; a voucher with no validity date keeps
        /// DateTime.MaxValue and therefore comes first.
        /// </summary>
        private class Comp : IComparer<OBon>
        {
            public int Compare(OBon x, OBon y)
            {
                return -x.Date_Validite.CompareTo(y.Date_Validite);
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; null stays null.
        /// </summary>
        private static string ProtegerSQL(string Valeur)
        {
            return Valeur == null ? null : Valeur.Replace("'", "''");
        }

        public static OBons CreateToMembre(string No_Membre, DateTime DateVte, string No_Monnaies, SQLDirectReader Source)
        {
            OBons OBons = new OBons(DateVte);

            // Keeps this member's vouchers in the given currency that meet four conditions: not
            // quarantined, issued on or before the sale date, valid on that date or without a
            // validity date, and with n_retour equal to 0.
            SQLDirectReader SQLDirectReader = new SQLDirectReader(Source.SQLConnection, string.Format(
        @"SELECT c.code, b.montant, b.type_bon, b.date_validite, b.date_emis " +
        @"FROM bon AS b "+
        @"LEFT JOIN code AS c ON(c.no_code = b.no_code) " +
        @"WHERE b.no_membre = '{0}' " +
        @"AND b.quarantaine <> '{1}' " +
        @"AND (b.date_validite IS NULL OR b.date_validite >= '{2}') " +
        @"AND b.date_emis <= '{2}' " +
        @"AND b.n_retour = 0 " +
        @"AND b.no_monnaies = '{3}'",
        ProtegerSQL(No_Membre), (int)RepCommon.TypeQuarantaine.Enable, StringSQL.FormatSQLDate(DateVte), ProtegerSQL(No_Monnaies)));

            SQLDirectReader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();

                    OBon OBon = new OBon();

                    // A NULL code, which the LEFT JOIN allows when no matching code row exists,
                    // is read as an empty string.
                    OBon.Code = SqlDataResult.DataReader.IsDBNull(0) ? string.Empty : SqlDataResult.DataReader.GetString(0).Trim();
                    OBon.Montant = SqlDataResult.DataReader.GetDecimal(1);
                    OBon.TypeBon = (RepCommon.TType_Bon)SqlDataResult.DataReader.GetInt32(2);
                    // A NULL validity date leaves the DateTime.MaxValue default, which the sort
                    // places first.
                    if (!SqlDataResult.DataReader.IsDBNull(3))
                    {
                        OBon.Date_Validite = SqlDataResult.DataReader.GetDateTime(3);
                    }
                    OBon.Date_Emis = SqlDataResult.DataReader.GetDateTime(4);

                    OBons.Add(OBon);
                }

                // Sorting once, after the loop, orders the whole result instead of re-sorting on
                // every row.
                OBons.Sort();
            };

            SQLDirectReader.Execute(Source);

            return OBons;
        }
    }

    public class OBon
    {
        /// <summary>
        /// DateTime.MaxValue stands for a voucher with no validity date.
        /// </summary>
        public DateTime Date_Validite = DateTime.MaxValue;
        public DateTime Date_Emis;
        public decimal Montant;
        public string Code;
        public TType_Bon TypeBon;
    }
}

/*
 * Loads one member's account entries from the compte table and keeps running totals and counts per
 * payment type as entries are added. CreateToMembre builds the query, attaches a static callback
 * and passes the target list through ContextData. The callback turns each row into an OCompte,
 * adds it through Add so the totals update, then sorts the list newest first. The sale date given
 * to the constructor decides which deferred cheques count toward the outstanding total.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TemplateObjet;
using System.Data;
using RepGestionSQL;
using RepGestionBase;
using RepCommon;

namespace Ventes
{
    /// <summary>
    /// Member account entries with running totals and counts per payment type, updated on Add and
    /// reset on Clear; removal throws so totals cannot drift from the contents.
    /// </summary>
    public class OComptes : List<OCompte>
    {
        /// <summary>
        /// Set once by the constructor; Add compares each deferred cheque date against it, so it
        /// must be in place before any entry is added.
        /// </summary>
        DateTime _DateVte;

        decimal _TotalCredit;
        decimal _TotalAvoir;
        decimal _TotalAcompte;
        decimal _TotalArrhes;
        /// <summary>
        /// Unlike _NBChequeDif, this holds only cheques deferred past _DateVte, so a member with
        /// two cheques, one already due, shows a count of 2 and only the later amount.
        /// </summary>
        decimal _TotalCheDifRestant;

        int _NBAvoir;
        int _NBCredit;
        int _NBChequeDif;
        int _NBAcompte;
        int _NBArrhes;

        public int NBAcompte { get { return _NBAcompte; } }
        public int NBArrhes { get { return _NBArrhes; } }
        public decimal TotalAcompte { get { return _TotalAcompte; } }
        public decimal TotalArrhes { get { return _TotalArrhes; } }

        public decimal TotalCredit { get { return _TotalCredit; } }
        public decimal TotalAvoir { get { return _TotalAvoir; } }
        public decimal TotalCheDifRestant { get { return _TotalCheDifRestant; } }

        public int NBAvoir { get { return _NBAvoir; } }
        public int NBCredit { get { return _NBCredit; } }
        public int NBChequeDif { get { return _NBChequeDif; } }

        public OComptes(DateTime DateVte)
        {
            _DateVte = DateVte;
        }

        new public void Add(OCompte OCompte)
        {
            // The entry is stored before classification, so an entry matching neither a type nor
            // the Cheque bit stays in the list but counts in no total.
            base.Add(OCompte);

            // The masked type is tested in order; an entry counts in the first matching type only,
            // and as a deferred cheque only when no type matched.
            if ((OCompte.ComportementReglement & ComportementReglement.Type_Reglement) == ComportementReglement.Avoir)
            {
                _NBAvoir++;
                _TotalAvoir += OCompte.Rg;
            }
            else if ((OCompte.ComportementReglement & ComportementReglement.Type_Reglement) == ComportementReglement.Credit)
            {
                _NBCredit++;
                _TotalCredit += OCompte.Rg;
            }
            else if ((OCompte.ComportementReglement & ComportementReglement.Type_Reglement) == ComportementReglement.Acompte)
            {
                _NBAcompte++;
                _TotalAcompte += OCompte.Rg;
            }
            else if ((OCompte.ComportementReglement & ComportementReglement.Type_Reglement) == ComportementReglement.Arrhes)
            {
                _NBArrhes++;
                _TotalArrhes += OCompte.Rg;
            }
            else if ((OCompte.ComportementReglement & ComportementReglement.Cheque) == ComportementReglement.Cheque)
            {
                _NBChequeDif++;
                // Every deferred cheque is counted, but only amounts deferred past the sale date
                // are totalled; a NULL date is MinValue and never totalled.
                if(OCompte.Date_dif > _DateVte)
                    _TotalCheDifRestant += OCompte.Rg;
            }
        }

        /// <summary>
        /// Routes each item through Add so every item also updates the totals and counts.
        /// </summary>
        public void AddRange(IEnumerable<OCompte> IOComptes)
        {
            foreach (OCompte OCompte in IOComptes)
                Add(OCompte);
        }

        /// <summary>
        /// Resets every total and count with the list; _DateVte is kept, so the object can be
        /// refilled for the same sale date.
        /// </summary>
        new public void Clear()
        {
            base.Clear();
            _TotalCredit = 0;
            _TotalAvoir = 0;
            _TotalCheDifRestant = 0;
            _TotalAcompte = 0;
            _TotalArrhes = 0;

            _NBAvoir = 0;
            _NBCredit = 0;
            _NBChequeDif = 0;
            _NBArrhes = 0;
            _NBAcompte = 0;
        }

        new public void RemoveRange(int index, int count)
        {
            throw new Exception("Fonction OComptes non supportée");
        }

        new public void RemoveAt(int index)
        {
            throw new Exception("Fonction OComptes non supportée");
        }

        new public void RemoveAll(Predicate<OCompte> pOCompte)
        {
            throw new Exception("Fonction OComptes non supportée");
        }

        new public void Remove(OCompte OCompte)
        {
            throw new Exception("Fonction OComptes non supportée");
        }

        /// <summary>
        /// Reorders entries only; the totals do not depend on order.
        /// </summary>
        public new void Sort()
        {
            base.Sort(new Comp());
        }

        private class Comp : IComparer<OCompte>
        {
            public int Compare(OCompte x, OCompte y)
            {
                // Descending by sale date, newest entry first.
                return -x.Date_Vte.CompareTo(y.Date_Vte);
            }
        }

        /// <summary>
        /// Doubling a quote turns O'Neil into O''Neil inside the literal; a null value formats as
        /// an empty string.
        /// </summary>
        private static string ProtegerSQL(string Valeur)
        {
            return Valeur == null ? null : Valeur.Replace("'", "''");
        }

        /// <summary>
        /// Loads a member's non-refused entries whose payment type is credit, voucher, deposit or
        /// down payment, or whose flag marks a deferred cheque.
        /// </summary>
        public static OComptes CreateToMembre(string No_Membre, DateTime DateVte, SQLDirectReader Source)
        {
           OComptes OComptes = new OComptes(DateVte);

            // The masked flag is compared against the same four types that Add tests, plus the
            // Cheque bit; if these drift apart, loaded rows end up in the list without counting in
            // any total.
            SQLDirectReader SQLDirectReader = new SQLDirectReader(Source.SQLConnection, string.Format(
                @"SELECT c.date_vte, c.rg, r.type_reg, r.libelle, c.date_dif,r.flag " + 
                @"FROM compte AS c " + 
                @"LEFT JOIN reglement AS r ON(r.no_reglement = c.no_reglement) " + 
                @"WHERE c.no_membre = '{0}' " + 
                @"AND (r.flag & {1} IN('{2}', '{3}', '{4}', '{5}') OR "+
                @" r.flag & {6} = '{6}') " +
                @"AND c.quarantaine <> '{7}'",
                    ProtegerSQL(No_Membre), (int)RepCommon.ComportementReglement.Type_Reglement,
                    (int)RepCommon.ComportementReglement.Avoir, (int)RepCommon.ComportementReglement.Credit,
                    (int)RepCommon.ComportementReglement.Arrhes, (int)RepCommon.ComportementReglement.Acompte,
                    (int)RepCommon.ComportementReglement.Cheque, (int)TypeQuarantaine.Enable));

            SQLDirectReader.DatasTraitment += Compte_DatasTraitment;

            // The static callback finds the target list through ContextData.
            SQLDirectReader.ContextData = OComptes;

            // Runs after both the handler and ContextData are set, since the callback reads
            // ContextData as soon as rows arrive.
            SQLDirectReader.Execute(Source);

            return OComptes;
        }

        /// <summary>
        /// Columns are read by position, so their indexes must follow the SELECT order: date_vte,
        /// rg, type_reg, libelle, date_dif, flag.
        /// </summary>
        static void Compte_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            OComptes Comptes = (OComptes)Reader.ContextData;

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                OCompte OCompte = new OCompte();

                OCompte.Date_Vte = SqlDataResult.DataReader.GetDateTime(0);
                OCompte.Rg = SqlDataResult.DataReader.GetDecimal(1);
                // GetString throws on NULL; the LEFT JOIN yields NULL when no payment row matches,
                // though the flag filter normally excludes such rows.
                OCompte.Type_Reg = SqlDataResult.DataReader.GetString(2);
                OCompte.Libelle = SqlDataResult.DataReader.GetString(3);
                if (!SqlDataResult.DataReader.IsDBNull(4))
                {
                    OCompte.Date_dif = SqlDataResult.DataReader.GetDateTime(4);
                }
                else
                {
                    OCompte.Date_dif = DateTime.MinValue;
                }
                // Set before Add below, because Add picks the total to update from this flag; for
                // example, a Credit entry with Rg 50 raises NBCredit by 1 and TotalCredit by 50.
                OCompte.ComportementReglement = (RepCommon.ComportementReglement)SqlDataResult.DataReader.GetInt32(5);

                Comptes.Add(OCompte);
            }
            // Sorted once after the last row rather than on each insert.
            Comptes.Sort();
        }
    }

    /// <summary>
    /// One account entry: Rg is the amount summed into the totals, and Date_dif is MinValue when
    /// the row had no deferred date.
    /// </summary>
    public class OCompte
    {
        public DateTime Date_Vte;
        public decimal Rg;
        public string Type_Reg;
        public string Libelle;
        public DateTime Date_dif;
        public ComportementReglement ComportementReglement;
    }
}

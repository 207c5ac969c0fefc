/*
 * Reads articles with their tariff price and any sale price valid at a given date. Each Create
 * factory stores the tariff and date, sets the join conditions through AddOn strings, then calls
 * Read with a selection filter. SqlJoin turns the stored values into the FROM clause.
 * ExecuteReader assembles the SELECT, runs it, then reads each collected sub-object. Strings from
 * callers pass through EscapeSql, which doubles single quotes before the text goes into SQL.
 */
using System;
using System.Data;
using RepCommon;
using GestionBase.ClassWrite;
using RepGestionSQL;

namespace GestionBase.ClassWrite
{
    /// <summary>
    /// Cette classe représente les articles lié au sélecteur
    /// </summary>
    public class TarificationArticle : LArticle
    {
        /// <summary>
        /// Retourne la classe de prix tarification
        /// </summary>
        public LPrix_Tarification Prix_Tarification { get { return _Prix_Tarification; } }
        /// <summary>
        /// Retourne la classe des soldes
        /// </summary>
        public LEntSol EntSol { get { return _EntSol; } }        
        private string _No_Magasin = "";
        private string _No_Tarification = "";
        private DateTime _DateVente;
        internal LPrix_Tarification _Prix_Tarification = new LPrix_Tarification();
        internal LEntSol _EntSol = new LEntSol();
        /// <summary>
        /// pemet de lire touts les articles
        /// </summary>
        public bool ReadFull;

        /// <summary>
        /// Null stays null, so string.Format writes an empty value in its place.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Cre la jointure sql
        /// </summary>
        /// <param name="Cpt"></param>
        /// <returns></returns>
        public override string SqlJoin(ref int Cpt)
        {
            string J2 = "";
            // When ReadFull is false, only sales with es.magasin = true are joined. Setting
            // ReadFull drops that condition.
            if (!ReadFull)
                J2 = " AND es.magasin = true";
            // The subquery keeps sales whose date range contains the sale date, with quarantaine 0
            // on both sale and price and the requested tariff. It is matched on article.no_magasin
            // and article.no_article. Because of the LEFT JOINs, an article with no current sale
            // keeps null sale columns. entsol and prix_solde are joined again to expose their
            // columns.
            string Ret = string.Format("libtaille LEFT JOIN article ON({1}) {2} LEFT JOIN (SELECT em.no_magasin, ps.no_article, ps.no_entsol, ps.no_prix_solde FROM entsolmagasin AS em LEFT JOIN entsol AS es ON(em.no_entsol = es.no_entsol) LEFT JOIN prix_solde AS ps ON (ps.no_entsol = es.no_entsol) WHERE es.date_debut <= '{5}' AND es.date_fin >= '{5}' {6} AND es.quarantaine = 0 AND ps.no_tarification = '{4}' AND ps.quarantaine = 0) AS s ON(s.no_magasin = article.no_magasin AND s.no_article = article.no_article) LEFT JOIN entsol ON(entsol.no_entsol = s.no_entsol) LEFT JOIN prix_solde ON(s.no_prix_solde = prix_solde.no_prix_solde) "
                    , _LibTaille.AddOn, AddOn, _Prix_Tarification.SqlJoin("article", "", ref Cpt), _No_Magasin, EscapeSql(_No_Tarification), StringSQL.FormatSQLDate(_DateVente), J2);

            // The tariff join has already advanced Cpt itself. ExecuteReader hands the final value
            // to SetGeqo and RestaureGeqo.
            Cpt += 7;
            return Ret;
        }
        /// <summary>
        /// Retourne le nom de la table article
        /// </summary>
        /// <returns></returns>
        public override string GetNameTable() { return "article"; }

        /// <summary>
        /// Cree les tarifications des articles liée au sélécteur
        /// </summary>
        /// <param name="No_Critmod"></param>
        /// <param name="No_LibTaille"></param>
        /// <param name="No_Magasin"></param>
        /// <param name="No_Tarification"></param>
        /// <param name="DateVente"></param>
        /// <param name="No_Monnaies"></param>
        /// <param name="Source"></param>
        /// <returns></returns>
        public static TarificationArticle CreateOnArticle(string No_Critmod, string No_LibTaille, string No_Magasin, string No_Tarification, DateTime DateVente, string No_Monnaies, SQLDirectReader Source)
        {
            TarificationArticle Ret = new TarificationArticle();
            Ret._No_Magasin = No_Magasin;
            Ret._No_Tarification = No_Tarification;
            Ret._DateVente = DateVente;
            Ret.Traitment = Source;
            // Articles are restricted to the given shop and to the size label named in the Read
            // condition.
            Ret.AddOn = string.Format("article.no_libtaille = libtaille.no_libtaille AND article.no_magasin = '{0}'", EscapeSql(No_Magasin));
            Ret._Prix_Tarification.AddOn = string.Format("article.no_article = prix_tarification.no_article AND prix_tarification.no_tarification = '{0}'", EscapeSql(No_Tarification), No_Monnaies);
            Ret.Read(string.Format("article.no_critmod = '{0}' and libtaille.no_libtaille = '{1}'", EscapeSql(No_Critmod), EscapeSql(No_LibTaille)));
            return Ret;
        }
        /// <summary>
        /// Cre une tarification sur un article
        /// </summary>
        /// <param name="No_Article"></param>
        /// <param name="No_Tarification"></param>
        /// <param name="DateVente"></param>
        /// <param name="No_Monnaies"></param>
        /// <param name="Source"></param>
        /// <returns></returns>
        public static TarificationArticle CreateOnNo_article(string No_Article, string No_Tarification, DateTime DateVente, string No_Monnaies, SQLDirectReader Source)
        {
            TarificationArticle Ret = new TarificationArticle();
            // Here the stored shop is the column text "article.no_article". The article number
            // restricts both AddOn and the Read condition.
            Ret._No_Magasin = "article.no_article";
            Ret._No_Tarification = No_Tarification;
            Ret._DateVente = DateVente;
            Ret.Traitment = Source;
            Ret.AddOn = string.Format("article.no_article = '{0}'", EscapeSql(No_Article));
            Ret._Prix_Tarification.AddOn = string.Format("article.no_article = prix_tarification.no_article AND prix_tarification.no_tarification = '{0}'", EscapeSql(No_Tarification), No_Monnaies);
            Ret.Read(string.Format("article.no_article = '{0}'", EscapeSql(No_Article)));
            return Ret;
        }
        /// <summary>
        /// Execute la lecture après la création d'un objet TarificationArticle et ses références
        /// </summary>
        public override void ExecuteReader()
        {
            // Locking the instance keeps two readers on the same object from clearing and
            // refilling _TListSDs at the same time.
            lock (this)
            {
                GetNameTable();
                string t = BuildChampsSql(GetAliasTable());
                // Linked single classes add their columns. Collection classes (ITClassWrites) add
                // none to this query.
                foreach (ITClassWrite ITClassWrite in _ListClass)
                {
                    if (!(ITClassWrite is ITClassWrites))
                        t += ITClassWrite.SqlChamp();
                }

                IDbConnection Connection = GetConnection();
                GetGeqo(_Traitment, Connection);
                int Cpt = 1;
                SQLDirectReader SQL = null;
                // The trailing spaces and comma left by the last column are trimmed so the SELECT
                // stays valid. SqlJoin runs while this string is built, so Cpt already holds its
                // final value before SetGeqo.
                SQL = new SQLDirectReader(Connection, "SELECT " + t.TrimEnd(new char[] { ' ', ',' }) + " FROM " + SqlJoin(ref Cpt) + " WHERE " + Conditions);
                SQL.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(Read_DatasTraitment);
                // The list is cleared before Execute, so the loop below only sees entries added
                // during this run.
                _TListSDs.Clear();
                SetGeqo(_Traitment, Connection, Cpt);
                SQL.Execute(_Traitment);
                RestaureGeqo(_Traitment, Connection, Cpt);
                // Each entry gets the same _Traitment, CancelCheck is called, and then the entry
                // runs its own ExecuteReader.
                for (int i = 0; i < _TListSDs.Count; i++)
                {
                    _TListSDs[i].Traitment = _Traitment;
                    _Traitment.CancelCheck();
                    _TListSDs[i].ExecuteReader();
                }
            }
        }
    }
}

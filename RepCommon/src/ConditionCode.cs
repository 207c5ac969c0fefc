namespace RepCommon
{
    /// <summary>
    /// Builds SQL conditions on the type column using numeric TTypeDeCode values quoted as strings.
    /// </summary>
    public class ConditionCode
    {

        #region Retours
        /// <summary>
        /// The types an article's code is written with: its own EAN-13, the store's gencod, the
        /// supplier's code and the duplicate code. The OR list is bracketed so it can be combined
        /// with AND.
        /// </summary>
        public static string RetourWhereArticle(string alias)
        {
            return string.Format("({0}.type = '{1}' OR {0}.type = '{2}' OR {0}.type = '{3}' OR {0}.type = '{4}')", alias, (int)RepCommon.TTypeDeCode.Ean13, (int)RepCommon.TTypeDeCode.Gencod, (int)RepCommon.TTypeDeCode.CodeBizarre, (int)RepCommon.TTypeDeCode.Doublon);
        }
        public static string RetourWhereArticle()
        {
            return string.Format("(type = '{0}' OR type = '{1}' OR type = '{2}' OR type = '{3}')", (int)RepCommon.TTypeDeCode.Ean13, (int)RepCommon.TTypeDeCode.Gencod, (int)RepCommon.TTypeDeCode.CodeBizarre, (int)RepCommon.TTypeDeCode.Doublon);
        }
        /// <summary>
        /// The types a customer card's code is written with: the imported card's, a barcode added
        /// to the card, and the card's own code (a new TCode's type).
        /// </summary>
        public static string RetourWhereClient(string alias)
        {
            return string.Format("({0}.type = '{1}' OR {0}.type = '{2}' OR {0}.type = '{3}')", alias, (int)RepCommon.TTypeDeCode.Carte, (int)RepCommon.TTypeDeCode.Client, (int)RepCommon.TTypeDeCode.NonDefini);
        }
        public static string RetourWhereClient()
        {
            return string.Format("(type = '{0}' OR type = '{1}' OR type = '{2}')", (int)RepCommon.TTypeDeCode.Carte, (int)RepCommon.TTypeDeCode.Client, (int)RepCommon.TTypeDeCode.NonDefini);
        }
        /// <summary>
        /// Unlike the article and client filters, the Bon condition is not bracketed. Combining it
        /// with AND needs brackets from the caller to keep the OR grouping.
        /// </summary>
        public static string RetourWhereBon(string alias)
        {
            return string.Format("{0}.type = '{1}' OR {0}.type = '{2}'", alias, (int)RepCommon.TTypeDeCode.Bon, (int)RepCommon.TTypeDeCode.BonObjet);
        }
        /// <summary>
        /// Unaliased form, meant for queries against a single table. It has the same missing
        /// brackets as the aliased form.
        /// </summary>
        public static string RetourWhereBon()
        {
            return string.Format("type = '{0}' OR type = '{1}'", (int)RepCommon.TTypeDeCode.Bon, (int)RepCommon.TTypeDeCode.BonObjet);
        }
        public static string RetourWhereVendeur(string alias)
        {
            return string.Format("{0}.type = '{1}'", alias, (int)RepCommon.TTypeDeCode.Vendeur);
        }
        public static string RetourWhereVendeur()
        {
            return string.Format("type = '{0}'", (int)RepCommon.TTypeDeCode.Vendeur);
        }
        /// <summary>
        /// The type a prepaid card's code is written with (PCode).
        /// </summary>
        public static string RetourWhereCarteInterne(string alias)
        {
            return string.Format("{0}.type = '{1}'", alias, (int)RepCommon.TTypeDeCode.CarteCadeaux);
        }
        public static string RetourWhereCarteInterne()
        {
            return string.Format("type = '{0}'", (int)RepCommon.TTypeDeCode.CarteCadeaux);
        }

        #endregion


    }
}

/*
 * Holds one change record and derives keys and distinct code lists from collections of such
 * records. The Pm flag splits records into two groups: with Pm set they are keyed per article,
 * otherwise only per criterion and store. Each static helper reads one group and returns its codes
 * once each, in first-seen order.
 */
using System;
using System.Collections.Generic;

namespace quaveZa.RemiseArriere
{
    internal partial class CalculRemiseArriere
    {
        private class _ModifPamp
        {
            #region Variables

            public string No_CritMod = "";
            public string No_Article = "";
            public string No_Magasin = "";
            public bool Pm;
            public DateTime Date;
            public int Stock;
            public decimal Valeur;
            public decimal Pamp;
            public int Mouvement;
            public bool Liv;
            #endregion

            public string Cle()
            {
                string cle = "";

                // With Pm set the article joins the key, so "C1", "M2", "A3" gives "C1-M2-A3";
                // without it the article is dropped and the key is "C1-M2".
                if (Pm)
                {
                    cle = string.Format("{0}-{1}-{2}", No_CritMod, No_Magasin, No_Article);
                }
                else
                {
                    cle = string.Format("{0}-{1}", No_CritMod, No_Magasin);
                }

                return cle;
            }

            /// <summary>
            /// Returns the distinct criterion codes of records without Pm. The dictionary only
            /// tracks codes already seen, while the list keeps their order; empty input gives an
            /// empty list.
            /// </summary>
            public static List<string> ListCritmod(IEnumerable<_ModifPamp> ModifPamps)
            {
                Dictionary<string, bool> dic = new Dictionary<string, bool>();
                List<string> res = new List<string>();
                foreach (_ModifPamp p in ModifPamps)
                {
                    if (!p.Pm && !dic.ContainsKey(p.No_CritMod))
                    {
                        dic.Add(p.No_CritMod, true);
                        res.Add(p.No_CritMod);
                    }
                }
                return res;
            }

            /// <summary>
            /// Unlike the other two helpers, this reads only records with Pm set.
            /// </summary>
            public static List<string> ListArticle(IEnumerable<_ModifPamp> ModifPamps)
            {
                Dictionary<string, bool> dic = new Dictionary<string, bool>();
                List<string> res = new List<string>();
                foreach (_ModifPamp p in ModifPamps)
                {
                    if (p.Pm && !dic.ContainsKey(p.No_Article))
                    {
                        dic.Add(p.No_Article, true);
                        res.Add(p.No_Article);
                    }
                }
                return res;
            }

            /// <summary>
            /// Uses the same filter as ListCritmod, but collects store codes.
            /// </summary>
            public static List<string> ListMagasin(IEnumerable<_ModifPamp> ModifPamps)
            {
                Dictionary<string, bool> dic = new Dictionary<string, bool>();
                List<string> res = new List<string>();
                foreach (_ModifPamp p in ModifPamps)
                {
                    if (!p.Pm && !dic.ContainsKey(p.No_Magasin))
                    {
                        dic.Add(p.No_Magasin, true);
                        res.Add(p.No_Magasin);
                    }
                }
                return res;
            }

        }
    }
}

/*
 * Holds per-store stock data for articles, each identified by an ArticleKey made of NoCritmod and
 * NoLibTaille. StockArticle carries its own store-specific stock, sales, prices, taxes and brand.
 * Its quantity and ideal-stock properties read and write a DonneeArt. When built with a
 * dictionary, every StockArticle for the same article number shares one DonneeArt, so a quantity
 * set through one of them is seen by all.
 */
using System.Collections.Generic;

namespace norteRo.StockMini
{
	/// <summary>
	/// As a struct with two string fields, the default equality compares both fields. Two keys
	/// built from the same pair therefore match as dictionary keys.
	/// </summary>
	public struct ArticleKey
	{
		public ArticleKey(string NoCrit, string NoTaille)
		{
			NoCritmod = NoCrit;
			NoLibTaille = NoTaille;
		}

		public string NoCritmod;
		public string NoLibTaille;

		public override string ToString()
		{
			return string.Format("Crit {0} | Taille {1}", NoCritmod, NoLibTaille);
		}

	}

	/// <summary>
	/// conserve la référence des quantités nécessaires => OBSOLÊTE à terme
	/// </summary>
	public class DonneeArt
	{
		internal DonneeArt()
		{}

		public DonneeArt(string No_Article)
		{
			_NoArticle = No_Article;
		}

		public int QteNeeded;
		public int QteDispo;
		public int QteAlreadyOrdered;
		public int QteReserve;
		public int StockIdealOrigin;
		public int StockIdeal;
		private string _NoArticle = "";
	}

	/// <summary>
	/// Informations de stock sur un article dans une configuration de magasin (entrepot physique => colisage spécifique selon le couple magasin / article)
	/// </summary>
	public class StockArticle
	{
		public readonly ArticleKey Key;

		/// <summary>
		/// These properties forward to the DonneeArt, which may be shared with other StockArticle
		/// objects for the same article.
		/// </summary>
		public int QteNeeded { get { return _DonneeArt.QteNeeded; } set { _DonneeArt.QteNeeded = value; } }
		public int QteDispo { get { return _DonneeArt.QteDispo; } set { _DonneeArt.QteDispo = value; } }
		public int QteAlreadyOrdered { get { return _DonneeArt.QteAlreadyOrdered; } set { _DonneeArt.QteAlreadyOrdered = value; } }
		public int QteReserve { get { return _DonneeArt.QteReserve; } set { _DonneeArt.QteReserve = value; } }

		public int StockIdealOrigin { get { return _DonneeArt.StockIdealOrigin; } set { _DonneeArt.StockIdealOrigin = value; } }
		public int StockIdeal { get { return _DonneeArt.StockIdeal; } set { _DonneeArt.StockIdeal = value; } }

		public int Stock = 0;
		public int QteVendue = 0;

		public decimal PA = 0;
		public decimal PAHC = 0;
		public decimal PV = 0;
		public decimal Taxe1 = 0;
		public decimal Taxe2 = 0;

		public string NoMarque = "";
		public string No_Article_Depot = "";
		public string No_Magasin = "";

		public int OrdrePrio = -1;

		private string _NoArticle = "";
		/// <summary>! NE PAS UTILISER POUR OPTIMISER </summary>
		public string NoArticle { get { return _NoArticle; } }

		private DonneeArt _DonneeArt;

		/// <summary>
		/// Gets a private DonneeArt, and NoArticle stays empty.
		/// </summary>
		public StockArticle(ArticleKey ArtKey)
		{
			Key = ArtKey;
			_DonneeArt = new DonneeArt("");
		}

		public StockArticle(ArticleKey ArtKey, string NoArt, Dictionary<string, DonneeArt> DicDonneeArt)
		{
			Key = ArtKey;
			_NoArticle = NoArt;
			// The first StockArticle for an article number creates its DonneeArt in the
			// dictionary, and later ones reuse it. Without a dictionary, the data stays private to
			// this object.
			if (DicDonneeArt != null)
			{
				if (!DicDonneeArt.ContainsKey(NoArt))
				{
					DicDonneeArt.Add(NoArt, new DonneeArt(NoArt));
				}
				_DonneeArt = DicDonneeArt[NoArt];
			}
			else
			{
				_DonneeArt = new DonneeArt();
			}
		}
	}


}

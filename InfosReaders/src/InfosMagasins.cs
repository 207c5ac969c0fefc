/*
 * Wraps a set of InfosMagasin entries and derives sub-lists from it: stores visible to the loading
 * profile, to the emitter or receiver profile, depots, distinct countries, and the currencies left
 * after filtering. Filter-driven methods pass the stores through the session's forced filters and
 * then through the raw user filter, both via _FilterMags, so a store must survive both to count.
 * RestrictToMoney works the other way and rewrites a filter component so that only stores of one
 * currency stay selected. None of the methods alter the collection itself; each returns a new
 * array or collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GestionBase;

using RepGestionSQL;

using System.Data.SqlClient;

using TemplateObjet;
using TemplateObjet.API;
using TemplateObjet.ParamsControl;

using Filters.Extractor;

namespace InfosReaders
{
    public class InfosMagasins : InfosReaderCollection<InfosMagasin>
    {
        /// <summary>
        /// Builds a new instance on every read, passing null as the source sequence, rather than
        /// handing out a shared object.
        /// </summary>
        public static InfosMagasins Empty
        {
            get
            {
                return new InfosMagasins(null);
            }
        }
        
        #region   
		internal InfosMagasins(IEnumerable<InfosMagasin> magasins) : base(magasins)
        { }
		/// <summary>
		/// Supplies the base collection with NoMagasin as the number that identifies each store.
		/// </summary>
		protected override string ReturnNoForReader(InfosMagasin Reader)
		{
			return Reader.NoMagasin;
		}
        #endregion

        /// <summary>
        /// Keeps only the stores flagged as visible to the loading user, by reusing
        /// GetMagasinsVisibleForLoadingProfil on the full list.
        /// </summary>
        public static InfosMagasins CreateFromProfilVisibleOnly(InfosMagasins fullMagList)
        {
            return new InfosMagasins(fullMagList.GetMagasinsVisibleForLoadingProfil());
        }

        /// <summary>
        /// Filters on IsVisibleByTraD; the receiver variant below is identical except that it tests
        /// IsVisibleByTraC.
        /// </summary>
        public static InfosMagasins CreateFromProfilEmetteurOnly(InfosMagasins fullMagList)
        {
            List<InfosMagasin> toReturn = new List<InfosMagasin>();
            foreach (InfosMagasin mag in fullMagList)
            {
                if (mag.IsVisibleByTraD)
                {
                    toReturn.Add(mag);
                }
            }
            return new InfosMagasins(toReturn.ToArray());
        }

        public static InfosMagasins CreateFromProfilRecepteurOnly(InfosMagasins fullMagList)
        {
            List<InfosMagasin> toReturn = new List<InfosMagasin>();
            foreach (InfosMagasin mag in fullMagList)
            {
                if (mag.IsVisibleByTraC)
                {
                    toReturn.Add(mag);
                }
            }
            return new InfosMagasins(toReturn.ToArray());
        }

        /// <summary>
        /// Linear scan returning the first store whose numeric code matches, or null when none
        /// does.
        /// </summary>
        public InfosMagasin GetByCodeMagasin(int Code)
        {
            foreach (InfosMagasin mag in this)
            {
                if (mag.CodeMagasin == Code)
                {
                    return mag;
                }
            }
            return null;
        }

        public InfosMagasin[] GetMagasinsVisibleForLoadingProfil()
        {
            List<InfosMagasin> toReturn = new List<InfosMagasin>();
            foreach (InfosMagasin mag in this)
            {
                if (mag.IsVisibleByLoadingUser)
                {
                    toReturn.Add(mag);
                }
            }
            return toReturn.ToArray();
        }

        public InfosMagasin[] GetDepots()
        {
            List<InfosMagasin> toReturn = new List<InfosMagasin>();
            foreach (InfosMagasin mag in this)
            {
                if (mag.IsDepot)
                {
                    toReturn.Add(mag);
                }
            }
            return toReturn.ToArray();
        }

        /// <summary>
        /// Deduplicates countries by NoPays: the first store seen for a country supplies the
        /// InfosPays instance kept, and later stores of that country are ignored.
        /// </summary>
        public InfosPays[] GetPays()
        {
            Dictionary<string, InfosPays> toReturn = new Dictionary<string, InfosPays>();
            foreach (InfosMagasin mag in this)
            {
                if (!toReturn.ContainsKey(mag.Pays.NoPays))
                {
                    toReturn.Add(mag.Pays.NoPays, mag.Pays);
                }
            }
            {
                InfosPays[] toret = new InfosPays[toReturn.Count];
                toReturn.Values.CopyTo(toret, 0);
                return toret;
            }
        }

        /// <summary>
        /// Returns the input sequence untouched when there is no filter; otherwise keeps a store
        /// only if it is filtered out on none of five dimensions: store number under both Magasin
        /// and MagasinCli, company, country and currency.
        /// </summary>
        private static IEnumerable<InfosMagasin> _FilterMags(IEnumerable<InfosMagasin> magasins, Filters.Extractor.Filters filters)
        {
            if (filters == null)
            {
                return magasins;
            }
            List<InfosMagasin> toReturn = new List<InfosMagasin>();
            foreach (InfosMagasin mag in magasins)
            {
                if (   !filters.IsFiltered("Magasin", mag.NoMagasin) 
                    && !filters.IsFiltered("MagasinCli", mag.NoMagasin)
                    && !filters.IsFiltered("Societe", mag.Societe.NoSociete)
                    && !filters.IsFiltered("Pays", mag.Pays.NoPays)
                    && !filters.IsFiltered("Monnaie", mag.Monnaie.NoMonnaie))
                {
                    toReturn.Add(mag);
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Example: forced filters leave stores A (EUR), B (EUR) and C (CHF), and the raw filter
        /// drops C; the result is the single EUR currency, deduplicated with List.Contains.
        /// </summary>
        public InfosMonnaie[] GetSelectedMonnaies(Filters.FilterComponent filterComponent)
        {
            IEnumerable<InfosMagasin> magasins = _FilterMags(this, filterComponent.CurrentSessionForcedFilters);
            magasins = _FilterMags(magasins, filterComponent.RAWFilter);
            List<InfosMonnaie> toReturn = new List<InfosMonnaie>();
            foreach (InfosMagasin mag in magasins)
            {
                if (!toReturn.Contains(mag.Monnaie))
                {
                    toReturn.Add(mag.Monnaie);
                }
            }
            return toReturn.ToArray();
        }

        /// <summary>
        /// Takes the first remaining store's currency as reference and answers true as soon as one
        /// store differs, e.g. EUR, EUR, CHF stops at CHF.
        /// </summary>
        public bool IsMultiMonnaie(Filters.FilterComponent filterComponent)
        {
            IEnumerable<InfosMagasin> magasins = _FilterMags(this, filterComponent.CurrentSessionForcedFilters);
            magasins = _FilterMags(magasins, filterComponent.RAWFilter);
            string lastmon = "";
            foreach (InfosMagasin mag in magasins)
            {
                if (lastmon == "")
                {
                    lastmon = mag.Monnaie.NoMonnaie;
                }
                if (mag.Monnaie.NoMonnaie != lastmon)
                {
                    return true;
                }
            }
            // If the stores of this component agree, each sub-component is checked recursively
            // with the same two-stage filtering, and any mixed one makes the whole answer true.
            foreach (Filters.FilterComponent comp in filterComponent.GetFilterComponentsList())
            {
                if (IsMultiMonnaie(comp))
                {
                    return true;
                }
            }
            // En dernier resort, le train normal de fonctionnement
            return false;
        }

        public bool CanMultiMonnaies(Filters.FilterComponent filterComponent)
        {
            return filterComponent.CanMultiMonnaies();
        }

        /// <summary>
        /// Rewrites only the first dimension present, in the order Monnaie, Magasin, MagasinCli,
        /// Societe, Pays; if the component filters none of them it is left unchanged.
        /// </summary>
        public void RestrictToMoney(Filters.FilterComponent filterComponent, InfosMonnaie monnaie)
        {
            if (filterComponent.Contains("Monnaie"))// si filtre sur la monnaie on le met a la bonne valeur
			{
				// Excluding every value first leaves the given currency as the sole included one.
				filterComponent.ExcludeAll("Monnaie");
				filterComponent.Include("Monnaie", monnaie.NoMonnaie);
			}
			else if (filterComponent.Contains("Magasin"))
			{
                // Candidates come from the whole collection, not from the currently filtered
                // stores, so every store of that currency is re-included.
                filterComponent.ExcludeAll("Magasin");
                foreach (InfosMagasin mag in this)
                {
                    if (mag.Monnaie.NoMonnaie == monnaie.NoMonnaie)
                    {
                        filterComponent.Include("Magasin", mag.NoMagasin);
                    }
                }
			}
            else if (filterComponent.Contains("MagasinCli"))
			{
                filterComponent.ExcludeAll("MagasinCli");
                foreach (InfosMagasin mag in this)
                {
                    if (mag.Monnaie.NoMonnaie == monnaie.NoMonnaie)
                    {
                        filterComponent.Include("MagasinCli", mag.NoMagasin);
                    }
                }
			}
            else if (filterComponent.Contains("Societe"))
			{
                // A company or country is included once per matching store, so the same number may
                // be passed to Include several times.
                filterComponent.ExcludeAll("Societe");
                foreach (InfosMagasin mag in this)
                {
                    if (mag.Monnaie.NoMonnaie == monnaie.NoMonnaie)
                    {
                        filterComponent.Include("Societe", mag.Societe.NoSociete);
                    }
                }
			}
            else if (filterComponent.Contains("Pays"))
            {
                filterComponent.ExcludeAll("Pays");
                foreach (InfosMagasin mag in this)
                {
                    if (mag.Monnaie.NoMonnaie == monnaie.NoMonnaie)
                    {
                        filterComponent.Include("Pays", mag.Pays.NoPays);
                    }
                }
            }
        }
    }
}

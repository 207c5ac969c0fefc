/*
 * Holds a set of salespeople keyed by NoVendeur and answers lookups over it: quarantine filtering,
 * grouping by assigned store, and search by numeric or EAN code. Every query walks the whole
 * collection in order and returns a new array or a single match, so the collection itself is never
 * modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data.SqlClient;

using RepGestionSQL;

namespace InfosReaders
{
    public class InfosVendeurs : InfosReaderCollection<InfosVendeur>
    {
        public InfosVendeurs(IEnumerable<InfosVendeur> vendeurs) : base(vendeurs)
        { }
		/// <summary>
		/// Creates an empty collection by handing the base an empty array.
		/// </summary>
		public InfosVendeurs() : base(new InfosVendeur[0])
        { }
		protected override string ReturnNoForReader(InfosVendeur Reader)
		{
			return Reader.NoVendeur;
		}

        public InfosVendeur[] GetWithoutQuarantaine()
        {
            List<InfosVendeur> toReturn = new List<InfosVendeur>();
            foreach (InfosVendeur ve in this)
            {
                if (!ve.EnQuarantaine)
                {
                    toReturn.Add(ve);
                }
            }
            return toReturn.ToArray();
        }

        /// <summary>
        /// Stores are matched by NoMagasin rather than by reference; a null store selects the
        /// salespeople that have no store.
        /// </summary>
        public InfosVendeur[] GetByMagasin(InfosMagasin mag)
        {
            List<InfosVendeur> toReturn = new List<InfosVendeur>();
            foreach (InfosVendeur ve in this)
            {
                if ((mag == null && ve.Magasin == null) || (mag != null && ve.Magasin != null && mag.NoMagasin == ve.Magasin.NoMagasin))
                {
                    toReturn.Add(ve);
                }
            }
            return toReturn.ToArray();
        }

        public InfosVendeur[] GetWithAffectedMagasin()
        {
            List<InfosVendeur> toReturn = new List<InfosVendeur>();
            foreach (InfosVendeur ve in this)
            {
                if (ve.Magasin != null)
                {
                    toReturn.Add(ve);
                }
            }
            return toReturn.ToArray();
        }

        public InfosVendeur[] GetWithoutAffectedMagasin()
        {
            List<InfosVendeur> toReturn = new List<InfosVendeur>();
            foreach (InfosVendeur ve in this)
            {
                if (ve.Magasin == null)
                {
                    toReturn.Add(ve);
                }
            }
            return toReturn.ToArray();
        }

        /// <summary>
        /// Retourne la liste des vendeurs en fonction du magasin
        /// </summary>
        /// <param name="notAffected">Doit-on retourner les vendeurs/magasin qui ne sont pas affecté</param>
        /// <param name="magasin">Optionnel: le code magasin à charger</param>
        public InfosVendeur[] Get(bool notAffected, InfosMagasin magasin)
        {
            // With no store, all salespeople that have a store are taken; otherwise only those of
            // that store. When notAffected is true, the ones without a store are appended after
            // them. Example: A at store 1, B at store 2, C without store; Get(true, store 1) gives
            // A then C.
            List<InfosVendeur> toReturn = new List<InfosVendeur>();
            if (magasin == null)
            {
                foreach (InfosVendeur ve in GetWithAffectedMagasin())
                {
                    // Contains prevents the same object from being added twice when the passes
                    // overlap.
                    if (!toReturn.Contains(ve))
                    {
                        toReturn.Add(ve);
                    }
                }
            }
            else
            {
                foreach (InfosVendeur ve in GetByMagasin(magasin))
                {
                    if (!toReturn.Contains(ve))
                    {
                        toReturn.Add(ve);
                    }
                }
            }
            if (notAffected)
            {
                foreach (InfosVendeur ve in GetWithoutAffectedMagasin())
                {
                    if (!toReturn.Contains(ve))
                    {
                        toReturn.Add(ve);
                    }
                }
            }
            return toReturn.ToArray();
        }

        /// <summary>
        /// Returns the first salesperson with that numeric code, or null if none.
        /// </summary>
        public InfosVendeur GetByCodeVendeur(int Code)
        {
            foreach(InfosVendeur ve in this)
            {
                if (ve.CodeVendeur == Code)
                {
                    return ve;
                }
            }
            return null;
        }

        /// <summary>
        /// The search code is trimmed and both sides are lower-cased, so " AB12 " matches a stored
        /// ab12; the stored code is not trimmed, and a null search code throws before the loop.
        /// </summary>
        public InfosVendeur GetByCodeEANVendeur(string Code)
        {
            string Code2 = Code.Trim().ToLower();
            foreach (InfosVendeur ve in this)
            {
                if (ve.CodeEANVendeur.ToLower() == Code2)
                {
                    return ve;
                }
            }
            return null;
        }
    }
}

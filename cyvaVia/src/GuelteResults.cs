/*
 * Adds up guelte gains per beneficiary number in two dictionaries that share the same keys: one
 * holds a running TotalGain, the other every DetailGain added. AddGain creates both entries
 * together, so any key found in the totals also has a details list, and the getters rely on this.
 * How the total is built depends on the iteratif flag. The Base, CA and marge sums are always
 * worked out again from the full details list. An unknown beneficiary gives zero sums, a new
 * TotalGain or an empty sequence.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace cyvaVia
{
    public class GuelteResults
    {
        public class DetailGain
        {
            public Decimal Gain = 0;
            public Decimal Base = 0;
            public Decimal Recompense = 0;
            public Decimal BaseRecompenseCA = 0;
            public Decimal BaseRecompenseMarge = 0;
            public Decimal PalierAtteint = 0;
            public Object no_ligvte = "";
            public DateTime Date = DateTime.Now;
        }
        /// <summary>
        /// Gain adds up each detail's Recompense and GainPercent adds up its Gain. For example,
        /// gains with Recompense 10 then 5 give Gain 15 when iterative, but leave 5 when not.
        /// </summary>
        public class TotalGain
        {
            public Decimal Gain=0;
            public Decimal GainPercent=0;

            public void Add(DetailGain gain)
            {
                Gain += gain.Recompense;
                GainPercent += gain.Gain;
            }
            public void Set(DetailGain gain)
            {
                Gain = gain.Recompense;
                GainPercent = gain.Gain;
            }
        }

        Dictionary<String, TotalGain> _noBeneficiaire_gain = new Dictionary<string, TotalGain>();

		private Dictionary<String, List<DetailGain>> _noBeneficiaire_detailsGains = new Dictionary<string, List<DetailGain>>();
		/// <summary>
		/// This flag is only stored and exposed here; nothing in this class behaves differently
		/// because of it.
		/// </summary>
		private bool _Detailed;

		public bool Detailed
		{
			get { return _Detailed; }
		}

		public GuelteResults(bool detailed)
		{
			_Detailed = detailed;
		}

        public void AddGain(String noBeneficiaire, DetailGain gain, bool iteratif)
        {
            if (!_noBeneficiaire_gain.ContainsKey(noBeneficiaire))
            {
                _noBeneficiaire_gain.Add(noBeneficiaire, new TotalGain());
				_noBeneficiaire_detailsGains.Add(noBeneficiaire, new List<DetailGain>());
			}
            // In both cases the detail is appended below, so the details list keeps every call
            // even when the total reflects only the last one.
            if (iteratif)
                _noBeneficiaire_gain[noBeneficiaire].Add(gain);
            else _noBeneficiaire_gain[noBeneficiaire].Set(gain);
            _noBeneficiaire_detailsGains[noBeneficiaire].Add(gain);
        }

		/// <summary>
		/// Replaces the total without adding a detail line, and does nothing for a beneficiary
		/// never passed to AddGain.
		/// </summary>
		public void SetFinalGain(String noBeneficiaire, DetailGain finalGain)
		{
			if (_noBeneficiaire_gain.ContainsKey(noBeneficiaire))
			{
				_noBeneficiaire_gain[noBeneficiaire].Set(finalGain);
			}
		}

        public decimal GetBaseGains(String noBeneficiaire)
        {
            decimal Total = 0;
            if( _noBeneficiaire_gain.ContainsKey(noBeneficiaire) )
            {
                foreach (DetailGain gain in _noBeneficiaire_detailsGains[noBeneficiaire])
                    Total += gain.Base;
            }
            return Total;
        }

		public decimal GetTotalGainsCA(String noBeneficiaire)
		{
			decimal Total = 0;
			if (_noBeneficiaire_gain.ContainsKey(noBeneficiaire))
			{
				foreach (DetailGain gain in _noBeneficiaire_detailsGains[noBeneficiaire])
					Total += gain.BaseRecompenseCA;
			}
			return Total;
		}

		public decimal GetTotalGainsMarge(String noBeneficiaire)
		{
			decimal Total = 0;
			if (_noBeneficiaire_gain.ContainsKey(noBeneficiaire))
			{
				foreach (DetailGain gain in _noBeneficiaire_detailsGains[noBeneficiaire])
					Total += gain.BaseRecompenseMarge;
			}
			return Total;
		}

		public String[] GetNoBeneficiaires()
        {
            List<String> noBeneficiaires = new List<string>();
            foreach (String noBeneficiaire in _noBeneficiaire_gain.Keys)
                noBeneficiaires.Add(noBeneficiaire);
            return noBeneficiaires.ToArray();
        }
        
        public TotalGain GetGain(String noBeneficiaire)
        {
            if (_noBeneficiaire_gain.ContainsKey(noBeneficiaire))
            {
                return _noBeneficiaire_gain[noBeneficiaire];
            }
            // The new TotalGain is not stored, so any changes made to it are lost.
            return new TotalGain();
        }

        public IEnumerable<DetailGain> GetDetailGainsFor(String noBeneficiaire)
		{
			if (_noBeneficiaire_detailsGains.ContainsKey(noBeneficiaire))
			{
				// The stored list itself is returned, so later AddGain calls show up in it.
				return _noBeneficiaire_detailsGains[noBeneficiaire];
			}
			return new DetailGain[]{};
		}
    }
}

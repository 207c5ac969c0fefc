/*
 * Describes a loyalty card trigger. The constructor tags the base ActionCarte as CarteFidelite.
 * Tier thresholds, gift points, percentages and amounts live in four lists that are created empty
 * and have no setters, so callers fill them in place. ReturnPalier maps a value onto the Paliers
 * list.
 */
using System;
using System.Collections.Generic;

namespace GestionBase.Carte
{
    [Serializable]
    public class TFidelite : TDeclancheur
    {
        private Avantage _Avantage;
        private Boolean  _CompteurStrict;
        private Boolean _Reset;

        public Boolean Reset
        {
            get { return _Reset; }
            set { _Reset = value; }
        }

        public Boolean CompteurStrict
        {
            get { return _CompteurStrict; }
            set { _CompteurStrict = value; }
        }

        public Avantage Avantage
        {
            get { return _Avantage; }
            set { _Avantage = value; }
        }

        private List<Decimal> _Paliers = new List<Decimal>();
        public List<Decimal> Paliers
        {
			get { return _Paliers; }
        }

        private List<Decimal> _PointCadeaux = new List<Decimal>();
        public List<Decimal> PointCadeaux
        {
			get { return _PointCadeaux; }
        }

        private List<Decimal> _ListPourcentage = new List<Decimal>();
        public List<Decimal> ListPourcentage
        {
			get { return _ListPourcentage; }
        }

		private List<Decimal> _ListMontant = new List<Decimal>();
        public List<Decimal> ListMontant
        {
			get { return _ListMontant; }
        }

		private String _MessageTicket = "";
		public String MessageTicket
		{
			get { return _MessageTicket; }
			set { _MessageTicket = value; }
		}

		public TFidelite()
			: base()
		{
			base.ActionCarte = TypeCarte.CarteFidelite;
		}

		/// <summary>
		/// Scans indices from NbPalier-1 down to 0 and returns the first i with Paliers[i] &lt;=
		/// Ref, or -1 when none matches. Example: Paliers {100, 200, 500} with NbPalier 3 and Ref
		/// 250 gives 1; Ref 50 gives -1.
		/// </summary>
		public int ReturnPalier(Decimal Ref)
		{
			for (int i = NbPalier-1; i >= 0; i-- )
			{
				if (Paliers[i] <= Ref)
					return i;
			}
			return -1;
		}

	}
}

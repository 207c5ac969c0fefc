/*
 * Accumulates accounting totals per payment method and writes them out as Comptable-level report
 * rows. DetailsComptables maps a payment key to one Detail_Comptable and creates the entry the
 * first time GetDetail is called; its Add merges another collection by summing the matching
 * entries. Each Detail_Comptable sums quantity, in and out amounts and bank deposits, and for
 * blind deposits it recomputes a difference after each update. Compare gives a display order, and
 * Linearize emits one row that includes the method's share of total revenue.
 */
using System.Collections.Generic;
using System;

namespace EditionsSpec.Brouillard
{
    public class DetailsComptables:System.Collections.Generic.IEnumerable<Detail_Comptable>
    {
        /// <summary>
        /// Keys use object equality, so boxed numbers of different types, such as int 1 and long 1,
        /// are separate entries.
        /// </summary>
        System.Collections.Generic.Dictionary<object, Detail_Comptable> _Details = new Dictionary<object, Detail_Comptable>();

        public Detail_Comptable GetOrNull(object Reglement)
        {
            if (_Details.ContainsKey(Reglement))
                return _Details[Reglement];
            else
                return null;
        }

        /// <summary>
        /// RemiseAveugle and Comportement are used only when the entry is created; an existing
        /// entry keeps the flags it was created with.
        /// </summary>
        public Detail_Comptable GetDetail(object Reglement, bool RemiseAveugle, RepCommon.ComportementReglement Comportement)
        {
            if (!_Details.ContainsKey(Reglement))
                _Details.Add(Reglement, new Detail_Comptable(Reglement, RemiseAveugle, Comportement));

            return _Details[Reglement];
        }

        /// <summary>
        /// Entries missing here are created with the other entry's flags, then all of its totals
        /// are added; the other collection is only read.
        /// </summary>
        public void Add(DetailsComptables AutresDetails)
        {
            foreach (System.Collections.Generic.KeyValuePair<object, Detail_Comptable> Detail in AutresDetails._Details)
            {
                var D = this.GetDetail(Detail.Key, Detail.Value.RemiseEnAveugle, Detail.Value.Comportement);
                D.Add(Detail.Value);
            }
        }

        #region IEnumerable<Detail_Comptable> Membres

        /// <summary>
        /// Enumeration follows the dictionary's order, not Compare's.
        /// </summary>
        System.Collections.Generic.IEnumerator<Detail_Comptable> System.Collections.Generic.IEnumerable<Detail_Comptable>.GetEnumerator()
        {
            return _Details.Values.GetEnumerator();
        }

        #endregion

        #region IEnumerable Membres

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _Details.Values.GetEnumerator();
        }

        #endregion
    }

    public class Detail_Comptable
    {
        object _NoReglement;
        public readonly RepCommon.ComportementReglement Comportement;
        public readonly bool RemiseEnAveugle;

        public int Qte { get { return _Qte; } }
        public decimal In { get { return _In; } }
        public decimal Out { get { return _Out; } }
        public decimal RemiseBq { get { return _RemiseBq; } }

        /// <summary>
        /// True unless the Virtuel flag is set or the payment type is FraisCaisse; only these
        /// methods get a revenue share in Linearize.
        /// </summary>
        public bool CAPourRepartition
        {
            get
            {
                return (Comportement & RepCommon.ComportementReglement.Virtuel) != RepCommon.ComportementReglement.Virtuel
                    && !((Comportement & RepCommon.ComportementReglement.Type_Reglement) == RepCommon.ComportementReglement.FraisCaisse);
            }
        }

        /// <summary>
        /// Revenue-bearing methods sort first, then blind deposits, then by payment key ascending;
        /// the keys must convert to Int64, or Convert.ToInt64 throws.
        /// </summary>
        public static int Compare(Detail_Comptable A, Detail_Comptable B)
        {
            if (A.CAPourRepartition && !B.CAPourRepartition)
                return -1;

            if (B.CAPourRepartition && !A.CAPourRepartition)
                return 1;

            if (A.RemiseEnAveugle && !B.RemiseEnAveugle)
                return -1;

            if (B.RemiseEnAveugle && !A.RemiseEnAveugle)
                return 1;

            return Convert.ToInt64(A._NoReglement).CompareTo(Convert.ToInt64(B._NoReglement));
        }

        public Detail_Comptable(object NoReglement, bool RemiseAveugle, RepCommon.ComportementReglement Comportement)
        {
            this._NoReglement = NoReglement;
            this.RemiseEnAveugle = RemiseAveugle;
            this.Comportement = Comportement;
        }
        
        decimal _RemiseBq;
        /// <summary>
        /// Meaningful only for blind deposits: RemiseBq - In - Out, otherwise kept at 0.
        /// </summary>
        decimal _Diff;
        int _Qte;
        decimal _In;
        decimal _Out;

        /// <summary>
        /// Sums all five totals, including _Diff, rather than recomputing it.
        /// </summary>
        public void Add(Detail_Comptable Ajout)
        {
            _In += Ajout._In;
            _Out += Ajout._Out;
            _Qte += Ajout._Qte;
            _RemiseBq += Ajout._RemiseBq;
            _Diff += Ajout._Diff;
        }

        /// <summary>
        /// The difference is recomputed after every deposit, e.g. RemiseBq 70, In 80, Out -5 gives
        /// 70 - 80 + 5 = -5.
        /// </summary>
        public void AddRemiseBq(decimal RemiseBq)
        {
            _RemiseBq += RemiseBq;

            if (this.RemiseEnAveugle)
                _Diff = _RemiseBq - _In - _Out;
            else
                _Diff = 0;
        }

        public void AddInOut(int Qte, decimal In, decimal Out)
        {
            _Qte += Qte;
            _In += In;
            _Out += Out;
            if (RemiseEnAveugle)
                _Diff = _RemiseBq - _In - _Out;
            else
                _Diff = 0;
        }

        /// <summary>
        /// Column 0 is 3, followed by the payment key, revenue share, quantity, In, -Out, the net
        /// In + Out, and then the deposit and difference, or two zeros when the deposit is not
        /// blind.
        /// </summary>
        public void Linearize(VReport.ReportDatas.DataSet Set, DateMagCaisseIndex Key, List<VReport.ReportDatas.DataSetLine> Lines, decimal TotalCA)
        { 
            VReport.ReportDatas.DataSetLine Ligne = new VReport.ReportDatas.DataSetLine(Set, null, 0, 0, Key, (int)DBrouillard.Niveaux_edition.Comptable);

            int i = 0;
            Ligne.ColumnsDatas[i++] = 3;
            Ligne.ColumnsDatas[i++] = this._NoReglement;

            // A zero TotalCA would divide by zero, so the share is null then, as it is for methods
            // that carry no revenue; otherwise In 300, Out -50 and TotalCA 1000 give 0.25.
            if (TotalCA == 0 || !this.CAPourRepartition)
                Ligne.ColumnsDatas[i++] = null;
            else
                Ligne.ColumnsDatas[i++] = Math.Abs(this._Out + this._In) / TotalCA;

            Ligne.ColumnsDatas[i++] = _Qte;
            Ligne.ColumnsDatas[i++] = _In;
            Ligne.ColumnsDatas[i++] = -_Out;
            Ligne.ColumnsDatas[i++] = _Out + _In;
            if (RemiseEnAveugle)
            {
                Ligne.ColumnsDatas[i++] = _RemiseBq;
                Ligne.ColumnsDatas[i++] = _Diff;
            }
            else
            {
                Ligne.ColumnsDatas[i++] = 0m;
                Ligne.ColumnsDatas[i++] = 0m;
            }

            Lines.Add(Ligne);
        }
    }
}

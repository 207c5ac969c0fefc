using System;
using TemplateObjet.API;
using System.ComponentModel;

namespace TemplateObjet.ParamsControl.TypeParametre
{
    [TypeConverter(typeof(TemplateObjet.ParamsControl.TypeParametre.TypeConverterXml<Arrondi>))]
    [Serializable]
    public class Arrondi : SerializableXml<Arrondi>
    {
        /// <summary>
        /// Paramètres de formatage d'arrondissage
        /// </summary>
        public BorneArrondis BorneArrondis
        {
            get { return _BorneArrondis; }
        }
        /// <summary>
        /// Created with the object and never replaced. Only its contents change.
        /// </summary>
        BorneArrondis _BorneArrondis = new BorneArrondis();

        #region Round

        /// <summary>
        /// Effectue la transformation d'arrondi sur une valeur
        /// </summary>
        /// <param name="value">La valeur a transformé</param>
        /// <param name="Rd">La position de la Virgule du résultat.</param>
        /// <returns></returns>
        public decimal Round(int value, int Rd)
        {
            return Round(Convert.ToDecimal(value), Rd);
        }

        /// <summary>
        /// Effectue la transformation d'arrondi sur une valeur
        /// </summary>
        /// <param name="value">La valeur a transformé</param>
        /// <param name="Rd">La position de la Virgule du résultat.</param>
        /// <returns></returns>
        public decimal Round(double value, int Rd)
        {
            // Convert.ToDecimal(double) keeps at most 15 significant digits before rounding.
            return Round(Convert.ToDecimal(value), Rd);
        }

        /// <summary>
        /// Effectue la transformation d'arrondi sur une valeur
        /// </summary>
        /// <param name="value">La valeur a transformé</param>
        /// <param name="Rd">La position de la Virgule du résultat.</param>
        /// <returns></returns>
        public decimal Round(string value, int Rd)
        {
            try
            {
                // Parsed with the current culture. Text that cannot be parsed gives 0, not an
                // exception.
                return Round(Convert.ToDecimal(value), Rd);
            }
            catch { }
            return 0;
        }

        /// <summary>
        /// Effectue la transformation d'arrondi sur une valeur
        /// </summary>
        /// <param name="Value">La valeur a transformé</param>
        /// <param name="Rd">La position de la Virgule du résultat.</param>
        /// <returns></returns>
        public decimal Round(decimal Value, int Rd)
        {
            // Scans from the last band back and applies the first whose BorneInferieur is at or
            // below Value, so bands must be in ascending order. Values below every band, or an
            // empty list, get only the final Math.Round.
            for (int i = _BorneArrondis.Count - 1; i >= 0; --i)
            {
                if (Value >= _BorneArrondis[i].BorneInferieur)
                {
                    Value = Round(Value, _BorneArrondis[i]);
                    break;
                }
            }
            // Decimal Math.Round rounds midpoints to even: 2.125 at 2 places gives 2.12.
            return Math.Round(Value, Rd);
        }


        /// <summary>
        /// Effectue la transformation d'arrondi sur une valeur
        /// </summary>
        /// <param name="Value">La valeur en Double</param>
        /// <param name="Rd">La position de la Virgule en Double</param>
        /// <returns>Le resultat</returns>
        public double RoundDouble(double Value, int Rd)
        {
            return Convert.ToDouble(Round(Value, Rd));
        }

        /// <summary>
        /// Effectue la transformation d'arrondi sur une valeur
        /// </summary>
        /// <param name="Value">La valeur en Int</param>
        /// <param name="Rd">La position de la Virgule en Double</param>
        /// <returns>Le resultat</returns>
        public double RoundD(int Value, int Rd)
        {
            return Convert.ToDouble(Round(Value, Rd));
        }

        /// <summary>
        /// Effectue la transformation d'arrondi sur une valeur
        /// </summary>
        /// <param name="Value">La valeur en String</param>
        /// <param name="Rd">La position de la Virgule en Double</param>
        /// <returns>Le resultat</returns>
        public double RoundD(string Value, int Rd)
        {
            return Convert.ToDouble(Round(Value, Rd));
        }

        /// <summary>
        /// Effectue la transformation d'arrondi sur une valeur
        /// </summary>
        /// <param name="Value">La valeur en decimal</param>
        /// <param name="Rd">La position de la Virgule en Double</param>
        /// <returns>Le resultat</returns>
        public double RoundD(decimal Value, int Rd)
        {
            return Convert.ToDouble(Round(Value, Rd));
        }

        /// <summary>
        /// Effectue la transformation d'arrondi sur une valeur
        /// </summary>
        /// <param name="Value">La valeur en decimal</param>
        /// <param name="BorneArrondi">Les bornes d'arrondis</param>
        /// <returns>Le resultat</returns>
        decimal Round(decimal Value, BorneArrondi BorneArrondi)
        {
            // Aucun, and any value not listed, leaves Value unchanged.
            switch (BorneArrondi.TArrondi)
            {
                case BorneArrondi.TypeArrondi.Inferieur:
                    Value = RoundInf(Value, BorneArrondi);
                    break;
                case BorneArrondi.TypeArrondi.PlusProche:
                    Value = RoundPP(Value, BorneArrondi);
                    break;
                case BorneArrondi.TypeArrondi.Superieur:
                    Value = RoundSup(Value, BorneArrondi);
                    break;
                case BorneArrondi.TypeArrondi.Aucun:
                    break;
            }
            return Value;
        }


        /// <summary>
        /// Effectue la transformation d'arrondi sur une valeur
        /// </summary>
        /// <param name="Value">La valeur en decimal</param>
        /// <param name="ArrondireA">La règle d'arrondi</param>
        /// <returns>Le resultat</returns>
        decimal RoundInfA(decimal Value, ArrondireA ArrondireA)
        {
            // V keeps the exact quotient so the rebuilt value can be checked against it. With
            // PositionVirgule 0.1 and FinirPar 5, 12.37 gives V 123.7, truncates to 123, rebuilds
            // 125, which is above V, so the result is 115 and then 11.5. A zero PositionVirgule
            // throws DivideByZeroException.
            decimal V = Value / ArrondireA.PositionVirgule;
            Value = Math.Truncate(Value / ArrondireA.PositionVirgule);
            if (ArrondireA.Terminer)
            {
                // FinirPar below 10 fixes the last digit (steps of 10). Otherwise it fixes the
                // last two digits (steps of 100).
                if (ArrondireA.FinirPar < 10)
                {
                    Value = (Math.Truncate(Value / 10) * 10 + ArrondireA.FinirPar);
                    if (Value > V) Value -= 10;
                }
                else
                {
                    Value = (Math.Truncate(Value / 100) * 100 + ArrondireA.FinirPar);
                    if (Value > V) Value -= 100;
                }
            }
            return Value * ArrondireA.PositionVirgule;
        }

        /// <summary>
        /// Effectue la transformation d'arrondi sur une valeur
        /// </summary>
        /// <param name="Value">La valeur en decimal</param>
        /// <param name="BorneArrondi">Les bornes d'arrondis</param>
        /// <returns>Le resultat</returns>
        decimal RoundInf(decimal Value, BorneArrondi BorneArrondi)
        {
            decimal ValueBase = Value;
            // ArrondireAs must hold at least two rules, because index 1 is always read.
            Value = RoundInfA(Value, BorneArrondi.ArrondireAs[0]);
            // The second rule only counts when Terminer is set. It replaces the first only if
            // strictly nearer, so a tie keeps the first.
            if (BorneArrondi.ArrondireAs[1].Terminer)
            {
                decimal Arrondie = RoundInfA(ValueBase, BorneArrondi.ArrondireAs[1]);

                // Si l'arrondie seconday est plus près du montant.
                if (Math.Abs(ValueBase - Arrondie) < Math.Abs(ValueBase - Value))
                   Value = Arrondie;
            }
            return Value;
        }


        /// <summary>
        /// Effectue la transformation d'arrondi sur une valeur
        /// </summary>
        /// <param name="Value">La valeur en decimal</param>
        /// <param name="ArrondireA">La règle d'arrondi</param>
        /// <returns>Le resultat</returns>
        decimal RoundSupA(decimal Value, ArrondireA ArrondireA)
        {
            // With PositionVirgule 0.1 and FinirPar 9, 12.31 gives V 123.1, which truncates to 123
            // and is bumped to 124. Rebuilding gives 129, so the result is 12.9.
            decimal V = Value / ArrondireA.PositionVirgule;
            Value = Math.Truncate(Value / ArrondireA.PositionVirgule);
            // Bumps only when a remainder exists, so exact multiples stay as they are.
            if (Value < V) Value++;
            if (ArrondireA.Terminer)
            {
                if (ArrondireA.FinirPar < 10)
                {
                    Value = (Math.Truncate(Value / 10) * 10 + ArrondireA.FinirPar);
                    if (Value < V) Value += 10;
                }
                else
                {
                    Value = (Math.Truncate(Value / 100) * 100 + ArrondireA.FinirPar);
                    if (Value < V) Value += 100;
                }
            }
            return Value * ArrondireA.PositionVirgule;
        }

        /// <summary>
        /// Effectue la transformation d'arrondi sur une valeur
        /// </summary>
        /// <param name="Value">La valeur en decimal</param>
        /// <param name="BorneArrondi">Les bornes d'arrondis</param>
        /// <returns>Le resultat</returns>
        decimal RoundSup(decimal Value, BorneArrondi BorneArrondi)
        {
            decimal ValueBase = Value;
            Value = RoundSupA(Value, BorneArrondi.ArrondireAs[0]);
            if (BorneArrondi.ArrondireAs[1].Terminer)
            {
                decimal Arrondie = RoundSupA(ValueBase, BorneArrondi.ArrondireAs[1]);

                // Si l'arrondie seconday est plus près du montant.
                if (Math.Abs(ValueBase - Arrondie) < Math.Abs(ValueBase - Value))
                    Value = Arrondie;

            }
            return Value;
        }

        /// <summary>
        /// Effectue la transformation d'arrondi sur une valeur
        /// </summary>
        /// <param name="Value">La valeur en decimal</param>
        /// <param name="BorneArrondi">Les bornes d'arrondis</param>
        /// <returns>Le resultat</returns>
        decimal RoundPP(decimal Value, BorneArrondi BorneArrondi)
        {
            decimal ValueBase = Value;
            // Both directions go through the full two-rule logic. On a tie the upper value wins.
            decimal ValueInf = RoundInf(Value, BorneArrondi);
            decimal ValueSup = RoundSup(Value, BorneArrondi);

            if (Math.Abs(ValueBase - ValueInf) < Math.Abs(ValueBase - ValueSup))
                Value = ValueInf;
            else
                Value = ValueSup;

            return Value;
        }
        #endregion

        /// <summary>
        /// Crée un arrondi vide
        /// </summary>
        /// <returns>un Arrondi vide</returns>
        public static Arrondi Empty()
        {
            Arrondi Ar = new Arrondi();
            // One band with Aucun and two default rules, so the indexing in Round and
            // RoundInf/RoundSup never fails. Values in this band are changed only by Math.Round.
            Ar.BorneArrondis.Add(new BorneArrondi());
            Ar.BorneArrondis[0].TArrondi = BorneArrondi.TypeArrondi.Aucun;
            Ar.BorneArrondis[0].ArrondireAs.Add(new ArrondireA());
            Ar.BorneArrondis[0].ArrondireAs.Add(new ArrondireA());
            return Ar;
        }
    }
}

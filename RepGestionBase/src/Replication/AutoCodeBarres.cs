/*
 * Generates the next numeric barcode for a row being inserted into the code table, following a
 * mask in which '_' marks the digits to fill, <id> stands for the instruction's NUR and <key> for
 * a trailing check digit. CalCul must run first: it parses the mask into a step, a length and a
 * match pattern, builds the SQL that finds the current highest code within the mask's range, and
 * hands that SQL to the base class. CalculChampAuto then takes that maximum, the stored value in
 * maxcodebarre or a value cached earlier in the process, adds the step, checks the result against
 * the mask and records it. A static mutex serializes generation and cache access across all
 * instances.
 */
using System;
using System.Data;
using System.Collections.Generic;
using logger;
using Npgsql;
using LoadResources;

using TemplateObjet.API;
using TemplateObjet.ParamsControl;

using JaldaNex;
using RepCommon;
using RepGestionBase.Utilitaire;

using System.Xml.Serialization;
using System.Threading;
using System.Text.RegularExpressions;

namespace RepGestionBase.Replication
{
    [Serializable]
    public class AutoCodeBarres : AutoCalCul
    {
        /// <summary>
        /// One process-wide lock, shared by every instance, so CalculChampAuto and ClearBuffer
        /// never touch the cache at the same time.
        /// </summary>
        private static Mutex _Mutex = new Mutex();
        /// <summary>
        /// Last code handed out, keyed by mask, NUR, first code type and licence ID, so that later
        /// calls skip the database.
        /// </summary>
        private static Dictionary<String, String> _MaxCodeBarre = new Dictionary<string, string>();

        private bool _Key = false;
        /// <summary>
        /// Added to the previous code; it is 10 to the power of the number of characters after the
        /// last '_' in the mask.
        /// </summary>
        private decimal _Cpt = 1;
        private int _TailleCode = 13;
        private String _ControlFormat = null;

        [XmlAttribute("Masque")]
        public string Masque { get { return _Masque; } set { _Masque = value; } }

        protected List<TTypeDeCode> _TypeDeCode = new List<TTypeDeCode>();

        public List<TTypeDeCode> TypeDeCode { get { return _TypeDeCode; } set { _TypeDeCode = value; } }

        protected String _Masque = "";

        public AutoCodeBarres()
            : base(false)
        {
        }

        public AutoCodeBarres(String Masque, params TTypeDeCode[] typeDeCode)
            : this()
        {
            // The generated value fills the "code" column.
            _ChampAutoCalcul = "code";
            _Masque = Masque;

            foreach (TTypeDeCode Type in typeDeCode)
            {
                this._TypeDeCode.Add(Type);
            }
        }

        protected internal override void CalCul(InstructionInsert InstructionInsert, NoReturns NoReturns,
                                                 Dictionary<uint, NoReturns.IDRetour> DicMagic)
        {
            // <id> becomes NUR padded to four digits, for example NUR 7 gives "0007".
            String Masque = _Masque.ToLower().Replace("<id>", string.Format("{0:0000}", InstructionInsert.NUR));

            if (Masque.IndexOf("<key>") >= 0)
            {
                _Key = true;
                // The check digit takes one '_' position, so the mask length still equals the full
                // code length.
                Masque = Masque.Replace("<key>", "_");
            }

            _Cpt = 1;

            // Counts the characters after the last '_' from the right: "20____5" gives a step of
            // 10, and a mask ending in '_' gives 1.
            for (int i = Masque.Length - 1; i > 0; i--)
            {
                if (Masque[i] == '_')
                    break;

                _Cpt *= 10;
            }

            _TailleCode = Masque.Length;

            // Regex pattern in which each '_' matches any one character; leading zeros are dropped
            // because generated codes are also stripped of them.
            _ControlFormat = Masque.Replace('_', '.').TrimStart(new char[] { '0' });

            // All '_' as 0 gives the lowest code in the range, for example "20______" gives
            // 20000000.
            String WhereClause = Masque.Replace('_', '0');

            String TypeClause = "";

            foreach (TTypeDeCode Type in _TypeDeCode)
            {
                TypeClause += string.Format(@" OR c.type = '{0}'", (Int32)Type);
            }

            // Drops the leading " OR". If the type list is empty, the string is too short and
            // Substring throws.
            TypeClause = TypeClause.Substring(3);

            String SqlQuery = @"SELECT GREATEST(COALESCE(MAX(CAST(c.code AS numeric)), '{1}'), '{1}') FROM code AS c WHERE ({2}) AND CAST(c.code AS numeric) < '{0}'";
            // All '_' as 9 gives the exclusive upper bound, for example 20999999, so the query
            // finds the highest code below it and never less than the lower bound.
            String SQLDebutPosition = Masque.Trim().TrimStart(new char[] { '0' }).Replace('_', '9');

            SetSQLAutoCalcul(string.Format(SqlQuery, SQLDebutPosition, WhereClause.Trim().TrimStart(new char[] { '0' }), TypeClause), "code");

            base.CalCul(InstructionInsert, NoReturns, DicMagic);
        }

        protected override String CalculChampAuto(InstructionInsert InstructionInsert)
        {
            _Mutex.WaitOne();

            try
            {
                String TableName = String.Format("{0}-{1}-{2}-{3}", _Masque, InstructionInsert.NUR,
                    ((int)_TypeDeCode[0]).ToString(), InstructionInsert._Operation._Environment.Daemon.Licence.LicenceID);

                Regex MyRegex = new Regex("^" + _ControlFormat + "$");

                string code_retour = "";
                string code_retour1 = "";

                // On a cache miss, the SQL maximum and the stored maxcodebarre value are compared.
                if (!_MaxCodeBarre.ContainsKey(TableName))
                {
                    code_retour = base.CalculChampAuto(InstructionInsert);
                    code_retour1 = CodeMaximum(InstructionInsert);

                    if (code_retour1 != null && code_retour1 != "")
                    {
                        // The maxcodebarre value wins when it matches the mask and is numerically
                        // higher.
                        if (MyRegex.IsMatch(code_retour1) && Convert.ToDecimal(code_retour).CompareTo(Convert.ToDecimal(code_retour1)) < 0)
                            code_retour = code_retour1;
                    }
                    else
                        code_retour1 = null;
                }
                else
                {
                    code_retour = _MaxCodeBarre[TableName];
                }

                String Resultat = "";

                if (_Key)
                {
                    // The old check digit is dropped before the step is added: 20000415 becomes
                    // 2000041 + 1 = 2000042, padded to length minus one, then passed to
                    // Ean13.CalculEan.
                    Decimal Code = (decimal)Decimal.Truncate(Convert.ToDecimal(code_retour) / 10) + _Cpt;
                    Resultat = Ean13.CalculEan(String.Format("{0:d" + (_TailleCode - 1) + "}", Convert.ToInt64(Code))).TrimStart(new char[] { '0' }).Trim();
                }
                else
                {
                    Decimal Code = Convert.ToDecimal(code_retour) + _Cpt;
                    // For mask "20______" with maximum 20000041, this gives 20000042.
                    Resultat = String.Format("{0:d" + _TailleCode + "}", Convert.ToInt64(Code)).TrimStart(new char[] { '0' }).Trim();
                }

                if (!MyRegex.IsMatch(Resultat))
                    throw new UEG_Exception(0x100002C);

                EnregisteMaxCode(Resultat, InstructionInsert, code_retour1 == null);

                if (!_MaxCodeBarre.ContainsKey(TableName))
                    _MaxCodeBarre.Add(TableName, Resultat);
                else
                    _MaxCodeBarre[TableName] = Resultat;

                return Resultat;
            }
            catch (Exception ex)
            {
                // Every failure, including the mask check above, reaches the caller wrapped in
                // this error code.
                throw new UEG_Exception(ex, 0x100002B);
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Reads the stored maximum for the first code type only. A missing row gives an empty
        /// string, and leading zeros are removed so the value compares with generated codes.
        /// </summary>
        protected String CodeMaximum(InstructionInsert InstructionInsert)
        {
            string Cmd = "";

            try
            {
                IDbCommand Commande = InstructionInsert._Operation._SqlConnection.CreateCommand();

                Cmd = String.Format(@"SELECT max_code FROM maxcodebarre WHERE type = '{0}'", (int)_TypeDeCode[0]);

                Commande.CommandText = Cmd;

                String R = (String)Commande.ExecuteScalar();

                if (R == null)
                    R = "";

                R = R.TrimStart(new char[] { '0' }).Trim();

                return R;
            }
            catch (Exception ex)
            {
                throw new UEG_Exception(ex, 0, Cmd);
            }
        }

        /// <summary>
        /// Records the last code in the operation's shared dictionary, keyed only by mask. The
        /// Insert flag is fixed by the first call, and later calls change only Max.
        /// </summary>
        protected void EnregisteMaxCode(String MaxCode, InstructionInsert InstructionInsert, bool Insert)
        {
            if (!InstructionInsert._Operation._EspaceOperation._DicInfoCodeMax.ContainsKey(_Masque))
            {
                Operation.InfoTableMax IM = new Operation.InfoTableMax();
                IM.Max = MaxCode;
                IM.Table = "maxcodebarre";
                IM.Type = (int)_TypeDeCode[0];
                IM.Insert = Insert;

                InstructionInsert._Operation._EspaceOperation._DicInfoCodeMax.Add(_Masque, IM);
            }
            else
            {
                InstructionInsert._Operation._EspaceOperation._DicInfoCodeMax[_Masque].Max = MaxCode;
            }
        }

        /// <summary>
        /// Empties the process-wide cache, so the next generation for each key reads the database
        /// again.
        /// </summary>
        public static void ClearBuffer()
        {
            _Mutex.WaitOne();

            try
            {
                _MaxCodeBarre.Clear();
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }
    }
}

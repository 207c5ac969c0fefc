/*
 * Generates yearly invoice numbers per reference whose low 14 bits hold the NUR and whose higher
 * bits count upward, so each new number is the previous one plus 16384. CalCul builds the query
 * for the current maximum of the row's reference and year. CalculChampAuto runs it once per table,
 * NUR, reference, licence and year, then continues from the value kept in the operation's _MaxCode
 * map.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using RepCommon;

namespace RepGestionBase.Replication
{
    [Serializable]
    public class AutoNumFacture : AutoCalCul
    {
        protected string _ChampDate = "";
        protected string _No_Ref = "";

        public string ChampDate { get { return _ChampDate; } set { _ChampDate = value; } }
        [XmlAttribute("Ref")]
        public string No_Ref { get { return _No_Ref; } set { _No_Ref = value; } }

        public AutoNumFacture()
            : base(true)
        {
        }

        public AutoNumFacture(string ChampAutoCalcul, string No_Ref, string ChampDate)
            : this()
        {
            _ChampAutoCalcul = ChampAutoCalcul;
            _No_Ref = No_Ref;
            _ChampDate = ChampDate;
        }

        protected internal override void CalCul(InstructionInsert InstructionInsert, NoReturns NoReturns, Dictionary<uint, NoReturns.IDRetour> DicMagic)
        {
            // 0x003FFFL formats as 16383 and keeps only rows whose low bits equal the NUR; with no
            // such row the result is 16384 + NUR. For NUR 5, a maximum of 32773 masks to 32768 and
            // gives 32768 + 16389 = 49157.
            SetSQLAutoCalcul(String.Format("SELECT CASE WHEN max({2} & ~{0}) + {3} is null THEN {1} ELSE max({2} & ~{0})+ {1} END "
                + "FROM {4} "
                + "WHERE ({2} & {0} = {3}) "
                + "AND {5} = {6} "
                + "AND date_part('years', {7}) = date_part('years', timestamp {8})"
                , 0x003FFFL, 16384L + InstructionInsert.NUR, _ChampAutoCalcul, InstructionInsert.NUR, InstructionInsert.Table, _No_Ref, "'{0}'", _ChampDate, "'{1}'"), InstructionInsert.Table);
            _SQLReference = new string[2] { _No_Ref, _ChampDate };

            base.CalCul(InstructionInsert, NoReturns, DicMagic);
        }

        protected override string CalculChampAuto(InstructionInsert InstructionInsert)
        {
            string KeyQin = String.Format("{0}-{1}-{2}-{3}-{4}", InstructionInsert.Table, InstructionInsert.NUR, InstructionInsert.Fields.ReturnObject(_No_Ref).Value, InstructionInsert._Operation._Environment.Daemon.Licence.LicenceID, RepCommon.StringSQL.FromSQLDateTime(InstructionInsert.Fields.ReturnObject(_ChampDate).Value).Year);
            string returnValue;

            if (!InstructionInsert._Operation._EspaceOperation._MaxCode.ContainsKey(KeyQin))
            {
                returnValue = base.CalculChampAuto(InstructionInsert);
                InstructionInsert._Operation._EspaceOperation._MaxCode.Add(KeyQin, Convert.ToInt64(returnValue));
                return returnValue;
            }
            else
            {
                // Adding 16384 raises the counter by one and keeps the NUR bits, so 49157 becomes
                // 65541.
                long retour = InstructionInsert._Operation._EspaceOperation._MaxCode[KeyQin] + 16384L;
                InstructionInsert._Operation._EspaceOperation._MaxCode[KeyQin] = retour;

                return retour.ToString();
            }
        }
    }
}

/*
 * Holds a formula that combines other SQL elements and turns it into an executable form.
 * LinkWithContext must run before ExecutableFormula, PrimaryData, Tables, SqlFields or
 * GetHumanReadableFormule give anything useful. It resolves every {uid} and {{uid}/mode} reference
 * against an EMElementsCollection, stores each distinct operand once in _Datas, and swaps each
 * reference for a texte[i] or nombre[i] slot that indexes that array. FromXml rebuilds an instance
 * through XmlSerializer, which only restores public fields, so a rebuilt object has no operands
 * until it is linked again.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Text.RegularExpressions;
using VReport.Constantes;
using ManagedReports.Params;

namespace ManagedReports.Elements
{
    [Serializable]
    [XmlInclude(typeof(LoadResources.LocalizableString))]
    public class EMOperationElement : EMElement, IEMExportable
    {
        /// <summary>
        /// Plain operands are written {uid}, and aggregated operands are written {{uid}/mode},
        /// where mode is a VReportAgregatMode name.
        /// </summary>
        public string Formula = "";

        [NonSerialized]
        private EMOperationComposante[] _Datas = new EMOperationComposante[0];
        [NonSerialized]
        private String _ExecutableFormula = "";
        public bool FormulaHandleNull = false;

        // Obtient le forumale executable
        public string ExecutableFormula { get { return _ExecutableFormula; } }

        // Obtient la liste des donnees utilisees
        public EMOperationComposante[] PrimaryData { get { return _Datas; } }

        // Obtient la liste des tables utilisees de maniere generale
        public override string[] Tables
        {
            get
            {
                // Each operand's tables are appended in operand order, with duplicates kept. The
                // list is empty until LinkWithContext has run.
                List<string> l = new List<string>();
                foreach (EMOperationComposante c in _Datas)
                    l.AddRange(c.SqlElement.Tables);
                return l.ToArray();
            }
        }

        // Obtient la liste des champs utilises de maniere generale
        public override EMSQLField[] SqlFields
        {
            get
            {
                List<EMSQLField> l = new List<EMSQLField>();
                foreach (EMOperationComposante c in _Datas)
                    l.AddRange(c.SqlElement.SqlFields);
                return l.ToArray();
            }
        }

        /// <summary>
        /// Obtient le type de base du champ. Il peut s'agir d'une valeur definie dans
        /// la classe EMBaseType.
        /// </summary>
        /// <returns>Valeur de EMBaseType</returns>
        public override int GetBaseType()
        {
            // Always reports the same base type, whatever the types of the operands.
            return 1;
        }

        // Lie cet element avec une collection d'elements
        public void LinkWithContext(EMElementsCollection ElementCollection)
        {
            // Maps each operand UID to its index in datas, so an operand met again reuses its slot
            // and appears only once in _Datas.
            Dictionary<string, int> replacer = new Dictionary<string, int>();
            List<EMOperationComposante> datas = new List<EMOperationComposante>();

            // Line breaks are removed because . in the patterns below does not match \n, and the
            // anchored ^...$ match must span the whole formula.
            string ExeFormula = Formula.Replace("\n", "").Replace("\r", "");

            // Aggregated references are handled first. The plain pattern would otherwise match the
            // inner {uid} of {{uid}/mode} and leave a broken "{texte[0]/mode}" behind.
            Regex r = new Regex(@"^(.*)\{\{(?<uid>[a-fA-F0-9-]+)\}\/(?<mode>[a-zA-Z0-9]+)\}(.*)$");
            MatchCollection l;
            // Because the pattern is anchored at both ends, each pass yields at most one match.
            // The greedy leading (.*) makes that match the last reference in the text. The loop
            // ends because each pass removes every copy of the matched reference.
            while ((l = r.Matches(ExeFormula)).Count > 0)
            {
                string remplacement = "?";
                // The lookup key is the captured id wrapped in braces.
                string UID = "{" + l[0].Groups["uid"].Value + "}";
                // Enum.Parse throws if the mode text is not a VReportAgregatMode name, and then
                // nothing here is updated.
                VReportAgregatMode mode = (VReportAgregatMode)Enum.Parse(typeof(VReportAgregatMode), l[0].Groups["mode"].Value);
                ManagedReports.Elements.EMSQLElement SQLElmt = null;
                // An unknown uid, or an element that is not an EMSQLElement, leaves the reference
                // as "?".
                if (ElementCollection.ContainsKey(UID) && ElementCollection[UID] is ManagedReports.Elements.EMSQLElement)
                    SQLElmt = (EMSQLElement)ElementCollection[UID];
                if (SQLElmt != null)
                {
                    EMOperationComposante opeCompo = new EMOperationComposante(SQLElmt, mode);
                    int pos;
                    if (!replacer.ContainsKey(opeCompo.UID))
                    {
                        pos = datas.Count;
                        replacer.Add(opeCompo.UID, pos);
                        datas.Add(opeCompo);
                    }
                    else
                        pos = replacer[opeCompo.UID];
                    // Date and text operands go to the texte array, and every other type goes to
                    // nombre. For example, a numeric operand that is the third distinct one
                    // becomes "nombre[2]".
                    if (SQLElmt.Type == ElementFieldType.Date)
                        remplacement = "texte[" + pos.ToString() + "]";
                    else if (SQLElmt.Type == ElementFieldType.Texte)
                        remplacement = "texte[" + pos.ToString() + "]";
                    else
                        remplacement = "nombre[" + pos.ToString() + "]";
                }
                // Remplacement dans l'executable de la formule;
                ExeFormula = ExeFormula.Replace('{' + UID + '/' + l[0].Groups["mode"].Value + '}', remplacement);
            }

            // Normaux
            r = new Regex(@"^(.*)\{(?<uid>[a-fA-F0-9-]+)\}(.*)$");
            // Plain references are handled only after all aggregated ones are gone, with the same
            // slot numbering and the same use of "?".
            while ((l = r.Matches(ExeFormula)).Count > 0)
            {
                string remplacement = "?";
                string UID = "{" + l[0].Groups["uid"].Value + "}";
                EMSQLElement SQLElmt = null;
                if (ElementCollection.ContainsKey(UID) && ElementCollection[UID] is ManagedReports.Elements.EMSQLElement)
                    SQLElmt = (EMSQLElement)ElementCollection[UID];
                if (SQLElmt != null)
                {
                    EMOperationComposante opeCompo = new EMOperationComposante(SQLElmt);
                    int pos;
                    if (!replacer.ContainsKey(opeCompo.UID))
                    {
                        pos = datas.Count;
                        replacer.Add(opeCompo.UID, pos);
                        datas.Add(opeCompo);
                    }
                    else
                        pos = replacer[opeCompo.UID];
                    if (SQLElmt.Type == ElementFieldType.Date)
                        remplacement = "texte[" + pos.ToString() + "]";
                    else if (SQLElmt.Type == ElementFieldType.Texte)
                        remplacement = "texte[" + pos.ToString() + "]";
                    else
                        remplacement = "nombre[" + pos.ToString() + "]";
                }
                // Remplacement dans l'executable de la formule;
                ExeFormula = ExeFormula.Replace(UID, remplacement);
            }

            // Both results are stored only at the end. A failure partway through therefore leaves
            // the previous links in place.
            _Datas = datas.ToArray();
            _ExecutableFormula = ExeFormula;
        }

        /// <summary>
        /// Works on the raw Formula, not the executable one. It first replaces operand UIDs and
        /// then the SQL element UIDs with each operand's text. Before linking, _Datas is empty and
        /// the formula comes back unchanged.
        /// </summary>
        public string GetHumanReadableFormule()
        {
            string Formule = Formula;
            foreach (EMOperationComposante o in _Datas)
                Formule = Formule.Replace(o.UID, o.ToString());
            foreach (EMOperationComposante o in _Datas)
                Formule = Formule.Replace(o.SqlElement.UID, o.ToString());
            return Formule;
        }

        // Obtient la formule
        public override string ToString()
        {
            return Formula;
        }

        // Reconstruit l'objet a partir d'un export
        public static EMOperationElement FromXml(string Xml)
        {
            // The reader is closed in the finally block even when deserialization throws.
            System.IO.StringReader stream = new System.IO.StringReader(Xml);
            try
            {
                System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(EMOperationElement));
                System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
                // With DTDs ignored and no resolver, the XML reader does not load external
                // documents while parsing.
                settings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
                settings.XmlResolver = null;
                using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(stream, settings))
                    return (ser.Deserialize(reader)) as EMOperationElement;
            }
            finally
            {
                stream.Close();
            }
        }

        // Reconstruit l'objet a partir d'un export
        public IEMExportable ImportFromXml(string Xml)
        {
            // This import goes through this class's FromXml.
            return FromXml(Xml);
        }
    }
}

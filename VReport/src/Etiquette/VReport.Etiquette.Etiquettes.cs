/*
 * Stores a named label made of three Etiquette parts (Normal, Solde and Solde2) and forwards
 * compaction, reindexing and position corrections to each part that is not null. SqlFields and
 * CreateFromSQLResult work as a pair: the reader reads fields by index, so the query must return
 * the columns in exactly the order that SqlFields lists them.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Data;

using TemplateObjet;
using JaldaNex;
using VReport.ReportDatas;

namespace VReport.Etiquette
{
    [Serializable()]
    public class Etiquettes : SerializableXml<Etiquettes>
    {
        public string Libelle=  "";
        public Etiquette Normal = new Etiquette();
        public Etiquette Solde = new Etiquette();
        public Etiquette Solde2 = new Etiquette();

        public Etiquettes()
        {
        }

        public void Compact()
        {
            if (Normal != null) Normal.Compact();
            if (Solde != null) Solde.Compact();
            if (Solde2 != null) Solde2.Compact();
        }

        public void Reindex()
        {
            if (Normal != null) Normal.ReIndex();
            if (Solde != null) Solde.ReIndex();
            if (Solde2 != null) Solde2.ReIndex();
        }
      
        public void ApplyCorrections(double Decalage, double Position, double Factor)
        {
            if (Normal != null) Normal.ApplyCorrections(Decalage, Position, Factor);
            if (Solde != null) Solde.ApplyCorrections(Decalage, Position, Factor);
            if (Solde2 != null) Solde2.ApplyCorrections(Decalage, Position, Factor);
        }
        /// <summary>
        /// Builds the select list for a table alias; for alias "e" it yields "e.libelle, e.xml_def,
        /// e.reduction, e.debut_edition, e.decalage".
        /// </summary>
        public static string SqlFields (string alias)
        {
            System.Text.StringBuilder S=new System.Text.StringBuilder();
            S.Append(alias); S.Append(".libelle, ");
            S.Append(alias); S.Append(".xml_def, ");
            S.Append(alias); S.Append(".reduction, ");
            S.Append(alias); S.Append(".debut_edition, ");
            S.Append(alias); S.Append(".decalage");
            return S.ToString();
        }
        /// <summary>
        /// Returns null when the label is null or when the XML definition does not load.
        /// </summary>
        public static Etiquettes CreateFromSQLResult (System.Data.IDataReader DataReader, bool CompactForm)
        {
            Etiquettes Tag;
            string SLibelle;
            SLibelle = DataReader.GetString(0);
            if (SLibelle == null) return null;
            Tag = Etiquettes.LoadFromXML(System.Convert.ToString(DataReader.GetString(1)));
            if (Tag == null) return null;
            Tag.Libelle = SLibelle;
            // The indexes follow SqlFields: decalage (4) is passed as the offset, debut_edition
            // (3) as the position and reduction (2) as the factor.
            Tag.ApplyCorrections(DataReader.GetDouble(4), DataReader.GetDouble(3), DataReader.GetDouble(2));
            // Compaction runs after the corrections, so it works on parts that are already
            // corrected.
            if (CompactForm) Tag.Compact();
            
            return Tag;
        }
    }
}

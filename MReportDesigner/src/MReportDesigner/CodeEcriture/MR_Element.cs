/*
 * Builds database instructions that persist managed report elements to table mr_element and report
 * editions to mr_report, as inserts, updates, deletes or insert-or-update. Each method packs the
 * object's UID, XML export, type and labels into a Fields collection and returns the wrapped
 * instruction for the caller to run; nothing is executed here. Editions and element rights take
 * the profile number from the current user of SGBDM.Replicateur.
 */
using System;
using RepGestionBase.Replication;
using LienSGBDM;

namespace MReportDesigner.CodeEcriture
{
    public class Add
    {
        public static Instruction EMElement(ManagedReports.Elements.EMElement Element, bool Original)
        {
            Fields Fields = new Fields();
            // The bool Original is stored as text through its integer value, so true becomes "1"
            // and false becomes "0".
            Fields.Add
                (
                new Field("UID", Element.UID),
                new Field("xml_def", Element.ExportToXml()),
                new Field("type_element", Element.GetBaseType().ToString()),
                new Field("original", Convert.ToInt32(Original).ToString())
                );

            // Name, title and legend go through AddLocalisableField rather than plain Field
            // entries.
            Fields.AddLocalisableField("libelle", Element.Name);
            Fields.AddLocalisableField("loc_titre", Element.Title);
            Fields.AddLocalisableField("loc_legend", Element.Legend);

            InstructionInsert Insert = new InstructionInsert("mr_element", Fields);
            // The rights row is nested in the element insert's Instructions list, so it is carried
            // with that insert and grants the current user's profile with can set to "1".
            Insert.Instructions.Add(new InstructionInsert("mr_element_right", 
                new Field("no_profil", SGBDM.Replicateur.CurrentUser.No_Profil),
                new Field("can", "1")));

            return Insert;
        }
    }

    public class Update
    {
        public static Instruction EMElement(string reference, ManagedReports.Elements.EMElement Element)
        {
            Fields Fields = new Fields();
            // Same element fields as the insert, except that "original" is not among the fields
            // written.
            Fields.Add(
                new Field("UID", Element.UID),
                new Field("xml_def", Element.ExportToXml()),
                new Field("type_element", Element.GetBaseType().ToString()));

            Fields.AddLocalisableField("libelle", Element.Name);
            Fields.AddLocalisableField("loc_titre", Element.Title);
            Fields.AddLocalisableField("loc_legend", Element.Legend);

            // The row to change is identified by the reference string passed in.
            return new InstructionUpdate("mr_element", Fields, reference);
        }

        public static Instruction EMEdition(string reference, ManagedReports.Params.EMEdition Edition)
        {
            Fields Fields = new Fields();
            Fields.Add(
                new Field("No_Profil", SGBDM.Replicateur.CurrentUser.No_Profil),
                new Field("Uid_export", Edition.EditionUID),
                new Field("Options", Convert.ToString(Convert.ToInt32(Edition.EMOptions))),
                new Field("xml_def", Edition.ToXml()));
            Fields.AddLocalisableField("libelle", Edition.Title);
            Fields.AddLocalisableField("loc_path", Edition.Path);

            return new InstructionUpdate("mr_report", Fields, reference);
        }
    }

    public class Delete
    {
        public static Instruction EMElement(string reference, string Quarantaine)
        {
            return new InstructionDelete("mr_element", reference);
        }


        public static Instruction EMEdition(string reference, string Quarantaine)
        {
            return new InstructionDelete("mr_report", reference);
        }
    }

    public class AddOrReplace
    {
        public static Instruction EMElement(ManagedReports.Elements.EMElement Element)
        {
            Fields Fields = new Fields();
            Fields.Add(
                new Field("UID", Element.UID),
                new Field("xml_def", Element.ExportToXml()),
                new Field("type_element", Element.GetBaseType().ToString()));

            Fields.AddLocalisableField("libelle", Element.Name);
            Fields.AddLocalisableField("loc_titre", Element.Title);
            Fields.AddLocalisableField("loc_legend", Element.Legend);

            // The column list names "Uid" as the column used to match an existing row for the
            // insert-or-update.
            return new InstInsToUpdate("mr_element", new string[] { "Uid" }, Fields); ;
        }


        public static Instruction EMEdition(ManagedReports.Params.EMEdition Edition)
        {
            Fields Fields = new Fields();
            Fields.Add(
                new Field("No_Profil", SGBDM.Replicateur.CurrentUser.No_Profil),
                new Field("Uid_export", Edition.EditionUID),
                new Field("Options", Convert.ToString(Convert.ToInt32(Edition.EMOptions))),
                new Field("xml_def", Edition.ToXml()));
            Fields.AddLocalisableField("libelle", Edition.Title);
            Fields.AddLocalisableField("loc_path", Edition.Path);

            // Editions are matched on Uid_export, which is filled from EditionUID.
            return new InstInsToUpdate("mr_report", new string[] { "Uid_export" }, Fields);
        }
    }
}

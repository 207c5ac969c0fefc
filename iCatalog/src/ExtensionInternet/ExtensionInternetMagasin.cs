/*
 * Reads and writes the replicated settings of one store ("magasin") in the si_magasin table.
 * GetSqlQuery builds the SELECT whose column order LoadFrom depends on, and LoadFrom fills the
 * object from the resulting reader. GetInstructionCreate returns an instruction carrying every
 * field. GetInstructionUpdate compares this object with another loaded copy and sends only the
 * fields that differ.
 */
using System;
using System.Text;
using System.Data;
using RepGestionBase.Replication;
using RepCommon;

namespace iCatalog.ExtensionInternet
{
    public class ExtensionInternetMagasin: ExtensionInternetGeneral
    {
        public bool Published;

        public override string GetSqlTable()
        {
            return "magasin";
        }

        public override string GetSqlQuery(string Reference)
        {
            // Single quotes are doubled to escape them, and a null reference becomes an empty
            // string.
            return String.Format(
                "SELECT no_si_{1}, no_si_site, libelle, description, no_sequencephoto, published " +
                "FROM si_{1} " +
                "WHERE no_{1} = '{0}'", (Reference ?? "").Replace("'", "''"), GetSqlTable());
        }
        public override void LoadFrom(IDataReader Reader)
        {
            // The ordinals follow the SELECT list, so reordering its columns breaks these reads.
            this.NoSISite = Reader.GetString(1);
            this.NoSIReference = Reader.GetString(0);
            this.Libelle = Reader.GetString(2);
            this.Description = Reader.GetString(3);
            // The photo sequence is read as a string and parsed, so a non-numeric value throws a
            // FormatException.
            this.NoSequencePhoto = Convert.ToInt64(Reader.GetString(4));
            // Published is stored as an integer, and any nonzero value reads as true.
            Published = Convert.ToBoolean(Reader.GetInt32(5));
        }

        public override Instruction GetInstructionCreate(string RefExtended)
        {
            InstInsToUpdate result =
                     new InstInsToUpdate(
                        "si_" + GetSqlTable(),
                        new Field("libelle", this.Libelle),
                        new Field("description", this.Description),
                        new Field("published", Convert.ToInt32(Published)),
                        FieldAddSequencePhoto(),
                        new Field("no_si_site", NoSISite),
                        new Field("no_" + GetSqlTable(), RefExtended)
                        );
            return result;
        }

        public override Instruction GetInstructionUpdate(string RefExtended, ExtensionInternetGeneral Other)
        {
            // An empty NoSIReference means no si_ row is known yet, so a create is returned
            // instead of an update.
            if (NoSIReference == "")
                return GetInstructionCreate(RefExtended);

            Fields l_updated_fields = new Fields();
            // The cast throws an InvalidCastException if Other is not an ExtensionInternetMagasin.
            if (((ExtensionInternetMagasin)Other).Published != this.Published)
            {
                l_updated_fields.Add(new Field("published", Convert.ToInt32(Published)));
            }
            if (Other.Libelle != this.Libelle)
            {
                l_updated_fields.Add(new Field("libelle", this.Libelle));
            }
            if (Other.Description != this.Description)
            {
                l_updated_fields.Add(new Field("description", this.Description));
            }
            if (Other.NoSequencePhoto != NoSequencePhoto)
            {
                l_updated_fields.Add(FieldAddSequencePhoto());
            }
            // The key fields are added only when something changed. For example, if only libelle
            // differs, the fields sent are libelle, no_magasin and no_si_site.
            if (l_updated_fields.Count > 0)
            {
                l_updated_fields.Add(new Field("no_" + GetSqlTable(), RefExtended));
                l_updated_fields.Add(new Field("no_si_site", this.NoSISite));
                InstructionUpdate result =
                    new InstructionUpdate("si_" + GetSqlTable(),
                    l_updated_fields,
                    NoSIReference);
                return result;
            }
            // Null means there is nothing to replicate.
            return null;
        }
    }
}

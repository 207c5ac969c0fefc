/*
 * Reads and writes the publication record of a critmod reference in the si_critmod table.
 * GetSqlQuery builds the SELECT whose column order LoadFrom reads by position.
 * GetInstructionCreate and GetInstructionUpdate turn the fields back into instructions. The update
 * compares against a previously loaded instance, so published, libelle and description are sent
 * only when they differ. The date 2000-01-01 marks a first-publish date that is not yet set.
 */
using System;
using System.Text;
using RepGestionBase.Replication;
using RepCommon;

using sydaZo.Parametrage;
using System.Data;
using RepGestionBase;

namespace iCatalog.ExtensionInternet
{
    public class ExtensionInternetCritmod : ExtensionInternetWithSummary
    {
        public bool Published;
        public SICritmodFlags Flags;
        /// <summary>
        /// 2000-01-01 acts as the "no date" value; GetInstructionUpdate compares FirstPublishDate
        /// with it to decide whether to stamp a first publication.
        /// </summary>
        public DateTime NewUntil = new DateTime(2000, 1, 1);
        public DateTime FirstPublishDate = new DateTime(2000, 1, 1);

        public override string GetSqlTable()
        {
            return "critmod";
        }

        public override string GetSqlQuery(string Reference)
        {
            // LoadFrom reads columns 0 to 7 by position, so this order must stay in step with it;
            // extra base columns come last through {2}. Quotes in the reference are doubled, e.g.
            // O'Neil becomes 'O''Neil'.
            return string.Format("SELECT no_si_{1}, no_si_site, libelle, description, published, UPPER(date_first_publish), flags, new_until{2} FROM si_{1} WHERE no_{1} = '{0}'",
                Reference == null ? null : Reference.Replace("'", "''"), GetSqlTable(), GetMoreSqlFieldsFromSqlQuery());
        }

        public override void LoadFrom(IDataReader Reader)
        {
            // Index 1 is no_si_site and index 0 is no_si_critmod, per the SELECT order;
            // base.LoadFrom runs last so it reads the trailing columns.
            this.NoSISite = Reader.GetString(1);
            this.NoSIReference = Reader.GetString(0);
            this.Libelle = Reader.GetString(2);
            this.Description = Reader.GetString(3);
            // published is stored as an integer; any nonzero value gives true.
            this.Published = Convert.ToBoolean(Reader.GetInt32(4));
            this.FirstPublishDate = StringSQL.FromSQLDateTime(Reader.GetString(5));
            this.Flags = (SICritmodFlags)Reader.GetInt32(6);
            this.NewUntil = StringSQL.FromSQLDateTime(Reader.GetString(7));
            base.LoadFrom(Reader);
        }

        public override Instruction GetInstructionCreate(string RefExtended)
        {
            Fields fields = new Fields();

            base.MoreFieldsOnCreate(fields);

            fields.Add(new Field("libelle", this.Libelle));
            fields.Add(new Field("description", this.Description));
            fields.Add(new Field("no_si_site", this.NoSISite));
            fields.Add(new Field("published", Convert.ToInt32(this.Published)));
            fields.Add(new Field("flags", Convert.ToInt32(this.Flags)));

            // A record created already published gets today as first publish date; otherwise the
            // 2000-01-01 marker lets a later update stamp it.
            if (this.Published)
                fields.Add(new Field("date_first_publish", StringSQL.FormatSQLDate(DateTime.Now)));
            else
                fields.Add(new Field("date_first_publish", StringSQL.FormatSQLDate(new DateTime(2000, 1, 1))));

            fields.Add(new Field("no_" + GetSqlTable(), RefExtended));
            fields.Add(new Field("new_until", StringSQL.FormatSQLDate(this.NewUntil)));

            Instruction instruction = new InstPublishCritmod("si_critmod", fields);
            return instruction;
        }

        public override Instruction GetInstructionUpdate(string RefExtended, ExtensionInternetGeneral Other)
        {
            // An empty NoSIReference means no si_critmod row was loaded, so the update falls back
            // to a create.
            if (this.NoSIReference == "")
                return GetInstructionCreate(RefExtended);

            Fields fields = new Fields();

            base.MoreFieldsOnUpdate(fields);

            // Other must be an ExtensionInternetCritmod, or this cast throws InvalidCastException.
            if (((ExtensionInternetCritmod)Other).Published != this.Published)
                fields.Add(new Field("published", Convert.ToInt32(this.Published)));

            if (Other.Libelle != this.Libelle)
                fields.Add(new Field("libelle", this.Libelle));

            if (Other.Description != this.Description)
                fields.Add(new Field("description", this.Description));

            // flags and new_until are sent on every update, changed or not.
            fields.Add(new Field("flags", Convert.ToInt32(this.Flags)));
            fields.Add(new Field("new_until", StringSQL.FormatSQLDate(this.NewUntil)));

            // The date is stamped only while the earlier state still holds the marker, so
            // unpublishing and republishing keeps the first date.
            if(this.Published && ((ExtensionInternetCritmod)Other).FirstPublishDate == new DateTime(2000,1,1))
                fields.Add(new Field("date_first_publish", StringSQL.FormatSQLDate(DateTime.Now)));


            if (fields.Count > 0)
            {
                // Key fields are added after the change checks so they never count as a change by
                // themselves.
                fields.Add(new Field("no_" + GetSqlTable(), RefExtended));
                fields.Add(new Field("no_si_site", this.NoSISite));

                return new InstUpdateNoInterne("si_" + GetSqlTable(), fields, this.NoSIReference);
            }
            return null; // Pas d'instruction puisqu'il n'y a rien à modifier
        }
    }
}

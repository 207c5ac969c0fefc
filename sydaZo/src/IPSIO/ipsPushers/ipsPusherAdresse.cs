/*
 * Builds the queries that export customer addresses from a derived table. That table combines
 * members' own addresses with, for each member, the address referenced by its client family.
 * ComputeGetDataQuery assembles this UNION and ends it with one of three WHERE forms, leaving {0}
 * and {2} placeholders to be filled in later. The join, where and delete-detector overrides supply
 * the matching fragments. Both branches keep only members whose mail is non-empty.
 */
using System;
using System.Text;

namespace sydaZo.IPSIO.ipsPushers
{
    internal class ipsPusherAdresse : ipsPusher
    {
        public ipsPusherAdresse()
            : base("adresse", "adresses", "t", 100, LoadResources.LoadPack.PseudoTranslate("Adresses"))
        {
            // no_client and isdefault are matched by name in ComputeGetDataQuery to pick
            // derived-table columns, so renaming either map changes the generated query.
            this._Maps = new ipsPushers.ipsPusher.ipsPusherMap[] 
            {
                ipsPushers.ipsPusher.ipsPusherMap.Create("no_adresse", "t.no_adresses"),
                ipsPushers.ipsPusher.ipsPusherMap.Create("no_client", "t.no_membre"),
                ipsPushers.ipsPusher.ipsPusherMap.Create("isdefault", "false"),
                ipsPushers.ipsPusher.ipsPusherMap.Create("t.libelle"),
                ipsPushers.ipsPusher.ipsPusherMap.Create("nom", "t.raisonsociale"),
                ipsPushers.ipsPusher.ipsPusherMap.Create("t.adresse1"),
                ipsPushers.ipsPusher.ipsPusherMap.Create("t.adresse2"),
                ipsPushers.ipsPusher.ipsPusherMap.Create("t.adresse3"),
                ipsPushers.ipsPusher.ipsPusherMap.Create("cp", "t.code_postal"),
                ipsPushers.ipsPusher.ipsPusherMap.Create("t.ville"),
                ipsPushers.ipsPusher.ipsPusherMap.Create("t.no_pays"),
                ipsPushers.ipsPusher.ipsPusherMap.Create("t.quarantaine")
            };
        }

        protected override void ComputeAdditionalGetDataQueryJoins(StringBuilder StringToComplete, ipsSite Config)
        {
            base.ComputeAdditionalGetDataQueryJoins(StringToComplete, Config);

            StringToComplete.Append(" LEFT JOIN membre AS m ON (m.no_membre = t.no_membre) ");
            StringToComplete.Append(" LEFT JOIN familleclient AS fc ON (fc.no_familleclient = m.no_familleclient) ");
        }

        /// <summary>
        /// Keeps addresses that have no member or whose member has a non-empty mail. The AND is
        /// written only when the base added a condition, and true is returned because a condition
        /// is always appended.
        /// </summary>
        protected override bool ComputeAdditionalGetDataWhere(StringBuilder StringToComplete, ipsSite Config)
        {
            if (base.ComputeAdditionalGetDataWhere(StringToComplete, Config))
                StringToComplete.Append(" AND ");

            StringToComplete.Append("((m.no_membre IS NULL) OR (m.no_membre IS NOT NULL AND m.mail <> ''))");

            return true;
        }

        /// <summary>
        /// Points at the del column that ComputeGetDataQuery's derived table produces.
        /// </summary>
        protected override void DeleteDetector(StringBuilder StringToComplete, ipsSite Config)
        {
            StringToComplete.Append("t.del");
        }

        /// <summary>
        /// TypeQuery 0 selects only ipsrev and the primary key for rows with ipsrev above {0},
        /// ordered by ipsrev, at most {2} rows. TypeQuery 1 filters on IPSMergeKey and 2 on the
        /// primary key, each IN ({0}), and both return del plus every mapped column. Any other
        /// value throws ArgumentException.
        /// </summary>
        public override string ComputeGetDataQuery(ipsSite Config, int TypeQuery)
        {
            StringBuilder FirstPart = new StringBuilder();
            StringBuilder Query = new StringBuilder();

            Query.Append("SELECT ");

            if (TypeQuery == 0)
            {
                Query.Append("t.ipsrev, ");
                Query.Append(this.TableAlias);
                Query.Append(".");
                Query.Append(this.SQLPrimaryKey);

                FirstPart.Append(Query);
            }
            else
            {
                // In the full-column form, the outer select reads del, t.no_membre and t.isd
                // because the inner branches alias those names.
                this.DeleteDetector(Query, Config);

                foreach (ipsPushers.ipsPusher.ipsPusherMap m in this._Maps)
                {
                    Query.Append(", ");

                    if (m.IPSName == "no_client")
                        Query.Append("t.no_membre");
                    else if (m.IPSName == "isdefault")
                        Query.Append("t.isd");
                    else
                        m.CompleteStringBuilder(Query);
                }
            }

            Query.Append(" FROM (");

            // Requête selon l'ipsrev
            if (TypeQuery == 0)
            {
                Query.Append(FirstPart);
            }
            else
            {
                Query.Append("SELECT true as del");

                foreach (ipsPushers.ipsPusher.ipsPusherMap m in this._Maps)
                {
                    Query.Append(", ");

                    if (m.IPSName == "no_client")
                        Query.Append("t.no_membre");
                    else if (m.IPSName == "isdefault")
                        Query.Append("false AS isd");
                    else
                        m.CompleteStringBuilder(Query);
                }
            }

            // First branch: addresses owned by a member with mail, flagged isd false.
            Query.Append(" FROM adresses AS t LEFT JOIN membre AS m ON (m.no_membre = t.no_membre) WHERE m.no_membre IS NOT NULL AND m.mail <> ''");
            Query.Append(" UNION ");

            if (TypeQuery == 0)
            {
                Query.Append(FirstPart);
            }
            else
            {
                Query.Append("SELECT true as del");

                foreach (ipsPushers.ipsPusher.ipsPusherMap m in this._Maps)
                {
                    Query.Append(", ");

                    if (m.IPSName == "no_client")
                        Query.Append("m.no_membre");
                    else if (m.IPSName == "isdefault")
                        Query.Append("true AS isd");
                    else
                        m.CompleteStringBuilder(Query);
                }
            }
            
            // Second branch: for each member with mail, the address its client family references,
            // when that address has no owning member or is absent, is emitted under the member's
            // number with isd true.
            Query.Append(" FROM membre AS m LEFT JOIN familleclient AS fc USING (no_familleclient) LEFT JOIN adresses AS t ON (t.no_adresses = fc.no_adresses) WHERE t.no_membre IS NULL AND m.mail <> ''");
            // The derived table is aliased t, so the outer WHERE built from TableAlias resolves
            // against it.
            Query.Append(") AS t ");

            
            Query.Append(" WHERE ");

            switch (TypeQuery)
            {
                case (0):
                    Query.Append(this.TableAlias);
                    Query.Append(".ipsrev > {0} ORDER BY ipsrev ASC LIMIT {2}");

                    break;

                case (1):
                    Query.Append(IPSMergeKey);
                    Query.Append(" IN ({0}) ");

                    break;

                case (2):
                    Query.Append(this.TableAlias);
                    Query.Append(".");
                    Query.Append(this.SQLPrimaryKey);
                    Query.Append(" IN ({0}) ");

                    break;

                default:
                    throw new System.ArgumentException();
            }

            return Query.ToString();
        }
    }
}

/*
 * Writes a detplan row as an insert, or as an update when a row already exists with the same
 * values in every field whose name starts with "no_". _WriteSql collects those key fields and
 * checks them against the base schema. It then counts matching rows on the operation's connection
 * and hands off either to the inherited insert or to an InstructionUpdateWithCondition built from
 * the same fields.
 */
using System;
using System.Xml.Serialization;
using System.Data;
using LoadResources;
using TemplateObjet;
using RepCommon;
using RepGestionBase;
using RepGestionSQL;
using logger;

namespace RepGestionBase.Replication
{
    public class IUDetPlan:InstructionInsert
    {
        public IUDetPlan()
            : base()
        {
        }
        public IUDetPlan(Field[] fields)
            : base("detplan", fields)
        {
        }
        public IUDetPlan(Fields fields)
            : base("detplan", fields)
        {
        }

        protected internal override void _WriteSql
            ( Operation Operation, double Version, NoReturns NoReturns )
        {
            _InitEnvironement(Operation);
            NoReturn LogResult = new NoReturn(this, Table);
            string cond = "";

            //Si un Historique de presentation existe déja pour un No_produit on fait un Update else on inser

            var tableSchema = _Operation._Environment.Daemon.SqlPool.BaseSchema.ReturnObject("detplan");
            // Key fields are recognised by a case-insensitive "no_" prefix, and each one adds an
            // equality test with its value quoted and escaped by StringSQL.AddSlash.
            for (int x = 0; x < Fields.Count; x++)
            {
                if (Fields[x].Champ.Substring(0, 3).ToLower() == "no_")
                {
                    // If the detplan schema is missing, or a key column is not in it, the write
                    // stops before any SQL runs, because the column name goes into the SQL text as
                    // is.
                    if (tableSchema == null || tableSchema.Champs.ReturnObject(Fields[x].Champ) == null)
                        throw new Exception(LoadPack.StringFormat("Champ inconnu dans la table {0} : {1}", "detplan", Fields[x].Champ));
                    cond += " AND " + Fields[x].Champ + " = '" + StringSQL.AddSlash(Convert.ToString((object)Fields[x].Value)) + "'";
                }

            }

            if (cond.Length > 0)
            {
                // Drops the leading " AND "; for example, keys no_produit=5 and no_ligne=2 give
                // "no_produit = '5' AND no_ligne = '2'".
                cond = cond.Substring(5);
                IDbCommand command = _Operation._SqlConnection.CreateCommand();
                command.CommandText = "SELECT COUNT(*) FROM detplan WHERE " + cond;

                // When no matching row exists, the inherited insert writes every field.
                if (Convert.ToInt32(command.ExecuteScalar()) == 0)
                {
                    
                    base._WriteSql(Operation, Version, NoReturns);
                }
                else
                {
                    Fields fcond = new Fields();

                    cond = "";
                    int i = 0;
                    for (int x = 0; x < Fields.Count; x++)
                    {
                        if (Fields[x].Champ.Substring(0, 3).ToLower() == "no_")
                        {
                            // The update condition uses numbered placeholders {0}, {1} and so on,
                            // in the same order as the fields added to fcond, which supply their
                            // values.
                            cond += " AND " + Fields[x].Champ + " = '" + "{" + i.ToString() + "}" + "'";
                            i++;
                            fcond.Add(Fields[x]);
                        }

                    }
                    cond = cond.Substring(5);



                    InstructionUpdateWithCondition New = new InstructionUpdateWithCondition(_Table,
                         Fields.ToArray(),
                        cond, fcond.ToArray());
                    New._WriteSql(Operation, Version, NoReturns);

                }
            }

           
            
            // The result entry is recorded even when no key field was found and nothing was
            // written.
            NoReturns.Add(LogResult);
        }
    }

   
    

}

/*
 * Inserts an article and, once its internal number is known, pushes that number into the
 * instructions linked to it and into its child instructions. Both overrides look up each target's
 * table in the base schema. They add a no_articlec field when that column exists, otherwise
 * no_article, otherwise nothing.
 */
using RepCommon;
using LoadResources;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;
using logger;




namespace RepGestionBase.Replication
{
    public class InstInsertArticleTra : InstArticle 
    {        
        public InstInsertArticleTra()
            : base()
        {
        }
        public InstInsertArticleTra(Field[] fields)
            : base( fields)
        {
        }
        public InstInsertArticleTra(Fields fields)
            : base( fields)
        {
        }

        protected override void _ForceNoInterneLien(string NoInterne)
        {
            
            if (Liens.Count != 0)
            {
                Instruction inst; 
                InfoTable variable; 
                foreach (uint idInst in Liens)
                {
                    // Links hold instruction ids, and an id that _RechIdInst does not resolve is
                    // skipped.
                    inst = _RechIdInst(idInst);
                    
                    if (inst != null)
                    {
                        variable = _Operation._Environment.Daemon.SqlPool.BaseSchema.ReturnObject(inst.Table);
                        // no_articlec takes precedence over no_article, so at most one field is
                        // added per instruction; the cast requires the target to be an
                        // InstructionIU.
                        if (variable.Champs.ReturnObject("no_articlec") != null)
                            ((InstructionIU)inst).Fields.Add(new Field("no_articlec", NoInterne));
                        else if (variable.Champs.ReturnObject("no_article") != null)
                            ((InstructionIU)inst).Fields.Add(new Field("no_article", NoInterne));
                    }
                   
                }

                
            }
        }

        protected override void _ForceNoInterneEnfant(string NoInterne)
        {
            if (Instructions.Count != 0)
            {
                InfoTable variable; 
                
                    // Children are held directly, so no id lookup is needed, but the same column
                    // choice applies.
                    foreach (Instruction inst in Instructions)
                {
                    variable = _Operation._Environment.Daemon.SqlPool.BaseSchema.ReturnObject(inst.Table);
                    if (variable.Champs.ReturnObject("no_articlec") != null)
                        ((InstructionIU)inst).Fields.Add(new Field("no_articlec", NoInterne));
                    else if (variable.Champs.ReturnObject("no_article") != null)
                        ((InstructionIU)inst).Fields.Add(new Field("no_article", NoInterne));
                }

            }
        }
    }

   
    

}

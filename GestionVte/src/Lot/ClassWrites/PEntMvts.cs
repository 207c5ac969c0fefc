/*
 * Collects movement-header records, produces their replication instructions, and can load every
 * header sharing a multi-entry value with a given header number. InstructionWrite takes the base
 * instructions, then links the inserts of headers that have no multi-entry value to the first such
 * insert.
 */
using System;

using RepCommon;

using RepGestionSQL;

using GestionBase.ClassWrite;

using PARAMS = TemplateObjet.ParamsControl.ParamsValues;

namespace GestionVte.Lot.ClassWrites
{
  public class PEntMvts : TClassWrites<PEntMvt>
  {
    #region Methodes

    public override RepGestionBase.Replication.Instructions InstructionWrite()
    {
      RepGestionBase.Replication.Instructions Instructions = new RepGestionBase.Replication.Instructions();

      Instructions.Add(base.InstructionWrite());

      RepGestionBase.Replication.InstructionInsert Instruction = null;

      foreach (PEntMvt EntMvt in this)
      {
        if (EntMvt.Instruction != null && EntMvt.Instruction is RepGestionBase.Replication.InstructionInsert)
        {
          if ((EntMvt.Entmulti == null) || (EntMvt.Entmulti == ""))
          {
            // The first qualifying insert becomes the anchor. Each later one adds the IdAuto of
            // its AutoCalCuls[1] to the anchor's AutoCalCuls[1].Liens, so three such inserts leave
            // the anchor with two links. The anchor is changed in place, and nothing new is added
            // to Instructions.
            if (Instruction == null)
            {
              Instruction = EntMvt.Instruction as RepGestionBase.Replication.InstructionInsert;
            }
            else
            {
              Instruction.AutoCalCuls[1].Liens.Add((EntMvt.Instruction as RepGestionBase.Replication.InstructionInsert).AutoCalCuls[1].IdAuto);
            }
          }
        }
      }

      return Instructions;
    }

    #endregion

    #region Statiques

    /// <summary>
    /// Create un PEntMvts avec le No_EntMVt spécifié
    /// </summary>
    /// <param name="No_Entmvt">No interne de l'en cours</param>
    /// <param name="Source">Connexion active</param>
    /// <returns>Le PEntMvts</returns>
    public static PEntMvts CreateOnNo_EntMvt(string No_Entmvt, SQLDirectReader Source)
    {
      PEntMvts PMvts = new PEntMvts();

      PMvts.Traitment = Source;
      // Doubling single quotes keeps the number inside the SQL literal, and a null number becomes
      // an empty string.
      PMvts.Read(string.Format(@"entmvt.entmulti IN (SELECT entmulti FROM entmvt WHERE no_entmvt = '{0}')", (No_Entmvt ?? "").Replace("'", "''")));

      return PMvts;
    }
    #endregion
  }

  /// <summary>
  /// Classe pour l'écriture d'enregistrement de mouvement
  /// </summary>
  public class PEntMvt : AEntMvt
  {    
  }
}

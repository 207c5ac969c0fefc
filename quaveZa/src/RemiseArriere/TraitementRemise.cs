/*
 * Runs the back-discount calculation as a command. The caller needs the
 * Mouvement_Calculderemisesarrieres right. String arguments are parsed into a supplier, a date
 * range and a discount. The instructions Calcul produces are then executed at once through a new
 * Operation, whose result is returned.
 */
using System;
using System.Data;
using RepGestionBase;
using RepGestionBase.Utilitaire;
using RepGestionBase.Replication;
using JaldaNex;
using TemplateObjet;
using LoadResources;

namespace quaveZa.RemiseArriere
{
    public class TraitementRemise : ICmdPlugin
    {
        #region ICmdPlugin Membres

        public string GetTraitmentName()
        {
            return LoadPack.Translate("Remises arrières");
        }

        public CSTRights NeedRights()
        {
            return CSTRights.Mouvement_Calculderemisesarrieres;
        }


        public NoReturns Run(ProgressTraitment OperationTraitment, RepEnvironment Environment, IDbConnection SqlConnection, 
            System.Globalization.CultureInfo SlotCulture, params string[] Arg)
        {
            // Unlike the instruction plugin, the supplier number is used exactly as passed, with
            // no internal-number lookup.
            String no_fournisseur = Arg[0];
            // Dates are expected as eight digits: characters 0–3 give the year, 4–5 the month and
            // 6–7 the day. Shorter or non-numeric text throws.
            DateTime date_debut = new DateTime(Convert.ToInt32(Arg[1].Substring( 0, 4)), Convert.ToInt32(Arg[1].Substring(4, 2)), Convert.ToInt32(Arg[1].Substring( 6, 2)));
            DateTime date_fin = new DateTime(Convert.ToInt32(Arg[2].Substring(0, 4)), Convert.ToInt32(Arg[2].Substring(4, 2)), Convert.ToInt32(Arg[2].Substring(6, 2)));
            // Invariant culture means the discount is written with a dot, e.g. "2.5", whatever
            // SlotCulture is.
            decimal remise = Convert.ToDecimal(Arg[3],System.Globalization.CultureInfo.InvariantCulture);

            CalculRemiseArriere cpa = new CalculRemiseArriere(no_fournisseur, date_debut, date_fin, Environment.UserParams);

            Instructions instructions = cpa.Calcul(OperationTraitment, new RepGestionSQL.SqlDirectConnection(Environment.Daemon.SqlPool, SqlConnection), remise);

            Operation ope = new Operation();
            ope.Instructions.Add(instructions);
            NoReturns return1 = ope.TraitementOperation(OperationTraitment, Environment, SqlConnection);
            return return1;
        }

        #endregion
    }
}

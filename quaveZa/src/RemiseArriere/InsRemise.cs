/*
 * Plugs the back-discount calculation into instruction processing. Run unpacks the supplier, date
 * range and discount from untyped arguments and delegates to CalculRemiseArriere.Calcul over a
 * direct SQL connection built from the daemon pool and the operation's connection. It then keeps
 * the calculation's error level for the Typeligne property.
 */
using System;
using RepGestionBase;
using RepGestionBase.Utilitaire;
using RepGestionBase.Replication;
using LoadResources;

namespace quaveZa.RemiseArriere
{
    public class InsRemise : IInstructionPlugin
    {
        #region IInstructionPlugin Membres

        /// <summary>
        /// Holds the error level of the latest Run and stays at its default until Run has completed
        /// once.
        /// </summary>
        private Typeligne _Typeligne;
        public Typeligne Typeligne
        {
            get
            {
                return _Typeligne;
            }
        }

        public string GetTraitmentName()
        {
            return LoadPack.Translate("Remises arrières");
        }

        public Instructions Run(Operation Operation, Instruction Instruction, params object[] Args)
        {
            // Args must hold, in order, a string, two DateTime values and a decimal, otherwise the
            // casts throw.
            String no_fournisseur = (String)Args[0];
            no_fournisseur = Instruction._ReturnRNoInterne("no_fournisseur", no_fournisseur, "fournisseur");
            DateTime date_debut = (DateTime)Args[1];
            DateTime date_fin = (DateTime)Args[2];
            decimal remise = (decimal)Args[3];

            CalculRemiseArriere cpa = new CalculRemiseArriere(no_fournisseur, date_debut, date_fin, Operation.Environment.UserParams);

            Instructions instructions = cpa.Calcul(Operation.OperationProgressTraitment, new RepGestionSQL.SqlDirectConnection(Operation.Environment.Daemon.SqlPool, Operation.SqlConnection), remise);
            // Read only after Calcul returns, so Typeligne reflects this run's result.
            _Typeligne = cpa.NiveauErreur;
            return instructions;
       }

        #endregion
    }
}

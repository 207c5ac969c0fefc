/*
 * Before a store row is inserted, checks it against the licensed store count and, when a depot
 * code is given, adds the internal store number found for it; the insert itself is then handed to
 * InstructionInsert. Store code 0 is refused under a one-store licence, and any other code is
 * refused once the existing non-zero stores reach the licence count.
 */
using System;
using TemplateObjet;
using logger;
using RepGestionSQL;
using System.Data;

namespace RepGestionBase.Replication
{
    public class InstInsertMagasin : InstructionInsert
    {
        private const int KERR_PASDEPOTCONSO = 16777239;
        private const int KERR_TROPDEPOT = 16777238;

        public InstInsertMagasin()
        { }
        public InstInsertMagasin(string table, Field[] fields) : base(table, fields)
        { }
        public InstInsertMagasin(string table, Fields fields) : base(table, fields)
        { }


        #region _WriteSql
        /// <summary>
        /// The steps run in a fixed order: environment setup, licence checks, depot lookup, then
        /// the base write. A refused store never reaches the base write, and the base write sees
        /// the added code_depot field.
        /// </summary>
        protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {

            // Runs first because the count query below takes its connection from _Operation, not
            // from the Operation parameter.
            _InitEnvironement(Operation);

            #region compte le nb de magasin
            int Licencemag = Operation._Environment.Daemon.Licence.Magasins;

            int NewMag = Convert.ToInt32(Fields.ValeurChamp("Code_Magasin"));
            // rejet si multimag à 1
            if (Licencemag == 1 && NewMag == 0)
                throw new UEG_Exception(KERR_PASDEPOTCONSO);

            // compte le nombre de magasin
            if (NewMag != 0)
            {
                IDbCommand cmd = _Operation._SqlConnection.CreateCommand();
                cmd.CommandText = "SELECT count(*) FROM magasin WHERE code_magasin != 0";
                int compt = Convert.ToInt32(cmd.ExecuteScalar());
                // Example: with a licence of 3 and three non-zero stores already present, compt is
                // 3, so a fourth store is refused.
                if (compt >= Licencemag)
                    throw new UEG_Exception(KERR_TROPDEPOT);
            }
            #endregion

            #region Traite le depot si saisi
            string Code_depot = Fields.ValeurChampNull("code_depot");
            // "%nil%" is handled like a missing value and leaves the fields unchanged.
            if (Code_depot != null && Code_depot != "%nil%")
            {
                string No_interneFournisseur = _ReturnRNoInterne("no_magasin", Code_depot, "magasin");
                Fields.Add(new Field("code_depot", No_interneFournisseur));
            }
            #endregion

            base._WriteSql(Operation, Version, NoReturns);

        }
        #endregion
    }
}

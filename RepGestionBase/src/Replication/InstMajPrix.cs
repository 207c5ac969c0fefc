/*
 * Replays a purchase and sale price change for one article reference in one store on the local
 * database. _WriteSql reads back the six fields set by the constructor. It updates pa, and pa_hc
 * when non-zero, in article, then pv in prix_tarification for the matching tariff. When the
 * instruction arrives already marked Replicateur on a daemon with IsTLR set and the cascade flag
 * still on, it queues a copy through AddUpdate. StopCascade clears that flag.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using logger;
using RepCommon;

namespace RepGestionBase.Replication
{
    /// <summary>
    /// 
    ///  Cette classe gère l'instruction de MAJ du prix de vente et du PA
    /// </summary>
    public class InstMajPrix : InstructionIU, IInstructionCascade
    {
        /// <summary>
        /// Variable indiquant la cascade sur les autres magasins doit être faite
        /// </summary>
        public bool MAJUpdate = true;

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public InstMajPrix()
        {
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="No_CritMod">Numéro de critère de l'article</param>
        /// <param name="No_Magasin">Numéro du magasin de l'article</param>
        /// <param name="Pa_HC">Prix d'achat hors cout</param>
        /// <param name="PA">Prix d'achat</param>
        /// <param name="PV">Prix de vente</param>
        /// <param name="No_Tarification">No de tarification</param>
        public InstMajPrix(string No_CritMod, string No_Magasin, decimal Pa_HC, decimal PA, decimal PV, string No_Tarification):
            base("article", new Field[] { new Field("no_critmod", No_CritMod), 
                                        new Field("no_magasin", No_Magasin), 
                                        new Field("pa", PA), 
                                        new Field("pv", PV), 
                                        new Field("no_tarification", No_Tarification),
                                        new Field("pa_hc", Pa_HC)})
        {}

        /// <summary>
        /// Double les apostrophes d'une valeur placée dans une chaîne SQL
        /// </summary>
        /// <param name="Valeur">Valeur à échapper</param>
        /// <returns>Valeur échappée</returns>
        private static string EchapperSQL(object Valeur)
        {
            return Convert.ToString(Valeur).Replace("'", "''");
        }

        protected internal override string _SqlQuery()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            // Declared outside the try so the catch can attach the last statement built; it stays
            // empty when the failure happens before the first UPDATE is formatted.
            string CurSql = "";
            try
            {
                /// Intialisation des variables
                _InitEnvironement(Operation);

                NoReturn NoReturn = new NoReturn(this, Table);

                // Runs before the fields are read, so the values used below are those left after
                // _ChangeNumeroKey has run.
                _ChangeNumeroKey();
                
                string No_CritMod = _Fields.ValeurChamp("no_critmod");
                string No_Magasin = _Fields.ValeurChamp("no_magasin");
                decimal Pa_HC = StringSQL.SQLToDecimal(_Fields.ValeurChamp("pa_hc"));
                decimal PA = StringSQL.SQLToDecimal(_Fields.ValeurChamp("pa"));
                decimal PV = StringSQL.SQLToDecimal(_Fields.ValeurChamp("pv"));
                string No_Tarification = _Fields.ValeurChamp("no_tarification");
                                
                // An empty tariff number skips the lookup and stays empty, so the
                // prix_tarification update then matches only rows whose no_tarification is the
                // empty string.
                if (No_Tarification != "")
                {
                    No_Tarification = _ReturnRNoInterne("no_tarification", No_Tarification, "tarification");
                }


                IDbCommand Command = _Operation._SqlConnection.CreateCommand();

                string CpHc = "";
                // A zero pa_hc leaves that column untouched: with Pa_HC = 0 the statement reads
                // 'SET pa = <PA>', with any other value it becomes 'SET pa = <PA> , pa_hc =
                // <Pa_HC>'.
                if (Pa_HC != 0)
                {
                    CpHc = String.Format(" , pa_hc = {0}", StringSQL.FormatSQLDecimal(Pa_HC));
                }

                CurSql = String.Format("UPDATE article SET pa = {2}{3} WHERE no_critmod = '{0}' AND no_magasin = '{1}'", EchapperSQL(No_CritMod), EchapperSQL(No_Magasin), StringSQL.FormatSQLDecimal(PA), CpHc);
                Command.CommandText = CurSql;
                Command.ExecuteNonQuery();

                // The sale price is stored per article number and tariff, so the subquery turns
                // the critmod and store pair into the matching article numbers.
                CurSql = String.Format("UPDATE prix_tarification SET pv = {2} WHERE no_article IN " +
                    "(SELECT no_article FROM article WHERE no_critmod = '{0}' AND no_magasin = '{1}') AND no_tarification = '{3}'", EchapperSQL(No_CritMod), EchapperSQL(No_Magasin), StringSQL.FormatSQLDecimal(PV), EchapperSQL(No_Tarification));
                Command.CommandText = CurSql;
                Command.ExecuteNonQuery();


                // Tested before the line below sets TypeInstruction, so only an instruction that
                // was already Replicateur when it arrived is cascaded; the copy carries the
                // looked-up tariff number and the same DNRAM.
                if (TypeInstruction == TypeInstruction.Replicateur && _Operation._Environment.Daemon.IsTLR && MAJUpdate)
                {
                    InstMajPrix CascadeInst = new InstMajPrix(No_CritMod, No_Magasin, Pa_HC, PA, PV, No_Tarification);
                    CascadeInst.DNRAM = DNRAM;
                    AddUpdate(CascadeInst);
                }

                TypeInstruction = TypeInstruction.Replicateur;
                NoReturns.Add(NoReturn);
            }
            catch (Exception Exc_)
            {
                // Every failure, including one from _InitEnvironement or the tariff lookup, is
                // rethrown wrapped with the SQL text current at that moment.
                throw new UEG_Exception(Exc_, 0x100004C, new object[] { CurSql });
            }

        }

        /// <summary>
        /// Permet de désactiver la cascade sur les autres magasins
        /// </summary>
        public void StopCascade()
        {
            // Only read by the cascade test in _WriteSql, so it must be called before that method
            // to have an effect.
            MAJUpdate = false;
        }

        public bool DoCascade()
        {
            return MAJUpdate;
        }

        public void SetReplicateurInstruction()
        {
            TypeInstruction = RepCommon.TypeInstruction.Replicateur;
        }

        public Replication.Instruction GetInstruction()
        {
            return this;
        }
    }
}

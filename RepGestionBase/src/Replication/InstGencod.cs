using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using RepCommon;

namespace RepGestionBase.Replication
{
    /// <summary>
    /// Instruction générique pour le code article
    /// </summary>
    public class InstGencod : InstructionInsert
    {
        #region Propriétés sérialisables
        /// <summary>
        /// Numéro du critère modèle
        /// </summary>
        [XmlAttribute("No_CritMod")]
        public string No_CritMod { get { return _No_CritMod; } set { _No_CritMod = value; } }
        /// <summary>
        /// Numéro du libellé taille
        /// </summary>
        [XmlAttribute("No_LibTaille")]
        public string No_LibTaille { get { return _No_LibTaille; } set { _No_LibTaille = value; } }

        #endregion

        #region Variable internes
        private string _No_CritMod = "";
        private string _No_LibTaille = "";
        #endregion

        #region Constructeur
        /// <summary>
        /// Constructeur à vide pour sérialisation
        /// </summary>
        public InstGencod()
        {
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="fields">Champs</param> 
        /// <param name="No_CritMod">Numéro du critère modèle</param>
        /// <param name="No_LibTaille">Numéro du libellé taille</param>
        public InstGencod(Field[] fields, string No_CritMod, string No_LibTaille) :
            base("code", fields)
        {
            _No_CritMod = No_CritMod;
            _No_LibTaille = No_LibTaille;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="fields">Champs</param> 
        /// <param name="No_CritMod">Numéro du critère modèle</param>
        /// <param name="No_LibTaille">Numéro du libellé taille</param>
        public InstGencod(Fields fields, string No_CritMod, string No_LibTaille) :
            base("code", fields)
        {
            _No_CritMod = No_CritMod;
            _No_LibTaille = No_LibTaille;
        }
        #endregion

        #region _WriteSql
        /// <summary>
        /// Méthode interne d'écriture
        /// </summary>
        /// <param name="Operation">Transaction</param>
        /// <param name="Version">Version instruction</param>
        /// <param name="NoReturns">Retour numéro interne</param>
        protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            // The environment must be set up before _Operation or the fields are read below.
            _InitEnvironement(Operation);

            NoReturn NoRet = new NoReturn(this, _Table);
            // Called before no_code is read, so the value below already reflects the key change.
            _ChangeNumeroKey();

            string No_Code = _Fields.ValeurChamp("no_code");
            // A "%nil%" marker counts as no number at all, so the barcode is treated as new; the
            // key goes back to empty so that the insert below gives the new code its number.
            if (No_Code == "%nil%")
            {
                No_Code = "";
                _Fields.Add(new Field("no_code", ""));
            }

            // Si nested Insert critcode
            if (_Instructions.Count > 0 && _Instructions[0].Table == "critcode")
            {
                // A nested critcode link takes priority over the values given to the constructor,
                // so they are overwritten here.
                _No_CritMod = ((InstInsLien)_Instructions[0]).Fields.ValeurChamp("no_critmod");
                _No_LibTaille = ((InstInsLien)_Instructions[0]).Fields.ValeurChamp("no_libtaille");

                // The known no_code is copied into the link so that it points at the existing
                // barcode row.
                if (No_Code != "")
                {
                    ((InstInsLien)_Instructions[0]).Fields.Add(new Field("no_code", No_Code));
                }
            }

            // Recherche des numéros internes
            _No_CritMod = _ReturnRNoInterne("no_critmod", _No_CritMod, "critmod");
            // Both numbers are converted to internal numbers before any comparison with database
            // values.
            _No_LibTaille = _ReturnRNoInterne("no_libtaille", _No_LibTaille, "libtaille");

            // Contrôles des erreurs
            string Code = _Fields.ValeurChamp("code").Trim().TrimStart('0');
            // Leading zeros and blanks are stripped first, so "000123" and "123" look up and store
            // the same primary code; an all-zero code counts as empty.
            if (Code != "")
            {
                _Fields.Add(new Field("code", Code));
                /*Contrôles et mise à jour des lien sur No Code*/
                string Select = string.Format(
                      "SELECT cc.no_critmod, cc.no_libtaille, c.no_code FROM code AS c LEFT JOIN critcode AS cc ON (cc.no_code = c.no_code) WHERE c.code = '{0}' AND c.type = '{1}'"
                    , _SqlQuote(Code)
                    , (int)TTypeDeCode.Ean13);

                // Each row holds one code with its critcode link; a LEFT JOIN gives null link
                // columns when the code has no critcode row.
                List<_ControlCrit> L = new List<_ControlCrit>();
                IDbCommand Command = _Operation._SqlConnection.CreateCommand();
                Command.CommandText = Select;
                IDataReader DataReader = null;
                try
                {
                    DataReader = new RepGestionSQL.TextDataReader(Command.ExecuteReader());
                    while (DataReader.Read())
                    {
                        _ControlCrit C = new _ControlCrit();
                        C.No_CritMod = DataReader.IsDBNull(0) ? "" : DataReader.GetString(0);
                        C.No_LibTaille = DataReader.IsDBNull(1) ? "" : DataReader.GetString(1);
                        C.No_Code = DataReader.GetString(2);
                        L.Add(C);
                    }
                }
                finally
                {
                    if (DataReader != null)
                    {
                        DataReader.Close();
                    }
                    DataReader = null;
                }

                // Le code n'est pas en base de donnée.
                if (L.Count == 0)
                {
                    /*Code du champ non utilisé: insert interpreté en update.*/
                    _InsertToUpdate(No_Code, Code, NoReturns, Version);
                }
                // Il existe un No_Code et il n'a pas de taille associée
                else if (L.Count == 1)
                {
                    _ControlCrit C1 = L[0];
                    // Nothing is written when the stored code already has the same number, model
                    // and size.
                    if (C1.No_Code != No_Code || C1.No_CritMod != _No_CritMod || C1.No_LibTaille != _No_LibTaille)
                    {
                        if (C1.No_Code == No_Code)
                        {
                            int Lignes = 0;
                            try
                            {
                                // Le code se trouve en base, mettre à jour les autres champs (critmod, libtaille)
                                Select = string.Format("UPDATE critcode SET no_critmod = '{1}', no_libtaille = '{2}' WHERE no_code = '{0}'", _SqlQuote(No_Code), _SqlQuote(_No_CritMod), _SqlQuote(_No_LibTaille));
                                Command.CommandText = Select;
                                Lignes = Command.ExecuteNonQuery();
                            }
                            catch { }
                            // Creer le Lien, when the code had none to update: a failed insert
                            // would abort the operation's transaction.
                            if (Lignes == 0)
                            {
                                try
                                {
                                    Select = string.Format("INSERT INTO critcode (no_critmod, no_libtaille, no_code) VALUES ('{1}', '{2}', '{0}')", _SqlQuote(No_Code), _SqlQuote(_No_CritMod), _SqlQuote(_No_LibTaille));
                                    Command.CommandText = Select;
                                    Command.ExecuteNonQuery();
                                }
                                catch { }
                            }
                        }
                        // Code qui ne concorde pas avec les nouveaux champs, update critlien. 
                        else if (C1.No_CritMod != _No_CritMod || C1.No_LibTaille != _No_LibTaille)
                        {
                            // The old code row is removed before the insert-or-update runs again,
                            // so the barcode ends up on a single code number.
                            Select = string.Format("DELETE FROM code WHERE no_code = '{0}'", _SqlQuote(C1.No_Code));
                            Command.CommandText = Select;
                            Command.ExecuteNonQuery();

                            _InsertToUpdate(No_Code, Code, NoReturns, Version);
                        }
                    }
                }
                else
                {
                    /* Plusieurs no code pour le même code article 
                     cas : article cloné par erreur */

                    // Effacer les codes qui ne correspondent pas aux équivalences taille
                    Boolean BNoAction = true;
                    // Several code numbers for one primary barcode: only the rows whose model and
                    // size match are kept.
                    foreach (_ControlCrit C in L)
                    {
                        if (C.No_CritMod != _No_CritMod ||
                            C.No_LibTaille != _No_LibTaille)
                        {
                            Select = String.Format("DELETE FROM code WHERE no_code = '{0}'", _SqlQuote(C.No_Code));
                            Command.CommandText = Select;
                            Command.ExecuteNonQuery();
                        }
                        else
                        {
                            BNoAction = false;
                        }
                    }

                    // si l'on a supprimé toutes les lignes, recrée la nouvelle saisie sinon ne rien faire
                    if (BNoAction)
                    {
                        // When every row was deleted, the barcode is written again with a fresh
                        // critcode link.
                        _LienCritCode();
                        base._WriteSql(Operation, Version, NoReturns);
                    }
                }
            }
            else
            {
                // With no barcode and no code number, a barcode is generated of primary type from
                // the "20<id>______<key>" pattern.
                if (No_Code == "")
                {
                    _LienCritCode();
                    this.AutoCalCuls.AddRange(new AutoCalCul[]{
                       new AutoCodeBarres("20<id>______<key>", new TTypeDeCode[] { TTypeDeCode.Ean13, default(TTypeDeCode) })});
                    base._WriteSql(Operation, Version, NoReturns);
                }
                else
                {
                    // With no barcode but a known number, the code row is deleted.
                    string Select = string.Format("DELETE FROM code WHERE no_code = '{0}'", _SqlQuote(No_Code));
                    IDbCommand DbCommand = _Operation._SqlConnection.CreateCommand();
                    DbCommand.CommandText = Select;
                    DbCommand.ExecuteNonQuery();
                }
            }
            // Every path ends as an Update, so writing the instruction again does not insert it a
            // second time.
            TypeInstruction = TypeInstruction.Replicateur;
        }
        private void _LienCritCode()
        {
            // The link is added only for a real insert that has no nested instruction, so an
            // existing critcode link is never added twice.
            if (this.TypeInstruction == TypeInstruction.Replicateur &&
                _Instructions.Count == 0)
            {
                Fields F = new Fields();
                F.Add(new Field("no_critmod", _No_CritMod));
                F.Add(new Field("no_libtaille", _No_LibTaille));
                F.Add(new Field("no_code", ""));
                InstInsLien InstLien = new InstInsLien("critcode", F);
                this.Instructions.Add(InstLien);
            }
        }

        /// <summary>
        /// When the number is unknown or missing from the table, the barcode is inserted; otherwise
        /// only the barcode text of that row is changed.
        /// </summary>
        private void _InsertToUpdate(string no_code, string code, NoReturns NoReturns, double Version)
        {
            int C = 0;
            if (no_code != "")
            {
                string Select = string.Format("SELECT count(*) FROM code WHERE no_code = '{0}'", _SqlQuote(no_code));
                IDbCommand DbCommand = _Operation._SqlConnection.CreateCommand();
                DbCommand.CommandText = Select;
                C = Convert.ToInt32(DbCommand.ExecuteScalar());
            }

            // Pas trouver dans la base, effacer la facette update
            if (C == 0)
            {
                _LienCritCode();
                base._WriteSql(_Operation, Version, NoReturns);
            }
            // Mise à jour de le code article 
            else
            {
                string Select = string.Format("UPDATE code SET code = '{1}' WHERE no_code = '{0}'", _SqlQuote(no_code), _SqlQuote(code));
                IDbCommand DbCommand = _Operation._SqlConnection.CreateCommand();
                DbCommand.CommandText = Select;
                DbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Protège une valeur insérée dans une chaîne SQL
        /// </summary>
        private static string _SqlQuote(string Value)
        {
            // Doubling single quotes keeps a value inside its SQL literal; null stays null.
            return Value == null ? null : Value.Replace("'", "''");
        }
        #endregion

        #region internals classes
        private class _ControlCrit
        {
            public string No_CritMod = "";
            public string No_LibTaille = "";
            public string No_Code = "";
        }
        #endregion
    }
}

/*
 * Applies a purchase movement (an order, a movement or a transfer) to the active purchase plans.
 * It raises the order or in-progress quantity and amount on the matching detplan rows, and inserts
 * a row where none matches. _WriteSql first reads the product hierarchy of the critmod. Once per
 * operation space it loads the active plans with their SQL filters, the set of their collections
 * and each collection's date window into shared state guarded by the _Plan flag. For each plan of
 * this movement's collection, it checks the date window and the plan filter, then builds a key
 * from the plan's detail level. Finally it calls _Enregistrement either once with summed totals or
 * once per size.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

using System.ComponentModel.Design;

using RepCommon;
using RepGestionSQL;
using LoadResources;
using logger;
using Filters;
using Npgsql;

using System.Linq;

namespace RepGestionBase.Replication
{
    public partial class InstPlantAchat : InstructionIU
    {
        public TypeMouvement TMvt
        {
            get { return _TMvt; }
            set { _TMvt = value; }
        }
        /// <summary>
        /// Size numbers are translated once per instance, so a repeated write does not translate
        /// values that are already mapped.
        /// </summary>
        private Boolean _MappTaille = false;

        private TypeMouvement _TMvt = TypeMouvement.Cde;

        public List<NiveauTaille> NTailles
        {
            get { return _NTailles; }
        }

        private List<NiveauTaille> _NTailles = new List<NiveauTaille>();

        /// <summary>
        /// Cde updates the restcde columns, while Mvt and Tra update the encours columns. Tra also
        /// needs the barreTra flag on the plan.
        /// </summary>
        public enum TypeMouvement
        {
            Cde,
            Mvt,
            Tra
        }

        /// <summary>
        /// Quantity and purchase amount for one size. No_LibTailleMapp receives the translated size
        /// number before a per-size write.
        /// </summary>
        public class NiveauTaille
        {
            public int Qte = 0;
            public Decimal PA = 0;
            public String No_LibTaille = "";
            public String No_LibTailleMapp = "";
        }





        public InstPlantAchat() : base() { }
        public InstPlantAchat(Field[] Field, List<NiveauTaille> NTaille, TypeMouvement TMvt) : base("entplan", Field) 
        {
            _NTailles = NTaille;
            _TMvt = TMvt;
        }

        public InstPlantAchat(Fields Fields, List<NiveauTaille> NTaille, TypeMouvement TMvt) : base("entplan", Fields) 
        {
            _NTailles = NTaille;
            _TMvt = TMvt;
        }

        private static void _AddParam(IDbCommand Cmd, string Name, object Value)
        {
            IDbDataParameter Param = Cmd.CreateParameter();
            Param.ParameterName = Name;
            Param.Value = Convert.ToString(Value);
            Cmd.Parameters.Add(Param);
        }

        protected internal override string _SqlQuery()
        {
            return "";
        }
        protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            _InitEnvironement(Operation);                                                                                           // Dans _WriteSql => généralement obligatoire au démarrage de ecriture sql!!! pour toute les instructions dérivé de base
            NoReturn NoReturn = new NoReturn(this, Table);

            NoReturn.NoReturns.Add(new NoReturn(this, "detplan"));                                                                  // Pour toutes les instructions qui sont dans le dictionnaire _InfoPlans
            _ChangeNumeroKey();

            // One filter component is reused for every plan. FilterQuery sets the FROM clause,
            // with aliases m, c and a, used when the stored XML filters are turned into SQL below.
            UserFilterComponent Filtre = new UserFilterComponent(new SqlDirectConnection(_Operation._Environment.Daemon.SqlPool, _Operation._SqlConnection), _Operation._Environment.UserParams, "");
            Filtre.FilterQuery("FROM modele AS m, critmod AS c, article AS a");

            IDbCommand Cmd = _Operation._SqlConnection.CreateCommand();
            if (TypeInstruction == TypeInstruction.Replicateur)                                                                  // Récup. info si pas encore dans l'instruction
            {
                string Query = "SELECT c.no_niveau1, c.no_niveau2, c.no_niveau3, c.no_niveau4, m.no_categorie1, m.no_categorie2, m.no_categorie3, m.no_categorie4, m.no_marque, m.no_sous_famille, f.no_famille, f.no_rayon FROM critmod AS c LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) LEFT JOIN sous_famille AS sf ON(sf.no_sous_famille = m.no_sous_famille) LEFT JOIN famille AS f ON(f.no_famille = sf.no_famille) WHERE c.no_critmod = @no_critmod";  //Sélection des info nécessaire
                Cmd.CommandText = Query;
                Cmd.Parameters.Clear();
                // Every value later used in the plan-matching WHERE comes either from this read or
                // from the incoming fields.
                _AddParam(Cmd, "@no_critmod", _Fields.ValeurChamp("no_critmod"));

                IDataReader Data = null;
                try
                {
                    Data = Cmd.ExecuteReader();

                    // When the critmod is not found, the method returns without adding its
                    // NoReturn and without switching to replicator; the finally block still closes
                    // the reader.
                    if (!Data.Read()) return;

                    // Column indexes follow the SELECT order above.
                    _Fields.Add(new Field("no_niveau1", Data.GetString(0)));
                    _Fields.Add(new Field("no_niveau2", Data.GetString(1)));
                    _Fields.Add(new Field("no_niveau3", Data.GetString(2)));
                    _Fields.Add(new Field("no_niveau4", Data.GetString(3)));
                    _Fields.Add(new Field("no_categorie1", Data.GetString(4)));
                    _Fields.Add(new Field("no_categorie2", Data.GetString(5)));
                    _Fields.Add(new Field("no_categorie3", Data.GetString(6)));
                    _Fields.Add(new Field("no_categorie4", Data.GetString(7)));
                    _Fields.Add(new Field("no_marque", Data.GetString(8)));
                    _Fields.Add(new Field("no_sous_famille", Data.GetString(9)));
                    _Fields.Add(new Field("no_famille", Data.GetString(10)));
                    _Fields.Add(new Field("no_rayon", Data.GetString(11)));
                }
                catch (Exception e)
                {
                    throw new UEG_Exception(e, ErreurREP.ERR_SQL, LoadPack.Translate("Lecture des plans"));
                }
                finally
                {
                    if (Data != null) Data.Close();
                    Data = null;
                }
            }


            // _InfoPlans, _ListCollection and _DicCollection are shared by every instruction of
            // the operation space. They are loaded only while _Plan is false, and _Plan is set to
            // true further down.
            if (!_Operation._EspaceOperation._Plan)
            {
                if (_Operation._EspaceOperation._InfoPlans == null) _Operation._EspaceOperation._InfoPlans = new List<_InfoPlan>();                // Stocke les filtres de tout les plans dans l'environnement d'operation
                if (_Operation._EspaceOperation._ListCollection == null) _Operation._EspaceOperation._ListCollection = new List<string>();        // Tableau pour stocker les collections nécessaire aux plans actifs

                // Only plans with maj = 2 that are not in quarantine are loaded.
                string Query = String.Format("SELECT no_entplan, filtrexml, niveaudetail, no_collection FROM entplan WHERE maj = 2 AND quarantaine = 0", _Fields.ValeurChamp("no_entplan"));   //Sélection des info nécessaire
                Cmd.CommandText = Query;
                Cmd.Parameters.Clear();

                IDataReader Data = null;
                try
                {
                    Data = new RepGestionSQL.TextDataReader(Cmd.ExecuteReader());
                    while (Data.Read())
                    {
                        _InfoPlan	Info = new _InfoPlan();

                        Info.No_EntPlan = Data.GetString(0);
                        // Assigning the XML filter to the shared component yields that plan's SQL
                        // filter, which is stored with the plan.
                        Filtre.XMLFilter = Data.GetString(1);
                        Info.SQLFiltrer = Filtre.SQLFilter;
                        Info.NiveauDetail = (ElementDeSaisie)Data.GetInt32(2);
                        Info.No_Collection = Data.GetString(3);

                        _Operation._EspaceOperation._InfoPlans.Add(Info);

                        // Each collection is listed once so it can be used in the IN clause below.
                        if (_Operation._EspaceOperation._ListCollection.IndexOf(Info.No_Collection) < 0) _Operation._EspaceOperation._ListCollection.Add(Info.No_Collection);
                    }
                }
                catch (Exception e)
                {
                    throw new UEG_Exception(e, ErreurREP.ERR_SQL, LoadPack.Translate("Lecture des plans"));
                }
                finally
                {
                    if (Data != null) Data.Close();
                    Data = null;
                }
            }

            // With no active plans, nothing is recorded and only the _Plan flag is set.
            if (_Operation._EspaceOperation._InfoPlans.Count > 0)
            {
                // Child instructions are written before the plans are updated.
                if (Instructions.Count != 0)
                {
                    foreach (Instruction I in Instructions) I._WriteSql(Operation, Version, NoReturns);
                }

                if (_Operation._EspaceOperation._DicCollection == null) _Operation._EspaceOperation._DicCollection = new Dictionary<string, DateTime[]>();

                if (!_Operation._EspaceOperation._Plan)
                {
                    // For each collection, reads its start date and the next later start date
                    // anywhere in collection, giving a half-open window [start, next). If no later
                    // collection exists, the second column is NULL and the window has no end.
                    string Query = String.Format("SELECT DISTINCT c.no_collection, c.date_debut, (SELECT MIN(c1.date_debut) FROM collection AS c1 WHERE c1.date_debut > c.date_debut) FROM collection AS c WHERE no_collection IN({0})", RepCommon.StringSQL.GenerationIN(_Operation._EspaceOperation._ListCollection));   //Sélection des info nécessaire
                    Cmd.CommandText = Query;
                    Cmd.Parameters.Clear();

                    IDataReader Data = null;
                    try
                    {
                        Data = new RepGestionSQL.TextDataReader(Cmd.ExecuteReader());
                        while (Data.Read())
                        {
                            // Maps a collection number to its [start, next start) window. For
                            // example, collections starting at T1 < T2 give T1 → [T1, T2) and T2 →
                            // [T2, DateTime.MaxValue).
                            _Operation._EspaceOperation._DicCollection.Add(Data.GetString(0), new DateTime[] { Data.GetDateTime(1), Data.IsDBNull(2) ? DateTime.MaxValue : Data.GetDateTime(2) });
                        }
                    }
                    catch (Exception e)
                    {
                        throw new UEG_Exception(e, ErreurREP.ERR_SQL, LoadPack.Translate("Lecture des plans"));
                    }
                    finally
                    {
                        if (Data != null) Data.Close();
                        Data = null;
                    }
                }
                _Operation._EspaceOperation._Plan = true;

                // Enregistrement des info
                foreach (_InfoPlan InfoPlan in _Operation._EspaceOperation._InfoPlans)
                {
                    // Only plans of the movement's own collection are considered.
                    if (InfoPlan.No_Collection != this.Fields.ValeurChamp("no_collection"))   // Si la collection n'est pas active
                        continue;
                    if (_Operation._EspaceOperation._DicCollection.ContainsKey(InfoPlan.No_Collection))
                    {
                        // Transfers count only for plans whose detail level contains every bit of
                        // barreTra. Orders and movements always pass this test.
                        if (_TMvt != TypeMouvement.Tra || ((int)InfoPlan.NiveauDetail & (int)RepCommon.ElementDeSaisie.barreTra) == ((int)RepCommon.ElementDeSaisie.barreTra))
                        {
                            // Orders skip the date check. Movements and transfers count only when
                            // their date lies within the window, start included and end excluded.
                            if (_TMvt != TypeMouvement.Cde)
                            {
                                DateTime Date = StringSQL.FromSQLDateTime(this.Fields.ValeurChamp("date"));
                                if (Date < _Operation._EspaceOperation._DicCollection[InfoPlan.No_Collection][0] || Date >= _Operation._EspaceOperation._DicCollection[InfoPlan.No_Collection][1])
                                    continue;
                            }

                            // Looks for any article of the same store and the same brand,
                            // sub-family, categories, levels, family and department that also
                            // passes the plan's filter. LIMIT 1 is used because only existence
                            // matters.
                            String Where = "a.no_magasin = @no_magasin AND m.no_marque = @no_marque AND m.no_sous_famille = @no_sous_famille AND m.no_categorie1 = @no_categorie1 AND m.no_categorie2 = @no_categorie2 AND m.no_categorie3 = @no_categorie3 AND m.no_categorie4 = @no_categorie4 AND c.no_niveau1 = @no_niveau1 AND c.no_niveau2 = @no_niveau2 AND c.no_niveau3 = @no_niveau3 AND c.no_niveau4 = @no_niveau4 AND f.no_famille = @no_famille AND f.no_rayon = @no_rayon";
                            String Query = "";
                            // Control filtre SQL mémoriser...
                            if (Operation._SqlConnection is NpgsqlConnection)              // for PgSQL connection ...
                            {
                                Query = String.Format("SELECT no_article FROM article AS a LEFT JOIN critmod AS c ON(c.no_critmod = a.no_critmod) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) LEFT JOIN sous_famille AS sf ON(sf.no_sous_famille = m.no_sous_famille) LEFT JOIN famille AS f ON(f.no_famille = sf.no_famille) WHERE {1} AND {0} LIMIT 1", InfoPlan.SQLFiltrer, Where);
                            }
                            else
                            {
                                // Only a PostgreSQL connection is handled; any other connection
                                // type raises an error.
                                throw new RepGestionSQL.TypeBaseNonSupporter();
                            }

                            Cmd.CommandText = Query;
                            Cmd.Parameters.Clear();
                            foreach (string ChampWhere in new string[] { "no_magasin", "no_marque", "no_sous_famille", "no_categorie1", "no_categorie2", "no_categorie3", "no_categorie4", "no_niveau1", "no_niveau2", "no_niveau3", "no_niveau4", "no_famille", "no_rayon" })
                            {
                                _AddParam(Cmd, "@" + ChampWhere, this.Fields.ValeurChamp(ChampWhere));
                            }
                            Object Ret = Cmd.ExecuteScalar();

                            // No row means the plan's filter excludes this product, so the plan is
                            // skipped.
                            if (Ret != null && Ret != DBNull.Value)
                            {
                                // Builds the detplan key: the plan number plus one column test for
                                // each detail-level flag other than Magasin and Taille.
                                // TagNInterne gives the column name for each flag, so a plan with
                                // two such flags gets two extra "col = @col" tests.
                                String Condition = "no_entplan = @no_entplan";

                                foreach (ElementDeSaisie Element in Enum.GetValues(typeof(ElementDeSaisie)))
                                {
                                    if (Element != ElementDeSaisie.Magasin && (InfoPlan.NiveauDetail & Element) != 0 && (int)Element != (int)ElementDeSaisie.Taille)
                                    {
                                        String Champ = TagNInterne.Return(InfoPlan.NiveauDetail & Element);
                                        Condition += String.Format(" AND {0} = @{0}", Champ);
                                    }
                                }

                                // Without the Taille flag, the sizes are summed into one entry
                                // with an empty size. For example, (2, 10.00) and (3, 15.00)
                                // become a single update of 5 and 25.00.
                                if ((InfoPlan.NiveauDetail & ElementDeSaisie.Taille) == 0)
                                {
                                    int Qte = 0; decimal PA = 0;
                                    foreach (NiveauTaille Taille in _NTailles)
                                    {
                                        Qte += Taille.Qte;
                                        PA += Taille.PA;
                                    }
                                    NiveauTaille NTail = new NiveauTaille();
                                    NTail.PA = PA;
                                    NTail.Qte = Qte;
                                    List<NiveauTaille> List = new List<NiveauTaille>();
                                    List.Add(NTail);

                                    _Enregistrement(List, Condition, InfoPlan);
                                }
                                else
                                {
                                    // With the Taille flag, each size number is translated on the
                                    // first pass only, and each size is then recorded separately.
                                    if (!_MappTaille)
                                    {
                                        foreach (NiveauTaille Taille in _NTailles)
                                        {
                                            Taille.No_LibTailleMapp = _ReturnRNoInterne("no_libtaille", Taille.No_LibTaille, "libtaille");
                                        }
                                        _MappTaille = true;
                                    }
                                    _Enregistrement(_NTailles, Condition, InfoPlan);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                _Operation._EspaceOperation._Plan = true;
            }
            TypeInstruction = TypeInstruction.Replicateur;
            NoReturns.Add(NoReturn);
        }

        /// <summary>
        /// For each entry, adds its quantity and amount to the matching detplan row, adding a
        /// no_libtaille test when the entry has a size. When no row matches, it inserts one with
        /// the key values and the amounts. When more than one row matches, it raises an error.
        /// </summary>
        private void _Enregistrement(List<NiveauTaille> List, string Condition, _InfoPlan InfoPlan)
        {
            NoReturns No = new NoReturns();
            string Where = "";

            foreach (NiveauTaille Taille in List)
            {
                if (Taille.No_LibTaille != "")
                {
                    Where = Condition + " AND no_libtaille = @no_libtaille";
                }
                else
                {
                    Where = Condition;
                }

                IDbCommand Cmd = _Operation._SqlConnection.CreateCommand();
                _AddParam(Cmd, "@no_entplan", InfoPlan.No_EntPlan);
                foreach (ElementDeSaisie Element in Enum.GetValues(typeof(ElementDeSaisie)))
                {
                    if (Element != ElementDeSaisie.Magasin && (InfoPlan.NiveauDetail & Element) != 0 && (int)Element != (int)ElementDeSaisie.Taille)
                    {
                        String Champ = TagNInterne.Return(InfoPlan.NiveauDetail & Element);
                        _AddParam(Cmd, "@" + Champ, this.Fields.ValeurChamp(Champ));
                    }
                }
                // The parameters match the names used in Condition, and their values come from
                // this instruction's fields; the size parameter takes the translated number.
                if (Taille.No_LibTaille != "") _AddParam(Cmd, "@no_libtaille", Taille.No_LibTailleMapp);

                string Query = "";
                if (_TMvt == TypeMouvement.Cde)
                {
                    // Quantity and amount are placed into the SQL text, with the amount formatted
                    // by FormatSQLDecimal. Orders update the restcde columns, and the other types
                    // update the encours columns.
                    Query = String.Format("UPDATE detplan SET qterestcde = qterestcde + {0}, parestcde = parestcde + {1} WHERE {2}", Taille.Qte, StringSQL.FormatSQLDecimal(Taille.PA), Where);
                }
                else
                {
                    Query = String.Format("UPDATE detplan SET qteencours = qteencours + {0}, paencours = paencours + {1} WHERE {2}", Taille.Qte, StringSQL.FormatSQLDecimal(Taille.PA), Where);
                }
                Cmd.CommandText = Query;

                int Ret = Cmd.ExecuteNonQuery();

                if (Ret > 1) throw new UEG_Exception(ErreurREP.ERR_SQL, LoadPack.Translate("Ecriture de plan multiple"));
                if (Ret == 0)   // Doit insert
                {
                    Fields Values = new Fields();
                    Values.Add(new Field("no_entplan", InfoPlan.No_EntPlan));

                    foreach (ElementDeSaisie Element in Enum.GetValues(typeof(ElementDeSaisie)))
                    {
                        if (Element != ElementDeSaisie.Magasin && (InfoPlan.NiveauDetail & Element) != 0 && (int)Element != (int)ElementDeSaisie.Taille)
                        {
                            String Champ = TagNInterne.Return(InfoPlan.NiveauDetail & Element);
                            Values.Add(new Field(Champ, this.Fields.ValeurChamp(Champ)));
                        }
                    }
                    if (Taille.No_LibTaille != "") Values.Add(new Field("no_libtaille", Taille.No_LibTailleMapp));

                    Field restore = null;
                    Field paRest = null;

                    if (_TMvt == TypeMouvement.Cde)
                    {
                        Values.Add(restore = new Field("qterestcde", Taille.Qte));
                        Values.Add(paRest = new Field("parestcde", Taille.PA));
                    }
                    else
                    {
                        Values.Add(restore = new Field("qteencours", Taille.Qte));
                        Values.Add(paRest = new Field("paencours", Taille.PA));
                    }

                    // The insert is written at once, with version 1, into a local NoReturns. The
                    // amount fields are then taken out of Values, and the insert is also kept as a
                    // child instruction.
                    InstructionInsert IInst = new InstructionInsert("detplan", Values.ToArray());
                    IInst._WriteSql(_Operation, 1, No);
                    Values.Remove(restore);
                    Values.Remove(paRest);


                    Instructions.Add(IInst);
                }
            }
        }



























        /// <summary>
        /// One active plan as read from entplan: its number, its filter as SQL text, its
        /// detail-level flags and its collection.
        /// </summary>
        internal class _InfoPlan
        {
            public ElementDeSaisie NiveauDetail = ElementDeSaisie.Magasin;
            public string No_EntPlan = "";
            public string SQLFiltrer = "";
            public string No_Collection = "";
        }

        /// <summary>
        /// Returns false for types at or above RF and for the four purchase types listed, and true
        /// for all others. SqlTypeMvt expresses the same test in SQL.
        /// </summary>
        public static bool GetTypeMvt(TypeMvt Type)
        {
            if ((int)Type >= (int)TypeMvt.RF ||
                Type == TypeMvt.BonReception ||
                Type == TypeMvt.OrdreAchatFinalisation ||
                Type == TypeMvt.EntreeAchat ||
                Type == TypeMvt.OrdreAchat)
            {
                return false;
            }
            return true;
        }

        public static string SqlTypeMvt(string Alias)
        {
            // SQL form of GetTypeMvt on the flag_type column of the given alias. For example,
            // alias "m" gives "m.flag_type < <RF> AND m.flag_type <> ...".
            return String.Format("{0}.flag_type < {1} AND {0}.flag_type <> {2} AND {0}.flag_type <> {3} AND {0}.flag_type <> {4} AND {0}.flag_type <> {5}", Alias, (int)TypeMvt.RF, (int)TypeMvt.BonReception, (int)TypeMvt.OrdreAchatFinalisation, (int)TypeMvt.EntreeAchat, (int)TypeMvt.OrdreAchat);
        }
    }
}

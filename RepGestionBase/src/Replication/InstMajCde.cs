/*
 * Applies a delivered quantity to one order detail (detcde) tied to a receipt detail (detmvt).
 * _WriteSql reads the order detail's open quantity and what the receipt detail had already booked
 * against it. From these it works out how much of the new delivery the order can take, then
 * updates detcde, detmvt and the parent ligcde in that order. When Reliquat is false the unfilled
 * balance is cancelled, and a negative order quantity is sent to purchase planning through
 * GenPlan.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RepCommon;
using System.Data;
using logger;
using RepGestionSQL;
using System.Xml.Serialization;
using LoadResources;
using System.Xml;
using System.ComponentModel;

namespace RepGestionBase.Replication
{
    public class InstMajCde : InstructionIU
    {

        /// <summary>
        /// True keeps any undelivered balance open on the order and false cancels it. With
        /// DefaultValue(true) the XML serializer writes the attribute only when it is false, and a
        /// missing attribute leaves the field's initial true.
        /// </summary>
        [DefaultValue(true), XmlAttribute("Reliquat")]
        public bool Reliquat
        {
            get { return _Reliquat; }
            set { _Reliquat = value; }
        }

        private bool _Reliquat = true;

        public InstMajCde()
            : base()
        {
        }

        public InstMajCde(string No_DetCde, int QteLiv, int QteModif, string No_DetMvt, bool Reliquat)
            : base("detcde", new Field[] { new Field("no_detcde", No_DetCde), new Field("qteliv", QteLiv), 
                new Field("qtemodif", QteModif), new Field("No_DetMvt", No_DetMvt)
            })
        {
            _Reliquat = Reliquat;
        }

        protected override internal string _SqlQuery()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected override internal void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {

            string sSql = "";
            try
            {

                _InitEnvironement(Operation);

                NoReturn rNoRet = new NoReturn(this, this.Table);

                _ChangeNumeroKey();

                string detcde = _Fields.ValeurChamp("no_detcde");
                string detmvt = _Fields.ValeurChamp("no_detmvt");

                // An empty receipt key is kept as is; otherwise _ReturnRNoInterne maps it to the
                // detmvt number used in the queries below.
                if (detmvt != "") detmvt = _ReturnRNoInterne("no_detmvt", detmvt, "detmvt");

                int QteLiv = Convert.ToInt32(_Fields.ValeurChamp("qteliv"));
                int QteModif = Convert.ToInt32(_Fields.ValeurChamp("qtemodif"));

                IDbCommand cmd = _Operation._SqlConnection.CreateCommand();

                // Column 0 is the detail's open quantity, ordered minus cancelled minus delivered.
                // The joined columns are used only if a cancellation has to go to planning.
                sSql = string.Format(
                    "SELECT d.qt_cde - d.qt_ann - d.qt_liv, d.qt_liv, d.qt_ann, d.pa, l.no_critmod, e.no_collection, e.no_magasin, e.date_ent, a.no_libtaille " +
                    "FROM detcde AS d " +
                    "LEFT JOIN ligcde AS l ON(l.no_ligcde = d.no_ligcde) " +
                    "LEFT JOIN entcde AS e ON(e.no_entcde = l.no_entcde) " +
                    "LEFT JOIN article AS a ON(a.no_article = d.no_article) " + 
                    "WHERE no_detcde = '{0}'", SqlText(detcde));
                cmd.CommandText = sSql;

                int QteRest = 0;
                int QteLivreeCde = 0;
                decimal prix = 0;
                string noCritmod = "";
                string noCollection = "";
                string noMagasin = "";
                DateTime dateCde = DateTime.MinValue;
                string TailleCode = "";

                IDataReader dr = null;
                try
                {
                    dr = new RepGestionSQL.TextDataReader(cmd.ExecuteReader());
                    // If the detail is not found, every value keeps its default, so the open
                    // quantity is zero.
                    if (dr.Read())
                    {
                        QteRest = dr.GetInt32(0);
                        QteLivreeCde = dr.GetInt32(1);
                        dr.GetInt32(2);
                        prix = dr.GetDecimal(3);
                        noCritmod = dr.GetString(4);
                        noCollection = dr.GetString(5);
                        noMagasin = dr.GetString(6);
                        dateCde = dr.GetDateTime(7);
                        TailleCode = dr.GetString(8);
                    }
                }
                finally
                {
                    if (dr != null) dr.Close();
                    dr = null;
                }
                // qt_lcde is what this receipt detail had already booked on the order. Adding it
                // back lets a repeated update replace the earlier booking instead of adding to it.
                sSql = string.Format(
                    "SELECT qt_lcde FROM detmvt WHERE no_detmvt = '{0}'", SqlText(detmvt));
                cmd.CommandText = sSql;
                int QteLcde = Convert.ToInt32(cmd.ExecuteScalar());

                // The earlier booking is capped at what the order shows as delivered.
                if (QteLivreeCde - QteLcde < 0) QteLcde = QteLivreeCde;

                // QteRest is now what the order could take with the earlier booking undone.
                // Example: qt_cde 10, qt_ann 0, qt_liv 4 and qt_lcde 4 give 6 + 4 = 10.
                QteRest += QteLcde;

                int QteAnn = 0;
                GenPlan rPlanning = null;
                // When the order could take more than is delivered, the gap is cancelled only if
                // Reliquat is false, and only QteLiv is booked; with QteLiv 6 in the example,
                // QteAnn is 4 and QteRest is 6. Otherwise QteRest keeps the room, so delivery
                // beyond it is not booked.
                if (QteRest > QteLiv)
                {
                    if (!_Reliquat)
                    {
                        QteAnn = QteRest - QteLiv;
                        if (QteAnn > 0)
                        {
                            List<InstPlantAchat.NiveauTaille> Qte = new List<InstPlantAchat.NiveauTaille>();
                            InstPlantAchat.NiveauTaille taille = new InstPlantAchat.NiveauTaille();
                            taille.No_LibTaille = TailleCode;
                            taille.Qte = -QteAnn;
                            taille.PA = ((decimal)taille.Qte) * prix;
                            Qte.Add(taille);
                            rPlanning = new GenPlan(new Field[] { new Field("no_magasin", noMagasin), new Field("no_critmod", noCritmod), new Field("no_collection", noCollection), new Field("date", dateCde) }, Qte, InstPlantAchat.TypeMouvement.Cde);
                        }
                    }
                    QteRest = QteLiv;
                }

                // Only the change from the earlier booking is added. In the example qt_liv rises
                // by 6 - 4 = 2 to 6 and qt_ann by 4, settling the 10 ordered.
                sSql = string.Format(
                    "UPDATE detcde SET qt_liv = qt_liv + {1}, qt_ann = qt_ann + {2} WHERE no_detcde = '{0}'",
                    SqlText(detcde), QteRest - QteLcde, QteAnn);
                cmd.CommandText = sSql;
                cmd.ExecuteNonQuery();

                sSql = string.Format(
                    "UPDATE detmvt SET qt_lcde = {1} WHERE no_detmvt = '{0}'",
                    SqlText(detmvt), QteRest);
                cmd.CommandText = sSql;
                cmd.ExecuteNonQuery();

                // The order line's real delivered total moves by QteLiv - QteModif, apart from the
                // capping applied to detcde.
                sSql = string.Format(
                    "UPDATE ligcde SET qtreel_liv = qtreel_liv + {1} WHERE no_ligcde IN (SELECT no_ligcde FROM detcde WHERE no_detcde = '{0}')", SqlText(detcde), QteLiv - QteModif);
                cmd.CommandText = sSql;
                cmd.ExecuteNonQuery();


                // Planning is written only when the instruction was already of the Replicateur
                // type on entry. The type is then set to Replicateur whatever it was.
                if (rPlanning != null && TypeInstruction == TypeInstruction.Replicateur) rPlanning._WriteSql(Operation, Version, NoReturns);
                
                TypeInstruction = TypeInstruction.Replicateur;
                NoReturns.Add(rNoRet);

            }
            catch (Exception e)
            {
                throw new UEG_Exception(e, 16777293, sSql);
            }
        }

        private static string SqlText(string Value)
        {
            return Value == null ? "" : Value.Replace("'", "''");
        }

    }
}

/*
 * Cancels what remains of an order line (ligcde), a receipt line (ligmvt) or a transfer line
 * (ligtra), and pushes the matching corrections to purchase planning and price averages. _WriteSql
 * loads every detail row of the line into a list of object arrays and closes the reader. It then
 * walks that list, issuing UPDATEs, collecting per-size planning entries in GenPlan instances and
 * calling InstMajPAMP for average-price corrections. Planning is written only for an instruction
 * already of the Replicateur type. Through IInstructionCascade and MAJUpdate, it can queue a copy
 * of itself with AddUpdate when the daemon reports IsTLR.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RepCommon;
using System.Data;
using logger;
using RepGestionSQL;
using TemplateObjet;
using System.Xml.Serialization;
using LoadResources;
using RepGestionBase.Replication;
using System.Xml;
using System.ComponentModel;

namespace RepGestionBase.Replication
{
    public class InstSuppMouvement : InstructionIU, IInstructionCascade
    {

        /// <summary>
        /// Picks the line table and key field set by the constructor, and the branch taken in
        /// _WriteSql.
        /// </summary>
        public enum TTypeLigne
        {
            Commande,
            Reception,
            Transfert
        }

        private TTypeLigne _TypeLigne;

        private string _No_Ligne;

        [XmlAttribute("No_Ligne")]
        public string No_Ligne
        {
            get { return _No_Ligne; }
            set { _No_Ligne = value; }
        }

        [DefaultValue(TTypeLigne.Commande), XmlAttribute("TypeLigne")]
        public TTypeLigne TypeLigne
        {
            get { return _TypeLigne; }
            set { _TypeLigne = value; }
        }

        /// <summary>
        /// While true, a Replicateur run on a TLR daemon queues a new copy of this instruction.
        /// StopCascade clears it, and the queued copy starts again with true.
        /// </summary>
        public bool MAJUpdate = true;

        public InstSuppMouvement()
            : base()
        {
        }

        /// <summary>
        /// Sets the table and its key field from TypeLigne. A value outside the three members
        /// leaves both unset, so _WriteSql then runs no branch.
        /// </summary>
        public InstSuppMouvement(TTypeLigne TypeLigne, string No_Ligne)
        {
            _No_Ligne = No_Ligne;
            _TypeLigne = TypeLigne;
            switch (TypeLigne)
            {
                case TTypeLigne.Commande:
                    _Table = "ligcde";
                    _Fields.Add(new Field("no_ligcde", No_Ligne));
                    break;
                case TTypeLigne.Reception:
                    _Table = "ligmvt";
                    _Fields.Add(new Field("no_ligmvt", No_Ligne));
                    break;
                case TTypeLigne.Transfert:
                    _Table = "ligtra";
                    _Fields.Add(new Field("no_ligtra", No_Ligne));
                    break;
            }
        }

        protected override internal string _SqlQuery()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Each branch reads all its rows and closes the reader before issuing UPDATEs on the same
        /// command object.
        /// </summary>
        protected override internal void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            string sSql = "";
            try
            {

                _InitEnvironement(Operation);

                NoReturn rNoRet = new NoReturn(this, this.Table);

                _ChangeNumeroKey();

                // One command and one row list serve whichever branch runs.
                IDbCommand cmd = _Operation._SqlConnection.CreateCommand();
                IDataReader dr = null;
                List<object[]> mouvements = new List<object[]>();
                switch (TypeLigne)
                {

                    case TTypeLigne.Commande:

                        string sNoCritmodCde = "";
                        string sNoMagasinCde = "";
                        string sNoCollectionCde = "";
                        DateTime dtDateCde = DateTime.MinValue;

                        // Reads every size detail of the order line. All rows share the line and
                        // its header, so the store, collection and date taken from the last row
                        // are those of the line.
                        sSql = string.Format(
                        "SELECT d.qt_cde, d.qt_liv, d.qt_ann, d.no_detcde, l.no_critmod, e.no_magasin, e.no_collection, e.date_ent, a.no_libtaille, d.pa " +
                        "FROM detcde AS d " +
                        "LEFT JOIN ligcde AS l ON(l.no_ligcde = d.no_ligcde) " +
                        "LEFT JOIN entcde AS e ON(e.no_entcde = l.no_entcde) " +
                        "LEFT JOIN article AS a ON(a.no_article = d.no_article) " +
                        "WHERE l.no_ligcde = '{0}'", SqlText(_Fields.ValeurChamp("no_ligcde")));
                        cmd.CommandText = sSql;

                        try
                        {
                            dr = cmd.ExecuteReader();
                            while (dr.Read())
                            {
                                // Row layout: 0 qt_cde, 1 qt_liv, 2 qt_ann, 3 no_detcde, 4
                                // no_libtaille, 5 pa.
                                object[] order = new object[6] { dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetString(3), dr.GetString(8), dr.GetDecimal(9) };
                                mouvements.Add(order);
                                sNoCritmodCde = dr.GetString(4);
                                sNoMagasinCde = dr.GetString(5);
                                sNoCollectionCde = dr.GetString(6);
                                dtDateCde = dr.GetDateTime(7);
                            }
                        }
                        finally
                        {

                            if (dr != null) dr.Close();
                            dr = null;
                        }

                        GenPlan rPlanning = null;
                        // The planning entry starts empty and is filled per size below; with no
                        // details nothing is planned.
                        if (mouvements.Count != 0)
                            rPlanning = new GenPlan(new Field[] { new Field("no_magasin", sNoMagasinCde), new Field("no_critmod", sNoCritmodCde), new Field("no_collection", sNoCollectionCde), new Field("date", dtDateCde) }, new List<InstPlantAchat.NiveauTaille>(), InstPlantAchat.TypeMouvement.Cde);

                        foreach (object[] mouvement in mouvements)
                        {
                            // The open quantity still expected. Example: qt_cde 10, qt_liv 3 and
                            // qt_ann 2 give 5, so qt_ann becomes 7 and the detail is fully
                            // settled. Planning gets -5, valued at -5 × pa.
                            int QteSup = ((int)mouvement[0]) - ((int)mouvement[1]) - ((int)mouvement[2]);
                            if (QteSup != 0)
                            {
                                InstPlantAchat.NiveauTaille taille = new InstPlantAchat.NiveauTaille();
                                taille.No_LibTaille = (string)mouvement[4];
                                taille.Qte = -QteSup;
                                taille.PA = -QteSup * (decimal)mouvement[5];
                                rPlanning.NTailles.Add(taille);
                            }
                            // A negative open quantity (more delivered or cancelled than ordered)
                            // lowers qt_ann by its absolute value instead, and a zero one writes
                            // nothing.
                            if (QteSup > 0)
                                sSql = string.Format(
                                "UPDATE detcde SET qt_ann = qt_ann + '{0}' WHERE no_detcde = '{1}'",
                                QteSup, SqlText((string)mouvement[3]));
                            else if (QteSup < 0)
                                sSql = string.Format(
                                "UPDATE detcde SET qt_ann = qt_ann - '{0}' WHERE no_detcde = '{1}'",
                                Math.Abs(QteSup), SqlText((string)mouvement[3]));
                            else
                                continue;

                            cmd.CommandText = sSql;
                            cmd.ExecuteNonQuery();

                        }

                        // Written only when the instruction was already of the Replicateur type on
                        // entry.
                        if (rPlanning != null && TypeInstruction == TypeInstruction.Replicateur) rPlanning._WriteSql(Operation, Version, NoReturns);

                        break;

                    case TTypeLigne.Reception:

                        string noCritmodRec = "";
                        string noMagasinRec = "";
                        string noCollectionRec = "";
                        DateTime dateRec = DateTime.MinValue;
                        string noMagasinCdeRec = "";
                        string noCollectionCdeRec = "";
                        DateTime dateCdeRec = DateTime.MinValue;
                        TypeMvt typeMvtRec = TypeMvt.Unknown;

                        // Reads each receipt detail with the order detail of the linked order line
                        // for the same size, or with none; the WHERE clause drops order details of
                        // other sizes. It also brings the receipt header's store, collection, date
                        // and flag_type, the order header's store, date and collection, and the
                        // critmod pm flag.
                        sSql = string.Format(
                        "SELECT d.qt_liv, d.qt_lcde, d.no_detmvt, dc.qt_liv, dc.no_detcde, d.pa, a.no_critmod, e.no_magasin, c.pm, l.no_ligcde, a.no_libtaille, e.no_collection, e.date_ent, ec.no_magasin, ec.date_ent, ec.no_collection, dc.pa, e.flag_type " +
                        " FROM detmvt AS d " +
                        "LEFT JOIN ligmvt AS l ON(l.no_ligmvt = d.no_ligmvt) " +
                        "LEFT JOIN detcde AS dc ON(dc.no_ligcde = l.no_ligcde) " +
                        "LEFT JOIN ligcde AS lc ON(lc.no_ligcde = dc.no_ligcde) " +
                        "LEFT JOIN entcde AS ec ON(ec.no_entcde = lc.no_entcde) " +
                        "LEFT JOIN article AS a ON(a.no_article = d.no_article) " +
                        "LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod) " +
                        "LEFT JOIN entmvt AS e ON(e.no_entmvt = l.no_entmvt) "+
                        "LEFT JOIN article AS ad ON(ad.no_article = dc.no_article) " +
                        "WHERE d.no_ligmvt = '{0}' AND (ad.no_article IS null OR ad.no_libtaille = a.no_libtaille)", SqlText(_Fields.ValeurChamp("no_ligmvt")));

                        cmd.CommandText = sSql;
                        try
                        {
                            dr = new RepGestionSQL.TextDataReader(cmd.ExecuteReader());
                            while (dr.Read())
                            {
                                // Row layout: 0 received qt_liv, 1 qt_lcde booked on the order, 2
                                // no_detmvt, 3 order qt_liv, 4 no_detcde, 5 receipt pa, 6
                                // no_libtaille, 7 order pa, 8 pm flag, 9 no_ligcde or an empty
                                // string.
                                object[] order = new object[10];
                                order[0] = dr.GetInt32(0);
                                order[1] = dr.GetInt32(1);
                                order[2] = dr.GetString(2);
                                // Without a linked order detail the order fields stay null, which
                                // later skips the order correction for this row. The order header
                                // values keep whatever an earlier row set.
                                if (dr.IsDBNull(4))
                                {
                                    order[3] = null;
                                    order[4] = null;
                                    order[7] = null;
                                }
                                else
                                {
                                    order[3] = dr.GetInt32(3);
                                    order[4] = dr.GetString(4);
                                    noMagasinCdeRec = dr.GetString(13);
                                    dateCdeRec = dr.GetDateTime(14);
                                    noCollectionCdeRec = dr.GetString(15);
                                    order[7] = dr.GetDecimal(16);
                                }
                                order[5] = dr.GetDecimal(5);
                                order[6] = dr.GetString(10);
                                order[8] = dr.GetBoolean(8);
                                order[9] = dr.IsDBNull(9) ? "" : dr.GetString(9);
                                mouvements.Add(order);
                                noCritmodRec = dr.GetString(6);
                                noMagasinRec = dr.GetString(7);
                                noCollectionRec = dr.GetString(11);
                                dateRec = dr.GetDateTime(12);
                                // Like the other header values, the movement type of the last row
                                // is used.
                                typeMvtRec = (TypeMvt)dr.GetInt32(17);
                            }
                        }
                        finally
                        {

                            if (dr != null) dr.Close();
                            dr = null;

                        }
                        GenPlan rPlanningRec = null;
                        GenPlan rPlanningCdeAutoRec = null;
                        if (mouvements.Count != 0)
                        {
                            rPlanningRec = new GenPlan(new Field[] { new Field("no_magasin", noMagasinRec), new Field("no_critmod", noCritmodRec), new Field("no_collection", noCollectionRec), new Field("date", dateRec) }, new List<InstPlantAchat.NiveauTaille>(), InstPlantAchat.TypeMouvement.Mvt);
                            // An order planning entry exists only when some row found an order
                            // header with a non-empty collection.
                            if (noCollectionCdeRec != "")
                                rPlanningCdeAutoRec = new GenPlan(new Field[] { new Field("no_magasin", noMagasinCdeRec), new Field("no_critmod", noCritmodRec), new Field("no_collection", noCollectionCdeRec), new Field("date", dateCdeRec) }, new List<InstPlantAchat.NiveauTaille>(), InstPlantAchat.TypeMouvement.Cde);
                        }

                        int QteSupp = 0;
                        decimal prix = 0;
                        bool CBMAJPAMP = false;
                        int CBDESYNC = 0;
                        string no_ligcde = "";

                        foreach (object[] mouvement in mouvements)
                        {

                            // Kept from the last row. It names the order line whose real delivered
                            // total is lowered after the loop.
                            no_ligcde = (string)mouvement[9];
                            // Both the received and the order-booked quantities of the receipt
                            // detail drop to zero.
                            sSql = string.Format(
                            "UPDATE detmvt SET qt_liv = 0, qt_lcde = 0 WHERE no_detmvt = '{0}'", SqlText((string)mouvement[2]));
                            cmd.CommandText = sSql;
                            cmd.ExecuteNonQuery();

                            QteSupp += (int)mouvement[0];
                            if ((int)mouvement[0] != 0)
                            {
                                InstPlantAchat.NiveauTaille taille = new InstPlantAchat.NiveauTaille();
                                taille.No_LibTaille = (string)mouvement[6];
                                // Removing the receipt takes its units out of planning as -qt_liv,
                                // valued at the receipt price.
                                taille.Qte = -((int)mouvement[0]);
                                taille.PA = ((decimal)taille.Qte) * ((decimal)mouvement[5]);
                                rPlanningRec.NTailles.Add(taille); 
                            }

                            // Only the quantity booked on the order goes back to it, capped at
                            // what the order detail shows delivered. Example: qt_lcde 5 and order
                            // qt_liv 3 give 3, so detcde.qt_liv falls by 3 and planning gets +3 at
                            // the order price.
                            int max = ((int)mouvement[1]);

                            if (max > 0 && mouvement[4] != null)
                            {
                                int min = (int)mouvement[3];
                                if (min - max < 0) max = min;

                                sSql = string.Format(
                                "UPDATE detcde SET qt_liv = qt_liv - '{1}' WHERE no_detcde = '{0}'", SqlText((string)mouvement[4]), max);
                                cmd.CommandText = sSql;
                                cmd.ExecuteNonQuery();

                                // Sums what was returned to the order so that ligcde.qtreel_liv is
                                // lowered once, after the loop.
                                CBDESYNC += max;
                                InstPlantAchat.NiveauTaille taille = new InstPlantAchat.NiveauTaille();
                                taille.No_LibTaille = (string)mouvement[6];
                                taille.Qte = max;
                                taille.PA = ((decimal)taille.Qte) * ((decimal)mouvement[7]);
                                rPlanningCdeAutoRec.NTailles.Add(taille);
                            }

                            prix = (decimal)mouvement[5];
                            // When the pm flag is set, each row corrects the price average by its
                            // own quantity and price. The flag and price left from the last row
                            // then decide whether one combined correction follows the loop.
                            CBMAJPAMP = (bool)mouvement[8];
                            if (CBMAJPAMP && (int)mouvement[0] != 0)
                            {
                                InstMajPAMP rPAMP = new InstMajPAMP(noCritmodRec, noMagasinRec, prix, -((int)mouvement[0]));
                                rPAMP._WriteSql(Operation, Version, NoReturns);
                            }
                        }

                        if (CBDESYNC != 0 && no_ligcde != "")
                        {
                            sSql = string.Format(
                            "UPDATE ligcde SET qtreel_liv = qtreel_liv - '{1}' WHERE no_ligcde = '{0}'", SqlText(no_ligcde), CBDESYNC);
                            cmd.CommandText = sSql;
                            cmd.ExecuteNonQuery();
                        }

                        // Without the flag on the last row, one correction removes the total
                        // received quantity at the last row's price.
                        if (!CBMAJPAMP && QteSupp != 0)
                        {
                            InstMajPAMP rPAMP = new InstMajPAMP(noCritmodRec, noMagasinRec, prix, -QteSupp);
                            rPAMP._WriteSql(Operation, Version, NoReturns);
                        }

                        // Both planning entries need a movement type that
                        // InstPlantAchat.GetTypeMvt accepts and an instruction already of the
                        // Replicateur type.
                        if (rPlanningRec != null && InstPlantAchat.GetTypeMvt(typeMvtRec) && TypeInstruction == TypeInstruction.Replicateur)
                        {
                            rPlanningRec._WriteSql(Operation, Version, NoReturns);
                        }

                        if (rPlanningCdeAutoRec != null && InstPlantAchat.GetTypeMvt(typeMvtRec) && TypeInstruction == TypeInstruction.Replicateur)
                        {
                            rPlanningCdeAutoRec._WriteSql(Operation, Version, NoReturns);
                        }
                        break;

                    case TTypeLigne.Transfert:

                        string noMagasinArrivee = "";
                        string noCollectionTra = "";
                        string noCritmodTra = "";
                        string noMagasinDepart = "";
                        DateTime dateTra = DateTime.MinValue;

                        // Reads each transfer detail with the departure store from article
                        // no_articlec and the arrival store from article no_articled. It also
                        // brings the pm flag and the header's collection and date; column 9
                        // repeats pac.
                        sSql = string.Format(
                        "SELECT d.qt_t, d.qt_d, d.qt_a, d.no_dettra, d.pac, a.no_critmod, a.no_magasin, c.pm, ad.no_magasin, d.pac, e.no_collection, e.date_ent, a.no_libtaille " +
                        "FROM dettra AS d " +
                        "LEFT JOIN article AS a ON(a.no_article = d.no_articlec) " +
                        "LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod) " +
                        "LEFT JOIN ligtra AS l ON(l.no_ligtra = d.no_ligtra) " +
                        "LEFT JOIN enttra AS e ON(e.no_enttra = l.no_enttra) " +
                        "LEFT JOIN article AS ad ON(ad.no_article = d.no_articled) " +
                        "WHERE d.no_ligtra = '{0}'", SqlText(_Fields.ValeurChamp("no_ligtra")));

                        cmd.CommandText = sSql;

                        try
                        {
                            dr = cmd.ExecuteReader();
                            while (dr.Read())
                            {
                                // Row layout: 0 qt_t, 1 qt_d, 2 qt_a, 3 no_dettra, 4 pac for
                                // departure, 5 pac for arrival, 6 no_libtaille, 7 pm flag.
                                object[] order = new object[8];
                                order[0] = dr.GetInt32(0);
                                order[1] = dr.GetInt32(1);
                                order[2] = dr.GetInt32(2);
                                order[3] = dr.GetString(3);
                                order[4] = dr.GetDecimal(4);
                                order[5] = dr.GetDecimal(9);
                                order[6] = dr.GetString(12);
                                order[7] = dr.GetBoolean(7);
                                mouvements.Add(order);
                                noCritmodTra = dr.GetString(5);
                                noMagasinDepart = dr.GetString(6);
                                noMagasinArrivee = dr.GetString(8);
                                noCollectionTra = dr.GetString(10);
                                dateTra = dr.GetDateTime(11);

                            }
                        }
                        finally
                        {

                            if (dr != null) dr.Close();
                            dr = null;
                        }

                        GenPlan rPlanningDepart = null;
                        GenPlan rPlanningArrivee = null;

                        if (mouvements.Count != 0)
                        {
                            rPlanningDepart = new GenPlan(new Field[] { new Field("no_magasin", noMagasinDepart), new Field("no_critmod", noCritmodTra), new Field("no_collection", noCollectionTra), new Field("date", dateTra) }, new List<InstPlantAchat.NiveauTaille>(), InstPlantAchat.TypeMouvement.Tra);
                            rPlanningArrivee = new GenPlan(new Field[] { new Field("no_magasin", noMagasinArrivee), new Field("no_critmod", noCritmodTra), new Field("no_collection", noCollectionTra), new Field("date", dateTra) }, new List<InstPlantAchat.NiveauTaille>(), InstPlantAchat.TypeMouvement.Tra);
                        }

                        int QteTransit = 0;
                        decimal prixDepart = 0;
                        bool CBMAJPAMPTra = false;
                        foreach (object[] mouvement in mouvements)
                        {
                            int QteT = (int)mouvement[0];
                            // QteD is what was sent but not yet counted as arrived; rows where
                            // qt_d equals qt_a are left untouched.
                            int QteD = (int)mouvement[1] - (int)mouvement[2];
                            if (QteD != 0)
                            {
                                prixDepart = (decimal)mouvement[4];
                                CBMAJPAMPTra = (bool)mouvement[7];
                                InstPlantAchat.NiveauTaille tailleD = new InstPlantAchat.NiveauTaille();
                                tailleD.No_LibTaille = (string)mouvement[6];
                                // Planning moves the in-transit quantity qt_t out of the departure
                                // store and into the arrival store.
                                tailleD.Qte = -(QteT);
                                tailleD.PA = (decimal)(-QteT) * (decimal)mouvement[4];
                                rPlanningDepart.NTailles.Add(tailleD);

                                InstPlantAchat.NiveauTaille tailleA = new InstPlantAchat.NiveauTaille();
                                tailleA.No_LibTaille = (string)mouvement[6];
                                tailleA.Qte = (QteT);
                                tailleA.PA = (decimal)QteT * (decimal)mouvement[5];
                                rPlanningArrivee.NTailles.Add(tailleA);

                                QteTransit += QteT;

                                // Marks the difference as arrived and clears transit. Example:
                                // qt_d 8, qt_a 5 and qt_t 3 give QteD 3, so qt_a becomes 8 and
                                // qt_t 0, with -3 at departure and +3 at arrival.
                                sSql = string.Format(
                                "UPDATE dettra SET qt_a = qt_a + '{0}', qt_t = 0 WHERE no_dettra = '{1}'", QteD, SqlText((string)mouvement[3]));
                                cmd.CommandText = sSql;
                                cmd.ExecuteNonQuery();

                                // With the pm flag, each row corrects the departure store's
                                // average by -qt_t. Otherwise one correction after the loop uses
                                // the total in transit and the last handled row's price.
                                if (CBMAJPAMPTra && (int)mouvement[0] != 0)
                                {
                                    InstMajPAMP rPAMP = new InstMajPAMP(noCritmodTra, noMagasinDepart, prixDepart, -((int)mouvement[0]));
                                    rPAMP._WriteSql(Operation, Version, NoReturns);
                                }
                            }
                        }

                        if (!CBMAJPAMPTra && QteTransit != 0)
                        {
                            InstMajPAMP rPAMP = new InstMajPAMP(noCritmodTra, noMagasinDepart, prixDepart, -QteTransit);
                            rPAMP._WriteSql(Operation, Version, NoReturns);
                        }

                        // The two transfer planning entries are created together, so checking the
                        // departure one covers the arrival one.
                        if (rPlanningDepart != null && TypeInstruction == TypeInstruction.Replicateur)
                        {
                            rPlanningDepart._WriteSql(Operation, Version, NoReturns);
                            rPlanningArrivee._WriteSql(Operation, Version, NoReturns);
                        }
                        break;
                }


                // The type is read here before it is set to Replicateur below, so only an
                // instruction that arrived as Replicateur can queue the cascade copy.
                if (TypeInstruction == TypeInstruction.Replicateur)
                {
                    if (_Operation._Environment.Daemon.IsTLR && MAJUpdate)
                    {
                        InstSuppMouvement inst = new InstSuppMouvement(TypeLigne, _No_Ligne);
                        AddUpdate(inst);
                    }
                }
                TypeInstruction = TypeInstruction.Replicateur;
                // Registers the NoReturn built at the start, once every write has succeeded.
                NoReturns.Add(rNoRet);

            }
            catch (Exception e)
            {
                // Any failure is rethrown wrapped with this instruction's error code and the SQL
                // text last prepared.
                throw new UEG_Exception(e, 16777296, sSql);
            }
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal; null becomes an empty string.
        /// </summary>
        private static string SqlText(string Value)
        {
            return Value == null ? "" : Value.Replace("'", "''");
        }

        /// <summary>
        /// StopCascade and DoCascade set and report MAJUpdate, which decides whether _WriteSql
        /// queues a follow-up copy.
        /// </summary>
        public void StopCascade()
        {
            MAJUpdate = false;
        }
        public bool DoCascade()
        {
            return MAJUpdate;
        }
        /// <summary>
        /// Forces the Replicateur type, which allows planning writes and the cascade check on the
        /// next _WriteSql.
        /// </summary>
        public void SetReplicateurInstruction()
        {
            TypeInstruction = TypeInstruction.Replicateur;
        }
        public Instruction GetInstruction()
        {
            return this;
        }
    }
}

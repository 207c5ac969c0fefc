/*
 * Builds the text of a receipt bar code update command for one entry and blocks the caller until
 * that command is known. ReturnCommande first reads the entry's flag synchronously. It then starts
 * an asynchronous query that lists, for each brand reached through the entry's codes, the
 * suppliers linked to that brand. When the query ends, the command is built directly if no brand
 * has more than one supplier or the flag is RC. Otherwise a SelectFournisseurs window is shown,
 * and the command, with the chosen suppliers, is built when that window closes. Every path,
 * including the error paths, hands over through _Commande and releases the wait by setting
 * _AutoResetEvent.
 */
using DesignProgress;
using LienSGBDM;
using LoadResources;
using System;
using System.Collections.Generic;
using System.Text;
using TemplateObjet;
using RepCommon;
using RepGestionSQL;
using System.Threading;
using System.Windows.Forms;
using logger;

namespace SaisieCodeBarres.MajBar
{
    /// <summary>
    /// Lance le remplacement des bar codes dans les réceptions.
    /// Si une seul fournisseur est trouvé avec les multiples articles / codes barres, le remplacement est immédiat.
    /// Sinon une fenêtre pour selectionner le fournisseur s'ouvre.
    /// </summary>
    public class MAJReceptionX : MiseAJourBar
    {
        #region Properties
        /// <summary>
        /// Overrides the base label with the translated receipt wording.
        /// </summary>
        protected override string TypeFichier
        {
            get
            {
                return LoadPack.Translate("de réception");
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns the command written by getF_TraitmentComplete or
        /// selectfourn_ApresParentReactive. The calling thread stays blocked until one of them, or
        /// an error path, sets _AutoResetEvent.
        /// </summary>
        protected override string ReturnCommande(Traitment Source, string No_Ent, bool Force)
        {
            //Valeur du flag
            SQLDirectReader SqlFlag = new SQLDirectReader(SGBDM.ListeConnexions, String.Format("SELECT flag FROM entrecbar WHERE no_entrecbar = '{0}'", ProtegeSQL(No_Ent)));
            // read_DatasTraitment stores the first row's flag as an Int32 in ContextReturnData,
            // and it is then cast to OpRec.
            SqlFlag.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(read_DatasTraitment);
            SqlFlag.Execute(Source);
            OpRec ValFlag = (OpRec)SqlFlag.ContextReturnData;

            //Lancement de la recherche dans la table reccode
            System.Text.StringBuilder SqlcommandF = new StringBuilder();
            // Returns one row per distinct brand and supplier pair. The joins walk from each
            // scanned code in reccode to its brand through critcode, critmod and modele, then to
            // every supplier linked to that brand in lienfourmarque.
            SqlcommandF.Append("SELECT DISTINCT marq.no_marque, marq.nom, lfm.no_fournisseur ");
            SqlcommandF.Append("FROM reccode AS t ");
            // The condition from ConditionCode.RetourWhereArticle sits inside the LEFT JOIN, so a
            // code that fails it leaves every later column null, and getF_DatasTraitment skips
            // that row.
            SqlcommandF.AppendFormat("LEFT JOIN code AS c ON (c.code = t.code AND {0}) ", ConditionCode.RetourWhereArticle("c"));
            SqlcommandF.Append("LEFT JOIN critcode AS cc ON (cc.no_code = c.no_code) ");
            SqlcommandF.Append("LEFT JOIN critmod AS crit ON (cc.no_critmod = crit.no_critmod) ");
            SqlcommandF.Append("LEFT JOIN modele AS mod ON (crit.no_modele = mod.no_modele) ");
            SqlcommandF.Append("LEFT JOIN marque AS marq ON (marq.no_marque = mod.no_marque) ");
            SqlcommandF.Append("LEFT JOIN lienfourmarque AS lfm ON (lfm.no_marque = marq.no_marque) ");
            // The entry number is quote-escaped by ProtegeSQL before it is embedded in the
            // literal.
            SqlcommandF.AppendFormat("WHERE t.no_entrecbar = '{0}' ", ProtegeSQL(No_Ent));

            SQLReader SqlGetter = new SQLReader(SqlcommandF.ToString());
            SqlGetter.DatasTraitment += new SQLReader.DataTraitmentEventHandler(getF_DatasTraitment);
            SqlGetter.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(getF_TraitmentComplete);
            // The three values after the form come back in getF_DatasTraitment as ContextDatas 0,
            // 1 and 2, so their order must match the indexes read there.
            SqlGetter.BeginExecute((System.Windows.Forms.Form)Source.GraphicsInvokeControl, No_Ent, Force, ValFlag);
            AutoResetEvent[] Evts = new AutoResetEvent[] { _AutoResetEvent };
            Source.Cacher = true;
            // Waits until _AutoResetEvent is set. Source.Cacher is true only for the duration of
            // this wait.
            WaitHandle.WaitAny(Evts);
            Source.Cacher = false;
            // After a query error or a selection not confirmed with OK, nothing writes _Commande
            // during this call, so it keeps whatever value it held before (empty at first).
            return _Commande;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, for example
        /// l'article becomes l''article. A null value gives an empty string.
        /// </summary>
        private static string ProtegeSQL(string Valeur)
        {
            return Valeur == null ? "" : Valeur.Replace("'", "''");
        }

        /// <summary>
        /// Reads only the first row; when the entry has no row, ContextReturnData is left
        /// untouched.
        /// </summary>
        void read_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            if (SqlDataResult.DataReader.Read())
            {
                Reader.ContextReturnData = SqlDataResult.DataReader.GetInt32(0);
            }
        }

        /// <summary>
        /// Groups rows by brand number: dic collects each brand's supplier numbers, and dicm keeps
        /// the brand name from the first row seen. Rows with a null brand are skipped. For example,
        /// rows (B1, A, 10), (B1, A, 12) and (B2, C, 10) give dic B1→[10, 12] and B2→[10].
        /// </summary>
        void getF_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<string, List<string>> dic = new Dictionary<string, List<string>>();
            Dictionary<string, string> dicm = new Dictionary<string, string>();
            string id = "";
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                if (!SqlDataResult.DataReader.IsDBNull(0))
                {
                    id = SqlDataResult.DataReader.GetString(0);
                    if (dic.ContainsKey(id))
                    {
                        dic[id].Add(SqlDataResult.DataReader.GetString(2));
                    }
                    else
                    {
                        List<string> l = new List<string>();
                        l.Add(SqlDataResult.DataReader.GetString(2));
                        dic.Add(id, l);
                        dicm.Add(id, SqlDataResult.DataReader.GetString(1));
                    }
                }
            }
            // Packs the entry number, force flag, dic, dicm and the OpRec value at indexes 0 to 4,
            // which is the layout getF_TraitmentComplete unpacks.
            Reader.ContextReturnData = new object[] { ((object[])Reader.ContextDatas)[0], ((object[])Reader.ContextDatas)[1], dic, dicm, ((object[])Reader.ContextDatas)[2] };
        }

        void getF_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                try
                {
                    object[] CD = Source.ContextReturnDatas;
                    string No_EnTMvtBar = Convert.ToString(CD[0]);
                    bool Force_Update = Convert.ToBoolean(CD[1]);
                    OpRec ValFlag = (OpRec)CD[4];
                    Dictionary<string, List<string>> dic = (Dictionary<string, List<string>>)CD[2];
                    Dictionary<string, string> dicm = (Dictionary<string, string>)CD[3];
                    // If no brand was found at all, this raises an exception, which the catch
                    // below passes on after releasing the wait.
                    if (dic.Count == 0)
                    {
                        throw new UEG_Exception(16777319, LoadPack.Translate("Fournisseur"));
                    }
                    // Set to true as soon as one brand has two or more suppliers; in the example
                    // above, B1 sets it.
                    bool more = false;
                    foreach (KeyValuePair<string, List<string>> kvp in dic)
                    {
                        if (kvp.Value.Count > 1)
                        {
                            more = true;
                            break;
                        }
                    }

                        // No choice is needed when each brand has a single supplier, and an RC
                        // flag skips the selection in every case.
                        if (more == false || ValFlag == OpRec.RC)
                        {
                            string Newcmd = "";
                            // For example, flag RD, entry 42 and Force true give "MAJRECBAR 42 ON
                            // ", while RC uses MAJRECCDEBAR instead. No supplier list is appended
                            // on this path.
                            switch (ValFlag)
                            {
                                case OpRec.RD:
                                    Newcmd = "MAJRECBAR " + No_EnTMvtBar.ToString() + " ";
                                    break;

                                case OpRec.RC:
                                    Newcmd = "MAJRECCDEBAR " + No_EnTMvtBar.ToString() + " ";
                                    break;
                            }
                            if(Force_Update)
                            {
                                Newcmd += "ON ";
                            }
                            else
                            {
                                Newcmd += "OFF ";
                            }
                            _Commande = Newcmd;
                            // Releases ReturnCommande, which then returns _Commande.
                            _AutoResetEvent.Set();
                        }
                        else
                        {
                            // The window receives everything needed to rebuild the command. The
                            // wait stays blocked until selectfourn_ApresParentReactive sets the
                            // event.
                            SelectFournisseurs selectfourn = new SelectFournisseurs(dic, dicm, No_EnTMvtBar, Force_Update, ValFlag);
                            selectfourn.ApresParentReactive += new EventHandler(selectfourn_ApresParentReactive);
                            selectfourn.Show((System.Windows.Forms.Form)Source.GraphicsInvokeControl);
                        }
                }
                catch (Exception ex)
                {
                    // The waiting thread is released before rethrowing; otherwise ReturnCommande
                    // would never return.
                    _AutoResetEvent.Set();
                    throw ex;
                }
            }
            else
            {
                _AutoResetEvent.Set();
            }
        }
        
        /// <summary>
        /// Builds the same prefix as the direct path, followed by the chosen suppliers formatted by
        /// StringSQL.GenerationINSansEspace. Only an OK result writes _Commande. The finally block
        /// releases ReturnCommande whatever happens, including a failed cast.
        /// </summary>
        void selectfourn_ApresParentReactive(object sender, EventArgs e)
        {
            try
            {
                Form par = (Form)sender;
                if (par.DialogResult == DialogResult.OK)
                {
                    SelectFournisseurs slf = (SelectFournisseurs)sender;
                    string sFourn = StringSQL.GenerationINSansEspace((IEnumerable<string>)slf.SelectedFournisseurs);
                    string Newcmd = "";


                    switch (slf.OpRec)
                    {
                        case OpRec.RD:
                            Newcmd = "MAJRECBAR " + slf.No_EntMvtBar.ToString() + " ";
                            break;

                        case OpRec.RC:
                            Newcmd = "MAJRECCDEBAR " + slf.No_EntMvtBar.ToString() + " ";
                            break;
                    }

                    if (slf.Force_Update)
                    {
                        Newcmd += "ON " + sFourn;
                    }
                    else
                    {
                        Newcmd += "OFF " + sFourn;
                    }

                    _Commande = Newcmd;
                }
            }
            finally
            {
                _AutoResetEvent.Set();
            }
        }

        
        #endregion
        #region Members
        /// <summary>
        /// The command handed from the completion handlers back to ReturnCommande.
        /// </summary>
        private string _Commande = "";
        /// <summary>
        /// Created unsignaled. Being auto-reset, each Set releases one wait and then resets, ready
        /// for the next call.
        /// </summary>
        private AutoResetEvent _AutoResetEvent = new AutoResetEvent(false);
        #endregion
        #region Constructor
        public MAJReceptionX()
            : base()
        {

        }
        #endregion
    }
}

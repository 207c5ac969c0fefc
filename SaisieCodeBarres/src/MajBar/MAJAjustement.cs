/*
 * Builds the update command for a barcode movement entry by querying which brands its codes belong
 * to and which suppliers are linked to each brand. ReturnCommande starts the query asynchronously
 * and blocks on _AutoResetEvent. getF_DatasTraitment groups supplier numbers per brand.
 * getF_TraitmentComplete then either writes the command into _Commande itself or opens a
 * SelectFournisseurs form, whose ApresParentReactive handler writes it. Each of these exits sets
 * the event, which releases ReturnCommande to return _Commande.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using logger;
using DesignProgress;
using TemplateObjet;
using LienSGBDM;
using RepGestionSQL;
using LoadResources;
using RepCommon;

namespace SaisieCodeBarres.MajBar
{
    public class MAJAjustement : MiseAJourBar
    {
        protected override string TypeFichier
        {
            get { return LoadPack.Translate("de mouvement"); }
        }

        protected override string ReturnCommande(Traitment Source, string No_Ent, bool Force)
        {
            StringBuilder sb = new StringBuilder();

            // DISTINCT over brand number, name and supplier yields one row per brand and linked
            // supplier. Codes with no brand give rows with a null brand, which are skipped when
            // reading.
            sb.Append("SELECT DISTINCT marq.no_marque, marq.nom, lfm.no_fournisseur ");
            sb.Append("FROM mvtcode AS t ");
            sb.AppendFormat("LEFT JOIN code AS c ON (c.code = t.code AND {0}) ", ConditionCode.RetourWhereArticle("c"));
            sb.Append("LEFT JOIN critcode AS cc ON (cc.no_code = c.no_code) ");
            sb.Append("LEFT JOIN critmod AS crit ON (cc.no_critmod = crit.no_critmod) ");
            sb.Append("LEFT JOIN modele AS mod ON (crit.no_modele = mod.no_modele) ");
            sb.Append("LEFT JOIN marque AS marq ON (marq.no_marque = mod.no_marque) ");
            sb.Append("LEFT JOIN lienfourmarque AS lfm ON (lfm.no_marque = marq.no_marque) ");
            // Single quotes are doubled so No_Ent stays inside the SQL literal, and a null No_Ent
            // becomes an empty string.
            sb.AppendFormat("WHERE t.no_entmvtbar = '{0}' ", (No_Ent ?? "").Replace("'", "''"));

            SQLReader sqlreader = new SQLReader(sb.ToString());
            sqlreader.DatasTraitment += new SQLReader.DataTraitmentEventHandler(getF_DatasTraitment);
            sqlreader.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(getF_TraitmentComplete);
            // No_Ent and Force travel as context so the callbacks can read them back by index.
            sqlreader.BeginExecute((Form)Source.GraphicsInvokeControl, new object[] { No_Ent, Force });
            AutoResetEvent[] _arEvents = new AutoResetEvent[] { _AutoResetEvent };

            Source.Cacher = true;
            // Blocks with no timeout until a callback sets the event. Source.Cacher is true only
            // for the duration of this wait.
            WaitHandle.WaitAny(_arEvents);
            Source.Cacher = false;

            return _Commande;
        }

        private void getF_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            // dico maps a brand number to its supplier numbers, and nom_marques maps it to the
            // name seen on its first row. For example, rows (M1,A,F1) and (M1,A,F2) give dico M1
            // -> [F1,F2] and nom_marques M1 -> A.
            Dictionary<string, List<string>> dico = new Dictionary<string, List<string>>();
            Dictionary<string, string> nom_marques = new Dictionary<string, string>();

            string No_Marque = "";
            List<string> liste_fournisseurs;

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                if (SqlDataResult.DataReader.IsDBNull(0))
                {
                    continue;
                }

                No_Marque = SqlDataResult.DataReader.GetString(0);

                if (dico.ContainsKey(No_Marque))
                {
                    dico[No_Marque].Add(SqlDataResult.DataReader.GetString(2));
                }
                else
                {
                    liste_fournisseurs = new List<string>();
                    liste_fournisseurs.Add(SqlDataResult.DataReader.GetString(2));

                    dico.Add(No_Marque, liste_fournisseurs);
                    nom_marques.Add(No_Marque, SqlDataResult.DataReader.GetString(1));
                }
            }

            // The order No_Ent, Force, dico, nom_marques must match the indexes unpacked in
            // getF_TraitmentComplete.
            Reader.ContextReturnData = new object[] {((object[])Reader.ContextDatas)[0],
				((object[])Reader.ContextDatas)[1], dico, nom_marques};
        }

        private void getF_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error != null)
            {
                // The caller must be released even on failure, or ReturnCommande would wait
                // forever.
                _AutoResetEvent.Set();
                return;
            }

            try
            {
                object[] _param = (object[])((ProgressTraitment)Source).ContextReturnData;
                string No_EntMvtBar = Convert.ToString(_param[0]);
                bool Force_Update = Convert.ToBoolean(_param[1]);
                Dictionary<string, List<string>> dico = (Dictionary<string, List<string>>)_param[2];
                Dictionary<string, string> nom_marques = (Dictionary<string, string>)_param[3];

                // An entry whose codes match no brand is reported as an error.
                if (dico.Count == 0)
                {
                    throw new UEG_Exception(16777341);
                }

                bool _need_fournisseur = false;

                // The user needs to choose suppliers only if some brand has more than one.
                foreach (KeyValuePair<string, List<string>> k in dico)
                {
                    if (k.Value.Count > 1)
                    {
                        _need_fournisseur = true;
                        break;
                    }
                }

                if (!_need_fournisseur)
                {
                    // For example, entry 42 with Force true gives "MAJRETBAR 42 ON", with no
                    // supplier list.
                    string cmdretour = "MAJRETBAR " + No_EntMvtBar.ToString() + " ";

                    if (Force_Update)
                    {
                        cmdretour += "ON";
                    }
                    else
                    {
                        cmdretour += "OFF";
                    }

                    _Commande = cmdretour;
                    _AutoResetEvent.Set();
                    return;
                }

                // The event stays unset here and is set later by the form's handler, after the
                // user picks suppliers.
                SelectFournisseurs selectfourn = new SelectFournisseurs(dico, nom_marques, No_EntMvtBar, Force_Update);
                selectfourn.ApresParentReactive += new EventHandler(selectfourn_ApresParentReactive);
                selectfourn.Show((Form)Source.GraphicsInvokeControl);
            }
            catch (Exception err)
            {
                // Release the waiting caller before the exception propagates.
                _AutoResetEvent.Set();
                throw err;
            }
        }

        private void selectfourn_ApresParentReactive(object sender, EventArgs e)
        {
            try
            {
                Form _form = (Form)sender;

                // If the form is not confirmed, _Commande keeps its previous value.
                if (_form.DialogResult == DialogResult.OK)
                {
                    SelectFournisseurs selectfourn = (SelectFournisseurs)sender;

                    // The selected supplier numbers become an IN list appended after ON or OFF.
                    string _in_listfournisseurs = StringSQL.GenerationINSansEspace(selectfourn.SelectedFournisseurs);

                    string cmdretour = "MAJRETBAR " + selectfourn.No_EntMvtBar + " ";

                    if (selectfourn.Force_Update)
                    {
                        cmdretour = cmdretour + "ON " + _in_listfournisseurs;
                    }
                    else
                    {
                        cmdretour = cmdretour + "OFF " + _in_listfournisseurs;
                    }

                    _Commande = cmdretour;
                }
            }
            finally
            {
                // finally releases ReturnCommande whatever the dialog result, even if building the
                // command throws.
                _AutoResetEvent.Set();
            }
        }

        /// <summary>
        /// The result handed from the callbacks back to ReturnCommande.
        /// </summary>
        private string _Commande = "";
        /// <summary>
        /// Starts unset, so ReturnCommande waits until one of the exit paths sets it.
        /// </summary>
        private AutoResetEvent _AutoResetEvent = new AutoResetEvent(false);
    }
}

/*
 * Loads, on background tasks, the data the bundle-plan form shows for selected models and stores.
 * _LectureModeleQte stamps each read with a new value of the shared _Compte counter; the worker
 * runs two queries (articles per store, then existing bundle components), and the completion
 * handler fills vSaisieLotQuantite. _OnSort lets every stage drop a read that a newer one has
 * replaced. Separate chains load a size grid (traiGt_*) and add models to vListModeleLot
 * (_AddModeleLot, then GeneratQueryLot, the worker and the completion handler). Each chain passes
 * its arguments through a context array that the handlers read back by position.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using Listes;
using DesignProgress;
using TemplateObjet;
using RepGestionSQL;
using ObnoTor;
using Templates;
using GestionBase.ClassWrite;
using RepCommon;
using LienSGBDM;
using LanveTo;
using SelectionUniversel;
using Parametrage.Controls;
using MelnoBex;
using Parametre;

namespace GestionVte.Lot
{
    /// <summary>
    /// Formulaire Browse pour les Plans Lot
    /// </summary>
    internal sealed partial class SaisiePlanLot : TemplateRecord.BrowseForm
    {
        #region Gestion des magasins active

        /// <summary>
        /// Starts a background read of quantities for the given model criteria in the selected
        /// stores. With no store selected it returns before touching the counter, so the grid keeps
        /// its current content. The arguments after the form come back in the handlers as
        /// ContextDatas[0..3]: counter, plan number, criteria, stores.
        /// </summary>
        private void _LectureModeleQte(string No_CritMod)
        {
            if (avMultiMag1.GetListMags().Count == 0) return;
            // _Compte is also read from worker threads through _OnSort, so it is only changed
            // under _MutexCpt; the value captured next identifies this read.
            _MutexCpt.WaitOne();
            try { _Compte++; }
            finally { _MutexCpt.ReleaseMutex(); }
            Traitment t = new Traitment();
            t.TraitmentProc += lecturelot_TraitmentProc;
            t.TraitmentComplete += lecturelot_TraitmentComplete;
            t.BeginExecute(this, _Compte, _No_Interne, No_CritMod, avMultiMag1.GetListMags());
        }

        /// <summary>
        /// Runs once the worker has finished and pushes both result sets into vSaisieLotQuantite.
        /// Nothing is done when an error occurred.
        /// </summary>
        private void lecturelot_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                // A read replaced by a newer one is dropped here; the newer completion fills the
                // grid.
                int cpt = (int)((object[])Source.ContextDatas)[0];
                // _Compte only grows, so a read that is stale stays stale. This check therefore
                // also returns before the result is read when the worker itself stopped early
                // without setting it.
                if (_OnSort(cpt)) return;

                // Index 0 is the article list that readmodele_DatasTraitment returns, and index 1
                // is the bundle dictionary from readlot_DatasTraitment (or an empty one when there
                // is no plan).
                vSaisieLotQuantite.Liste = (List<DonneeSaisieQte>)((object[])Source.ContextReturnDatas)[0];
                // The quantity, pricing number and rounding are copied in before
                // GeneListeNonThread, which rebuilds the list from them.
                vSaisieLotQuantite.QteLot = vNumericQte.ValueInt;
                vSaisieLotQuantite.No_Tarification = _No_Tarification;
                vSaisieLotQuantite.DicSaisieLot = (Dictionary<string, DonneeSaisieLot>)((object[])Source.ContextReturnDatas)[1];
                vSaisieLotQuantite.Arrondi = controlArrondi1.Arrondi;
                vSaisieLotQuantite.GeneListeNonThread();

                // Cleared only after the rebuild, so the state GeneListeNonThread leaves in
                // Modification is overwritten.
                vSaisieLotQuantite.Modification = false;
            }
        }

        /// <summary>
        /// Worker body. It runs the article query and then the bundle query one after the other on
        /// the same thread and packs both results into the task's return data. It checks after each
        /// query is built whether a newer read has started.
        /// </summary>
        private void lecturelot_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            int cpt = (int)((object[])Source.ContextDatas)[0];
            string No_Lot = (string)((object[])Source.ContextDatas)[1];
            string No_Critmod = (string)((object[])Source.ContextDatas)[2];
            List<string> Magasins = (List<string>)((object[])Source.ContextDatas)[3];
            // The pricing number is taken from the form field at run time, not from the context
            // array, so both queries use the value current when the worker starts.
            string No_Tarification = _No_Tarification;

            StringBuilder query = new StringBuilder();

            // The column order here is the ordinal order that readmodele_DatasTraitment reads (0 =
            // store code ... 34 = article number); adding or moving a column means changing those
            // indexes too.
            query.Append("SELECT ma.code_magasin, ma.nom, ma.ville, so.nom, ma.no_magasin, a.pamp, a.stock, pt.pv, lt.libelle, lt.ordre, lt.no_libtaille, mo.symbole, mo.no_monnaies, m.code_modele, m.libelle, m.no_categorie1, m.no_categorie2, m.no_categorie3, m.no_categorie4, m.no_grille_taille, m.no_sous_famille, m.no_marque, c.libelle, c.no_niveau1, c.no_niveau2, c.no_niveau3, c.no_niveau4, c.no_saison, c.no_collection, c.pm, m.no_etiquette, m.no_groupe_taxe, a.pa_hc, a.pa, a.no_article ");
            query.Append("FROM article AS a ");
            query.Append("LEFT JOIN libtaille AS lt ON(lt.no_libtaille = a.no_libtaille) ");
            query.Append("LEFT JOIN magasin AS ma ON(ma.no_magasin = a.no_magasin) ");
            query.Append("LEFT JOIN societe AS so ON(so.no_societe = ma.no_societe) ");
            query.Append("LEFT JOIN monnaies AS mo ON(mo.no_monnaies = ma.no_monnaies) ");
            // The price join carries the pricing number in its ON clause, so articles without a
            // price for that pricing still come back, with a NULL pv.
            query.AppendFormat("LEFT JOIN prix_tarification AS pt ON(pt.no_article = a.no_article AND pt.no_tarification = '{0}') ", _ProtegeSQL(_No_Tarification));
            query.Append("LEFT JOIN critmod AS c ON(c.no_critmod = a.no_critmod) ");
            query.Append("LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) ");
            // No_Critmod is placed inside IN(...) verbatim, so it must already be a valid SQL
            // value list. The store list is built by StringSQL.GenerationIN.
            query.AppendFormat("WHERE a.no_critmod IN({0}) AND a.no_magasin IN({1})", No_Critmod, StringSQL.GenerationIN(Magasins));

            SQLDirectReader sqlddr = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, query.ToString());
            sqlddr.DatasTraitment += readmodele_DatasTraitment;
            if (_OnSort(cpt)) return;
            // The values after Source become readmodele_DatasTraitment's ContextDatas: [0]
            // counter, [1] pricing, [2] criteria.
            sqlddr.Execute(Source, cpt, No_Tarification, No_Critmod);


            query = new StringBuilder();

            // Columns 0–12 are read by readlot_DatasTraitment in this order. Column 4 (component
            // id) is read only for the component dictionary.
            query.Append("SELECT lp.no_article, l.no_critmod, lc.no_libtaille, l.no_lot, lc.no_lotcomposant, lp.no_lotprix, a.no_magasin, l.qte, a.stock, lp.pv, m.no_modele, a.pa_hc, a.pamp ");
            query.Append("FROM lotcomposant AS lc ");
            query.AppendFormat("LEFT JOIN lotprix AS lp ON(lp.no_lotprix = lc.no_lotprix AND lp.no_tarification = '{0}') ", _ProtegeSQL(No_Tarification));
            query.Append("LEFT JOIN lot AS l ON(l.no_lot = lp.no_lot) ");
            query.Append("LEFT JOIN lotplan AS lpl ON(lpl.no_lotplan = l.no_lotplan) ");
            query.Append("LEFT JOIN article AS a ON(a.no_article = lp.no_article) ");
            query.Append("LEFT JOIN critmod AS c ON(c.no_critmod = l.no_critmod) ");
            query.Append("LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) ");
            // Only bundles whose quantity is above 1 are kept. If No_Lot is null, _ProtegeSQL
            // returns null and String.Format writes it as an empty string, but the query is then
            // never executed.
            query.AppendFormat("WHERE lpl.no_lotplan = '{0}' AND lc.no_critmod IN({1}) AND l.qte > 1", _ProtegeSQL(No_Lot), No_Critmod);

            SQLDirectReader sqlddrdet = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, query.ToString());
            sqlddrdet.DatasTraitment += readlot_DatasTraitment;
            if (_OnSort(cpt)) return;

            // With no plan number the second query is skipped and an empty dictionary stands in
            // for its result, so the completion handler always finds two entries.
            if (No_Lot != null && No_Lot != "")
            {
                // Here ContextDatas are [0] counter and [1] pricing; readlot_DatasTraitment does
                // not need the criteria.
                sqlddrdet.Execute(Source, cpt, No_Tarification);

                Source.ContextReturnData = new object[] { sqlddr.ContextReturnData, sqlddrdet.ContextReturnData };
            }
            else
                Source.ContextReturnData = new object[] { sqlddr.ContextReturnData, new Dictionary<string, DonneeSaisieLot>() };
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal; for example,
        /// O'B becomes O''B. A null input returns null.
        /// </summary>
        private static string _ProtegeSQL(string Valeur)
        {
            if (Valeur == null) return null;
            return Valeur.Replace("'", "''");
        }

        /// <summary>
        /// Turns the bundle rows into a dictionary keyed by store, bundle quantity and size, and
        /// stores it as the reader's return data. If the read is cancelled or superseded it returns
        /// before setting that data.
        /// </summary>
        private void readlot_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<string, DonneeSaisieLot> dic = new Dictionary<string, DonneeSaisieLot>();
            int cpt = (int)((object[])Reader.ContextDatas)[0];
            string no_tarification = (string)((object[])Reader.ContextDatas)[1];
            while (SqlDataResult.DataReader.Read())
            {
                // Called for each row, so a cancel request stops the loop between rows rather than
                // after the full result set.
                Reader.CancelCheck();
                if (_OnSort(cpt)) return;

                DonneeSaisieLot donne = new DonneeSaisieLot();
                donne.No_Article = SqlDataResult.DataReader.GetString(0);
                donne.No_Critmod = SqlDataResult.DataReader.GetString(1);
                donne.No_LibTaille = SqlDataResult.DataReader.GetString(2);
                donne.No_Lot = SqlDataResult.DataReader.GetString(3);
                // Ordinal 4 is skipped here on purpose; it is read further down for the component
                // dictionary.
                donne.No_LotPrix = SqlDataResult.DataReader.GetString(5);
                donne.No_Magasin = SqlDataResult.DataReader.GetString(6);
                donne.QteLot = SqlDataResult.DataReader.GetInt32(7);
                donne.Qte = SqlDataResult.DataReader.GetInt32(8);
                donne.Pv = SqlDataResult.DataReader.GetDecimal(9);
                donne.No_Modele = SqlDataResult.DataReader.GetString(10);
                donne.Pa_HC = SqlDataResult.DataReader.GetDecimal(11);
                donne.Pamp = SqlDataResult.DataReader.GetDecimal(12);
                // NewPv and NewQte start equal to the stored values, so an entry nobody edits
                // keeps its database price and stock.
                donne.NewPv = donne.Pv;
                donne.NewQte = donne.Qte;
                donne.No_Tarification = no_tarification;

                // Example: store M1, bundle quantity 3, size T2 gives the key "M1-3-T2".
                string index = string.Format("{0}-{1}-{2}", donne.No_Magasin, donne.QteLot, donne.No_LibTaille);
                // Keys are store-bundle quantity-size; a second row with the same store, bundle
                // quantity and size reuses the entry already read.
                if (dic.ContainsKey(index))
                    donne = dic[index];
                else
                    dic.Add(index, donne);
                // Inside one entry the store and size are those of the key, so index2 is the same
                // for every row that reaches this entry (for example "M1-T2"). The entry therefore
                // gains at most one component id from this loop: the one from its first row.
                string index2 = string.Format("{0}-{1}", donne.No_Magasin, donne.No_LibTaille);

                // The component id is added to the entry's DicNo_LotComposant unless it already
                // holds index2.
                if (!donne.DicNo_LotComposant.ContainsKey(index2))
                    donne.DicNo_LotComposant.Add(index2, SqlDataResult.DataReader.GetString(4));
            }
            Reader.ContextReturnData = dic;
        }        

        /// <summary>
        /// Builds one DonneeSaisieQte per article row, each holding a single DonneeArticle, and
        /// stores the list as the reader's return data. Rows are not grouped here, so a model in
        /// three sizes across two stores gives up to six items.
        /// </summary>
        private void readmodele_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            List<DonneeSaisieQte> list = new List<DonneeSaisieQte>();
            int cpt = (int)((object[])Reader.ContextDatas)[0];
            string no_tarification = (string)((object[])Reader.ContextDatas)[1];
            string no_critmod = (string)((object[])Reader.ContextDatas)[2];
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                // A superseded read leaves the loop without setting ContextReturnData; the
                // completion handler's own _OnSort check keeps that unset result from being used.
                if (_OnSort(cpt)) return;

                DonneeSaisieQte _DonneeQte = new DonneeSaisieQte();
                DonneeArticle donneArt = new DonneeArticle();
                _DonneeQte.DonneeArticle.Add(donneArt);


                _DonneeQte.Code_Magasin = SqlDataResult.DataReader.GetInt32(0);
                _DonneeQte.NomMagasin = SqlDataResult.DataReader.GetString(1);
                _DonneeQte.Ville = SqlDataResult.DataReader.GetString(2);
                _DonneeQte.Societe = SqlDataResult.DataReader.GetString(3);
                _DonneeQte.No_Magasin = SqlDataResult.DataReader.GetString(4);
                donneArt.Pamp = SqlDataResult.DataReader.GetDecimal(5);
                donneArt.Stock = SqlDataResult.DataReader.GetInt32(6);
                // Every article starts with a quantity of 1.
                donneArt.Qte = 1;
                donneArt.Pv = SqlDataResult.DataReader.GetDecimal(7);
                _DonneeQte.Taille = SqlDataResult.DataReader.GetString(8);
                _DonneeQte.Postaille = SqlDataResult.DataReader.GetInt32(9);
                // Size number ordinal 10 is copied both onto the article and onto the row item, so
                // either can be matched by size.
                donneArt.No_LibTaille = SqlDataResult.DataReader.GetString(10);
                _DonneeQte.No_LibTaille = SqlDataResult.DataReader.GetString(10);
                _DonneeQte.Symbole = SqlDataResult.DataReader.GetString(11);
                _DonneeQte.No_Monnaies = SqlDataResult.DataReader.GetString(12);
                _DonneeQte.Code_Modele = SqlDataResult.DataReader.GetString(13);
                _DonneeQte.LibelleModele = SqlDataResult.DataReader.GetString(14);
                _DonneeQte.No_Categorie1 = SqlDataResult.DataReader.GetString(15);
                _DonneeQte.No_Categorie2 = SqlDataResult.DataReader.GetString(16);
                _DonneeQte.No_Categorie3 = SqlDataResult.DataReader.GetString(17);
                _DonneeQte.No_Categorie4 = SqlDataResult.DataReader.GetString(18);
                _DonneeQte.No_Grille_Taille = SqlDataResult.DataReader.GetString(19);
                _DonneeQte.No_Sous_famille = SqlDataResult.DataReader.GetString(20);
                _DonneeQte.No_Marque = SqlDataResult.DataReader.GetString(21);
                _DonneeQte.LibelleCrit = SqlDataResult.DataReader.GetString(22);
                _DonneeQte.No_Niveau1 = SqlDataResult.DataReader.GetString(23);
                _DonneeQte.No_Niveau2 = SqlDataResult.DataReader.GetString(24);
                _DonneeQte.No_Niveau3 = SqlDataResult.DataReader.GetString(25);
                _DonneeQte.No_Niveau4 = SqlDataResult.DataReader.GetString(26);
                _DonneeQte.No_Saison = SqlDataResult.DataReader.GetString(27);
                _DonneeQte.No_Collection = SqlDataResult.DataReader.GetString(28);
                // Ordinal 29 is read as a boolean (c.pm); all other non-numeric columns are read
                // as strings.
                _DonneeQte.Pm = SqlDataResult.DataReader.GetBoolean(29);
                _DonneeQte.No_Etiquette = SqlDataResult.DataReader.GetString(30);
                _DonneeQte.No_Groupe_Taxe = SqlDataResult.DataReader.GetString(31);
                donneArt.Pa_HC = SqlDataResult.DataReader.GetDecimal(32);
                donneArt.Pa = SqlDataResult.DataReader.GetDecimal(33);
                donneArt.No_Article = SqlDataResult.DataReader.GetString(34);
                // The article carries the store and criteria numbers of its row item, so it can be
                // handled without going back to the parent.
                donneArt.No_Magasin = _DonneeQte.No_Magasin;
                _DonneeQte.No_Tarification = no_tarification;
                donneArt.No_CritMod = no_critmod;

                list.Add(_DonneeQte);
            }
            Reader.ContextReturnData = list;
        }

        /// <summary>
        /// Returns true when the read stamped with Cpt has been replaced, that is when _Compte has
        /// moved on. Example: a read starts with 3, the user reselects, _Compte becomes 4, and
        /// every later check of read 3 returns true. The comparison is done under the same mutex
        /// used for the increment.
        /// </summary>
        private bool _OnSort(int Cpt)
        {
            _MutexCpt.WaitOne();
            try
            {
                if (_Compte != Cpt) return true;
                return false;
            }
            finally { _MutexCpt.ReleaseMutex(); }
        }
        #endregion

        /// <summary>
        /// Once the size grid has loaded, it is kept in _GrilleGT and shown in vListModeleLot, then
        /// AutoAffectationGT(true) and CreateListeSaisie run in that order. On error nothing
        /// changes.
        /// </summary>
        private void traiGt_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                _GrilleGT = (TGrille_Taille)((object[])Source.ContextReturnDatas)[0];
                vListModeleLot.AfficheLaGrille(_GrilleGT);
                AutoAffectationGT(true);
                CreateListeSaisie();
            }
        }

        /// <summary>
        /// Worker that loads a size grid. ContextDatas[0] is handed to the reader and read back by
        /// readGt_RawTraitement to build the grid.
        /// </summary>
        private void traiGt_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            SQLDirectReader sqlddr = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
            sqlddr.RawTraitement += readGt_RawTraitement;
            sqlddr.Execute(Source, ((object[])Source.ContextDatas)[0]);
            Source.ContextReturnData = sqlddr.ContextReturnData;
        }

        /// <summary>
        /// Lets TGrille_Taille build itself from the reader, and wraps the result in an array so
        /// the completion handler reads it at index 0.
        /// </summary>
        private void readGt_RawTraitement(SQLDirectReader Reader)
        {
            TGrille_Taille grille = TGrille_Taille.CreateGrille_Taille((string)((object[])Reader.ContextDatas)[0], Reader);
            Reader.ContextReturnData = new object[] { grille };
        }

        /// <summary>
        /// Runs when an add-model read has finished. Any warning still shown from an earlier
        /// attempt is closed first, so at most one such warning is open.
        /// </summary>
        private void traitementAddModele_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (_VCtrlHotSpot2 != null)
                _VCtrlHotSpot2.Close();
            _VCtrlHotSpot2 = null;
            if (Error == null)
            {
                List<ModeleAddLot> listModele = (List<ModeleAddLot>)((object[])Source.ContextReturnDatas)[0];
                if (listModele.Count > 0)
                {
                    // New models are appended, and the list is regenerated with the first new
                    // model passed to GeneListeNonThread. Size assignment, model generation and
                    // the input list follow in that order before the selector is reset.
                    vListModeleLot.Liste.AddRange(listModele);
                    vListModeleLot.GeneListeNonThread(listModele[0]);
                    avCritModSelect1.Focus();
                    AutoAffectationGT(true);
                    GenerationModele();
                    CreateListeSaisie();
                    avCritModSelect1.ResetObject();
                }
                else
                    _VCtrlHotSpot2 = new VCtrlHotSpot(avCritModSelect1, LoadResources.LoadPack.Translate("Aucun article des critères choisis dans ces magasins"));
            }
        }

        //Ajout d'un nouveau modele dans la liste
        private void _AddModeleLot(string No_Critmods)
        {
            // Nothing happens when no criteria or no store is selected.
            if (No_Critmods != "" && avMultiMag1.GetListMags().Count != 0)
            {
                bool exist = false;

                // The whole No_Critmods string is compared with each listed model's criteria
                // number; on a match no query is started.
                foreach (ModeleAddLot ModeleBase in vListModeleLot.Liste)
                    if (ModeleBase.No_CritMod == No_Critmods)
                    {
                        exist = true;
                        break;
                    }
                if (exist) return;

                string No_Tarification = Parametre.CurrentUser.Params.Comportement.TarificationDefaut;
                Traitment t = new Traitment();
                t.TraitmentProc += traitementAddModele_TraitmentProc;
                t.TraitmentComplete += traitementAddModele_TraitmentComplete;
                // Context for the worker: [0] query text, [1] default pricing, [2] quantity map.
                // The map passed here is empty, so every model added this way gets Qte = 1.
                t.BeginExecute(this, GeneratQueryLot(No_Critmods, No_Tarification, avMultiMag1.GetListMags()), No_Tarification, new Dictionary<string, int>());
            }
        }

        /// <summary>
        /// Builds the query for adding models. Its 52 columns (0–51) are read by position in
        /// readAddModele_DatasTraitment.
        /// </summary>
        private string GeneratQueryLot(string No_Critmods, string no_tarification, List<string> Magasins)
        {
            StringBuilder query = new StringBuilder();
            query.Append("SELECT m.code_modele, sf.code_rfs, c1.libelle, c2.libelle, c3.libelle, c4.libelle, co.libelle, c.libelle, ma.nom, m.libelle, n1.libelle, n2.libelle, n3.libelle, n4.libelle, sf.libelle, s.libelle, m.no_categorie1, m.no_categorie2, m.no_categorie3, m.no_categorie4, c.no_collection, c.no_critmod, m.no_marque, m.no_modele, c.no_niveau1, c.no_niveau2, c.no_niveau3, c.no_niveau4, c.no_saison, m.no_sous_famille, c.pm, m.no_grille_taille, gt.no_groupe_taille, m.no_etiquette, m.no_groupe_taxe, mag.code_magasin, a.no_libtaille, a.no_magasin, mag.nom, so.nom, a.pa, a.pa_hc, a.pamp, pt.pv, a.stock, mag.ville, lt.ordre, a.cde, lt.libelle, mo.symbole, mo.no_monnaies, a.no_article ");
            query.Append("FROM article AS a ");
            query.Append("LEFT JOIN critmod As c ON (c.no_critmod = a.no_critmod) ");
            query.Append("LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) ");
            query.Append("LEFT JOIN categorie1 AS c1 ON(m.no_categorie1 = c1.no_categorie1) ");
            query.Append("LEFT JOIN categorie2 AS c2 ON(m.no_categorie2 = c2.no_categorie2) ");
            query.Append("LEFT JOIN categorie3 AS c3 ON(m.no_categorie3 = c3.no_categorie3) ");
            query.Append("LEFT JOIN categorie4 AS c4 ON(m.no_categorie4 = c4.no_categorie4) ");
            query.Append("LEFT JOIN marque AS ma ON(ma.no_marque = m.no_marque) ");
            query.Append("LEFT JOIN niveau1 AS n1 ON(c.no_niveau1 = n1.no_niveau1) ");
            query.Append("LEFT JOIN niveau2 AS n2 ON(c.no_niveau2 = n2.no_niveau2) ");
            query.Append("LEFT JOIN niveau3 AS n3 ON(c.no_niveau3 = n3.no_niveau3) ");
            query.Append("LEFT JOIN niveau4 AS n4 ON(c.no_niveau4 = n4.no_niveau4) ");
            query.Append("LEFT JOIN saison AS s ON(s.no_saison = c.no_saison) ");
            query.Append("LEFT JOIN collection AS co ON(co.no_collection = c.no_collection) ");
            query.Append("LEFT JOIN sous_famille AS sf ON(sf.no_sous_famille = m.no_sous_famille) ");
            query.Append("LEFT JOIN libtaille AS lt ON(lt.no_libtaille = a.no_libtaille) ");
            query.Append("LEFT JOIN grille_taille AS gt ON(lt.no_grille_taille = gt.no_grille_taille) ");
            query.Append("LEFT JOIN magasin AS mag ON(mag.no_magasin= a.no_magasin) ");
            query.Append("LEFT JOIN societe AS so ON(so.no_societe = mag.no_societe) ");
            query.Append("LEFT JOIN monnaies AS mo ON(mo.no_monnaies = mag.no_monnaies) ");
            query.AppendFormat("LEFT JOIN prix_tarification AS pt ON(pt.no_article = a.no_article AND pt.no_tarification = '{0}') ", _ProtegeSQL(no_tarification));
            // Rows are sorted by criteria and then by size order, so all rows of one criteria
            // arrive together with their sizes in ascending position.
            query.AppendFormat("WHERE a.no_critmod IN({0}) AND a.no_magasin IN({1}) ORDER BY c.no_critmod, lt.ordre", No_Critmods, StringSQL.GenerationIN(Magasins));
            return query.ToString();
        }

        /// <summary>
        /// Worker for adding models. It gives the reader the task's own context array, so
        /// readAddModele_DatasTraitment sees the pricing at [1] and the quantity map at [2].
        /// </summary>
        private void traitementAddModele_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            SQLDirectReader sqlddr = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, (string)((object[])Source.ContextDatas)[0]);
            sqlddr.DatasTraitment += readAddModele_DatasTraitment;
            sqlddr.ContextData = Source.ContextData;
            sqlddr.Execute(Source);
            Source.ContextReturnData = sqlddr.ContextReturnData;
        }

        /// <summary>
        /// Groups the rows by criteria number: the first row of each criteria creates a
        /// ModeleAddLot from columns 0–34, and every row adds one size/store entry to that model.
        /// The list keeps criteria in the order they first appear.
        /// </summary>
        private void readAddModele_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            string no_tarification = (string)((object[])Reader.ContextDatas)[1];
            Dictionary<string, int> listCds = (Dictionary<string, int>)((object[])Reader.ContextDatas)[2];
            List<ModeleAddLot> list = new List<ModeleAddLot>();
            Dictionary<string, ModeleAddLot> dic = new Dictionary<string, ModeleAddLot>();
            while (SqlDataResult.DataReader.Read())
            {
                // This path has no _OnSort check; it can only be stopped through the reader's
                // cancel request.
                Reader.CancelCheck();

                ModeleAddLot modele = null;
                string no_critmod = SqlDataResult.DataReader.GetString(21);
                if (!dic.ContainsKey(no_critmod))
                {
                    modele = new ModeleAddLot();
                    modele.Code_Modele = SqlDataResult.DataReader.GetString(0);
                    modele.Code_RFS = SqlDataResult.DataReader.GetString(1);
                    modele.LibCat1 = SqlDataResult.DataReader.GetString(2);
                    modele.LibCat2 = SqlDataResult.DataReader.GetString(3);
                    modele.LibCat3 = SqlDataResult.DataReader.GetString(4);
                    modele.LibCat4 = SqlDataResult.DataReader.GetString(5);
                    modele.LibCollection = SqlDataResult.DataReader.GetString(6);
                    modele.LibCritmod = SqlDataResult.DataReader.GetString(7);
                    modele.LibMarque = SqlDataResult.DataReader.GetString(8);
                    modele.LibModele = SqlDataResult.DataReader.GetString(9);
                    modele.LibN1 = SqlDataResult.DataReader.GetString(10);
                    modele.LibN2 = SqlDataResult.DataReader.GetString(11);
                    modele.LibN3 = SqlDataResult.DataReader.GetString(12);
                    modele.LibN4 = SqlDataResult.DataReader.GetString(13);
                    modele.LibRFS = SqlDataResult.DataReader.GetString(14);
                    modele.LibSaison = SqlDataResult.DataReader.GetString(15);
                    modele.No_Categorie1 = SqlDataResult.DataReader.GetString(16);
                    modele.No_Categorie2 = SqlDataResult.DataReader.GetString(17);
                    modele.No_Categorie3 = SqlDataResult.DataReader.GetString(18);
                    modele.No_Categorie4 = SqlDataResult.DataReader.GetString(19);
                    modele.No_Collection = SqlDataResult.DataReader.GetString(20);
                    modele.No_CritMod = no_critmod;
                    modele.No_Marque = SqlDataResult.DataReader.GetString(22);
                    modele.No_Modele = SqlDataResult.DataReader.GetString(23);
                    modele.No_Niveau1 = SqlDataResult.DataReader.GetString(24);
                    modele.No_Niveau2 = SqlDataResult.DataReader.GetString(25);
                    modele.No_Niveau3 = SqlDataResult.DataReader.GetString(26);
                    modele.No_Niveau4 = SqlDataResult.DataReader.GetString(27);
                    modele.No_Saison = SqlDataResult.DataReader.GetString(28);
                    modele.No_Sous_Famille = SqlDataResult.DataReader.GetString(29);
                    modele.Pm = SqlDataResult.DataReader.GetBoolean(30);
                    modele.No_Grille_Taille = SqlDataResult.DataReader.GetString(31);
                    modele.No_Groupe_Taille = SqlDataResult.DataReader.GetString(32);
                    modele.No_Etiquette = SqlDataResult.DataReader.GetString(33);
                    modele.No_Groupe_Taxe = SqlDataResult.DataReader.GetString(34);
                    modele.No_Tarification = no_tarification;
                    // A quantity from the map overrides the default of 1; for example, a map entry
                    // {"C7", 4} gives model C7 Qte = 4.
                    if (listCds.ContainsKey(no_critmod))
                        modele.Qte = listCds[no_critmod];
                    else
                        modele.Qte = 1;
                    dic.Add(modele.No_CritMod, modele);
                    list.Add(modele);
                }
                else
                    modele = dic[no_critmod];
                DonneTaille taille = new DonneTaille();
                taille.Code_Magasin = SqlDataResult.DataReader.GetInt32(35);
                taille.No_LibTaille = SqlDataResult.DataReader.GetString(36);
                taille.No_Magasin = SqlDataResult.DataReader.GetString(37);
                taille.NomMag = SqlDataResult.DataReader.GetString(38);
                taille.NomSociete = SqlDataResult.DataReader.GetString(39);
                taille.Pa = SqlDataResult.DataReader.GetDecimal(40);
                taille.Pa_HC = SqlDataResult.DataReader.GetDecimal(41);
                taille.Pamp = SqlDataResult.DataReader.GetDecimal(42);
                taille.Pv = SqlDataResult.DataReader.GetDecimal(43);
                taille.Stock = SqlDataResult.DataReader.GetInt32(44);
                taille.Ville = SqlDataResult.DataReader.GetString(45);
                taille.Ordre = SqlDataResult.DataReader.GetInt32(46);
                taille.Cde = SqlDataResult.DataReader.GetInt32(47);
                taille.LibTaille = SqlDataResult.DataReader.GetString(48);
                taille.Symbole = SqlDataResult.DataReader.GetString(49);
                taille.No_Monnaies = SqlDataResult.DataReader.GetString(50);
                taille.No_Article = SqlDataResult.DataReader.GetString(51);
                // The key is size then store, for example "T2-M1". A second row with the same size
                // and store for one model would make Dictionary.Add throw.
                string index = string.Format("{0}-{1}", taille.No_LibTaille, taille.No_Magasin);
                modele.DonneTailles.Add(index, taille);
                // PosTaille keeps one entry per size position: the first row read for that
                // position, which comes from whichever store appears first.
                if (!modele.PosTaille.ContainsKey(taille.Ordre))
                    modele.PosTaille.Add(taille.Ordre, taille);
            }
            Reader.ContextReturnData = new object[] { list };
        }
    }
}

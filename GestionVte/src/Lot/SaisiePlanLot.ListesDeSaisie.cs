/*
 * Builds and reloads the lot composition grids of a lot plan entry form. One list holds the chosen
 * model variants (critmods), with a size assigned in each size column; the other holds the
 * quantity entries per store and size derived from them. Reloading starts a background Traitment
 * whose procedure runs two SQL readers, one for the placed lot rows and one for the model
 * variants; its completion handler rebuilds both lists, refills the model fields and locks
 * composition. CreateListeSaisie crosses the variant list with the selected stores and carries
 * over quantities already keyed as store-1-size. GenerationModele and AutoAffectationGT fill model
 * fields and sizes from the variant list, while _DisableLot, _EnabledLot and _ClearLot switch the
 * form between editing a placed lot and composing a new one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using TemplateObjet;
using TemplateRecord;
using Listes;
using RenraLix;
using GestionBase;
using DesignProgress;
using RepGestionSQL;
using LienSGBDM;
using GestionBase.ClassWrite;
using MelnoBex;
using LanveTo;
using SelectionUniversel;

namespace GestionVte.Lot
{
    /// <summary>
    /// Form de saisie des listes de plan de Lot
    /// </summary>
    internal sealed partial class SaisiePlanLot : BrowseForm
    {
        /// <summary>
        /// Création de la liste des couleurs et des quantités saisie par tailles
        /// </summary>
        private void CreateListeSaisie()
        {
            // With no model variant there is nothing to cross with sizes, so the quantity list is
            // left untouched rather than emptied.
            if (vListModeleLot.Liste.Count == 0)
                return;
            // One entry is built per size column and store; DicSaisie collects the previously
            // keyed quantities that still match one of the new entries.
            List<DonneeSaisieQte> liste = new List<DonneeSaisieQte>();
            Dictionary<string, DonneeSaisieLot> DicSaisie=new Dictionary<string,DonneeSaisieLot>();
            // Columns without a Tag are not size columns and are skipped; each tagged column
            // carries the TLibTaille it displays.
            foreach (BColumnHeader column in vListModeleLot.BColumnHeaders)
            {
                if (column.Tag != null)
                {
                    TLibTaille lib = (TLibTaille)column.Tag;
                    foreach (string no_magasin in avMultiMag1.GetListMags())
                    {
                        // Stays true only when every row of the variant list has an article for
                        // this size and store; a single missing row drops the whole entry.
                        bool modele_deja_saisie = true;
                        DonneeSaisieQte CSQteLot = new DonneeSaisieQte();
                        // Model header fields are copied from the form controls, with text fields
                        // lower-cased and trimmed, so every entry built in this pass shares them.
                        CSQteLot.Code_Modele = champModele1.avModele.Text.ToLower().Trim();
                        CSQteLot.LibelleCrit = champModele1.vLibelleCritere.Text.ToLower().Trim();
                        CSQteLot.LibelleModele = champModele1.vLibelleModele.Text.ToLower().Trim();
                        CSQteLot.No_Categorie1 = champModele1.avCat1.Choix;
                        CSQteLot.No_Categorie2 = champModele1.avCat2.Choix;
                        CSQteLot.No_Categorie3 = champModele1.avCat3.Choix;
                        CSQteLot.No_Categorie4 = champModele1.avCat4.Choix;
                        CSQteLot.No_Collection = champModele1.avCollection.Choix;
                        CSQteLot.No_Etiquette = champModele1.avEtiquette.Choix;
                        CSQteLot.No_Grille_Taille = avGrille.Choix;
                        CSQteLot.No_Groupe_Taxe = champModele1.avTaxes.Choix;
                        CSQteLot.No_LibTaille = lib.No_LibTaille;
                        CSQteLot.No_Marque = champModele1.avMarque.Choix;
                        CSQteLot.No_Niveau1 = champModele1.avNiveau1.Choix;
                        CSQteLot.No_Niveau2 = champModele1.avNiveau2.Choix;
                        CSQteLot.No_Niveau3 = champModele1.avNiveau3.Choix;
                        CSQteLot.No_Niveau4 = champModele1.avNiveau4.Choix;
                        CSQteLot.No_Saison = champModele1.avSaison.Choix;
                        CSQteLot.No_Sous_famille = champModele1.avSousFamille.Choix;
                        CSQteLot.No_Tarification = _No_Tarification;
                        // on crée les articles liés pour chaque lignes
                        foreach (BListViewItem item in vListModeleLot.Items)
                        {
                            // Each row keeps its ModeleAddLot in the extra data slot just past the
                            // visible columns, hence the index Columns.Count.
                            ModeleAddLot mCC = (ModeleAddLot)item.data[vListModeleLot.Columns.Count].donnee;
                            // The cell of this size column holds an object array whose second item
                            // is the size code assigned to this row for this column.
                            string key_taille = (string)((object[])item.data[column.Index].Donnees)[1];
                            // DonneTailles is keyed by size code, then store; for example, size
                            // "T3" and store "M01" give "T3-M01".
                            string key = String.Format("{0}-{1}", key_taille, no_magasin);
                            if (mCC.DonneTailles.ContainsKey(key))
                            {
                                // Each row adds one article, with its prices, stock and the
                                // variant's quantity, to the shared entry. The store, currency and
                                // location fields of the entry are overwritten by each row, so
                                // they end up holding the last row's values.
                                DonneeArticle d = new DonneeArticle();
                                CSQteLot.DonneeArticle.Add(d);
                                DonneTaille dtaille = mCC.DonneTailles[key];
                                CSQteLot.Code_Magasin = dtaille.Code_Magasin;
                                CSQteLot.No_Magasin = dtaille.No_Magasin;
                                CSQteLot.NomMagasin = dtaille.NomMag;
                                CSQteLot.Societe = dtaille.NomSociete;
                                d.Pa = dtaille.Pa;
                                d.Pa_HC = dtaille.Pa_HC;
                                d.Pamp = dtaille.Pamp;
                                d.Pv = dtaille.Pv;
                                d.Stock = dtaille.Stock;
                                d.Qte = mCC.Qte;
                                CSQteLot.Ville = dtaille.Ville;
                                CSQteLot.Taille = lib.Libelle;
                                CSQteLot.Postaille = lib.Ordre;
                                d.No_LibTaille = key_taille;
                                CSQteLot.No_Monnaies = dtaille.No_Monnaies;
                                CSQteLot.Symbole = dtaille.Symbole;
                                d.No_CritMod = mCC.No_CritMod;
                                d.No_Article = dtaille.No_Article;
                                d.No_Magasin = CSQteLot.No_Magasin;
                                // on récupère la qte saisie pour ce lot
                                string key_qte = string.Format("{0}-{1}-{2}", CSQteLot.No_Magasin, 1, lib.No_Interne);
                                // The key has the same store-quantity-size shape as the keys built
                                // when a placed lot is read, with the lot quantity fixed at 1. For
                                // example, store "M01" and size "T3" give "M01-1-T3". Only
                                // quantities already present in the list are copied, once per key.
                                if (vListeQuantiteLot.DicSaisieLot.ContainsKey(key_qte) && !DicSaisie.ContainsKey(key_qte))
                                    DicSaisie.Add(key_qte, vListeQuantiteLot.DicSaisieLot[key_qte]);
                            }
                            else
                            {
                                // Leaving the loop here leaves the entry partly filled, but it is
                                // not added to the list.
                                modele_deja_saisie = false;
                                break;
                            }
                        }
                        // on ne peut saisir deux fois un même modèle avec même première taille
                        if (modele_deja_saisie)
                            liste.Add(CSQteLot);
                    }
                }
            }
            // The new list replaces the old one before the lot quantity, tariff, carried
            // quantities and rounding are set and the grid is regenerated.
            vListeQuantiteLot.Liste = liste;
            //on force la gestion du lot à 1 
            vListeQuantiteLot.QteLot = 1;
            vListeQuantiteLot.No_Tarification = _No_Tarification;
            // Quantities keyed for sizes or stores that no longer appear are dropped, because only
            // the keys matched above are kept.
            vListeQuantiteLot.DicSaisieLot = DicSaisie;
            vListeQuantiteLot.Arrondi = controlArrondi1.Arrondi;
            vListeQuantiteLot.GeneListeNonThread();
        }

        /// <summary>
        /// Auto afectation des groupes de taille en fonction des tailles déjà saisie
        /// </summary>
        /// <param name="refrech">True pour rafraichir la liste</param>
        private void AutoAffectationGT(bool refrech)
        {
            // Nothing happens until a size grid has been stored in _GrilleGT, as the completion
            // handler does when a placed lot is read.
            if (_GrilleGT != null)
            {
                foreach (ModeleAddLot m in vListModeleLot.Liste)
                {
                    // Only variants whose size group matches the loaded grid get sizes filled in.
                    if (m.No_Groupe_Taille == _GrilleGT.No_Groupe_Taille)
                    {
                        foreach (BColumnHeader column in vListModeleLot.BColumnHeaders)
                        {
                            if (column.Tag != null)
                            {
                                TLibTaille lib = (TLibTaille)column.Tag;
                                // A size already assigned to a column index is kept. Otherwise the
                                // variant's size at the column's position (Ordre) is stored as a
                                // label and size code; a column with Ordre 2 takes PosTaille[2],
                                // and only if the variant has that position.
                                if (!m.GroupeTaillesSaisie.ContainsKey(column.Index) && m.PosTaille.ContainsKey(lib.Ordre))
                                    m.GroupeTaillesSaisie.Add(column.Index, new string[2] { m.PosTaille[lib.Ordre].LibTaille, m.PosTaille[lib.Ordre].No_LibTaille });
                            }
                        }
                    }
                }
                // Callers that regenerate the list themselves can pass false to avoid a second
                // rebuild.
                if (refrech)
                    vListModeleLot.GeneListeNonThread();
            }
        }

        /// <summary>
        /// Génère les champs modèle à partir de la saisie des critmod
        /// </summary>
        private void GenerationModele()
        {
            // The fresh object accumulates, field by field, the value shared by all variants in
            // the list.
            ModeleAddLot m = new ModeleAddLot();
            foreach (ModeleAddLot c in vListModeleLot.Liste)
            {
                // An empty accumulated value takes the row's value, while a differing value
                // becomes the "%nil%" marker, which no later row can undo. For example, "A","A"
                // stays "A"; "A","B" gives "%nil%"; and "A","" also gives "%nil%".
                if (m.Code_Modele == "")
                    m.Code_Modele = c.Code_Modele;
                else
                    if (m.Code_Modele != c.Code_Modele)
                        m.Code_Modele = "%nil%";

                if (m.No_Categorie1 == "")
                    m.No_Categorie1 = c.No_Categorie1;
                else
                    if (m.No_Categorie1 != c.No_Categorie1)
                        m.No_Categorie1 = "%nil%";

                if (m.No_Categorie2 == "")
                    m.No_Categorie2 = c.No_Categorie2;
                else
                    if (m.No_Categorie2 != c.No_Categorie2)
                        m.No_Categorie2 = "%nil%";

                if (m.No_Categorie3 == "")
                    m.No_Categorie3 = c.No_Categorie3;
                else
                    if (m.No_Categorie3 != c.No_Categorie3)
                        m.No_Categorie3 = "%nil%";

                if (m.No_Categorie4 == "")
                    m.No_Categorie4 = c.No_Categorie4;
                else
                    if (m.No_Categorie4 != c.No_Categorie4)
                        m.No_Categorie4 = "%nil%";

                if (m.No_Niveau1 == "")
                    m.No_Niveau1 = c.No_Niveau1;
                else
                    if (m.No_Niveau1 != c.No_Niveau1)
                        m.No_Niveau1 = "%nil%";

                if (m.No_Niveau2 == "")
                    m.No_Niveau2 = c.No_Niveau2;
                else
                    if (m.No_Niveau2 != c.No_Niveau2)
                        m.No_Niveau2 = "%nil%";

                if (m.No_Niveau3 == "")
                    m.No_Niveau3 = c.No_Niveau3;
                else
                    if (m.No_Niveau3 != c.No_Niveau3)
                        m.No_Niveau3 = "%nil%";

                if (m.No_Niveau4 == "")
                    m.No_Niveau4 = c.No_Niveau4;
                else
                    if (m.No_Niveau4 != c.No_Niveau4)
                        m.No_Niveau4 = "%nil%";

                if (m.No_Saison == "")
                    m.No_Saison = c.No_Saison;
                else
                    if (m.No_Saison != c.No_Saison)
                        m.No_Saison = "%nil%";

                if (m.No_Collection == "")
                    m.No_Collection = c.No_Collection;
                else
                    if (m.No_Collection != c.No_Collection)
                        m.No_Collection = "%nil%";

                if (m.No_Sous_Famille == "")
                    m.No_Sous_Famille = c.No_Sous_Famille;
                else
                    if (m.No_Sous_Famille != c.No_Sous_Famille)
                        m.No_Sous_Famille = "%nil%";

                if (m.No_Etiquette == "")
                    m.No_Etiquette = c.No_Etiquette;
                else
                    if (m.No_Etiquette != c.No_Etiquette)
                        m.No_Etiquette = "%nil%";

                if (m.No_Groupe_Taxe == "")
                    m.No_Groupe_Taxe = c.No_Groupe_Taxe;
                else
                    if (m.No_Groupe_Taxe != c.No_Groupe_Taxe)
                        m.No_Groupe_Taxe = "%nil%";

                if (m.No_Marque == "")
                    m.No_Marque = c.No_Marque;
                else
                    if (m.No_Marque != c.No_Marque)
                        m.No_Marque = "%nil%";

                if (m.LibModele == "")
                    m.LibModele = c.LibModele;
                else
                    if (m.LibModele != c.LibModele)
                        m.LibModele = "%nil%";

                if (m.LibCritmod == "")
                    m.LibCritmod = c.LibCritmod;
                else
                    if (m.LibCritmod != c.LibCritmod)
                        m.LibCritmod = "%nil%";
            }
            // A value common to all variants is selected in its control; a mixed value (%nil%)
            // resets the control instead.
            if (m.No_Marque != "%nil%")
                champModele1.avMarque.Choix = m.No_Marque;
            else
                champModele1.avMarque.ResetObject();
            if (m.No_Categorie1 != "%nil%")
                champModele1.avCat1.Choix = m.No_Categorie1;
            else
                champModele1.avCat1.ResetObject();
            if (m.No_Categorie2 != "%nil%")
                champModele1.avCat2.Choix = m.No_Categorie2;
            else
                champModele1.avCat2.ResetObject();
            if (m.No_Categorie3 != "%nil%")
                champModele1.avCat3.Choix = m.No_Categorie3;
            else
                champModele1.avCat3.ResetObject();

            if (m.No_Categorie4 != "%nil%")
                champModele1.avCat4.Choix = m.No_Categorie4;
            else
                champModele1.avCat4.ResetObject();

            if (m.No_Niveau1 != "%nil%")
                champModele1.avNiveau1.Choix = m.No_Niveau1;
            else
                champModele1.avNiveau1.ResetObject();

            if (m.No_Niveau2 != "%nil%")
                champModele1.avNiveau2.Choix = m.No_Niveau2;
            else
                champModele1.avNiveau2.ResetObject();

            if (m.No_Niveau3 != "%nil%")
                champModele1.avNiveau3.Choix = m.No_Niveau3;
            else
                champModele1.avNiveau3.ResetObject();

            if (m.No_Niveau4 != "%nil%")
                champModele1.avNiveau4.Choix = m.No_Niveau4;
            else
                champModele1.avNiveau4.ResetObject();

            if (m.No_Saison != "%nil%")
                champModele1.avSaison.Choix = m.No_Saison;
            else
                champModele1.avSaison.ResetObject();

            if (m.No_Sous_Famille != "%nil%")
                champModele1.avSousFamille.Choix = m.No_Sous_Famille;
            else
                champModele1.avSousFamille.ResetObject();

            if (m.No_Groupe_Taxe != "%nil%")
                champModele1.avTaxes.Choix = m.No_Groupe_Taxe;
            else
                champModele1.avTaxes.ResetObject();

            if (m.No_Etiquette != "%nil%")
                champModele1.avEtiquette.Choix = m.No_Etiquette;
            else
                champModele1.avEtiquette.ResetObject();

            if (m.No_Collection != "%nil%")
                champModele1.avCollection.Choix = m.No_Collection;
            else
                champModele1.avCollection.ResetObject();

            // The two label text boxes are emptied rather than reset when the variants disagree.
            if (m.LibCritmod != "%nil%")
                champModele1.vLibelleCritere.Text = m.LibCritmod;
            else
                champModele1.vLibelleCritere.Text = "";
            if (m.LibModele != "%nil%")
                champModele1.vLibelleModele.Text = m.LibModele;
            else
                champModele1.vLibelleModele.Text = "";
        }

        /// <summary>
        /// Effectue la lecture des tarifs, modeles et lots affichés
        /// </summary>
        /// <param name="No_CritMod">No_CritMod de recherche, vide pour tout le monde</param>
        private void _LectureModeleLot(string No_CritMod)
        {
            //traitement de recherche des lots placés
            Traitment lecturelot = new Traitment();
            // The procedure runs the SQL reads off the form, and the completion handler applies
            // their results to the controls.
            lecturelot.TraitmentProc += new Traitment.TraitmentEventHandler(lecturelot_lot_TraitmentProc);
            lecturelot.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(lecturelot_lot_TraitmentComplete);
            // The procedure unpacks this array by position: item 1 is the lot plan number, item 2
            // the critmod list, item 3 the store list, and item 0 is read as modeButton.
            lecturelot.BeginExecute(this, new object[] { 0, _No_Interne, No_CritMod, avMultiMag1.GetListMags() });
        }

        /// <summary>
        /// Double les apostrophes d'une valeur insérée entre quotes dans une requête
        /// </summary>
        private static string EchappeSql(string valeur)
        {
            // A null value passes through unchanged; "l'été" becomes "l''été".
            return valeur == null ? null : valeur.Replace("'", "''");
        }

        /// <summary>
        /// Returns five items through Source.ContextReturnData: the first four results of the lot
        /// read followed by the variant list. It returns null when no lot plan number was given.
        /// </summary>
        void lecturelot_lot_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            int modeButton = (int)Source.ContextDatas[0];
            string No_LotPlan = (string)Source.ContextDatas[1];
            string No_CritMod = (string)Source.ContextDatas[2];
            List<string> mags = (List<string>)Source.ContextDatas[3];
            string No_Tarification = _No_Tarification;
            System.Text.StringBuilder query = new StringBuilder();
            // Columns are read by position (0 to 34) in readlot_lot_DatasTraitment, so any change
            // to this list must keep those indexes.
            query.Append("SELECT lp.no_article, l.no_critmod, a.no_libtaille, l.no_lot, lc.no_lotcomposant, lp.no_lotprix, a.no_magasin, l.qte, a.stock, lp.pv, m.no_modele, a.pa_hc, a.pamp, lc.no_critmod, lc.no_libtaille, m.code_modele, m.libelle, m.no_categorie1, m.no_categorie2, m.no_categorie3, m.no_categorie4, m.no_sous_famille, m.no_etiquette, m.no_groupe_taxe, m.no_grille_taille, m.no_marque, c.no_niveau1, c.no_niveau2, c.no_niveau3, c.no_niveau4, c.no_saison, c.no_collection, c.pm, lt.libelle, lc.qte ");
            // Rows start from the lot components, each joined to its lot price for the current
            // tariff, then to the lot, the plan, the article, the variant, the model and the size
            // label.
            query.Append("FROM lotcomposant AS lc ");
            query.AppendFormat("LEFT JOIN lotprix AS lp ON(lp.no_lotprix = lc.no_lotprix AND lp.no_tarification = '{0}') ", EchappeSql(_No_Tarification));
            query.Append("LEFT JOIN lot AS l ON(l.no_lot = lp.no_lot) ");
            query.Append("LEFT JOIN lotplan AS lpl ON(lpl.no_lotplan = l.no_lotplan) ");
            query.Append("LEFT JOIN article AS a ON(a.no_article = lp.no_article) ");
            query.Append("LEFT JOIN critmod AS c ON(c.no_critmod = l.no_critmod) ");
            query.Append("LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) ");
            query.Append("LEFT JOIN libtaille AS lt ON(lt.no_libtaille = lc.no_libtaille) ");
            // The critmod list is placed inside IN() exactly as given, so the caller must pass
            // text that is already a valid SQL value list.
            query.AppendFormat("WHERE lpl.no_lotplan = '{0}' AND l.no_critmod IN({1})", EchappeSql(No_LotPlan), No_CritMod);

            SQLDirectReader reader = new SQLDirectReader(SGBDM.ListeConnexions, query.ToString());
            reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readlot_lot_DatasTraitment);
            // Without a lot plan number neither query runs, and the completion handler then does
            // nothing.
            if (No_LotPlan != null && No_LotPlan != "")
            {
                reader.Execute(Source, new object[] { No_Tarification });
                // GeneratQueryLot builds the second query from the lot read's joined critmod list
                // (result 4) and the stores. Its handler also receives the per-critmod values
                // (result 5).
                SQLDirectReader readlott = new SQLDirectReader(SGBDM.ListeConnexions, GeneratQueryLot((string)reader.ContextReturnDatas[4], No_Tarification, mags));
                readlott.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readAddModele_DatasTraitment);
                readlott.Execute(Source, new object[] { "", _No_Tarification, reader.ContextReturnDatas[5] });
                // Results 0 to 3 of the lot read are quantities, size assignments, model fields
                // and grid, in the order the completion handler casts them.
                Source.ContextReturnData = new object[] { reader.ContextReturnDatas[0], reader.ContextReturnDatas[1], reader.ContextReturnDatas[2], reader.ContextReturnDatas[3], readlott.ContextReturnDatas[0] };
            }
            else
                Source.ContextReturnData = null;
        }

        /// <summary>
        /// Reads every component row of the plan and returns six items: quantities by
        /// store-quantity-size key, size assignments by size-critmod key, model fields, size grid,
        /// a comma-joined critmod list and a per-critmod value from column 34.
        /// </summary>
        private void readlot_lot_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<string, DonneeSaisieLot> DicSaisie = new Dictionary<string, DonneeSaisieLot>();
            Dictionary<string, string> DicMag = new Dictionary<string, string>();
            Dictionary<string, object[]> DicSaisieCrit = new Dictionary<string, object[]>();
            Dictionary<string, int> DicPostaille = new Dictionary<string, int>();
            string No_Tarification = (string)Reader.ContextDatas[0];
            DonneeSaisieQte ModelSaisie = new DonneeSaisieQte();
            while (SqlDataResult.DataReader.Read())
            {
                // Lets a cancel of the Traitment stop the read between rows.
                Reader.CancelCheck();
                DonneeSaisieLot donnee = new DonneeSaisieLot();
                donnee.No_Magasin = SqlDataResult.DataReader.GetString(6);
                donnee.QteLot = SqlDataResult.DataReader.GetInt32(7);
                donnee.No_LibTaille = SqlDataResult.DataReader.GetString(2);
                // For example, store "M01", lot quantity 1 and size "T3" give "M01-1-T3", the
                // shape of key that CreateListeSaisie looks up.
                string keyDonnees = String.Format("{0}-{1}-{2}", donnee.No_Magasin, donnee.QteLot, donnee.No_LibTaille);
                // Only the first row with a given key fills prices and references; later rows with
                // the same key only add their component numbers to it.
                if (!DicSaisie.ContainsKey(keyDonnees))
                {
                    DicSaisie.Add(keyDonnees, donnee);
                    donnee.No_Article = SqlDataResult.DataReader.GetString(0);
                    donnee.No_Critmod = SqlDataResult.DataReader.GetString(1);
                    donnee.No_Lot = SqlDataResult.DataReader.GetString(3);
                    donnee.No_LotPrix = SqlDataResult.DataReader.GetString(5);
                    donnee.Qte = SqlDataResult.DataReader.GetInt32(8);
                    donnee.Pv = SqlDataResult.DataReader.GetDecimal(9);
                    donnee.No_Modele = SqlDataResult.DataReader.GetString(10);
                    donnee.Pa_HC = SqlDataResult.DataReader.GetDecimal(11);
                    donnee.Pamp = SqlDataResult.DataReader.GetDecimal(12);
                    // NewPv and NewQte start as copies of the read price and quantity.
                    donnee.NewPv = donnee.Pv;
                    donnee.NewQte = donnee.Qte;
                    donnee.No_Tarification = No_Tarification;
                }
                else
                    donnee = DicSaisie[keyDonnees];
                // on recupère les mags des critmod

                string key = SqlDataResult.DataReader.GetString(13);
                // The key is the component's critmod (column 13). DicMag keeps each distinct
                // critmod once, and DicPostaille keeps the column 34 value of the first row seen
                // for that critmod.
                if (!DicMag.ContainsKey(key))
                    DicMag.Add(key, key);

                // on recupère les pos taille
                if (!DicPostaille.ContainsKey(key))
                    DicPostaille.Add(key, SqlDataResult.DataReader.GetInt32(34));

                // on recupère les no_lotcomposant
                string keyCompo = String.Format("{0}-{1}", key, donnee.No_LibTaille);
                // Component numbers are keyed by critmod and size; for example, critmod "C7" and
                // size "T3" give "C7-T3", and the first component seen for a key is kept.
                if (!donnee.DicNo_LotComposant.ContainsKey(keyCompo))
                    donnee.DicNo_LotComposant.Add(keyCompo, SqlDataResult.DataReader.GetString(4));

                string crit = SqlDataResult.DataReader.GetString(14);
                // The key is the size, then the critmod, for example "T3-C7". The completion
                // handler rebuilds the same key from a column's No_Interne and a variant's
                // No_CritMod to place the label and size code in that column.
                string key_qte = String.Format("{0}-{1}", donnee.No_LibTaille, key);
                if (!DicSaisieCrit.ContainsKey(key_qte))
                {
                    string libsaisie = SqlDataResult.DataReader.GetString(33);
                    DicSaisieCrit.Add(key_qte, new object[] { libsaisie, crit });
                }

                // Model fields are overwritten on every row, so the returned values are those of
                // the last row read.
                ModelSaisie.Code_Modele = SqlDataResult.DataReader.GetString(15);
                ModelSaisie.LibelleModele = SqlDataResult.DataReader.GetString(16);
                ModelSaisie.No_Categorie1 = SqlDataResult.DataReader.GetString(17);
                ModelSaisie.No_Categorie2 = SqlDataResult.DataReader.GetString(18);
                ModelSaisie.No_Categorie3 = SqlDataResult.DataReader.GetString(19);
                ModelSaisie.No_Categorie4 = SqlDataResult.DataReader.GetString(20);
                ModelSaisie.No_Sous_famille = SqlDataResult.DataReader.GetString(21);
                ModelSaisie.No_Etiquette = SqlDataResult.DataReader.GetString(22);
                ModelSaisie.No_Groupe_Taxe = SqlDataResult.DataReader.GetString(23);
                ModelSaisie.No_Grille_Taille = SqlDataResult.DataReader.GetString(24);
                ModelSaisie.No_Marque = SqlDataResult.DataReader.GetString(25);
                ModelSaisie.No_Niveau1 = SqlDataResult.DataReader.GetString(26);
                ModelSaisie.No_Niveau2 = SqlDataResult.DataReader.GetString(27);
                ModelSaisie.No_Niveau3 = SqlDataResult.DataReader.GetString(28);
                ModelSaisie.No_Niveau4 = SqlDataResult.DataReader.GetString(29);
                ModelSaisie.No_Saison = SqlDataResult.DataReader.GetString(30);
                ModelSaisie.No_Collection = SqlDataResult.DataReader.GetString(31);
                ModelSaisie.Pm = SqlDataResult.DataReader.GetBoolean(32);
                ModelSaisie.No_Tarification = No_Tarification;
            }
            // Joins the critmods with ", ": values C7 and C9 give ", C7, C9", which is trimmed to
            // "C7, C9". With no rows the string stays empty.
            string pre = "";
            foreach (string valeur in DicMag.Values)
            {
                pre += String.Format(", {0}", valeur);
            }
            if (pre.Length > 0)
                pre = pre.Substring(2);
            // The grid is built from the last row's grid number and is the grid the completion
            // handler displays.
            TGrille_Taille g = TGrille_Taille.CreateGrille_Taille(ModelSaisie.No_Grille_Taille, Reader);
            Reader.ContextReturnData = new object[] { DicSaisie, DicSaisieCrit, ModelSaisie, g, pre, DicPostaille };
        }

        /// <summary>
        /// Runs after the procedure and applies nothing when an error occurred or when no lot plan
        /// was read.
        /// </summary>
        private void lecturelot_lot_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
                if (Source.ContextReturnData != null)
                {
                    // Both lists are cleared before refilling; _Modif stays true during the
                    // rebuild and is set back to false at the end.
                    vListModeleLot.AnnuleSaisie();
                    vListeQuantiteLot.AnnuleSaisie();
                    _Modif = true;
                    Dictionary<string, DonneeSaisieLot> DicSaisie = (Dictionary<string, DonneeSaisieLot>)Source.ContextReturnDatas[0];
                    Dictionary<string, object[]> DicSaisieCrit = (Dictionary<string, object[]>)Source.ContextReturnDatas[1];
                    DonneeSaisieQte ModelSaisie = (DonneeSaisieQte)Source.ContextReturnDatas[2];
                    TGrille_Taille g = (TGrille_Taille)Source.ContextReturnDatas[3];
                    List<ModeleAddLot> Critmods = (List<ModeleAddLot>)Source.ContextReturnDatas[4];
                    // Storing the grid in _GrilleGT lets AutoAffectationGT fill sizes for variants
                    // of the same size group.
                    _GrilleGT = g;
                    vListModeleLot.AfficheLaGrille(g);
                    vListModeleLot.Liste = Critmods;
                    // For every variant and size column, the size read for that pair is stored
                    // under the column index, where CreateListeSaisie later finds it in the grid
                    // cells.
                    foreach (ModeleAddLot critmod in Critmods)
                        foreach (BColumnHeader column in vListModeleLot.BColumnHeaders)
                            if (column.Tag != null)
                            {
                                TLibTaille libTaille = (TLibTaille)column.Tag;
                                string key = String.Format("{0}-{1}", libTaille.No_Interne, critmod.No_CritMod);
                                if (DicSaisieCrit.ContainsKey(key))
                                {
                                    object[] l = DicSaisieCrit[key];
                                    critmod.GroupeTaillesSaisie.Add(column.Index, new string[2] { (string)l[0], (string)l[1] });
                                }
                            }
                    // The variant list is regenerated before CreateListeSaisie runs, so the cells
                    // already carry the sizes just assigned.
                    vListModeleLot.GeneListeNonThread();
                    // Model fields are written to the controls before CreateListeSaisie, which
                    // reads them back to build the quantity entries.
                    champModele1.avCat1.Choix = ModelSaisie.No_Categorie1;
                    champModele1.avCat2.Choix = ModelSaisie.No_Categorie2;
                    champModele1.avCat3.Choix = ModelSaisie.No_Categorie3;
                    champModele1.avCat4.Choix = ModelSaisie.No_Categorie4;
                    champModele1.avNiveau1.Choix = ModelSaisie.No_Niveau1;
                    champModele1.avNiveau2.Choix = ModelSaisie.No_Niveau2;
                    champModele1.avNiveau3.Choix = ModelSaisie.No_Niveau3;
                    champModele1.avNiveau4.Choix = ModelSaisie.No_Niveau4;
                    champModele1.avModele.Text = ModelSaisie.Code_Modele;
                    champModele1.vLibelleCritere.Text = ModelSaisie.LibelleCrit;
                    champModele1.vLibelleModele.Text = ModelSaisie.LibelleModele;
                    champModele1.avEtiquette.Choix = ModelSaisie.No_Etiquette;
                    avGrille.Choix = ModelSaisie.No_Grille_Taille;
                    champModele1.avMarque.Choix = ModelSaisie.No_Marque;
                    champModele1.avSaison.Choix = ModelSaisie.No_Monnaies;
                    champModele1.avSousFamille.Choix = ModelSaisie.No_Sous_famille;
                    champModele1.avTaxes.Choix = ModelSaisie.No_Groupe_Taxe;
                    champModele1.avCollection.Choix = ModelSaisie.No_Collection;
                    champModele1.avSaison.Choix = ModelSaisie.No_Saison;
                    vListeQuantiteLot.QteLot = 1;
                    vListeQuantiteLot.No_Tarification = _No_Tarification;
                    // CreateListeSaisie builds entries from the restored variants. The full set of
                    // read quantities then replaces the subset it carried over, and the list is
                    // generated again.
                    CreateListeSaisie();
                    vListeQuantiteLot.DicSaisieLot = DicSaisie;
                    vListeQuantiteLot.Arrondi = controlArrondi1.Arrondi;
                    vListeQuantiteLot.GeneListeNonThread();
                    avCritModSelect1.Focus();
                    // Marks the freshly loaded state as unmodified, then locks composition because
                    // the lot is already placed.
                    vListeQuantiteLot.Modification = false;
                    _Modif = false;
                    _DisableLot();
                }
        }

        /// <summary>
        /// Désactive la composition pour la mise à jour d'un lot déjà placé
        /// </summary>
        private void _DisableLot()
        {
            // The grid, model fields, variant selection and add/remove buttons can no longer
            // change, and the quantity column is made non-editable.
            avGrille.Enabled = false;
            champModele1.Enabled = false;
            avCritModSelect1.Enabled = false;
            vAddModele.Enabled = false;
            vSupModele.Enabled = false;
            bQte.ColonneEdit = false;
            // With no rows, the size columns keep their current edit state.
            if (vListModeleLot.Items.Count != 0)
            {
                foreach (BColumnHeader c in vListModeleLot.BColumnHeaders)
                {
                    // Becomes true if any row's cell in this column is not an object array of at
                    // least two items, or holds an empty size code; once true it stays true.
                    bool desable = false;
                    for (int i = 0; i < vListModeleLot.Items.Count; i++)
                    {
                        object o = vListModeleLot.Items[i].data[c.Index].donnee;
                        if (o is Object[])
                        {
                            object[] o2 = (Object[])o;
                            if (o2.Length > 1)
                            {
                                if ((string)o2[1] == "")
                                    desable = true;
                                else
                                    desable = desable;
                            }
                            else
                                desable = true;
                        }
                        else
                            desable = true;
                    }
                    // A column stays editable only when at least one row lacks a size in it; a
                    // column filled on every row is locked.
                    c.ColonneEdit = desable;
                }
            }
        }

        /// <summary>
        /// Active la composition de lot
        /// </summary>
        private void _EnabledLot()
        {
            // Reverses _DisableLot and makes every column editable again, whatever its content.
            avGrille.Enabled = true;
            champModele1.Enabled = true;
            avCritModSelect1.Enabled = true;
            vAddModele.Enabled = true;
            vSupModele.Enabled = true;
            bQte.ColonneEdit = true;
            foreach (BColumnHeader c in vListModeleLot.BColumnHeaders)
            {
                c.ColonneEdit = true;
            }
        }

        /// <summary>
        /// Effecte un reset des listes
        /// </summary>
        private void _ClearLot()
        {
            // Cancels entry in both lists and resets the model and grid fields, then empties the
            // data, items and keyed quantities before redrawing.
            vListModeleLot.AnnuleSaisie();
            vListeQuantiteLot.AnnuleSaisie();
            champModele1.ResetObject();
            avGrille.ResetObject();
            vListeQuantiteLot.Modification = false;
            vListeQuantiteLot.DicSaisieLot.Clear();
            vListeQuantiteLot.Liste.Clear();
            vListeQuantiteLot.Items.Clear();
            vListeQuantiteLot.Invalidate();
            vListModeleLot.Liste.Clear();
            vListModeleLot.Items.Clear();
            vListModeleLot.Invalidate();
            avCritModSelect1.ResetObject();
            // Leaves the columns editable, as _EnabledLot does, but does not re-enable the
            // controls that _DisableLot turned off.
            bQte.ColonneEdit = true;
            foreach (BColumnHeader c in vListModeleLot.BColumnHeaders)
            {
                c.ColonneEdit = true;
            }
        }
    }
}

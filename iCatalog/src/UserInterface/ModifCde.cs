/*
 * Edits a customer order in a dialog. The grid lists the order's detail lines, and the user can
 * add products by choosing a model, a size and a quantity, or by scanning a barcode. Selected
 * lines can be removed or cancelled, and the user sets the carrier and shipping cost before the
 * owner form records the order. Each database lookup runs as a DesignProgress.Traitment: a Proc
 * delegate loads the data, then a Complete delegate updates controls, and only when no error was
 * raised. The steps must happen in order (model, then size, then quantity), because LoadTaillesPV
 * fills _DictNoLibTailleDetCdeClientArgs and limits the size picker to its keys, and the add later
 * reads the entry for the chosen size. _InfosProdToAdd, _InfosTailleToAdd and that dictionary hold
 * the product being added between these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LoadResources;
using RepGestionSQL;
using logger;

namespace iCatalog.UserInterface
{
    /// <summary>
    /// modification d'une commande client : ajout/supp de produits dans la commande
    /// </summary>
    public class ModifCde : ObnoTor.VForm
    {
        /// <summary>
        /// le produit à ajouter
        /// </summary>
        InfosReaders.InfosProduit _InfosProdToAdd = InfosReaders.InfosProduit.Empty;

        /// <summary>
        /// la taille à ajouter
        /// </summary>
        InfosReaders.InfosTaille _InfosTailleToAdd = InfosReaders.InfosTaille.Empty;

        /// <summary>
        /// contient le nolib de la taille et les argument du prix pour le detail commande
        /// </summary>
        Dictionary<string, sydaZo.GestionCdes.DetailLigneCommandeClient.DetailCommandeClientArgs> _DictNoLibTailleDetCdeClientArgs = new Dictionary<string, sydaZo.GestionCdes.DetailLigneCommandeClient.DetailCommandeClientArgs>();


        /// <summary>
        /// Surcharge du constructeur par défaut
        /// </summary>
        /// <param name="cdeclient">la commande client en cours de validité</param>
        public ModifCde(sydaZo.GestionCdes.CommandeClient cdeclient)
        {
            InitializeComponent();
            // Every add, removal and cancellation in the form goes through this order object.
            // DisplayBrowse and the shipping-cost calculation read it back.
            _CdeClient = cdeclient;
            // The shipping-cost field starts from the order's current total shipping cost, so
            // validating without recalculating keeps that amount.
            vNumericUpDownFdP.Value = _CdeClient.TotalFraisDePortTTC;
            // DisplayBrowse is the fill routine given to browseCde. The form calls GeneListe after
            // each change to the order so the rows are rebuilt from _CdeClient.
            browseCde.ThreadStart = DisplayBrowse;

            //empeche le tri sur les colonnes

            Browse.AutoFormat.ForceFormat(bColCdePVUTTC, Browse.FormatHeaderType.Prix, new string[] { "" });
            // Both money columns get the forced Prix format. DisplayBrowse puts an amount and
            // currency symbol pair into each of these cells.
            Browse.AutoFormat.ForceFormat(bColCdeMontant, Browse.FormatHeaderType.Prix, new string[] { "" });

            // Validate stays disabled until RefreshValideButton sees at least one listed row and a
            // chosen carrier.
            vButtonValider.Enabled = false;
        }



        /// <summary>
        /// la nouvelle commande client entrée
        /// </summary>
        private sydaZo.GestionCdes.CommandeClient _CdeClient;


        /// <summary>
        /// double les apostrophes d'une valeur insérée dans une chaîne SQL
        /// </summary>
        private static string EscapeSql(object value)
        {
            // Converts the value to text and doubles each single quote so it stays inside a quoted
            // SQL literal, e.g. ab'c becomes ab''c; a null object gives an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }


        #region INITIALISATION DES FORMULAIRES

        /// <summary>
        /// initialisation du formulaire avec les différentes valeurs à afficher
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModifCde_Shown(object sender, EventArgs e)
        {
            // The carrier picker starts on the order's current carrier, and the grid is filled for
            // the first time here.
            avRechFileTransporteur.Choix = _CdeClient.Transporteur.NoTransporteur;
            browseCde.GeneListe();
        }

        /// <summary>
        /// remplissage de la liste des produits dans la liste
        /// </summary>
        /// <param name="Selected"><inheritdoc cref="P:Browse.AdBrowseSQL.BColumnHeader.SelectIndex"/></param>
        /// <param name="Items"><inheritdoc cref="P:Browse.AdBrowseSQL.BColumnHeader.DefaultItems"/></param>
        private void DisplayBrowse(ref Listes.BListViewItem Selected, Listes.BListViewItemCollection Items)
        {
            //affiche les détails de la commande
            Listes.BListViewItem browseitem;
            // Walks the order, then each order line, then each detail of that line; a product with
            // several sizes gives one grid row per size detail.
            foreach (sydaZo.GestionCdes.LigneCommandeClient ligneCdeClientKey in _CdeClient)
            {
                foreach (sydaZo.GestionCdes.DetailLigneCommandeClient detailLigneCdeClientKey in ligneCdeClientKey)
                {
                    // Details with a zero ordered quantity get no row at all.
                    if (detailLigneCdeClientKey.Qte_cde != 0)
                    {
                        browseitem = new Listes.BListViewItem(browseCde.Columns.Count);
                        // The detail object is kept in the row's Tag; the Delete button reads it
                        // back to know which detail to remove or cancel.
                        browseitem.Tag = detailLigneCdeClientKey;

                        // Cells are filled by position, so this sequence must follow the column
                        // order set in InitializeComponent: product, size, unit price, ordered,
                        // cancelled, shipped, amount.
                        int i = 0;
                        browseitem.data[i++].donnee = ligneCdeClientKey.Produit.ToString();
                        browseitem.data[i++].donnee = detailLigneCdeClientKey.Taille.Libelle;
                        // Money cells take a pair of the value and the currency symbol of the
                        // store behind the order's website.
                        browseitem.data[i++].donnee = new object[] { detailLigneCdeClientKey.Pvuttc, _CdeClient.SiteInternet.Magasin.Monnaie.Symbole };
                        browseitem.data[i++].donnee = detailLigneCdeClientKey.Qte_cde;
                        browseitem.data[i++].donnee = detailLigneCdeClientKey.Qte_annul;
                        browseitem.data[i++].donnee = detailLigneCdeClientKey.Qte_exp;
                        // The amount counts ordered minus cancelled units, with shipped units not
                        // subtracted: 3 ordered, 1 cancelled at 20 each gives 40.
                        browseitem.data[i++].donnee = new object[] { (detailLigneCdeClientKey.Qte_cde - detailLigneCdeClientKey.Qte_annul) * detailLigneCdeClientKey.Pvuttc, _CdeClient.SiteInternet.Magasin.Monnaie.Symbole };
                        // A row is built for every non-zero quantity, but only positive ordered
                        // quantities are added to the grid.
                        if (detailLigneCdeClientKey.Qte_cde > 0)
                        {
                            Items.Add(browseitem);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// changement du choix par l'utilisateur
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void avCritmod1_AvValidated(object sender, EventArgs e)
        {
            // Validating the model by keyboard and picking it with the button both go through
            // LoadModele.
            LoadModele();
        }
        private void avCritmod1_ApresSelectionParBouton(object source, Listes.BrowseEventDataArgs e)
        {
            LoadModele();
        }

        /// <summary>
        /// remplissage des prix pour le produit et pour les différentes tailles dispo
        /// </summary>
        private void LoadModele()
        {
            try
            {
                // The size picker is disabled while prices load and is enabled again only by a
                // successful completion, so a size cannot be chosen against a half-built
                // dictionary.
                avRechFileTaille.Enabled = false;
                DesignProgress.Traitment traitment = new DesignProgress.Traitment();
                traitment.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(this.getLibTailles_TraitmentProc);
                traitment.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(this.getLibTailles_TraitmentComplete);
                // The chosen model number travels to the Proc through ContextData and is read back
                // there with Convert.ToString.
                traitment.ContextData = avCritmod1.Choix;
                traitment.BeginExecute(this);
            }
            catch (Exception ex)
            {
                // Only errors raised while setting up the job are logged here; errors inside the
                // Proc reach the Complete handler as Error.
                logger.RensarenLogs.logs.AddError(ex);
            }

        }

        /// <summary>
        /// récupération des informations produits et du libellé de toutes les tailles pour le produit
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Stats"></param>
        /// <remarks>le traitement n'est pas annulable et dure corrrectement moins de la seconde !</remarks>
        private void getLibTailles_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            // Loads the product for the order's website and the chosen model; LoadTaillesPV then
            // queries with its NoCritmod, so this must run first.
            _InfosProdToAdd = InfosReaders.InfosProduit.CreateFromNo(Source, LienSGBDM.SGBDM.ListeConnexions, _CdeClient.SiteInternet.NoSite, Convert.ToString(Source.ContextData));
            LoadTaillesPV(Source);
        }

        /// <summary>
        /// affiche les photos du modèle et active le choix de la taille
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Error"></param>
        /// <param name="ExceptionHandled"></param>
        private void getLibTailles_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                // Shows the model's photos using the product's photo sequence number converted to
                // Int64.
                diaporamaModele1.NoDiaporama = Convert.ToInt64(_InfosProdToAdd.NoSequencePhoto);
                avRechFileTaille.Enabled = true;
                avRechFileTaille.Focus();
                // Re-evaluates Validate, since the grid or carrier may have changed while the job
                // ran.
                RefreshValideButton();
            }
        }

        private void RefreshValideButton()
        {
            // Validate is enabled only when the grid has rows and a carrier is chosen: two rows
            // with no carrier still leave it disabled.
            bool b = browseCde.Items.Count > 0;
            b &= (avRechFileTransporteur.Choix != null && avRechFileTransporteur.Choix != "");

            vButtonValider.Enabled = b;
        }

        /// <summary>
        /// recherche les prix des modèles
        /// </summary>
        private void LoadTaillesPV(DesignProgress.Traitment Source)
        {
            //attention : si appel à partir du code barres : on n'a pas le nb_colis :(
            string promo = string.Format(@"(SELECT MIN(psd.pvs) FROM prix_solde AS psd LEFT JOIN entsol AS entsol ON(entsol.no_entsol = psd.no_entsol) WHERE entsol.quarantaine = 0 AND current_date BETWEEN entsol.date_debut AND entsol.date_fin AND psd.no_article = a.no_article AND psd.no_tarification = '{0}')",
                EscapeSql(Parametre.CurrentUser.Params.Comportement.TarificationDefaut));

            //index par ordre de priorité à # mag :       
            StringBuilder sqitems = new StringBuilder();
            // Selects one row per article of the model: size, base price, sale price from the
            // promo subquery, and two tax factors of the form one plus rate. A missing rate counts
            // as zero, so a rate of 0.2 gives 1.2. The row also carries the article's store, the
            // order store's currency and the pm flag.
            sqitems.AppendFormat(@"SELECT a.no_libtaille as libtaille, p.pv AS pv, {0} AS pvs, 1::numeric + COALESCE(tt1.taux, 0::numeric) AS taxe1, 1::numeric + COALESCE(tt2.taux, 0::numeric) AS taxe2, a.no_magasin, monmag.no_monnaies, c.pm ", promo);
            sqitems.Append("FROM article AS a ");
            sqitems.Append("LEFT JOIN critmod c ON(c.no_critmod = a.no_critmod) ");
            sqitems.Append("LEFT JOIN modele mod ON (mod.no_modele = c.no_modele) ");
            sqitems.Append("LEFT JOIN magasin mag ON(mag.no_magasin = a.no_magasin) ");
            // monmag is always the store of the order's website, whatever store the article
            // belongs to; taxes and currency come from it.
            sqitems.AppendFormat("LEFT JOIN magasin AS monmag ON(monmag.no_magasin = '{0}') ", EscapeSql(_CdeClient.SiteInternet.Magasin.NoMagasin));
            // Taxes come from the model's tax group in the order store's country, with ordre 1
            // feeding taxe1 and ordre 10 feeding taxe2.
            sqitems.Append("LEFT JOIN taxe t1 ON(t1.no_groupe_taxe = mod.no_groupe_taxe AND t1.no_pays = monmag.no_pays AND t1.ordre = 1)");
            sqitems.Append("LEFT JOIN taxe t2 ON t2.no_groupe_taxe = mod.no_groupe_taxe AND t2.no_pays = monmag.no_pays AND t2.ordre = 10 ");
            // A tax rate applies when the order date is on or after date_debut and strictly before
            // date_fin.
            sqitems.AppendFormat("LEFT JOIN tauxtaxe tt1 ON(tt1.no_taxe = t1.no_taxe AND tt1.date_debut <= '{0}' AND tt1.date_fin > '{0}') ", RepCommon.StringSQL.FormatSQLDate(_CdeClient.DateCde));
            sqitems.AppendFormat("LEFT JOIN tauxtaxe tt2 ON(tt2.no_taxe = t2.no_taxe AND tt2.date_debut <= '{0}' AND tt2.date_fin > '{0}') ", RepCommon.StringSQL.FormatSQLDate(_CdeClient.DateCde));
            // The base price pv comes from the user's default tarification.
            sqitems.AppendFormat("LEFT JOIN prix_tarification AS p ON(p.no_article = a.no_article AND p.no_tarification = '{0}') ", EscapeSql(Parametre.CurrentUser.Params.Comportement.TarificationDefaut));
            // These sale-price joins can repeat an article once per matching sale row; the reading
            // loop keeps only the first row per size, so repeats are skipped.
            sqitems.AppendFormat("LEFT JOIN prix_solde AS psd ON(psd.no_article = a.no_article AND psd.no_tarification = '{0}' ) ", EscapeSql(Parametre.CurrentUser.Params.Comportement.TarificationDefaut));
            sqitems.Append("LEFT JOIN entsol AS entsol ON(entsol.no_entsol = psd.no_entsol AND current_date BETWEEN entsol.date_debut AND entsol.date_fin AND entsol.quarantaine = 0) ");
            // Only articles of the model being added are read.
            sqitems.AppendFormat("WHERE a.no_critmod = '{0}' ", EscapeSql(_InfosProdToAdd.NoCritmod));
            // Rows are ordered by the distance between store codes, so articles of the order's own
            // store come first. With order store code 5 and articles in stores 5, 7 and 2, the
            // order is 5, 7, then 2.
            sqitems.Append("ORDER BY abs(monmag.code_magasin - mag.code_magasin) ");

            // Collects the sizes whose first row belongs to another store; their price is
            // recomputed with GuessPrice after the query.
            List<string> listetaille = new List<string>();

            // pm and no_monnaies keep the values of the last queued row, and every GuessPrice call
            // below uses them.
            bool pm = false;
            string no_monnaies = "";

            //on remplit le tableau taille/pv
            SQLDirectReader dirReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, sqitems.ToString());
            dirReader.DatasTraitment += delegate (SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                // The dictionary is emptied before reading, so no size from the previously chosen
                // model stays selectable.
                _DictNoLibTailleDetCdeClientArgs.Clear();
                while (SqlDataResult.DataReader.Read())
                {
                    // Lets the running job be cancelled between rows.
                    Reader.CancelCheck();
                    string libtaille = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("libtaille"));
                    string no_magasin = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("no_magasin"));
                    // Only the first row per size is kept; because of the ORDER BY, that row comes
                    // from the nearest store.
                    if (!_DictNoLibTailleDetCdeClientArgs.ContainsKey(libtaille))
                    {
                        if (no_magasin != _CdeClient.SiteInternet.Magasin.NoMagasin)
                        {
                            listetaille.Add(libtaille);
                            pm = SqlDataResult.DataReader.GetBoolean(SqlDataResult.DataReader.GetOrdinal("pm"));
                            no_monnaies = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("no_monnaies"));
                        }
                        // When there is no active sale price the sale price equals the base price:
                        // pv 50 with no sale gives pvs 50, and an active sale of 35 gives pvs 35.
                        decimal pv = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("pv"));
                        decimal pvs = pv;
                        object oPvs = SqlDataResult.DataReader.GetValue(SqlDataResult.DataReader.GetOrdinal("pvs"));
                        if (!(oPvs is DBNull))
                            pvs = Convert.ToDecimal(oPvs);
                        // Arguments are passed as sale price, base price, taxe1, taxe2 and a
                        // minimum date.
                        _DictNoLibTailleDetCdeClientArgs.Add(libtaille, new sydaZo.GestionCdes.DetailLigneCommandeClient.DetailCommandeClientArgs(
                            pvs,
                            pv,
                            SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("taxe1")),
                            SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("taxe2")),
                            DateTime.MinValue));
                    }
                }
            };

            // Runs the query; the handler above fills the dictionary and listetaille before the
            // loop below reads them.
            dirReader.Execute(Source);

            // Each size taken from another store gets a price computed for the order's store,
            // currency, tarification and decimal setting.
            foreach (string s in listetaille)
            {

                //on utilise le critère modifiable
                RepGestionBase.Utilitaire.GuessPrice gp = new RepGestionBase.Utilitaire.GuessPrice();
                gp.FindPrice(Source, LienSGBDM.SGBDM.ListeConnexions, pm,
                    _InfosProdToAdd.NoCritmod, _CdeClient.SiteInternet.Magasin.NoMagasin, s, no_monnaies, Parametre.CurrentUser.Params.Comportement.MonnaieDefaut,
                    Parametre.CurrentUser.Params.Comportement.TarificationDefaut, Parametre.CurrentUser.Params.Comportement.TailleDecimal);

                // GuessPrice's result replaces both the sale and the normal price taken from the
                // other store's row; every queued size is already a key, so the indexer finds it.
                _DictNoLibTailleDetCdeClientArgs[s].Pvuttc = gp.PV;
                _DictNoLibTailleDetCdeClientArgs[s].Pvuttc_normal = gp.PV;
            }

            // Limits the size picker to the sizes found for this model, using the dictionary keys
            // as an IN list.
            avRechFileTaille.SqlAddWhere = String.Format("no_libtaille IN ({0})", RepCommon.StringSQL.GenerationIN(_DictNoLibTailleDetCdeClientArgs.Keys));
            // The same condition is also given in the form that is appended after an existing
            // WHERE clause.
            avRechFileTaille.SQLAddCondition = " AND " + avRechFileTaille.SqlAddWhere;
        }

        /// <summary>
        /// une taille à été choisie dans le systeme référentiel : recup données
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void avRechFileTaille_ApresSelectionParBouton(object source, Listes.BrowseEventDataArgs e)
        {
            // Picking a size with the button and validating it by keyboard both go through
            // LoadLibTaille.
            LoadLibTaille();
        }
        /// <summary>
        /// validation par UPDOWN du choix d'une taille dans le systeme référentiel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void avRechFileTaille_AvValidated(object sender, EventArgs e)
        {
            LoadLibTaille();
        }

        /// <summary>
        /// chargement du libellé de la taille et vérification que c'est bon
        /// </summary>
        private void LoadLibTaille()
        {
            try
            {
                DesignProgress.Traitment t = new DesignProgress.Traitment();
                t.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(getInfosTaille_TraitmentProc);
                t.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(getInfosTaille_TraitmentComplete);
                // The chosen size number is passed to the Proc through ContextData.
                t.ContextData = avRechFileTaille.Choix;
                t.BeginExecute(this);
            }
            catch (Exception ex)
            {
                logger.RensarenLogs.logs.AddError(ex);
            }
        }

        /// <summary>
        /// Fonction déclarée dans le win process : récupère les informations de la taille choisie
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Stats"></param>
        private void getInfosTaille_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            // Loads the chosen size; its NoLibTaille is the key used to find the price arguments
            // when the product is added.
            _InfosTailleToAdd = InfosReaders.InfosTaille.CreateFromNo(Source, LienSGBDM.SGBDM.ListeConnexions, Convert.ToString(Source.ContextData));
        }

        /// <summary>
        /// active la saisie de la quantité
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Error"></param>
        /// <param name="ExceptionHandled"></param>
        private void getInfosTaille_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                // Quantity entry opens only after the size loaded without error; validating the
                // quantity performs the add.
                vNumericUpDownQte.Enabled = true;
                vNumericUpDownQte.Focus();
            }
        }
        #endregion

        #region FORMULAIRE D'AJOUT

        /// <summary>
        /// vérifie que l'on peut valider le produit à ajouter ou non
        /// </summary>
        /// <returns>vrai si tout est bon</returns>
        private bool CheckData()
        {
            // Every check runs even after one fails, so each failing control can flag itself.
            bool bCheck = true;
            // Zero or negative quantities are refused, and the quantity control is marked.
            if (vNumericUpDownQte.Value <= 0)
            {
                new ObnoTor.VCtrlHotSpot(vNumericUpDownQte, 150994946);
                bCheck = false;
            }
            // The size and the model must both exist in their reference tables.
            if (!avRechFileTaille.CheckMustExist(true))
                bCheck = false;
            if (!avCritmod1.CheckMustExist(true))
                bCheck = false;

            return bCheck;
        }

        /// <summary>
        /// ferme le formulaire sans valider les données
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vButtonAnnuler_Click(object sender, EventArgs e)
        {
            // Closes with the Cancel result set on the button in the designer; the order keeps
            // whatever was already added or removed.
            this.Close();
        }

        /// <summary>
        /// vide les champs de saisie du produit courant
        /// </summary>
        private void ReInitFields()
        {
            // Clears model and size and locks size and quantity again, so the next product must
            // start from a new model choice.
            avCritmod1.ResetObject();
            avRechFileTaille.ResetObject();
            avRechFileTaille.Enabled = false;
            // The quantity goes back to 1 for the next product.
            vNumericUpDownQte.Value = 1;
            vNumericUpDownQte.Enabled = false;
        }

        /// <summary>
        /// ajout du produit à la commande car la quantité renseigné
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vNumericUpDownQte_Validated(object sender, EventArgs e)
        {
            // Nothing is added unless quantity, size and model all pass CheckData.
            if (!CheckData())
                return;

            // Adds the quantity using the price arguments stored for the chosen size; the size
            // picker was limited to the dictionary keys, so the chosen size has an entry.
            _CdeClient.AddQte(_InfosProdToAdd, _InfosTailleToAdd, Convert.ToInt32(vNumericUpDownQte.Value), _DictNoLibTailleDetCdeClientArgs[_InfosTailleToAdd.NoLibTaille]);
            // Rebuilds the grid from the order, re-evaluates Validate, resets the inputs and
            // returns focus to the model for the next product.
            browseCde.GeneListe();
            RefreshValideButton();
            ReInitFields();
            avCritmod1.Focus();
        }

        /// <summary>
        /// on a lu un code à barres ==> on pré-remplit les champs de saisie
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void controlCode1_EvRechercheTerminee(object sender, LectureCodeBarres.EventArgsSelect e)
        {
            // The search result carries the scanned article's model and size numbers.
            LectureCodeBarres.QueVeuxTu.RetourArticle retourarticle = (LectureCodeBarres.QueVeuxTu.RetourArticle)e.Parametre;
            // The two numbers are packed as model then size; the Proc reads them back by index 0
            // and 1.
            string[] sParams = new string[] { retourarticle.No_CritMod, retourarticle.No_LibTaille };

            try
            {
                DesignProgress.Traitment t = new DesignProgress.Traitment();
                t.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(getInfosApresCB_TraitmentProc);
                t.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(getInfosApresCB_TraitmentComplete);
                t.ContextData = sParams;
                t.BeginExecute(this);
            }
            catch (Exception ex)
            {
                logger.RensarenLogs.logs.AddError(ex);
            }
        }

        /// <summary>
        /// Fonction déclarée dans le win process : récupère toutes les infos produit et l'ensemble des taille à partir du modèle lu
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Stats"></param>
        private void getInfosApresCB_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            // Loads product and size from the scanned numbers, then the size prices for that
            // model, so the dictionary holds the scanned size before the Complete handler adds it.
            string[] sParams = (string[])Source.ContextData;
            _InfosProdToAdd = InfosReaders.InfosProduit.CreateFromNo(Source, LienSGBDM.SGBDM.ListeConnexions, _CdeClient.SiteInternet.NoSite, sParams[0]);
            _InfosTailleToAdd = InfosReaders.InfosTaille.CreateFromNo(Source, LienSGBDM.SGBDM.ListeConnexions, sParams[1]);
            LoadTaillesPV(Source);
        }

        /// <summary>
        /// chargement et vérif de l'article trouvé après lecture code à barres
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Error"></param>
        /// <param name="ExceptionHandled"></param>
        private void getInfosApresCB_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // If any lookup failed, nothing is added to the order.
            if (Error != null)
                return;
            // Each scan adds exactly one unit of the scanned article at the price stored for its
            // size.
            _CdeClient.AddQte(_InfosProdToAdd, _InfosTailleToAdd, 1, _DictNoLibTailleDetCdeClientArgs[_InfosTailleToAdd.NoLibTaille]);
            ReInitFields();
            browseCde.GeneListe();
            // Focus goes back to the barcode field, ready for the next scan.
            controlCode1.Focus();
        }

        #endregion

        #region OPERATIONS SUR LA LISTE DES PRODUITS DE LA COMMANDE CLIENT

        /// <summary>
        /// suppression d'une ligne de produit de la commande client ou de la ligne
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>si NoDetail est vide : suppression de la ligne, sinon annulation du reste</remarks>
        private void vButtonSupprimer_Click(object sender, EventArgs e)
        {
            // Does nothing unless a grid row is validly selected.
            if (browseCde.SelectValide())
            {
                // The Tag set in DisplayBrowse gives back the detail behind the selected row, and
                // through it its order line.
                sydaZo.GestionCdes.DetailLigneCommandeClient deldet = (sydaZo.GestionCdes.DetailLigneCommandeClient)browseCde.Items[browseCde.Selected].Tag;
                sydaZo.GestionCdes.LigneCommandeClient ligneCde = deldet.LigneCdeClient;

                // Price arguments are rebuilt from the detail itself so the negative add uses its
                // own prices. With an empty NoDetail the whole ordered quantity is taken back out,
                // e.g. Qte_cde 3 adds -3. Otherwise only the remaining quantity Qte_restante is
                // cancelled through Annulation.
                sydaZo.GestionCdes.DetailLigneCommandeClient.DetailCommandeClientArgs det = new sydaZo.GestionCdes.DetailLigneCommandeClient.DetailCommandeClientArgs(deldet.Pvuttc, deldet.PvuttcNormal, deldet.Taxe1, deldet.Taxe2, deldet.Date_Pre);
                //mettre à zéro en réduisant à rien
                if (deldet.NoDetail == "")
                    _CdeClient.AddQte(ligneCde.Produit, deldet.Taille, -deldet.Qte_cde, det);
                else
                    _CdeClient.Annulation(ligneCde.Produit.NoCritmod, deldet.Taille.NoLibTaille, deldet.Qte_restante);

                // Validate is re-evaluated because removing the last row disables it.
                RefreshValideButton();
                browseCde.GeneListe();
                controlCode1.Focus();
            }
        }
        #endregion

        /// <summary>
        /// clic sur le bouton Ok pour ajouter les nouveaux produits
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vButtonValider_Click(object sender, EventArgs e)
        {
            try
            {
                // The carrier and shipping cost are read before the job starts, and the Proc uses
                // these captured copies.
                string no_transporteur = avRechFileTransporteur.Choix;
                decimal totalfdp = vNumericUpDownFdP.Value;

                DesignProgress.Traitment t = new DesignProgress.Traitment();
                t.TraitmentProc += delegate (DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
                {
                    // Sets the carrier and shipping cost on the order, then has the owner form
                    // record it; the form must be shown with a PrepareCde owner for the cast to
                    // work.
                    _CdeClient.Transporteur = InfosReaders.InfosTransporteur.CreateFromNo(Source, LienSGBDM.SGBDM.ListeConnexions, no_transporteur);
                    _CdeClient.TotalFraisDePortTTC = totalfdp;
                    ((UserInterface.PrepareCde)this.Owner).RecordCommande(Source);

                };
                // The dialog closes with OK only after recording succeeds; on failure it stays
                // open, since the Validate button itself has no dialog result.
                t.TraitmentComplete += delegate (DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
                {
                    if (Error == null)
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        Close();
                    }
                };
                t.BeginExecute(this);
            }
            catch (Exception ex)
            {
                // Only setup errors are logged here; recording errors arrive in the Complete
                // handler instead.
                logger.RensarenLogs.logs.AddError(ex);
            }
        }

        /// <summary>
        /// calcul des frais de port
        /// </summary>
        private void CalculFP()
        {
            string noTransporteur = avRechFileTransporteur.Choix;
            // With no carrier chosen, null or empty, no job runs and the shipping cost is set to
            // 0.
            if (noTransporteur != null && noTransporteur != "")
            {
                // port is shared by both delegates: the Proc writes it and the Complete handler
                // reads it.
                decimal port = 0;
                DesignProgress.Traitment t = new DesignProgress.Traitment();
                t.TraitmentProc += delegate (DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
                {
                    // A missing delivery address or country raises a translated message; the job
                    // reports it as Error and the shipping cost is left unchanged.
                    if (_CdeClient.AdresseLivraison.NoAdresse == "")
                        throw new Exception(LoadResources.LoadPack.Translate("Vous devez choisir une adresse de livraison pour cette commande avant de calculer les frais de port !"));

                    if (_CdeClient.AdresseLivraison.Pays.NoPays == "")
                        throw new Exception(LoadResources.LoadPack.Translate("Impossible de trouver le pays pour l'adresse de livraison choisie !"));

                    // Loads the shipping rules for the chosen carrier and the delivery country.
                    sydaZo.GestionFP.FraisDePort fp = sydaZo.GestionFP.FraisDePort.LoadFromBase(Source, LienSGBDM.SGBDM.ListeConnexions, noTransporteur, _CdeClient.AdresseLivraison.Pays.NoPays);
                    fp.CalculFrais(_CdeClient);
                    // port takes the value CalculFrais returns for the whole order.
                    port = fp.CalculFrais(_CdeClient);
                };
                t.TraitmentComplete += delegate (DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
                {
                    if (Error == null)
                    {
                        // The computed cost is shown only when the calculation succeeded.
                        vNumericUpDownFdP.Value = port;
                    }
                    // Validate is re-evaluated whether the calculation succeeded or failed.
                    RefreshValideButton();
                };

                t.BeginExecute(this);
            }
            else
                vNumericUpDownFdP.Value = 0;
        }

        /// <summary>
        /// clic sur le bouton calcul des frais de port
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vButtonCalculFP_Click(object sender, EventArgs e)
        {
            CalculFP();
        }

        private void avRechFileTransporteur_DataValidated(object sender, EventArgs e)
        {
            // A null choice also enables the button, because null differs from the empty string;
            // CalculFP then sets the cost to 0. A real carrier triggers an immediate
            // recalculation.
            vButtonCalculFP.Enabled = avRechFileTransporteur.Choix != "";
            if (vButtonCalculFP.Enabled)
                CalculFP();
            RefreshValideButton();
        }

        /// <summary>
        /// on a changé de ligne de commande : si on peut supprimer, on active le bouton (...)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void browseCde_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The Delete button follows whether the grid currently has a valid selection.
            if (browseCde.SelectValide())
                vButtonSupprimer.Enabled = true;
            else
                vButtonSupprimer.Enabled = false;
        }

        private void avRechFileTransporteur_Validated(object sender, EventArgs e)
        {
            // Same button and Validate update as DataValidated, but without recalculating the
            // shipping cost.
            vButtonCalculFP.Enabled = avRechFileTransporteur.Choix != "";
            RefreshValideButton();
        }

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private MelnoBex.Templates.VButtonTemplate vButtonAnnuler;
        private MelnoBex.Templates.VButtonTemplate vButtonValider;
        private MelnoBex.VGroupBox vGroupBoxProduitsCde;
        private Listes.ListeAvecBouton browseCde;
        /// <summary>
        /// Column fields declare the grid columns; DisplayBrowse fills cells by position in the
        /// AddRange order, not by these names.
        /// </summary>
        private Browse.BrowseColumnHeader bColCdeCritmod;
        private Browse.BrowseColumnHeader bColCdeQteCde;
        private Browse.BrowseColumnHeader bColCdeQteExp;
        private Browse.BrowseColumnHeader bColCdeTaille;
        private MelnoBex.Templates.VButtonTemplate vButtonSupprimer;
        private MelnoBex.VLabel vLabelCB;
        private MelnoBex.VLabel vLabelModele;
        private MelnoBex.VLabel vLabelTaille;
        private MelnoBex.VLabel vLabelQte;
        private MelnoBex.VNumericUpDown vNumericUpDownQte;
        private RenraLix.AvCritmod avCritmod1;
        private LectureCodeBarres.ControlCode controlCode1;
        private RenraLix.AvRechFile avRechFileTaille;
        private MelnoBex.VGroupBox vGroupBoxAddCrit;
        private LienSGBDM.UIs.FileSchema fileCode;
        private Listes.BColumnHeader bColCdePVUTTC;
        private Listes.BColumnHeader bColCdeMontant;
        private MelnoBex.VLabel vLabel1;
        /// <summary>
        /// Holds the shipping cost, bound to the montantfrais field of si_det_fports; its value is
        /// copied to the order when the user validates.
        /// </summary>
        private LienSGBDM.UIs.SchemaNumericUpDown vNumericUpDownFdP;
        private MelnoBex.VButton vButtonCalculFP;
        private SqlPhotosCollection.MiniPhoto.DiaporamaModele diaporamaModele1;
        private RenraLix.AvRechFile avRechFileTransporteur;
        private MelnoBex.VGroupBox vGroupBox1;
        private MelnoBex.VLabel vLabel2;
        private Listes.BColumnHeader bColCdeQteAnnul;
        private LienSGBDM.UIs.FileSchema filesi_det_fports;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, when present, before the base form's
            // own cleanup.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifCde));
            this.vButtonAnnuler = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonValider = new MelnoBex.Templates.VButtonTemplate();
            this.vGroupBoxProduitsCde = new MelnoBex.VGroupBox();
            this.vButtonSupprimer = new MelnoBex.Templates.VButtonTemplate();
            this.controlCode1 = new LectureCodeBarres.ControlCode();
            this.fileCode = new LienSGBDM.UIs.FileSchema(this.components);
            this.vLabelCB = new MelnoBex.VLabel();
            this.browseCde = new Listes.ListeAvecBouton();
            this.bColCdeCritmod = new Browse.BrowseColumnHeader();
            this.bColCdeTaille = new Browse.BrowseColumnHeader();
            this.bColCdePVUTTC = new Listes.BColumnHeader();
            this.bColCdeQteCde = new Browse.BrowseColumnHeader();
            this.bColCdeQteAnnul = new Listes.BColumnHeader();
            this.bColCdeQteExp = new Browse.BrowseColumnHeader();
            this.bColCdeMontant = new Listes.BColumnHeader();
            this.vLabelModele = new MelnoBex.VLabel();
            this.vLabelTaille = new MelnoBex.VLabel();
            this.vLabelQte = new MelnoBex.VLabel();
            this.vNumericUpDownQte = new MelnoBex.VNumericUpDown();
            this.avCritmod1 = new RenraLix.AvCritmod();
            this.avRechFileTaille = new RenraLix.AvRechFile();
            this.vGroupBoxAddCrit = new MelnoBex.VGroupBox();
            this.diaporamaModele1 = new SqlPhotosCollection.MiniPhoto.DiaporamaModele();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vNumericUpDownFdP = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.filesi_det_fports = new LienSGBDM.UIs.FileSchema(this.components);
            this.vButtonCalculFP = new MelnoBex.VButton();
            this.avRechFileTransporteur = new RenraLix.AvRechFile();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vGroupBoxProduitsCde.SuspendLayout();
            this.vGroupBoxAddCrit.SuspendLayout();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vButtonAnnuler
            // 
            this.vButtonAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonAnnuler.IconSize = 32;
            this.vButtonAnnuler.Image = null;
            this.vButtonAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonAnnuler.ImageFromIconPack = "Annuler";
            this.vButtonAnnuler.Location = new System.Drawing.Point(385, 401);
            this.vButtonAnnuler.MultiLineLabel = true;
            this.vButtonAnnuler.Name = "vButtonAnnuler";
            this.vButtonAnnuler.Size = new System.Drawing.Size(75, 23);
            this.vButtonAnnuler.TabIndex = 4;
            this.vButtonAnnuler.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonAnnuler, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonAnnuler.UseVisualStyleBackColor = true;
            this.vButtonAnnuler.Click += new System.EventHandler(this.vButtonAnnuler_Click);
            // 
            // vButtonValider
            // 
            this.vButtonValider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonValider.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            ((System.Windows.Forms.Button)this.vButtonValider).DialogResult = System.Windows.Forms.DialogResult.None;
            this.vButtonValider.IconSize = 32;
            this.vButtonValider.Image = null;
            this.vButtonValider.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonValider.ImageFromIconPack = "Ok";
            this.vButtonValider.Location = new System.Drawing.Point(304, 401);
            this.vButtonValider.MultiLineLabel = true;
            this.vButtonValider.Name = "vButtonValider";
            this.vButtonValider.Size = new System.Drawing.Size(75, 23);
            this.vButtonValider.TabIndex = 3;
            this.vButtonValider.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vButtonValider, "Valide les modifications et ferme la fenêtre");
            this.vButtonValider.UseVisualStyleBackColor = true;
            this.vButtonValider.Click += new System.EventHandler(this.vButtonValider_Click);
            // 
            // vGroupBoxProduitsCde
            // 
            this.vGroupBoxProduitsCde.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxProduitsCde.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxProduitsCde.Controls.Add(this.vButtonSupprimer);
            this.vGroupBoxProduitsCde.Controls.Add(this.controlCode1);
            this.vGroupBoxProduitsCde.Controls.Add(this.vLabelCB);
            this.vGroupBoxProduitsCde.Controls.Add(this.browseCde);
            this.vGroupBoxProduitsCde.Location = new System.Drawing.Point(12, 123);
            this.vGroupBoxProduitsCde.Name = "vGroupBoxProduitsCde";
            this.vGroupBoxProduitsCde.Size = new System.Drawing.Size(448, 199);
            this.vGroupBoxProduitsCde.TabIndex = 1;
            this.vGroupBoxProduitsCde.TabStop = false;
            this.vGroupBoxProduitsCde.Text = "Produits de la commande client";
            this.vToolTip.SetToolTip(this.vGroupBoxProduitsCde, "");
            // 
            // vButtonSupprimer
            // 
            this.vButtonSupprimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonSupprimer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vButtonSupprimer.Enabled = false;
            this.vButtonSupprimer.IconSize = 32;
            this.vButtonSupprimer.Image = null;
            this.vButtonSupprimer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonSupprimer.ImageFromIconPack = "Supprimer";
            this.vButtonSupprimer.Location = new System.Drawing.Point(6, 170);
            this.vButtonSupprimer.MultiLineLabel = true;
            this.vButtonSupprimer.Name = "vButtonSupprimer";
            this.vButtonSupprimer.Size = new System.Drawing.Size(83, 23);
            this.vButtonSupprimer.TabIndex = 3;
            this.vButtonSupprimer.Text = "&Supprimer";
            this.vToolTip.SetToolTip(this.vButtonSupprimer, "Supprime l\'enregistrement actuellement sélectionné");
            this.vButtonSupprimer.UseVisualStyleBackColor = true;
            this.vButtonSupprimer.Click += new System.EventHandler(this.vButtonSupprimer_Click);
            // 
            // controlCode1
            // 
            this.controlCode1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.controlCode1.Champs = "code";
            this.controlCode1.FileSchema = this.fileCode;
            this.controlCode1.ForceColor = false;
            this.controlCode1.KeepDisplay = false;
            this.controlCode1.Location = new System.Drawing.Point(291, 170);
            this.controlCode1.Name = "controlCode1";
            this.controlCode1.Size = new System.Drawing.Size(151, 20);
            this.controlCode1.TabIndex = 1;
            this.vToolTip.SetToolTip(this.controlCode1, "");
            this.controlCode1.TypeRecherche = LectureCodeBarres.TypeRecherche.Article;
            this.controlCode1.EvRechercheTerminee += new System.EventHandler<LectureCodeBarres.EventArgsSelect>(this.controlCode1_EvRechercheTerminee);
            // 
            // fileCode
            // 
            this.fileCode.Table = "code";
            // 
            // vLabelCB
            // 
            this.vLabelCB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelCB.AutoSize = true;
            this.vLabelCB.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCB.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCB.Location = new System.Drawing.Point(221, 173);
            this.vLabelCB.Name = "vLabelCB";
            this.vLabelCB.Size = new System.Drawing.Size(64, 13);
            this.vLabelCB.TabIndex = 0;
            this.vLabelCB.Text = "Code &barres";
            this.vToolTip.SetToolTip(this.vLabelCB, "");
            // 
            // browseCde
            // 
            this.browseCde.ActiveLecture = false;
            this.browseCde.AllowDrop = true;
            this.browseCde.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.browseCde.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseCde.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseCde.BCreer = null;
            this.browseCde.BModifier = null;
            this.browseCde.BSelect = null;
            this.browseCde.BSupprimer = null;
            this.browseCde.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseCde.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseCde.ColorGrille = System.Drawing.Color.LightGray;
            this.browseCde.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.browseCde.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseCde.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.browseCde.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseCde.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColCdeCritmod,
            this.bColCdeTaille,
            this.bColCdePVUTTC,
            this.bColCdeQteCde,
            this.bColCdeQteAnnul,
            this.bColCdeQteExp,
            this.bColCdeMontant});
            this.browseCde.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseCde.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseCde.Location = new System.Drawing.Point(6, 19);
            this.browseCde.Name = "browseCde";
            this.browseCde.SelectNiveauTree = 0;
            this.browseCde.Size = new System.Drawing.Size(436, 145);
            this.browseCde.TabIndex = 2;
            this.browseCde.TailleHeader = 20;
            this.browseCde.Tailleligne = 18;
            this.browseCde.TailleSupHeader = 20;
            this.browseCde.Text = "browse1";
            this.vToolTip.SetToolTip(this.browseCde, "");
            this.browseCde.TreeColumn = null;
            this.browseCde.TypeFormSaisie = "";
            this.browseCde.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browseCde_SelectedIndexChanged);
            // 
            // bColCdeCritmod
            // 
            this.bColCdeCritmod.ChampSQL = "mod.code_modele";
            this.bColCdeCritmod.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeCritmod.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeCritmod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeCritmod.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeCritmod.IconPackImg = null;
            this.bColCdeCritmod.ListView = this.browseCde;
            this.bColCdeCritmod.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeCritmod.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeCritmod.Text = "Produit";
            this.bColCdeCritmod.Width = 120;
            // 
            // bColCdeTaille
            // 
            this.bColCdeTaille.ChampSQL = "taille.libelle";
            this.bColCdeTaille.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeTaille.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeTaille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeTaille.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeTaille.FormatChamp = Listes.ColumnCasing.Style;
            this.bColCdeTaille.IconPackImg = null;
            this.bColCdeTaille.ListView = this.browseCde;
            this.bColCdeTaille.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeTaille.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeTaille.Text = "Taille";
            this.bColCdeTaille.Width = 70;
            // 
            // bColCdePVUTTC
            // 
            this.bColCdePVUTTC.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColCdePVUTTC.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdePVUTTC.ColForeColor = System.Drawing.Color.Black;
            this.bColCdePVUTTC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdePVUTTC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdePVUTTC.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bColCdePVUTTC.IconPackImg = null;
            this.bColCdePVUTTC.ListView = this.browseCde;
            this.bColCdePVUTTC.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdePVUTTC.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdePVUTTC.Text = "PVUTTC";
            this.bColCdePVUTTC.Width = 90;
            // 
            // bColCdeQteCde
            // 
            this.bColCdeQteCde.ChampSQL = "det.qte_cde";
            this.bColCdeQteCde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeQteCde.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeQteCde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeQteCde.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeQteCde.FormatChamp = Listes.ColumnCasing.Entier0;
            this.bColCdeQteCde.IconPackImg = null;
            this.bColCdeQteCde.ListView = this.browseCde;
            this.bColCdeQteCde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeQteCde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeQteCde.Text = "Qté. commandée";
            this.bColCdeQteCde.Width = 70;
            // 
            // bColCdeQteAnnul
            // 
            this.bColCdeQteAnnul.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeQteAnnul.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeQteAnnul.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeQteAnnul.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeQteAnnul.FormatChamp = Listes.ColumnCasing.Entier0;
            this.bColCdeQteAnnul.IconPackImg = null;
            this.bColCdeQteAnnul.ListView = this.browseCde;
            this.bColCdeQteAnnul.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeQteAnnul.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeQteAnnul.Text = "Qté. Annulées";
            this.bColCdeQteAnnul.Width = 70;
            // 
            // bColCdeQteExp
            // 
            this.bColCdeQteExp.ChampSQL = "det.qte_exp";
            this.bColCdeQteExp.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeQteExp.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeQteExp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeQteExp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeQteExp.FormatChamp = Listes.ColumnCasing.Entier0;
            this.bColCdeQteExp.IconPackImg = null;
            this.bColCdeQteExp.ListView = this.browseCde;
            this.bColCdeQteExp.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeQteExp.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeQteExp.Text = "Qté. expédiée";
            this.bColCdeQteExp.Width = 70;
            // 
            // bColCdeMontant
            // 
            this.bColCdeMontant.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColCdeMontant.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeMontant.ColForeColor = System.Drawing.Color.Black;
            this.bColCdeMontant.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeMontant.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCdeMontant.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bColCdeMontant.IconPackImg = null;
            this.bColCdeMontant.ListView = this.browseCde;
            this.bColCdeMontant.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCdeMontant.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCdeMontant.Text = "Montant TTC";
            this.bColCdeMontant.Width = 90;
            // 
            // vLabelModele
            // 
            this.vLabelModele.AutoSize = true;
            this.vLabelModele.BackColor = System.Drawing.Color.Transparent;
            this.vLabelModele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelModele.Location = new System.Drawing.Point(10, 23);
            this.vLabelModele.Name = "vLabelModele";
            this.vLabelModele.Size = new System.Drawing.Size(42, 13);
            this.vLabelModele.TabIndex = 0;
            this.vLabelModele.Text = "&Modèle";
            this.vToolTip.SetToolTip(this.vLabelModele, "");
            // 
            // vLabelTaille
            // 
            this.vLabelTaille.AutoSize = true;
            this.vLabelTaille.BackColor = System.Drawing.Color.Transparent;
            this.vLabelTaille.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelTaille.Location = new System.Drawing.Point(10, 51);
            this.vLabelTaille.Name = "vLabelTaille";
            this.vLabelTaille.Size = new System.Drawing.Size(32, 13);
            this.vLabelTaille.TabIndex = 2;
            this.vLabelTaille.Text = "&Taille";
            this.vToolTip.SetToolTip(this.vLabelTaille, "");
            // 
            // vLabelQte
            // 
            this.vLabelQte.AutoSize = true;
            this.vLabelQte.BackColor = System.Drawing.Color.Transparent;
            this.vLabelQte.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelQte.Location = new System.Drawing.Point(10, 77);
            this.vLabelQte.Name = "vLabelQte";
            this.vLabelQte.Size = new System.Drawing.Size(47, 13);
            this.vLabelQte.TabIndex = 4;
            this.vLabelQte.Text = "&Quantité";
            this.vToolTip.SetToolTip(this.vLabelQte, "");
            // 
            // vNumericUpDownQte
            // 
            this.vNumericUpDownQte.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownQte.Enabled = false;
            this.vNumericUpDownQte.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownQte.Location = new System.Drawing.Point(67, 73);
            this.vNumericUpDownQte.Name = "vNumericUpDownQte";
            this.vNumericUpDownQte.Size = new System.Drawing.Size(76, 21);
            this.vNumericUpDownQte.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vNumericUpDownQte, "");
            this.vNumericUpDownQte.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vNumericUpDownQte.Validated += new System.EventHandler(this.vNumericUpDownQte_Validated);
            // 
            // avCritmod1
            // 
            this.avCritmod1.BackColor = System.Drawing.SystemColors.Control;
            this.avCritmod1.BaseModifier = "";
            this.avCritmod1.FormSize = new System.Drawing.Size(500, 300);
            this.avCritmod1.IgnoreRef = "";
            this.avCritmod1.Location = new System.Drawing.Point(67, 19);
            this.avCritmod1.Name = "avCritmod1";
            this.avCritmod1.PreActiveRechereche = false;
            this.avCritmod1.PremierMembre = true;
            this.avCritmod1.RefInterne = "c.no_critmod";
            this.avCritmod1.Size = new System.Drawing.Size(149, 21);
            this.avCritmod1.SqlAddTable = "_view_critere As _v";
            this.avCritmod1.SqlChampDeReference = "no_critmod";
            this.avCritmod1.TabIndex = 1;
            this.avCritmod1.Table = resources.GetString("avCritmod1.Table");
            this.avCritmod1.Titre = "Sélection d\'un modèle et de ses critères";
            this.vToolTip.SetToolTip(this.avCritmod1, "");
            this.avCritmod1.ApresSelectionParBouton += new Templates.ManagingParent.SelectEventHandler(this.avCritmod1_ApresSelectionParBouton);
            this.avCritmod1.AvValidated += new System.EventHandler(this.avCritmod1_AvValidated);
            // 
            // avRechFileTaille
            // 
            this.avRechFileTaille.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileTaille.Enabled = false;
            this.avRechFileTaille.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileTaille.IgnoreRef = "";
            this.avRechFileTaille.Location = new System.Drawing.Point(67, 46);
            this.avRechFileTaille.Name = "avRechFileTaille";
            this.avRechFileTaille.PreActiveRechereche = false;
            this.avRechFileTaille.Size = new System.Drawing.Size(149, 21);
            this.avRechFileTaille.SqlAddOrder = "ordre";
            this.avRechFileTaille.SqlAddTable = "libtaille";
            this.avRechFileTaille.SqlChampDeReference = "no_libtaille";
            this.avRechFileTaille.TabIndex = 3;
            this.avRechFileTaille.TableToUse = RenraLix.AvRechFile.table.Taille;
            this.avRechFileTaille.Titre = "";
            this.vToolTip.SetToolTip(this.avRechFileTaille, "");
            this.avRechFileTaille.ApresSelectionParBouton += new Templates.ManagingParent.SelectEventHandler(this.avRechFileTaille_ApresSelectionParBouton);
            this.avRechFileTaille.AvValidated += new System.EventHandler(this.avRechFileTaille_AvValidated);
            // 
            // vGroupBoxAddCrit
            // 
            this.vGroupBoxAddCrit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxAddCrit.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxAddCrit.Controls.Add(this.diaporamaModele1);
            this.vGroupBoxAddCrit.Controls.Add(this.avCritmod1);
            this.vGroupBoxAddCrit.Controls.Add(this.avRechFileTaille);
            this.vGroupBoxAddCrit.Controls.Add(this.vLabelModele);
            this.vGroupBoxAddCrit.Controls.Add(this.vLabelTaille);
            this.vGroupBoxAddCrit.Controls.Add(this.vLabelQte);
            this.vGroupBoxAddCrit.Controls.Add(this.vNumericUpDownQte);
            this.vGroupBoxAddCrit.Location = new System.Drawing.Point(12, 12);
            this.vGroupBoxAddCrit.Name = "vGroupBoxAddCrit";
            this.vGroupBoxAddCrit.Size = new System.Drawing.Size(448, 105);
            this.vGroupBoxAddCrit.TabIndex = 0;
            this.vGroupBoxAddCrit.TabStop = false;
            this.vGroupBoxAddCrit.Text = "Ajout d\'un nouveau produit";
            this.vToolTip.SetToolTip(this.vGroupBoxAddCrit, "");
            // 
            // diaporamaModele1
            // 
            this.diaporamaModele1.AllowDrop = true;
            this.diaporamaModele1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.diaporamaModele1.BackColor = System.Drawing.SystemColors.Window;
            this.diaporamaModele1.Location = new System.Drawing.Point(234, 19);
            this.diaporamaModele1.Modifiable = SqlPhotosCollection.DiaporamaModifiableState.Always;
            this.diaporamaModele1.Name = "diaporamaModele1";
            this.diaporamaModele1.OnePictureOnly = false;
            this.diaporamaModele1.PhotosSizeMax = 0;
            this.diaporamaModele1.Size = new System.Drawing.Size(196, 71);
            this.diaporamaModele1.SlideTime = 2000;
            this.diaporamaModele1.TabIndex = 6;
            this.diaporamaModele1.TitleDiaporamaByDefault = "Diaporama";
            this.vToolTip.SetToolTip(this.diaporamaModele1, "");
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(6, 19);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(73, 13);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Transporteur :";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vNumericUpDownFdP
            // 
            this.vNumericUpDownFdP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vNumericUpDownFdP.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownFdP.Champs = "montantfrais";
            this.vNumericUpDownFdP.FileSchema = this.filesi_det_fports;
            this.vNumericUpDownFdP.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownFdP.Location = new System.Drawing.Point(270, 36);
            this.vNumericUpDownFdP.Name = "vNumericUpDownFdP";
            this.vNumericUpDownFdP.Size = new System.Drawing.Size(87, 20);
            this.vNumericUpDownFdP.TabIndex = 3;
            this.vNumericUpDownFdP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.vToolTip.SetToolTip(this.vNumericUpDownFdP, "");
            // 
            // filesi_det_fports
            // 
            this.filesi_det_fports.Table = "si_det_fports";
            // 
            // vButtonCalculFP
            // 
            this.vButtonCalculFP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonCalculFP.Enabled = false;
            this.vButtonCalculFP.IconSize = 32;
            this.vButtonCalculFP.ImageFromIconPack = null;
            this.vButtonCalculFP.Location = new System.Drawing.Point(364, 34);
            this.vButtonCalculFP.MultiLineLabel = true;
            this.vButtonCalculFP.Name = "vButtonCalculFP";
            this.vButtonCalculFP.Size = new System.Drawing.Size(66, 23);
            this.vButtonCalculFP.TabIndex = 4;
            this.vButtonCalculFP.Text = "&Calculer";
            this.vToolTip.SetToolTip(this.vButtonCalculFP, "");
            this.vButtonCalculFP.UseVisualStyleBackColor = true;
            this.vButtonCalculFP.Click += new System.EventHandler(this.vButtonCalculFP_Click);
            // 
            // avRechFileTransporteur
            // 
            this.avRechFileTransporteur.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFileTransporteur.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileTransporteur.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileTransporteur.IgnoreRef = "";
            this.avRechFileTransporteur.Location = new System.Drawing.Point(6, 36);
            this.avRechFileTransporteur.Name = "avRechFileTransporteur";
            this.avRechFileTransporteur.PreActiveRechereche = false;
            this.avRechFileTransporteur.Size = new System.Drawing.Size(258, 21);
            this.avRechFileTransporteur.TabIndex = 1;
            this.avRechFileTransporteur.TableToUse = RenraLix.AvRechFile.table.Transporteur;
            this.avRechFileTransporteur.Titre = "";
            this.vToolTip.SetToolTip(this.avRechFileTransporteur, "");
            this.avRechFileTransporteur.DataValidated += new System.EventHandler(this.avRechFileTransporteur_DataValidated);
            this.avRechFileTransporteur.Validated += new System.EventHandler(this.avRechFileTransporteur_Validated);
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vLabel2);
            this.vGroupBox1.Controls.Add(this.vLabel1);
            this.vGroupBox1.Controls.Add(this.vButtonCalculFP);
            this.vGroupBox1.Controls.Add(this.avRechFileTransporteur);
            this.vGroupBox1.Controls.Add(this.vNumericUpDownFdP);
            this.vGroupBox1.Location = new System.Drawing.Point(12, 328);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(448, 67);
            this.vGroupBox1.TabIndex = 2;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Frais de port";
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // vLabel2
            // 
            this.vLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(267, 19);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(55, 13);
            this.vLabel2.TabIndex = 2;
            this.vLabel2.Text = "Montant : ";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // ModifCde
            // 
            this.AcceptButton = this.vButtonValider;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vButtonAnnuler;
            this.ClientSize = new System.Drawing.Size(472, 438);
            this.Controls.Add(this.vGroupBox1);
            this.Controls.Add(this.vGroupBoxAddCrit);
            this.Controls.Add(this.vGroupBoxProduitsCde);
            this.Controls.Add(this.vButtonValider);
            this.Controls.Add(this.vButtonAnnuler);
            this.MinimumSize = new System.Drawing.Size(480, 380);
            this.Name = "ModifCde";
            this.Text = "Modification de la commande client";
            this.vToolTip.SetToolTip(this, "");
            this.Shown += new System.EventHandler(this.ModifCde_Shown);
            this.vGroupBoxProduitsCde.ResumeLayout(false);
            this.vGroupBoxProduitsCde.PerformLayout();
            this.vGroupBoxAddCrit.ResumeLayout(false);
            this.vGroupBoxAddCrit.PerformLayout();
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

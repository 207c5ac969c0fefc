/*
 * Shows the outstanding order lines for the model selected in a Browse of the parent FSMere form,
 * plus a summary grid of totals. ContextControlChanged builds the base filter from the reference
 * field of that Browse. UpdateData adds the order-type and store filters and regenerates browse2
 * only when the resulting clause has changed. browse2_ApresConstructionListe then sums the loaded
 * rows into Browse1, grouped by the key held in the amount cell, and removes the rows the combo
 * excludes. Resize_Browse keeps the summary panel tall enough for three rows. _baseQuery,
 * _cacheRef and BTableColAdd carry state between these calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using MelnoBex;
using Browse;
using Ressources = LoadResources.LoadPack;

namespace FicheStock
{
    /// <summary>
    /// Cette classe permet d'afficher l'onglet des commandes
    /// </summary>
    internal partial class Commande : ObnoTor.FormFlottante.TabForm
    {
        #region Variables / Constructeur
        /// <summary>
        /// Movement binder built over browse2. UpdateData sets its MagFilter to "0" when every
        /// store is checked, or to the chosen store otherwise.
        /// </summary>
        private TelleLio.Lieur.LieurMouvements _LieurMouvements;
        /// <summary>
        /// Last WHERE clause sent to browse2. UpdateData compares against it to skip a reload when
        /// nothing changed. Starting at "" makes the first non-empty clause load.
        /// </summary>
        private string _cacheRef = "";
        /// <summary>
        /// Filter on the selected model, set by ContextControlChanged. While it is empty,
        /// UpdateData never reloads browse2.
        /// </summary>
        private string _baseQuery = "";
        /// <summary>
        /// Size columns mirrored into Browse1. They are created once, on the first list build, with
        /// the length browse2.TableColAdd had at that moment.
        /// </summary>
        private BrowseColumnHeader[] BTableColAdd;

        /// <summary>
        /// Constructeur de la Form
        /// </summary>
        public Commande()
            : base()
        {
            // Must run first, because the ForceFormat calls below work on headers created here.
            InitializeComponent();

            //Colonne Collections
            Browse.AutoFormat.ForceFormat(browseColumnHeader4, Browse.FormatHeaderType.Magasin, "mag", "soc");
            // The alias arguments match the table aliases in the columns' ChampSQL expressions,
            // such as "e" for e.flag_type and e.code_ent.
            Browse.AutoFormat.ForceFormat(browseColumnHeader3, Browse.FormatHeaderType.TypeCde, "e");
            Browse.AutoFormat.ForceFormat(browseColumnHeader1, Browse.FormatHeaderType.Collection, "col");
            //
            // Type des colonnes de la liste
            Browse.AutoFormat.ForceFormat(bLigne, Browse.FormatHeaderType.Code_Ligne, "l");
            //
            Browse.AutoFormat.ForceFormat(bEnt, Browse.FormatHeaderType.Code_Ent, "e");
            Browse.AutoFormat.ForceFormat(bMontant, Browse.FormatHeaderType.MonnaieMag, "mon");
            // Browse1 rows are filled in code by browse2_ApresConstructionListe, and this header
            // gets an empty alias.
            Browse.AutoFormat.ForceFormat(bMontantTotal, Browse.FormatHeaderType.MonnaieMag, "");
            // 
            _LieurMouvements = new TelleLio.Lieur.LieurMouvements(browse2, TelleLio.Lieur.TypeMouvement.Commande, -1);

            //Par défaut:
            vComboBox1.SelectedIndex = 0;

            //Créer info Modèle
            infoModele1 = new IModele();
            // The model panel stays hidden while docked; Commande_EventFlotant shows it. Its
            // height is the info control's height plus 4 pixels.
            vPanel1.Visible = false;
            vPanel1.Controls.Add(infoModele1);
            vPanel1.Height = infoModele1.Height + 4;
            infoModele1.Dock = DockStyle.Top;
            // Outside design mode, subscribes to store-list changes and applies the current list
            // at once. Form_FormClosed removes the subscription.
            if (!Parametre.Params.DesignMode)
            {
                FSMere.EvModificationDesMagasins += new EventHandler<FSMere.EventArgsListMagasin>(FSMere_EvModificationDesMagasins);
                FSMere_EvModificationDesMagasins(this, new FSMere.EventArgsListMagasin(FSMere.ListMagasin));
            }
            // Replaces the designer save name with one built from the runtime type name.
            browse2.NomDeSauveGarde = "browse2" + this.GetType().ToString();
        }

        /// <summary>
        /// Re-enables every store, then disables each available store whose number is absent from
        /// the event's list. Resetting first clears disables left by an earlier list.
        /// </summary>
        private void FSMere_EvModificationDesMagasins(object sender, FSMere.EventArgsListMagasin e)
        {
            this.avMagasin2.SetAllMagasinActive();
            foreach (InfosReaders.InfosMagasin info in this.avMagasin2.MagasinsDispo)
            {
                this.avMagasin2.SetActivity(info, e.ListMagasin.Contains(info.NoMagasin));
            }
        }
        #endregion

        #region Gestion du flotant
        /// <summary>
        /// Gère le resultat click des contrôles lié à ce TabForm
        /// </summary>
        /// <param name="ContextControl">le controle pour le qu'elle on recoit l'évènement</param>
        /// <param name="IsVisible"></param>
        public override void ContextControlChanged(Control ContextControl, bool IsVisible)
        {
            // Reacts only when a Browse becomes visible inside an FSMere form. Every other case
            // goes straight to the base call.
            if (IsVisible && ContextControl is Browse.Browse)
            {
                Form Frm = ContextControl.FindForm();
                if (Frm is FSMere)
                {
                    FSMere M = Frm as FSMere;
                    
                    Browse.Browse B = ContextControl as Browse.Browse;
                    infoModele1.BrowseRef = ContextControl as Browse.Browse;
                    infoModele1.ModifInfo(M.InfoCurrentModele);
                    browse2.Text = infoModele1.NomDuModele();
                    
                    // An empty reference becomes "0", giving l.no_critmod = '0'. Quotes are
                    // doubled so the value stays inside the quoted SQL literal.
                    string NoCrit = B.ChampDeReference.ToString();
                    if (NoCrit == "") NoCrit = "0";
                    NoCrit = NoCrit.Replace("'", "''");
                    
                    // Order lines and the size-grid rows are filtered on the same critmod number.
                    _baseQuery = "l.no_critmod = '" + NoCrit + "'";
                    browse2.SqlWhereGT = "c.no_critmod = '" + NoCrit + "'";

                    UpdateData();
                }
            }
            base.ContextControlChanged(ContextControl, IsVisible);
        }
        #endregion

        #region Méthode public override UpdateData, UpdateIU
        /// <summary>
        /// Builds base + type + store filter. With combo index 2 and store "3" chosen, the clause
        /// is "l.no_critmod = '12' AND e.flag_type &lt; '256' and e.no_magasin = '3'". Index 0 adds
        /// no type filter.
        /// </summary>
        private void UpdateData()
        {
            string WhereQuery = _baseQuery;
            if (avMagasin2.Checked)
                _LieurMouvements.MagFilter = "0"; // Pour Browse Select Query
            else  _LieurMouvements.MagFilter = avMagasin2.Choix;


            //Filtrage du browse: choix magasin, saison, réassort
            switch (vComboBox1.SelectedIndex)
            {
                // Index 2 keeps flag_type below 256, index 1 keeps 256 and above, and index 0
                // keeps both.
                case 2://Saison
                    WhereQuery += " AND e.flag_type < '" + 256 + "'";

                    break;
                case 1://Réassort
                    WhereQuery += " AND e.flag_type >= '" + 256 + "'";
                    break;
            }
            // Magasin
            if (!avMagasin2.Checked)
                WhereQuery += " and e.no_magasin = '" + (avMagasin2.Choix ?? "").Replace("'", "''") + "'";

            // Reloads only after a model has been set and only when the clause differs from the
            // cached one. Showing the tab again with the same filters therefore does not re-query.
            if (_baseQuery != "" && _cacheRef != WhereQuery)
            {
                this.browse2.SqlAddWhere = WhereQuery;
                _cacheRef = WhereQuery;
                // Pour répondre à une demande renouvelé, les totaux sont actualisés si l'onglet a été modifié
                browse2.GeneListe();
            }
        }



        /// <summary>
        /// The button is visible only while floating, since Commande_EventEncrage hides it.
        /// </summary>
        private void vButton1_Click(object sender, EventArgs e)
        {
            this.CloseFlotante();
        }

        /// <summary>
        /// Skipped while hidden. ContextControlChanged calls UpdateData again when the tab becomes
        /// visible.
        /// </summary>
        private void avMagasin1_ChangerCodeMag(object sender, EventArgs e)
        {
            if (IsVisible)
                UpdateData();
        }

        /// <summary>
        /// Same visibility rule as the store change. A combo change while hidden is applied on the
        /// next ContextControlChanged.
        /// </summary>
        private void vComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsVisible)
                UpdateData();
        }

        /// <summary>
        /// Labels the total row in the Magasins column according to the combo choice. Apparence 3
        /// is set for all three indexes.
        /// </summary>
        private void browse2_EventDataTotal(object sender, Listes.EventDataTotalArgs e)
        {
            switch (vComboBox1.SelectedIndex)
            {
                case 0:
                    e.LigneTotal.data[browseColumnHeader4.Index].Text = Ressources.Translate("Total");
                    break;
                case 2:
                    e.LigneTotal.data[browseColumnHeader4.Index].Text = Ressources.Translate("Total saison");
                    break;
                case 1:
                    e.LigneTotal.data[browseColumnHeader4.Index].Text = Ressources.Translate("Total réassort");
                    break;
            }
            e.LigneTotal.data[browseColumnHeader4.Index].Apparence = 3;
        }

        /// <summary>
        /// Met à jour l'interface en fonction des Paramétres courant de l'utilisateur
        /// </summary>
        public override void UpdateIU()
        {
            // In design mode this returns before base.UpdateIU and before theme colours are read.
            if (Parametre.Params.DesignMode)
                return;

            base.UpdateIU();

            bStyle2.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurEcriture;
            //
            browseColumnHeader3.ColForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurImportant3;
            //
            Resize_Browse();
        }
        #endregion

        /// <summary>
        /// Mirrors the parent form's current store selector into avMagasin2 and keeps the two in
        /// sync. The handler is called once directly with null args to copy the present state.
        /// </summary>
        private void Commande_Load(object sender, EventArgs e)
        {
            Form f = this.Parent.FindForm();
            if (f is FSMere)
            {
                RenraLix.AvMagasin M = (f as FSMere).CurrentMagasin;
                M.DataChanged += new EventHandler(CurrentMagasin_DataChanged);
                CurrentMagasin_DataChanged(M, null);

                // The form's closing is the point where the static store-list subscription is
                // released.
                f.FormClosed += new FormClosedEventHandler(Form_FormClosed);
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!Parametre.Params.DesignMode)
                FSMere.EvModificationDesMagasins -= new EventHandler<FSMere.EventArgsListMagasin>(FSMere_EvModificationDesMagasins);
        }

        private void CurrentMagasin_DataChanged(object sender, EventArgs e)
        {
            // sender must be an AvMagasin; the direct call from Commande_Load passes the parent's
            // selector.
            avMagasin2.SelectedMagasin = (sender as RenraLix.AvMagasin).SelectedMagasin;
            avMagasin2.Checked = (sender as RenraLix.AvMagasin).Checked;
        }

        private void browse2_ApresConstructionListe(object sender, Listes.EventBrowseArgs e)
        {
            // Mirror columns are created only on the first build. Later builds reuse this array's
            // length when indexing browse2.TableColAdd.
            if (BTableColAdd == null)
            {
                BTableColAdd = new BrowseColumnHeader[browse2.TableColAdd.Length];
                for (int i = 0; i < BTableColAdd.Length; i++)
                    BTableColAdd[i] = browse2.CreateColTaille();
                Browse1.Columns.AddRange(BTableColAdd);
            }

            Browse1.BeginUpdate();
            try
            {
                Browse1.Items.Clear();
                int i;
                // Captions and widths are recopied on every build so they follow browse2's size
                // columns.
                for (i = 0; i < BTableColAdd.Length; i++)
                {
                    BTableColAdd[i].Text = browse2.TableColAdd[i].Text;
                    BTableColAdd[i].Width = browse2.TableColAdd[i].Width;
                }


                int index;
                index = 0;
                // For each key, three rows: index 0 is the overall total, 1 is saison and 2 is
                // réassort.
                Dictionary<string, List<Listes.BListViewItem>> Results = new Dictionary<string, List<Listes.BListViewItem>>();

                for (; index < e.Items.Count; index++)
                {
                    // The amount cell's Donnees is an object array: [0] is the amount and [1] is
                    // the grouping key.
                    string sDev = (string) ((object[]) e.Items[index].data[bMontant.Index].Donnees)[1];

                    // gestion grille Total / Saison / Réassort
                    if (!Results.ContainsKey(sDev))
                    {
                        Results.Add(sDev, new List<Listes.BListViewItem>());

                        // Each new row gets a data array as wide as Browse1's columns, including
                        // the added size columns.
                        for (i = 0; i < 3; i++)
                        {
                            Results[sDev].Add(new Listes.BListViewItem());
                            Results[sDev][i].data = new Listes.BListViewModule[Browse1.Columns.Count];
                        }

                        Results[sDev][0].data[bColumnHeader1.Index].Donnee = Ressources.Translate("Total");
                        Results[sDev][1].data[bColumnHeader1.Index].Donnee = Ressources.Translate("Total saison");
                        Results[sDev][2].data[bColumnHeader1.Index].Donnee = Ressources.Translate("Total réassort");

                        Results[sDev][0].data[bMontantTotal.Index].Decimal = 0;
                        Results[sDev][1].data[bMontantTotal.Index].Decimal = 0;
                        Results[sDev][2].data[bMontantTotal.Index].Decimal = 0;
                    }

                    // Totaux
                    Results[sDev][0].data[bMontantTotal.Index].Decimal += Convert.ToDecimal(((object[]) e.Items[index].data[bMontant.Index].Donnees)[0]);
                    // Every row adds to row 0, whatever its type and whatever the combo choice.
                    Results[sDev][0].data[bColumnHeader3.Index].Int64 += e.Items[index].data[browseColumnHeader8.Index].Int64; //total
                    Results[sDev][0].data[bColumnHeader4.Index].Int64 += e.Items[index].data[browseColumnHeader9.Index].Int64; //restant
                    Results[sDev][0].data[bColumnHeader5.Index].Int64 += e.Items[index].data[browseColumnHeader10.Index].Int64; //annule

                    int iColonne;
                    for (iColonne = 0; iColonne < BTableColAdd.Length; iColonne++)
                        Results[sDev][0].data[BTableColAdd[iColonne].Index].Int64 += e.Items[index].data[browse2.TableColAdd[iColonne].Index].Int64;

                    // flags[0] holds the flag_type value tested below.
                    object[] flags = (object[]) e.Items[index].data[browseColumnHeader3.Index].Donnee;

                    // A flag_type with bit 256 clear counts as saison. UpdateData applies the same
                    // split in SQL as flag_type < 256 against >= 256.
                    if ((Listes.BListView.ConvertEntier(flags[0]) & 256) == 0)
                    {
                        // saison
                        Results[sDev][1].data[bMontantTotal.Index].Decimal += Convert.ToDecimal(((object[]) e.Items[index].data[bMontant.Index].Donnees)[0]);
                        Results[sDev][1].data[bColumnHeader3.Index].Int64 += e.Items[index].data[browseColumnHeader8.Index].Int64; //total
                        Results[sDev][1].data[bColumnHeader4.Index].Int64 += e.Items[index].data[browseColumnHeader9.Index].Int64; //restant
                        Results[sDev][1].data[bColumnHeader5.Index].Int64 += e.Items[index].data[browseColumnHeader10.Index].Int64; //annule

                        for (iColonne = 0; iColonne < BTableColAdd.Length; iColonne++)
                            Results[sDev][1].data[BTableColAdd[iColonne].Index].Int64 += e.Items[index].data[browse2.TableColAdd[iColonne].Index].Int64;


                        // With combo index 1, saison rows are removed from the list after being
                        // counted. Decrementing index stops the item that shifts into this slot
                        // from being skipped: with three items, removing item 1 returns index to
                        // 0, and the loop then reads the former item 2 at index 1.
                        if (vComboBox1.SelectedIndex == 1)
                        {
                            // commandes de réassort
                            e.Items.Remove(e.Items[index]);
                            --index;
                        }
                    }
                    else
                    {
                        // réassort
                        Results[sDev][2].data[bMontantTotal.Index].Decimal += Convert.ToDecimal(((object[]) e.Items[index].data[bMontant.Index].Donnees)[0]);
                        Results[sDev][2].data[bColumnHeader3.Index].Int64 += e.Items[index].data[browseColumnHeader8.Index].Int64; //total
                        Results[sDev][2].data[bColumnHeader4.Index].Int64 += e.Items[index].data[browseColumnHeader9.Index].Int64; //restant
                        Results[sDev][2].data[bColumnHeader5.Index].Int64 += e.Items[index].data[browseColumnHeader10.Index].Int64; //annule

                        for (int k = 0; k < BTableColAdd.Length; k++)
                            Results[sDev][2].data[BTableColAdd[k].Index].Int64 += e.Items[index].data[browse2.TableColAdd[k].Index].Int64;

                        // With combo index 2, réassort rows are removed the same way, after being
                        // counted in row 2.
                        if (vComboBox1.SelectedIndex == 2)
                        {
                            // commandes de saison
                            e.Items.Remove(e.Items[index]);
                            --index;
                        }
                    }
                }

                // Rows are added by kind, then by key. With two keys, Browse1 gets both Total
                // rows, then both saison rows, then both réassort rows.
                for (int j = 0; j < 3; j++)
                {
                    foreach (KeyValuePair<string, List<Listes.BListViewItem>> result in Results)
                    {
                        // Gives the summed amount the same [amount, key] shape as browse2's amount
                        // cell.
                        result.Value[j].data[bMontantTotal.Index].donnee = new object[] {result.Value[j].data[bMontantTotal.Index].Decimal, result.Key};

                        Browse1.Items.Add(result.Value[j]);
                    }
                }
            }
            finally
            {
                // In the finally block so Browse1 leaves update mode even if a cast or conversion
                // above throws.
                Browse1.EndUpdate();
            }

            // Rebuilding can change column widths and so whether the horizontal scrollbar shows,
            // so the height is recomputed.
            Resize_Browse();
        }

        /// <summary>
        /// Docked mode hides the model panel and close button, then refits the summary height.
        /// </summary>
        private void Commande_EventEncrage(object sender, EventArgs e)
        {
            vPanel1.Visible = false;
            vButton1.Visible = false;
            Resize_Browse();
        }

        /// <summary>
        /// Floating mode shows the model panel and close button.
        /// </summary>
        private void Commande_EventFlotant(object sender, EventArgs e)
        {
            vPanel1.Visible = true;
            vButton1.Visible = true;
            Resize_Browse();
        }

        /// <summary>
        /// The height is the header plus three rows plus two border distances, plus the horizontal
        /// scrollbar when it is visible. With header 20 and rows 18, that is 20 + 54 + 2 ×
        /// DistanceAvecleBord.
        /// </summary>
        private void Resize_Browse()
        {
            // c'est fait par windows au restauration de la taille, il ne peut faire mieux
            if (Browse1.IsHScrollVisible())
                vPanel2.Height = Browse1.TailleHeader + Browse1.Tailleligne * 3 + Browse1.DistanceAvecleBord * 2 + Browse1.HauteurScrollBarH;
            else
                vPanel2.Height = Browse1.TailleHeader + Browse1.Tailleligne * 3 + Browse1.DistanceAvecleBord * 2;

            // Browse1 is set to the panel's height so the three-row fit also applies to the grid
            // itself.
            Browse1.Height = vPanel2.Height;
            Browse1.Invalidate();
        }

        /// <summary>
        /// Restored column widths can show or hide the scrollbar, so the height is refitted.
        /// </summary>
        private void Browse1_ApresRestaureColonnes(object sender, EventArgs e)
        {
            Resize_Browse();
        }

        /// <summary>
        /// Scrollbar visibility changes the required height by HauteurScrollBarH.
        /// </summary>
        private void Browse1_ChangeVisibleHScrollbar(object sender, EventArgs e)
        {
            Resize_Browse();
        }

        /// <summary>
        /// Size columns are right-aligned like the other numeric columns of browse2.
        /// </summary>
        private void browse2_AvantAddColonneTaille(object sender, Listes.BrowseEventColonnneTaille e)
        {
            e.ColonneTaille.ColAlign = ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Keeps Browse1's size columns right-aligned like its numeric totals.
        /// </summary>
        private void Browse1_AvantAddColonneTaille(object sender, Listes.BrowseEventColonnneTaille e)
        {
            e.ColonneTaille.ColAlign = ContentAlignment.MiddleRight;
        }
    }
}

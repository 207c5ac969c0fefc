/*
 * Shows sales days in an upper list (browse1) and the receipts of the selected day in a lower list
 * (browse2), with buttons and menu entries that open the day, a receipt, its customer or the
 * statistics window. Selecting a day row, or rebuilding browse1, writes the day key into browse2's
 * filter and reloads browse2. Each browse2 build then fills the six payment columns from one
 * payment query, and starts a background count that fills the total row and two ratio labels. A
 * checkbox in the date header switches browse1 between a flat list and a date, store and till tree
 * whose group and day rows receive summed objective, realised and footfall values. The saved
 * layout must come first: browse1_EventApresLectureXml allocates the saved sort icons that EnArbre
 * needs, applies the stored tree mode and only then lets the checkbox react.
 */
using System;
using System.Data;
using System.Drawing;
using Browse;
using DesignProgress;
using MelnoBex;
using LienSGBDM;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using ParamsControl = TemplateObjet.ParamsControl;
using Listes;
using Ventes.Statistiques;
using Ventes.Properties;
using Parametre;
using ObnoTor;
using JaldaNex;
using LoadResources;
using System.ComponentModel;
using Clients;
using ObnoTor.FormFlottante;

namespace Ventes
{
    /// <summary>
    /// A VForm that overrides UpdateIU for theme colours and handles its own Shown and
    /// AvantSauvegardXml events. The designer region at the end creates both lists, their columns,
    /// styles and buttons, and wires most handlers. The constructor adds the rest.
    /// </summary>
    public class ListeVentes : VForm
    {
        /// <summary>
        /// Stays false until browse1_EventApresLectureXml has applied the saved layout.
        /// vTree_CheckedChanged ignores every change while it is false, so restoring the checkbox
        /// state does not rebuild the list a second time.
        /// </summary>
        private bool _TestLecture = false;
        /// <summary>
        /// Entry in browse2's context menu. ContextMenu_Popup enables it only when the selected
        /// receipt has a customer number other than "0".
        /// </summary>
        private VMenuItem _VMClient;
        /// <summary>
        /// Entry in browse1's context menu. It forwards to the statistics button so both paths
        /// share vStat_Click.
        /// </summary>
        private VMenuItem _VmStat;
        /// <summary>
        /// Holds only 0 or 1 after a header click. 1 means descending dates. The value is also the
        /// date header's image index and is saved as "Ordre de Arbre".
        /// </summary>
        private int _OrdreArbre = 1;

        /// <summary>
        /// Position of the objective column in each row's data array. DonneeDeLArbre uses it to
        /// style parent rows in tree mode.
        /// </summary>
        private readonly int _IndexObjectif;
        private readonly int _IndexRealise;
        private readonly int _PoucentageObjectif;
        /// <summary>
        /// Positions in browse1.StyleCase, read once in the constructor. Cells receive these
        /// integers through Apparence rather than the style objects.
        /// </summary>
        private readonly int _IndexStyleMag;
        private readonly int _IndexStyleJournee;
        private readonly int _IndexStyleErr;
        private readonly int _IndexStyleOK;
        /// <summary>
        /// Positions in browse2.StyleCase. bOk and bErr sit at different positions in the two
        /// lists, so each list has its own index.
        /// </summary>
        private readonly int _IndexDStyleErr;
        private readonly int _IndexDStyleOK;
        private readonly int _IndexDEnAttente;
        private readonly int _IndexStyleCloture;
        private readonly int _IndexStyleFin;
        private readonly int _IndexStyleFinErr;
        /// <summary>
        /// One saved sort icon per browse1 column, indexed by column Index. It is null until
        /// browse1_EventApresLectureXml sizes it, and EnArbre reads or writes it in both modes.
        /// </summary>
        private int[] _SauveOrdre;
        /// <summary>
        /// Row data positions of the Rg1 to Rg6 columns. Payment i of a receipt line goes into
        /// _IndexReg[i], so entry 0 is the first payment column.
        /// </summary>
        private readonly int[] _IndexReg = new int[6];
        /// <summary>
        /// The selected day key as text, or "0" when nothing is selected.
        /// browse2_EventAvantGesliste sets it before each browse2 build, and
        /// browse2_AppelTraitement places it in the payment query.
        /// </summary>
        private string _ChampNo = "0";
		/// <summary>
		/// Entry in browse2's list menu that forwards to the receipt detail button. MBrowse_Popup
		/// keeps its Enabled state in step with that button.
		/// </summary>
		private VMenuItem _Modification;
		/// <summary>
		/// Plain "-" entry kept directly under _Modification by MBrowse_Popup.
		/// </summary>
		private VMenuItem _Separateur;

        /// <summary>
        /// Finishes the setup that the designer code cannot express: formats, row callbacks, extra
        /// styles and images, menus, SQL placeholders and the payment columns. Several later steps
        /// depend on earlier ones, as noted at each step.
        /// </summary>
        public ListeVentes()
        {
            // Creates every control, column and style used below, and fills both StyleCase lists.
            // Every statement after it depends on this call.
            this.InitializeComponent();

            // The store column gets no SQL field in InitializeComponent. EnArbre later copies this
            // column's ChampSQL into the tree column, where it must expand to the four store
            // fields that browse1_TreeFormat reads.
            AutoFormat.ForceFormat(this.browseColumnHeader2, FormatHeaderType.Magasin, "mag", "soc");
            // Formats the receipt number column with alias "l", the receipt line table used by
            // browse2's query.
            AutoFormat.ForceFormat(this.bCodedebit, FormatHeaderType.N_Debit, "l");

            // The text of each receipt number cell comes from _TransformeNdebit, including the raw
            // count on the total row.
            this.bCodedebit.procStyle = this._TransformeNdebit;

            // on ajoute le CheckBackList à la cellule du header browse1
            this.browseColumnHeader1.AddControl(this.vTree);
            // The negative width keeps the header text clear of the tree checkbox placed in the
            // same cell.
            this.browseColumnHeader1.MargeColumn = new Rectangle(0, 0, -this.vTree.Width, 0);
            // Places the checkbox once now. Afterwards it is placed again on every resize of the
            // header control.
            this.Control_SizeChanged(this.browseColumnHeader1, EventArgs.Empty);
            // The checkbox lives inside the header cell, so it has to move whenever that header
            // changes size.
            this.browseColumnHeader1.Control.SizeChanged += this.Control_SizeChanged;

            // DonneeDeLArbre is called with the data reader and the item collection while browse1
            // reads rows. It styles the item added last.
            this.browse1.procGT = DonneeDeLArbre;
            // Same hook for browse2. _DetailIcone sets each receipt's status icon.
            this.browse2.procGT = this._DetailIcone;

            // bOk and bErr are also in browse1.StyleCase. They are added here so browse2 can show
            // the same OK and error icons.
            this.browse2.StyleCase.Add(this.bOk);
            this.browse2.StyleCase.Add(this.bErr);
            // Pending style for browse2, using image 2 (the third image added below).
            var bStyle = new BStyle();
            bStyle.ImageIndex = 2;
            this.browse2.StyleCase.Add(bStyle);

            // The order of these images sets their indices: 0 update OK, 1 update error, 2
            // pending, 3 closed, 4 end of day, 5 day error. The ImageIndex values of the styles
            // and the sort icons rely on this order.
            this.imageList.Images.Add(LoadPack.Images("MiseJourOK"));
            this.imageList.Images.Add(LoadPack.Images("MiseJourErr"));
            this.imageList.Images.Add(LoadPack.Images("EnAttente"));
            this.imageList.Images.Add(LoadPack.Images("MiseJourCloture"));
            this.imageList.Images.Add(LoadPack.Images("FinDeJournee"));
            this.imageList.Images.Add(LoadPack.Images("ErreurJournee"));

            // Each ?IMG<...> tag names one of the icons loaded just above, so the legend matches
            // the icons drawn in the cells.
            this.bCodedebit.InfoToolTip = LoadPack.Translate("?IMG<MiseJourOK> Débit mise à jour sans erreur\n" +
                                                           "?IMG<MiseJourErr> Débit avec au moins une erreur de mise à jour\n" +
                                                           "?IMG<EnAttente> Débit en attente");
            this.browseColumnHeader1.InfoToolTip = LoadPack.Translate("?IMG<MiseJourOK> Journée sans erreur de mise à jour de stock\n" +
                                                                    "?IMG<MiseJourErr> Journée avec des erreurs de mise à jour de stock");
            this.browseColumnHeader4.InfoToolTip = LoadPack.Translate("?IMG<MiseJourCloture> Journée sans erreur de mise à jour de stock et clôturée\n" +
                                                                    "?IMG<FinDeJournee> Journée validée par une fin de journée\n" +
                                                                    "?IMG<ErreurJournee> Erreur sur la journée contactez la Hot line!!!");


            // Indexs de colonnes constant pour ne pas demander à la colonne a chaque fois.
            this._IndexObjectif = this.cObjectif.Index;
            this._IndexRealise = this.cRealise.Index;
            this._PoucentageObjectif = this.cPCent.Index;

            // Style positions are looked up once, after InitializeComponent has filled StyleCase.
            // The row callbacks assign these indices, not the style objects.
            this._IndexStyleMag = this.browse1.StyleCase.IndexOf(this.bMagasin);
            this._IndexStyleJournee = this.browse1.StyleCase.IndexOf(this.bJournee);
            this._IndexStyleOK = this.browse1.StyleCase.IndexOf(this.bOk);
            this._IndexStyleErr = this.browse1.StyleCase.IndexOf(this.bErr);
            this._IndexStyleCloture = this.browse1.StyleCase.IndexOf(this.bClose);
            this._IndexStyleFin = this.browse1.StyleCase.IndexOf(this.bFin);
            this._IndexStyleFinErr = this.browse1.StyleCase.IndexOf(this.bFinErr);

            // These must be read after the three Add calls above, which append the browse2 styles.
            this._IndexDStyleOK = this.browse2.StyleCase.IndexOf(this.bOk);
            this._IndexDStyleErr = this.browse2.StyleCase.IndexOf(this.bErr);
            this._IndexDEnAttente = this.browse2.StyleCase.IndexOf(bStyle);

            // Menu pour accéder au client
            this._VMClient = new VMenuItem(LoadPack.Translate("Modification du client"));
            this._VMClient.Click += this._VMClient_Click;
            this.browse2.ContextMenu.MenuItems.Add(this._VMClient);
            // Recomputes the entry's position and Enabled state every time the menu opens, so it
            // follows the current selection.
            this.browse2.ContextMenu.Popup += this.ContextMenu_Popup;

            this.browse2.SqlAddColSelect = string.Format(this.browse2.SqlAddColSelect,
                133693440,           //'{0}'
                1048576);            //'{1}'

            // La variation
            this.bRemise.ChampSQL = string.Format(this.bRemise.ChampSQL,
                133693440,                                                   //'{0}'
                524288,                                                      //'{1}'
                6815744,                                                     //'{2}'
                7864320,                                                     //'{3}'
                5767168,                                                     //'{4}'
                StringSQL.FormatSQLDate(Parametre.CurrentUser.Params.Comportement.DateDActivation), //'{5}' --> Date d'activation de la variation
                Parametre.CurrentUser.Params.Comportement.RbRemise);                       //'{6}' --> La conidition dans le cas où il y a une remise sur le paiement

            // Filled with the same seven arguments as the discount column just above. The
            // activation date and the discount condition come from the user's behaviour
            // parameters. The payment query in browse2_AppelTraitement repeats most of these
            // values in its own filter.
            this.bTotalCa.ChampSQL = string.Format(this.bTotalCa.ChampSQL,
                133693440,                                                   //'{0}'
                524288,                                                      //'{1}'
                6815744,                                                     //'{2}'
                7864320,                                                     //'{3}'
                5767168,                                                     //'{4}'
                StringSQL.FormatSQLDate(Parametre.CurrentUser.Params.Comportement.DateDActivation), //'{5}' --> Date d'activation de la variation
                Parametre.CurrentUser.Params.Comportement.RbRemise);                       //'{6}' --> La conidition dans le cas où il y a une remise sur le paiement

            this._Modification = new VMenuItem(LoadPack.Translate("Détail du débit"));
            this._Separateur = new VMenuItem("-");
            this._Modification.Click += this._Modification_Click;
            // Each time browse2's list menu opens, MBrowse_Popup moves the two entries to the top
            // and updates the detail entry.
            this.browse2.MBrowse.Popup += this.MBrowse_Popup;
            // AddRange appends the entries at the end of the menu. Their final place is set only
            // when the menu opens.
            this.browse2.MBrowse.MenuItems.AddRange(new[] { this._Modification, this._Separateur });

            // Menu pour accéder aux statistiques et aux utilitaires
            this._VmStat = new VMenuItem(LoadPack.Translate("Statistiques et utilitaires"));
            this.browse1.ContextMenu.MenuItems.Add(this._VmStat);
            this._VmStat.Click += this._VmStat_Click;
            // Pins _VmStat in browse1's list menu each time it opens.
            this.browse1.MBrowse.Popup += this.MBrowse_Popup2;

            // All six payment columns share one formatter. It receives the cell values as type,
            // amount and currency symbol.
            this.bRg1.procStyle = this.TransformReg;
            this.bRg2.procStyle = this.TransformReg;
            this.bRg3.procStyle = this.TransformReg;
            this.bRg4.procStyle = this.TransformReg;
            this.bRg5.procStyle = this.TransformReg;
            this.bRg6.procStyle = this.TransformReg;

            // The order follows Rg1 to Rg6, so the first payment found for a line goes to Rg1 and
            // the sixth to Rg6.
            this._IndexReg[0] = this.bRg1.Index;
            this._IndexReg[1] = this.bRg2.Index;
            this._IndexReg[2] = this.bRg3.Index;
            this._IndexReg[3] = this.bRg4.Index;
            this._IndexReg[4] = this.bRg5.Index;
            this._IndexReg[5] = this.bRg6.Index;

            // The fifth and sixth payment columns start hidden. They are hidden again after a
            // column restore so a saved layout cannot show them.
            this.bRg5.Cacher();
            this.bRg6.Cacher();

            // The money columns are formatted with the store currency through alias "mon". That
            // alias also supplies the symbol appended to the payment columns below.
            AutoFormat.ForceFormat(this.bTotalCa, FormatHeaderType.MonnaieMag, "mon");
            AutoFormat.ForceFormat(this.bRemise, FormatHeaderType.MonnaieMag, "mon");
            AutoFormat.ForceFormat(this.cObjectif, FormatHeaderType.MonnaieMag, "mon");
            AutoFormat.ForceFormat(this.cRealise, FormatHeaderType.MonnaieMag, "mon");

            //On ajoute symbole devant la valeur
            this.bRg1.ChampSQL += ", mon.symbole";
            this.bRg2.ChampSQL += ", mon.symbole";
            this.bRg3.ChampSQL += ", mon.symbole";
            this.bRg4.ChampSQL += ", mon.symbole";
            this.bRg5.ChampSQL += ", mon.symbole";
            this.bRg6.ChampSQL += ", mon.symbole";
        }
        
        /// <summary>
        /// The position is set again on every opening of the menu.
        /// </summary>
        private void MBrowse_Popup2(object sender, EventArgs e)
        {
            // Pins the statistics item at position 2 of the list menu each time it opens.
            _VmStat.Index = 2;
        }

        /// <summary>
        /// Does nothing without a valid day selection. vStat_Click repeats that check before
        /// opening anything.
        /// </summary>
        private void _VmStat_Click(object sender, EventArgs e)
        {
            if (this.browse1.SelectValide())
            {
                this.vStat.PerformClick();
            }
        }

        /// <summary>
        /// Runs when browse2's list menu opens.
        /// </summary>
        private void MBrowse_Popup(object sender, EventArgs e)
        {
            this._Modification.Index = 0;
            this._Separateur.Index = 1;
            // The menu entry follows the detail button, which is disabled when the receipt list is
            // empty.
            this._Modification.Enabled = this.vDetailDebit.Enabled;
        }

        /// <summary>
        /// The menu entry, a double-click on browse2 and the button all reach vDetailDebit_Click
        /// through PerformClick.
        /// </summary>
        private void _Modification_Click(object sender, EventArgs e)
        {
            this.vDetailDebit.PerformClick();
        }

        /// <summary>
        /// Formatter for the receipt number column. Reader holds the cell's values for the row, and
        /// the string returned is what the cell shows.
        /// </summary>
        private string _TransformeNdebit(ParamsControl.ParamsValues UserParam, object[] Reader)
        {
            if (this.browse2.PrintTotal)
            {
                // On the total row, the first value is the receipt count, written raw instead of
                // formatted as a code.
                return Convert.ToString(Reader[0]);
            }
            else
            {
                // Normal rows are formatted as a code from the row values and the user's
                // parameters.
                return ProcedureFormatage.PCode(Parametre.CurrentUser.Params, Reader);
            }
        }

        private void ContextMenu_Popup(object sender, EventArgs e)
        {
            // Re-placed on every popup so the item keeps the same position in the menu.
            this._VMClient.Index = 1;
            if (this.browse2.SelectValide())
            {
                // Custom data 3 is COALESCE(m.no_membre, 0). "0" means the receipt has no
                // customer, so the menu item is disabled.
                string ci = this.browse2.GetCustomData(3).ToString();
                if (ci != "0")
                    this._VMClient.Enabled = true;
                else
                    this._VMClient.Enabled = false;
            }
            else
                this._VMClient.Enabled = false;
        }

        /// <summary>
        /// Repeats the popup's checks, then opens the customer form for the customer number ci of
        /// the selected receipt.
        /// </summary>
        private void _VMClient_Click(object sender, EventArgs e)
        {
            if (this.browse2.SelectValide())
            {
                string ci = this.browse2.GetCustomData(3).ToString();
                if (ci != "0")
                {
                    // ClientsModif provides the record window. That window is owned by this form
                    // so its return can be caught in Window_ApresParentReactive_Membre.
                    IBrowseRecordFormTemplate mask = new ClientsModif();
                    VForm window = mask.CreateRecordWindow(this);
                    window.Owner = this;
                    window.ApresParentReactive += Window_ApresParentReactive_Membre;
                    // The record is loaded only after the handler is attached, so the list is
                    // refreshed if the window is validated.
                    mask.LoadData(ci);
                }
            }
        }

        /// <summary>
        /// sender is the record window. Its contained template reports whether the record was
        /// validated.
        /// </summary>
        private void Window_ApresParentReactive_Membre(object sender, EventArgs e)
        {
            IBrowseRecordFormTemplate n = ((IBrowseRecordFormTemplateContainer)sender).GetContain();
            // The receipt list is reloaded only when the customer record was validated.
            if (n.GetIfRecordValidated())
            {
                this.browse2.ActiveFocus = true;
                // The rebuild of browse2 also refreshes the payments, totals and ratio labels
                // through its handlers.
                this.browse2.GeneListe();
            }
        }

        private void Control_SizeChanged(object sender, EventArgs e)
        {
            // Right-aligned with a 4-pixel gap and centred vertically in the header.
            this.vTree.SetBounds(this.browseColumnHeader1.Width - this.vTree.Width - 4, (this.browseColumnHeader1.Control.Height - this.vTree.Height) / 2, this.vTree.Width, this.vTree.Height);
        }

        /// <summary>
        /// Rebuilds browse1 in the newly chosen mode, but only once _TestLecture shows that the
        /// saved layout has been applied.
        /// </summary>
        private void vTree_CheckedChanged(object sender, EventArgs e)
        {
            if (this._TestLecture)
            {
                // The columns, SQL and order are switched before GeneListe, so the rebuild queries
                // with the new layout.
                this.EnArbre();
                if (this.vTree.Checked)
                    this.browse1.Items.Clear();

                // Every handler in this form that reloads a list sets ActiveFocus just before
                // GeneListe.
                this.browse1.ActiveFocus = true;
                this.browse1.GeneListe();
               
            }
        }

        /// <summary>
        /// Applies _OrdreArbre to the tree query order, the date search direction and the date
        /// header icon. EnArbre and browse1_HeaderClickColumn call it in tree mode.
        /// </summary>
        private void OrdreArbre()
        {
            // 1 sorts dates in descending order, anything else in ascending order. Store and till
            // always sort in ascending order within a date.
            if (this._OrdreArbre == 1)
            {
                this.browse1.SqlAddOrder = "e.Date_Vte DESC,mag.code_magasin,e.caisse";
                this.oDate.OrdreCroissant = false;
            }
            else
            {
                this.browse1.SqlAddOrder = "e.Date_Vte,mag.code_magasin,e.caisse";
                this.oDate.OrdreCroissant = true;
            }

            // Image 0 or 1 of imageList serves as the order icon. The designer value of 1 matches
            // the field's initial value.
            this.browseColumnHeader1.ImageIndex = this._OrdreArbre;
        }

        /// <summary>
        /// Switches browse1 between tree and flat layouts. The flat branch undoes the tree branch:
        /// it restores the SQL field, the format, the title, the hidden columns and the saved sort
        /// icons. Both branches index _SauveOrdre, so it must be allocated first.
        /// </summary>
        private void EnArbre()
        {
            if (this.vTree.Checked)
            {
                // In tree mode this column selects the date, the store fields, the till and
                // e.no_entvte. browse1_TreeFormat reads them by position: Champ[0] is the date,
                // Champ[1..4] the store fields, Champ[5] the till and Champ[6] the key. The store
                // column's SQL must therefore expand to exactly four fields.
                this.browseColumnHeader1.ChampSQL = string.Format("e.Date_Vte, {0}, {1}, e.no_entvte",
                                                                  this.browseColumnHeader2.ChampSQL,
                                                                  this.browseColumnHeader7.ChampSQL);
                // Normal casing, because the combined fields are turned into text by
                // browse1_TreeFormat rather than formatted as a date.
                this.browseColumnHeader1.FormatChamp = ColumnCasing.Normal;
                
                this.browse1.TreeColumn = this.browseColumnHeader1;
                this.browseColumnHeader1.Text = LoadPack.Translate("Journées de vente");
                // TreeFormat supplies the three level labels from the combined fields of each row.
                this.browse1.TreeFormat = this.browse1_TreeFormat;

                foreach (BrowseColumnHeader bcol in this.browse1.Columns)
                {
                    // Column clicks no longer sort by themselves in tree mode. Only the date
                    // header reacts, through browse1_HeaderClickColumn.
                    bcol.AutoTrie = false;
                    // _SauveOrdre must already be allocated by browse1_EventApresLectureXml. It
                    // holds each column's sort icon so the flat layout can be restored later.
                    this._SauveOrdre[bcol.Index] = bcol.ImageIndex;
                    // Sort icons are cleared while the tree is shown, since the tree order comes
                    // from SqlAddOrder.
                    bcol.ImageIndex = -1;
                }

                // Must run after the loop above, which clears every icon, so the date header gets
                // its order icon back.
                this.OrdreArbre();

                // The store search entry takes the store column's casing while that column is
                // hidden.
                this.oMag.ColumnCasing = this.browseColumnHeader2.FormatChamp;
                this.browseColumnHeader2.Cacher();
                this.browseColumnHeader7.Cacher();
                // Keeps the current record selected across the rebuild and drops the free-text
                // search, which targets the flat column.
                this.browse1.SelectReference = this.browse1.ChampDeReference;
                this.browse1.ChampRecherche = "";
            }
            else
            {
                // Flat mode selects only the date in this column, with date formatting.
                this.browseColumnHeader1.ChampSQL = "e.Date_Vte";
                this.browseColumnHeader1.FormatChamp = ColumnCasing.Date;
                // An empty order lets the clickable column sort take over again in the flat list.
                this.browse1.SqlAddOrder = "";


                // Removing the tree column and format makes browse1 build plain rows again.
                this.browse1.TreeColumn = null;
                this.browseColumnHeader1.Text = LoadPack.Translate("Dates de vente");
                this.browse1.TreeFormat = null;

                // The store and till columns hidden by the tree branch are shown again.
                this.browseColumnHeader2.Montrer();
                this.browseColumnHeader7.Montrer();

                foreach (BrowseColumnHeader bcol in this.browse1.Columns)
                {
                    bcol.AutoTrie = true;
                    // Restores the icons saved when tree mode was entered. This relies on
                    // _SauveOrdre having one slot per column.
                    bcol.ImageIndex = this._SauveOrdre[bcol.Index];
                }
            }
        }

        /// <summary>
        /// Returns the three level labels, date, store and till, for one row. All three share the
        /// row key as reference, and none is in quarantine.
        /// </summary>
        private object[] browse1_TreeFormat(object sender, object[] Champ, out object[] Reftree, out object[] Quarantaine)
        {
            string[] Affiche = new string[3];
            string[] tempReftree = new string[3];

            // All three tree levels use the same e.no_entvte as their reference, and none is in
            // quarantine.
            tempReftree[0] = Champ[6].ToString();
            tempReftree[1] = Champ[6].ToString();
            tempReftree[2] = Champ[6].ToString();
            Quarantaine = new string[] { "0", "0", "0" };

            Affiche[0] = BListView.ReturnDate(Champ[0]);                                 //year type
            Affiche[1] = ProcedureFormatage.NomMagasin(Parametre.CurrentUser.Params, new[] { Champ[1].ToString(), Champ[2].ToString(), Champ[3].ToString(), Champ[4].ToString() });                     //no_magasin
            Affiche[2] = BListView.ReturnEntier0(Champ[5]);                                 //caisse

            Reftree = tempReftree;
            return Affiche;
        }

        /// <summary>
        /// Only a click on the date header in tree mode is handled here. It reverses the date order
        /// and rebuilds the tree. In flat mode the click is left to the column's own sort.
        /// </summary>
        private void browse1_HeaderClickColumn(object sender, int Index)
        {
            if ((Index == this.browseColumnHeader1.PosIndex) && (this.vTree.Checked)) //Date_Vte
            {
                // Flips between 0 and 1. A value of 1 means descending dates, and the value also
                // serves as the header's sort icon index.
                this._OrdreArbre = (this._OrdreArbre + 1) & 0x01; //si 0 : 1 si 1 : 0
                this.OrdreArbre();

                // The selected record is kept across the rebuild.
                this.browse1.SelectReference = this.browse1.ChampDeReference;

                this.browse1.ActiveFocus = true;
                this.browse1.GeneListe();
            }
        }

        /// <summary>
        /// Puts the hidden columns and sort icons back before the layout is written, so the saved
        /// XML always describes the flat list.
        /// </summary>
        private void ListeVentes_AvantSauvegardXml(object sender, EventArgs e)
        {
            if (this.vTree.Checked)
            {
                this.browseColumnHeader2.Montrer();
                this.browseColumnHeader7.Montrer();
                foreach (BrowseColumnHeader bcol in this.browse1.Columns)
                {
                    bcol.AutoTrie = true;
                    bcol.ImageIndex = this._SauveOrdre[bcol.Index];
                }
            }
            // Both values are stored under "Entête de ventes" and read back in
            // browse1_EventApresLectureXml when the layout is next loaded.
            Parametre.CurrentUser.ConfortParams.SetParam("Entête de ventes", "En Arbre", this.vTree.Checked);
            Parametre.CurrentUser.ConfortParams.SetParam("Entête de ventes", "Ordre de Arbre", this._OrdreArbre);
        }

        /// <summary>
        /// Runs after browse1's saved layout has been read. It allocates _SauveOrdre, restores the
        /// tree order and tree mode, builds the list once, and then allows checkbox events.
        /// </summary>
        private void browse1_EventApresLectureXml(object sender, EventArgs e)
        {
            // On sauve les données de l'empilement des colonnes pour les remettre dans le cas particulier où la liste est sous forme d'arbre.
            this._SauveOrdre = new int[this.browse1.Columns.Count];
            foreach (BrowseColumnHeader bcol in this.browse1.Columns)
            {
                // The chained assignment saves the icon index and writes the same value back, so
                // the columns are left unchanged.
                bcol.ImageIndex = this._SauveOrdre[bcol.Index] = bcol.ImageIndex;
            }

            if (this.browse1.SauveColList)
            {
                // The saved tree order is restored only when the column list is saved. Otherwise
                // the field initialiser's value of 1 (descending) is kept.
                this._OrdreArbre = (int)Parametre.CurrentUser.ConfortParams.GetParam("Entête de ventes", "Ordre de Arbre", 0);
            }

            // Setting Checked raises vTree_CheckedChanged, but that handler does nothing while
            // _TestLecture is false. EnArbre and GeneListe then run once, here.
            this.vTree.Checked = (bool)Parametre.CurrentUser.ConfortParams.GetParam("Entête de ventes", "En Arbre", false);
            this.EnArbre();
            if (this.vTree.Checked)
                this.browse1.Items.Clear();

            this.browse1.ActiveFocus = true;
            this.browse1.GeneListe();

            // Set last so user toggles of the tree box only take effect after the saved state has
            // been applied.
            this._TestLecture = true;
        }

        /// <summary>
        /// A reset to default columns shows the plain layout. In tree mode EnArbre is applied again
        /// so the columns match the tree.
        /// </summary>
        private void browse1_ApresDefautColonne(object sender, EventArgs e)
        {
            if (this.vTree.Checked)
            {
                this.EnArbre();
            }
        }

        /// <summary>
        /// Opens the sales of the selected day through OVentes.Run. A closed or finished day may
        /// first be refused by VerificationCloture. Any exception is logged instead of propagating.
        /// </summary>
        private void vBDebit_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.browse1.SelectValide())
                {
                    var modif = new OVentes();

                    if (!this.vTree.Checked)
                    {
                        // Flat mode custom data positions follow browse1.SqlAddColSelect: 2
                        // date_vte, 3 no_magasin, 4 caisse, 5 code_magasin, 6 cloture, 7
                        // findejournee, 8 controle.
                        bool verClose = Convert.ToBoolean(this.browse1.GetCustomData(6));
                        bool findeJournee = Convert.ToBoolean(this.browse1.GetCustomData(7));
                        // True means the day may not be edited, so the detail window is not
                        // opened.
                        if (VerificationCloture(verClose, findeJournee, this))
                        {return;}
                        // Run receives the row key, this form, the date (custom 2), the store code
                        // as an integer (custom 5), the store number as text (custom 3), the till
                        // (custom 4) and browse1.
                        modif.Run(Convert.ToString(this.browse1.ChampDeReference),
                                                   this,
                                                   (DateTime)this.browse1.GetCustomData(2),
                                                   Convert.ToInt32(this.browse1.GetCustomData(5)),
                                                   Convert.ToString(this.browse1.GetCustomData(3)),
                                                   Convert.ToInt32(this.browse1.GetCustomData(4)),
                                                  this.browse1);
                    }
                    else
                    {
                        BListViewItem item = this.browse1.Items[this.browse1.Selected];
                        int i = this.browse1.Selected;
                        // In tree mode the selection may be a day or group row. The loop walks
                        // forward to the first leaf (level 3) at or after it, which for a parent
                        // is its first child. If no leaf follows, nothing is opened.
                        while (item.NiveauAbs != 3)
                        {
                            ++i;
                            if (i >= this.browse1.Items.Count)
                                break;
                            item = this.browse1.Items[i];
                        }
                        // Checked again because the loop can stop at the end of the list without
                        // reaching a leaf.
                        if (item.NiveauAbs == 3)
                        {
                            bool verClose = Convert.ToBoolean(this.browse1.GetCustomData(item, 6));
                            bool findeJournee = Convert.ToBoolean(this.browse1.GetCustomData(item, 7));
                            if (VerificationCloture(verClose, findeJournee, this))
                            {return;}
                                modif.Run(Convert.ToString(this.browse1.GetChampDeReference(item)),
                                                            this,
                                                            (DateTime)this.browse1.GetCustomData(item, 2),
                                                            Convert.ToInt32(this.browse1.GetCustomData(item, 5)),
                                                            Convert.ToString(this.browse1.GetCustomData(item, 3)),
                                                            Convert.ToInt32(this.browse1.GetCustomData(item, 4)),
                                                           this.browse1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the selection lookups or from OVentes are written to the log, and
                // the form stays open.
                logger.RensarenLogs.logs.AddError(ex);
            }
        }

        /// <summary>
        /// Close button. It is also the form's CancelButton, so Escape takes the same path.
        /// </summary>
        private void vButtonTemplate2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs after each browse2 build. It updates the detail button and labels, resets the total
        /// count, and starts the receipt count for the selected day.
        /// </summary>
        private void browse2_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            //Pour que les bouttons de recherche et de changement de style disparait ci l'utilisateur ne doit pas utiliser les débits.
            if (this.browse2.Items.Count == 0)
                this.vDetailDebit.Enabled = false;
            else
                this.vDetailDebit.Enabled = true;

            // Both labels stay empty until the background count completes. On an error they stay
            // empty.
            this.vLabelNbart.Text = "";
            this.vLabel1.Text = "";

            // Clears the total-row receipt count until the background count arrives. Otherwise the
            // previous day's figure would stay visible.
            this.browse2.donneeTotal.data[0].donnee = new object[] { 0 };

            if (this.browse1.SelectValide())
            {
                var sql = new System.Text.StringBuilder();
                sql.Append("SELECT ");
                sql.Append("COUNT(distinct l.no_ligvte) ");
                sql.Append("FROM detvte AS d ");
                sql.Append("LEFT JOIN ligvte AS l ON(d.no_ligvte = l.no_ligvte) ");
                sql.Append("LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) ");
                // The selected day's e.no_entvte restricts the count to that day.
                sql.AppendFormat("WHERE l.no_entvte IN({0}) ", this.browse1.ChampDeReference);
                // Counts only lines with both low flag bits clear, outside quarantine and with
                // typevente other than 1. This is the receipt count used in the two ratios below.
                sql.Append("AND l.flag & 3 = 0 AND d.quarantaine = 0 ");
                sql.AppendFormat("AND l.typevente <> {0}", 1);

                // TraitmentProc runs the query in the background. TraitmentComplete then updates
                // the list and labels.
                var tra = new Traitment();
                tra.TraitmentProc += this.rechecheNbDebit_TraitmentProc;
                tra.TraitmentComplete += this.rechecheNbDebit_TraitmentComplete;
                // The count runs in the background. The labels are filled in
                // rechecheNbDebit_TraitmentComplete, not here.
                tra.BeginExecute(this, new object[] { sql.ToString() });
            }
        }

        /// <summary>
        /// Applies the background count. When Error is set or nothing came back, the total row
        /// keeps the 0 written earlier and the labels stay empty.
        /// </summary>
        private void rechecheNbDebit_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if ((Error == null) && (Source.ContextReturnData != null))
            {
                // ContextReturnData holds the int read by readnbdebit_DatasTraitment. It is null
                // when no row came back, and the null check above skips that case.
                int nbdebit = (int)Source.ContextReturnData;

                // This value is what _TransformeNdebit writes raw on the total row.
                this.browse2.donneeTotal.data[0].donnee = new object[] {nbdebit};
                if (nbdebit != 0)
                {
                    // data[2] is the total of the quantity column, the third column of browse2.
                    // For example, 45 articles over 12 receipts shows 3.75.
                    this.vLabelNbart.Text = LoadPack.StringFormat("Nombre d'articles par débit : {0:n2}",
                        Convert.ToDouble(this.browse2.donneeTotal.data[2].donnee) / nbdebit);
                }
                else
                {
                    this.vLabelNbart.Text = "";
                }

                // Footfall comes from the selected day row. In tree mode that row may be a parent
                // whose footfall was rewritten by the aggregation in
                // browse1_ApresConstructionListe.
                long passageClient = this.browse1.Items[this.browse1.Selected].data[this.cPassage.Index].Int64;
                if (passageClient != 0)
                {
                    // Receipts divided by footfall. For example, 12 receipts over 80 visits shows
                    // 15.00 %. Zero footfall leaves the label empty.
                    this.vLabel1.Text = LoadPack.StringFormat("Indice brut : {0:p}",
                            (decimal)nbdebit / (decimal)passageClient);
                }
                else
                {
                    this.vLabel1.Text = "";
                }
                // Repaints browse2 so the new total row count appears.
                this.browse2.Invalidate();
            }
        }

        /// <summary>
        /// Runs the SQL passed in ContextDatas[0] on the shared connections and copies the reader's
        /// result onto Source for the completion handler.
        /// </summary>
        private void rechecheNbDebit_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            var reader = new SQLDirectReader(SGBDM.ListeConnexions, (string)((object[])Source.ContextDatas)[0]);
            reader.DatasTraitment += this.readnbdebit_DatasTraitment;
            reader.Execute(Source);
            Source.ContextReturnData = reader.ContextReturnData;
        }

        private void readnbdebit_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            if (SqlDataResult.DataReader.Read())
            {
                // COUNT yields one row, so the null branch is taken only if the reader returns no
                // row at all.
                Reader.ContextReturnData = SqlDataResult.DataReader.GetInt32(0);
            }
            else
            {
                Reader.ContextReturnData = null;
            }
        }

        /// <summary>
        /// Styles the browse1 row just read. Data slot 0 is the state column (browseColumnHeader4)
        /// and slot 1 is the date column. In tree mode it also styles the amount cells of the row's
        /// parents.
        /// </summary>
        private void DonneeDeLArbre(IDataReader Reader, int l, BrowseColumnHeader[] TmpTableColAdd, BListViewItemCollection items)
        {
            // The callback runs once the row has been added, so the last item is the current row.
            BListViewItem a = items[items.Count - 1];

            // These fields come from browse1.SqlAddColSelect. The reader must expose them by these
            // names.
            int n_detail = Reader.GetInt32(Reader.GetOrdinal("n_detail"));
            int n_maj = Reader.GetInt32(Reader.GetOrdinal("n_maj"));
            bool cloture = Reader.GetBoolean(Reader.GetOrdinal("cloture"));
            bool findeJounee = Reader.GetBoolean(Reader.GetOrdinal("findejournee"));
            string controle = Reader.GetString(Reader.GetOrdinal("controle"));

            // Day icon precedence: a control message on a day without an end-of-day mark wins,
            // then closed, then end-of-day. If none applies, the first cell keeps its default
            // style.
            if ((controle != "") && (!findeJounee))
            {
                a.data[0].Apparence = this._IndexStyleFinErr;//FinerrJours;
            }
            else if (cloture)
            {
                a.data[0].Apparence = this._IndexStyleCloture; //ClotureJours;
            }
            else if (findeJounee)
            {
                a.data[0].Apparence = this._IndexStyleFin;//FinJours;
            }

            // The day is shown without errors only when every detail line has been counted as
            // updated (n_detail equals n_maj).
            if (n_detail == n_maj)
            {
                a.data[1].Apparence = this._IndexStyleOK; //OkJours;
            }
            else
            {
                a.data[1].Apparence = this._IndexStyleErr; //ErrJours;
            }

            // The last item added is a leaf. In tree mode its parent is the group row and the
            // grandparent is the day row, and their amount columns get their own styles.
            if (this.vTree.Checked)
            {
                if (a.Node != null)
                {
                    BListViewItem b = a.Node;
                    b.data[this._IndexRealise].Apparence = this._IndexStyleMag; //MagJours;
                    b.data[this._IndexObjectif].Apparence = this._IndexStyleMag; //MagJours;
                    b.data[this._PoucentageObjectif].Apparence = this._IndexStyleMag; //MagJours;

                    if (b.Node != null)
                    {
                        BListViewItem c = b.Node;
                        
                        c.data[this._IndexRealise].Apparence = this._IndexStyleJournee; //JourneeJours;
                        c.data[this._IndexObjectif].Apparence = this._IndexStyleJournee; //JourneeJours;
                        c.data[this._PoucentageObjectif].Apparence = this._IndexStyleJournee; //JourneeJours;
                    }
                }
            }
        }

        /// <summary>
        /// Applies theme colours and fonts to the group and day styles used by the tree rows.
        /// </summary>
        public override void UpdateIU()
        {
            // In the designer there is no user parameter set to read theme colours from.
            if (Parametre.Params.DesignMode)
            {
                return;
            }

            base.UpdateIU();

            // bMagasin styles group rows and bJournee styles day rows, as set in DonneeDeLArbre.
            this.bMagasin.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurImportant1;
            this.bJournee.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurImportant2;
            this.bMagasin.Font = Parametre.CurrentUser.Params.Theme.ParamsFontLigne;
            this.bJournee.Font = Parametre.CurrentUser.Params.Theme.ParamsFontLigne;
        }

        /// <summary>
        /// Rights are checked when the form is first shown and hide content only. The lists
        /// themselves are unchanged.
        /// </summary>
        private void ListeVentes_Shown(object sender, EventArgs e)
        {
            // Without this right the realised amount column is hidden. Without the second right
            // the ratio label is hidden.
            if (!LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(CSTRights.Read_CA_Vente))
            {
                this.cRealise.NonVisible = true;
            }
            if (!LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(CSTRights.Ventes_ReadObjectif))
            {
                this.vLabel1.Visible = false;
            }
        }

        /// <summary>
        /// Sets the status icon in the first cell of the browse2 row just read.
        /// </summary>
        private void _DetailIcone(IDataReader Reader, int l, BrowseColumnHeader[] TmpTableColAdd, BListViewItemCollection items)
        {
            BListViewItem n = items[items.Count - 1];

            // Fields from browse2.SqlAddColSelect, read by name.
            int n_detail = Reader.GetInt32(Reader.GetOrdinal("n_detail"));
            int n_maj = Reader.GetInt32(Reader.GetOrdinal("n_maj"));
            int flag = Reader.GetInt32(Reader.GetOrdinal("flag"));

            // Flag bit 0 marks a pending receipt and takes precedence over the update status.
            if ((flag & 1) == 1)
            {
                n.data[0].Apparence = this._IndexDEnAttente;//EnAttent;
            }
            else if (n_detail == n_maj)
            {
                n.data[0].Apparence = this._IndexDStyleOK;//detailOK;
            }
            else
            {
                n.data[0].Apparence = this._IndexDStyleErr;//detailErr;
            }
        }

        /// <summary>
        /// Runs before browse1's modification window opens. It passes browse1 as context and
        /// cancels the opening when VerificationCloture refuses the day. In tree mode, if no leaf
        /// follows the selection, nothing is cancelled.
        /// </summary>
        private void browse1_EventCreationModification(Object sender, BrowseEventDataArgs e)
        {
            // The context is set before any check, so it is present even when the opening is
            // cancelled.
            e.BrowseContext = this.browse1;
            if (!this.vTree.Checked)
            {
                bool cloture = Convert.ToBoolean(this.browse1.GetCustomData(6));
                bool findeJournee = Convert.ToBoolean(this.browse1.GetCustomData(7));

                if (VerificationCloture(cloture, findeJournee, this))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                BListViewItem item = this.browse1.Items[this.browse1.Selected];
                int i = this.browse1.Selected;

                while (item.NiveauAbs != 3)
                {
                    ++i;
                    if (i >= this.browse1.Items.Count)
                        break;
                    item = this.browse1.Items[i];
                }

                if (item.NiveauAbs == 3) //Si c'est une feuille
                {
                    bool cloture = Convert.ToBoolean(this.browse1.GetCustomData(item, 6));
                    bool findeJournee = Convert.ToBoolean(this.browse1.GetCustomData(item, 7));

                    if (VerificationCloture(cloture, findeJournee, this))
                    {
                        e.Cancel = true;
                    }
                }
            }
        }
       
        /// <summary>
        /// The return handler is attached before the selection check. Without a valid selection the
        /// window is created but never shown.
        /// </summary>
        private void vStat_Click(object sender, EventArgs e)
        {
            Statistiques.Utilitaires stat = new Ventes.Statistiques.Utilitaires();
            stat.ApresParentReactive += new EventHandler(u_ApresParentReactive);
            // The statistics window opens only with a valid day selection. In tree mode it uses
            // the first leaf found from the selection.
            if (this.browse1.SelectValide())
            {
                try
                {
                    if (!this.vTree.Checked)
                    {
                        // DataContextChange receives the date (custom 2), the store number as text
                        // (custom 3) and the till (custom 4) of the selected day.
                        stat.DataContextChange((DateTime)this.browse1.GetCustomData(2), this.browse1.GetCustomData(3).ToString(), Convert.ToInt32(this.browse1.GetCustomData(4)));
                    }
                    else
                    {
                        BListViewItem item = this.browse1.Items[this.browse1.Selected];
                        int i = this.browse1.Selected;

                        while (item.NiveauAbs != 3)
                        {
                            ++i;
                            if (i >= this.browse1.Items.Count)
                                break;
                            item = this.browse1.Items[i];
                        }

                        if (item.NiveauAbs == 3) //Si c'est une feuille
                        {
                            stat.DataContextChange((DateTime)this.browse1.GetCustomData(item, 2), 
                            this.browse1.GetCustomData(item, 3).ToString(), Convert.ToInt32(this.browse1.GetCustomData(item, 4)));

                        }

                    }
                    // In tree mode the window is shown even when no leaf was found, without
                    // DataContextChange having been called.
                    stat.ShowOwned(this);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Reloads the day list when the statistics window hands control back, since utilities may
        /// have changed the days.
        /// </summary>
        private void u_ApresParentReactive(object sender, EventArgs e)
        {
            this.browse1.ActiveFocus = true;
            this.browse1.GeneListe();
        }

		/// <summary>
		/// Runs after each browse1 build. It sets the button state, reloads browse2 for the
		/// selected day and, in tree mode, pushes leaf totals up into group and day rows.
		/// </summary>
		private void browse1_ApresConstructionListe(object sender, EventBrowseArgs e)
		{
			// On change les boutons afin qu il n y est pas d erreur
			if (this.browse1.Items.Count == 0 || !this.browse1.SelectValide())
			{
				this.vBDebit.Enabled = false;
			}
			else
			{
				this.vBDebit.Enabled = true;
			}
			//changement de la condition pour sélectionné la bonne requête sur le détail du débit.
			if (this.browse1.SelectValide())
				this.browse2.SqlAddWhere = string.Format("l.no_entvte = '{0}'", this.browse1.ChampDeReference);
			else
				this.browse2.SqlAddWhere = string.Format("l.no_entvte = '{0}'", 0);

			// browse2 is reloaded before the tree totals are computed. The count handler may
			// therefore read a parent's footfall before it has been rewritten.
			this.browse2.GeneListe();
			if (vTree.Checked)
			{
				// Day-level accumulators. The ones ending in False hold the group being walked and
				// are reset at each level 2 row.
				bool testDate = true;
				string lastDate = "";
				decimal objectifGrp = 0;
				decimal realiseGrp = 0;
				int passageGrp = 0;
				int itemPassage = 0;
				bool testCaGoodFalse = true;
				string lastCaFalse = "";
				decimal objectifGrpFalse = 0;
				decimal realiseGrpFalse = 0;
				int passageGrpFalse = 0;
				int itemPassageFalse = 0;
				// Walks the tree bottom-up so that each till's leaves (level 3) are read before
				// their group row (level 2), and each group before its day row (level 1). Totals
				// are pushed upward as each parent is reached, so the reverse order is required.
				for (int i = browse1.Items.ListTree.Count - 1; i >= 0; i--)
				{
					// Rows are visited by their absolute tree level: 3 leaf, 2 group, 1 day.
					switch (browse1.Items.ListTree[i].NiveauAbs)
					{
						case 3:
							// A group stays summable only while all of its leaves carry the same
							// second element in the objective cell, the value that goes with the
							// amount under the currency format. One mismatch turns the flag off
							// until the next group reset.
							testCaGoodFalse = (lastCaFalse != "" && lastCaFalse != (string)((object[])browse1.Items.ListTree[i].data[cObjectif.Index].Donnees)[1]) ? false : testCaGoodFalse;
							// The second element of the leaf's objective cell is carried into the
							// rewritten group and day cells.
							lastCaFalse = (string)((object[])browse1.Items.ListTree[i].data[cObjectif.Index].Donnees)[1];
							// The objective and footfall are assigned rather than added. Each
							// group keeps the values of the last leaf visited, which in this
							// reverse walk is the topmost leaf. Only the realised amount is
							// summed.
							objectifGrpFalse = Convert.ToDecimal(((object[])browse1.Items.ListTree[i].data[cObjectif.Index].Donnees)[0]);
							realiseGrpFalse = realiseGrpFalse + Convert.ToDecimal(((object[])browse1.Items.ListTree[i].data[cRealise.Index].Donnees)[0]);
							passageGrpFalse = Convert.ToInt32(browse1.Items.ListTree[i].data[cPassage.Index].Donnee);
							// Counts the leaves of the current group. A group row is rewritten
							// only if this count is above 1.
							itemPassageFalse++;
							break;
						case 2:
							objectifGrp = objectifGrp + objectifGrpFalse;
							// Each group's totals are added to the day even when the group itself
							// is not rewritten. For example, groups with leaves of 100 and 50, and
							// of 70, leave realiseGrp at 220 and itemPassage at 3.
							realiseGrp = realiseGrp + realiseGrpFalse;
							passageGrp = passageGrp + passageGrpFalse;
							itemPassage = itemPassage + itemPassageFalse;
							// A day is summable only if every group under it ended with the same
							// currency value.
							testDate = (lastDate != "" && lastDate != lastCaFalse) ? false : testDate;
							lastDate = lastCaFalse;
							// A group row is rewritten only when it has more than one leaf and a
							// single currency. A group with one leaf keeps the values its own row
							// already shows.
							if (testCaGoodFalse && itemPassageFalse > 1)
							{
								// The amount cells keep the pair of total and carried value that
								// the currency format expects.
								browse1.Items.ListTree[i].data[cObjectif.Index].donnee = new object[] { objectifGrpFalse, lastCaFalse };
								browse1.Items.ListTree[i].data[cRealise.Index].donnee = new object[] { realiseGrpFalse, lastCaFalse };
								browse1.Items.ListTree[i].data[cPassage.Index].Donnee = passageGrpFalse;
								// An objective of zero gives 0 instead of a division error. For
								// example, 1 200 realised over a 1 000 objective stores 1.2, which
								// the percent column shows as 120 %.
								if (objectifGrpFalse != 0)
								{
									browse1.Items.ListTree[i].data[cPCent.Index].Donnee = realiseGrpFalse / objectifGrpFalse;
								}
								else
								{
									browse1.Items.ListTree[i].data[cPCent.Index].Donnee = 0;
								}
							}
							// The per-group accumulators are reset only after the group row has
							// used them, so the next group starts from zero.
							testCaGoodFalse = true;
							lastCaFalse = "";
							objectifGrpFalse = 0;
							realiseGrpFalse = 0;
							passageGrpFalse = 0;
							itemPassageFalse = 0;
							break;
						case 1:
							{
								// The day row is rewritten only when more than one leaf was
								// counted across all of its groups and all groups agreed on the
								// currency.
								if (testDate && itemPassage > 1)
								{
									// The day row gets the summed objective, realised amount and
									// footfall, with the ratio computed as for a group.
									browse1.Items.ListTree[i].data[cObjectif.Index].donnee = new object[] { objectifGrp, lastDate };
									browse1.Items.ListTree[i].data[cRealise.Index].donnee = new object[] { realiseGrp, lastDate };
									browse1.Items.ListTree[i].data[cPassage.Index].Donnee = passageGrp;
									if (objectifGrp != 0)
									{
										browse1.Items.ListTree[i].data[cPCent.Index].Donnee = realiseGrp / objectifGrp;
									}
									else
									{
										browse1.Items.ListTree[i].data[cPCent.Index].Donnee = 0;
									}
								}
								// Resets the day accumulators once the day row is written, ready
								// for the next day above it in the walk.
								testDate = true;
								lastDate = "";
								objectifGrp = 0;
								realiseGrp = 0;
								passageGrp = 0;
								itemPassage = 0;
								break;
							}
					}
				}
			}
		}

		/// <summary>
		/// After a deletion the debit button follows the same rule as after a build: it is disabled
		/// when the list is empty or the selection is invalid.
		/// </summary>
		private void browse1_EventApresSuppression(object sender, EventRecord e)
		{
			//On change les boutons d'action afind d'éviter des erreurs
			if (this.browse1.Items.Count == 0 || !this.browse1.SelectValide())
			{
				this.vBDebit.Enabled = false;
			}
			else
			{
				this.vBDebit.Enabled = true;
			}
		}

		/// <summary>
		/// A new day selection updates the button, points browse2 at the new day and reloads it.
		/// Tree totals are not recomputed here.
		/// </summary>
		private void browse1_SelectedIndexChanged(object sender, EventArgs e)
		{
			//On change les boutons afin qu il n y est pas d erreur
			if (this.browse1.Items.Count == 0 || !this.browse1.SelectValide())
			{
				this.vBDebit.Enabled = false;
			}
			else
			{
				this.vBDebit.Enabled = true;
			}
			//changement de la condition pour sélectionné la bonne requête sur le détail du débit.
			if (this.browse1.SelectValide())
				this.browse2.SqlAddWhere = string.Format("l.no_entvte = '{0}'", this.browse1.ChampDeReference);
			else
				this.browse2.SqlAddWhere = string.Format("l.no_entvte = '{0}'", 0);
			// The reload triggers browse2_EventAvantGesliste, the payment fill and
			// browse2_ApresConstructionListe in turn.
			this.browse2.GeneListe();
		}

		/// <summary>
		/// Opens the selected receipt within its day through OVentes, using a plugin name and the
		/// receipt key as an extra argument. It needs valid selections in both lists. Errors are
		/// logged.
		/// </summary>
		private void vDetailDebit_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.browse2.SelectValide() && this.browse1.SelectValide())
				{
					var modif = new OVentes();
					// Assembly-qualified type name, in "type, assembly" form, of the plugin
					// OVentes should use.
					modif.PluginVente = "Ventes.ModificationVte, Ventes";
					if (!this.vTree.Checked)
					{
						modif.Run(Convert.ToString(this.browse1.ChampDeReference),
									this,
									(DateTime)this.browse1.GetCustomData(2),
									Convert.ToInt32(this.browse1.GetCustomData(5)),
									Convert.ToString(this.browse1.GetCustomData(3)),
									Convert.ToInt32(this.browse1.GetCustomData(4)),
									this.browse1,
									this.browse2.ChampDeReference as string);
					}
					else
					{
						// Here the leaf is found with ReturnBoutBranche instead of the forward
						// walk used in the other handlers.
						BListViewItem item = this.browse1.Items.ReturnBoutBranche(this.browse1.Items[this.browse1.Selected]);
						// The key passed is the selected row's reference, while the date, store
						// and till come from the leaf found above.
						modif.Run(Convert.ToString(this.browse1.ChampDeReference),
									this,
									(DateTime)this.browse1.GetCustomData(item, 2),
									Convert.ToInt32(this.browse1.GetCustomData(item, 5)),
									Convert.ToString(this.browse1.GetCustomData(item, 3)),
									Convert.ToInt32(this.browse1.GetCustomData(item, 4)),
									this.browse1,
									this.browse2.ChampDeReference as string);
					}
				}
			}
			catch (Exception ex)
			{
                logger.RensarenLogs.logs.AddError(ex);
			}
		}

		private void browse2_DoubleClick(object sender, EventArgs e)
		{
			vDetailDebit.PerformClick();
		}

		/// <summary>
		/// Payments of one receipt line, collected under its no_ligvte.
		/// </summary>
		private class _Ligne
		{
			public string No_LigVte = "";
			public System.Collections.Generic.List<_Reg> Regs = new System.Collections.Generic.List<_Reg>();
		}

		/// <summary>
		/// One payment: its amount and its type text.
		/// </summary>
		private class _Reg
		{
			public decimal Rg;
			public string Type = "";
		}

		/// <summary>
		/// Runs during browse2's build with the rows already read. It fetches every payment of the
		/// day in one query and writes up to six of them into each row's Rg cells.
		/// </summary>
		private void browse2_AppelTraitement(Traitment Source, ProgressStats Stats, ref BListViewItem IndexDeSelection, BListViewItemCollection Items)
		{

			//On recupère TOUT les règlement dans la requète suivante:
			var reader = new SQLDirectReader(SGBDM.ListeConnexions, string.Format("SELECT mo.rg, r.type_reg, mo.no_ligvte "
																					+ "FROM modreg AS mo "
																					+ "LEFT JOIN reglement AS r ON(mo.no_reglement = r.no_reglement) "
																					+ "LEFT JOIN ligvte AS l ON(mo.no_ligvte = l.no_ligvte) "
																					+ "LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) "
																					+ "WHERE l.no_entvte = '{0}' "
																					+ "AND (r.flag & {1} != {2} AND r.flag & {1} != {3} "
																					+ "AND NOT(r.flag & {1} = {4} AND e.date_vte >= '{5}' AND {6})) " 
																					+ "AND mo.quarantaine = 0 "
																					+ "ORDER BY mo.no_ligvte, mo.rg DESC ",
																					this._ChampNo,
																					133693440,
																					524288,
																					6815744,
																					5767168,
																					StringSQL.FormatSQLDate(Parametre.CurrentUser.Params.Comportement.DateDActivation),
																					Parametre.CurrentUser.Params.Comportement.RbRemise));
			reader.DatasTraitment += this.reader_DatasTraitment;
			reader.Execute(Source);
			// The dictionary built by reader_DatasTraitment is read back from the reader's
			// context.
			System.Collections.Generic.Dictionary<string, _Ligne> dic = (System.Collections.Generic.Dictionary<string, _Ligne>)(object)reader.ContextReturnData;

			//On balade dans dic en ajoutant les information au débit similaire.
			string NO_LIG;
			// Lines with no matching payment keep the designer defaults, an empty type and "0",
			// which TransformReg shows as blank.
			foreach (BListViewItem l in Items)
			{
				// The slot just past the visible columns is read as the line key and matched
				// against mo.no_ligvte.
				NO_LIG = Convert.ToString(l.data[this.browse2.Columns.Count].donnee);
				if (dic.ContainsKey(NO_LIG))
				{
					// At most six payments fit, one per Rg column. Because the query sorts amounts
					// in descending order, any payments beyond the sixth are the smallest and are
					// dropped.
					for (int i = 0; i < dic[NO_LIG].Regs.Count && i < 6; i++)
					{
						// Keeps the third element, the currency symbol added to each Rg column's
						// SQL in the constructor, and replaces only the type and amount.
						l.data[this._IndexReg[i]].donnee = new object[] { dic[NO_LIG].Regs[i].Type, dic[NO_LIG].Regs[i].Rg, ((object[])l.data[this._IndexReg[i]].Donnees)[2] };
					}
				}
			}
		}

		/// <summary>
		/// Groups the payment rows by receipt line into a dictionary and returns it through the
		/// reader's context. CancelCheck on each row lets the background job stop between rows.
		/// </summary>
		private void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			//On crée une liste pour ajouter les informations nécessaire pour la création de la requête.
			System.Collections.Generic.Dictionary<string, _Ligne> dic = new System.Collections.Generic.Dictionary<string, _Ligne>();

			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				_Reg re = new _Reg();
				re.Rg = SqlDataResult.DataReader.GetDecimal(0);
				re.Type = SqlDataResult.DataReader.GetString(1);

				string k = SqlDataResult.DataReader.GetString(2);

				// Payments are grouped by line key. Rows for the same line accumulate in query
				// order.
				if (!dic.ContainsKey(k))
				{
					_Ligne l = new _Ligne();
					l.No_LigVte = k;
					dic.Add(k, l);
				}
				dic[k].Regs.Add(re);
			}
			Reader.ContextReturnData = dic;
		}

		/// <summary>
		/// Formats one payment cell from [type, amount, symbol]. For example, type "cb" gives "CB :
		/// " followed by the amount as formatted by PPrix with the symbol.
		/// </summary>
		private string TransformReg(ParamsControl.ParamsValues UserParams, object[] Reader)
		{
			// An empty type means no payment was filled into this slot, so the cell stays blank.
			if ((String)Reader[0] != "")
			{
				return String.Format("{0} : {1}", ((String)Reader[0]).ToUpper(), ProcedureFormatage.PPrix(UserParams, Reader[1], Reader[2]));
			}
			else
			{
				return "";
			}
		}

		private void browse2_ApresRestaureColonnes(object sender, EventArgs e)
		{
			this.bRg5.Cacher();
			this.bRg6.Cacher();
		}

		/// <summary>
		/// Runs before each browse2 build and fixes the day key used by the payment query. The cast
		/// requires ChampDeReference to hold a string.
		/// </summary>
		private void browse2_EventAvantGesliste(object sender, EventArgs e)
		{
			//on converti pour un fonctionnement en string
			if (this.browse1.SelectValide())
				this._ChampNo = (string)this.browse1.ChampDeReference;
			else
				this._ChampNo = "0";
		}

		/// <summary>
		/// On test si le poste a le droit de modifier une journée cloturé.
		/// </summary>
		/// <param name="Cloture">Donnée pour savoir si la journey est cloture</param>
		/// <param name="FinDeJournee">Donnée pour savoir si la journey est une fin de journée</param>
		/// <param name="Form">FOrm parent pour les page d'information</param>
		/// <returns>Résultat pour l'ouverture de la page modification--> False Ouverture possible - True Ouverture impossible</returns>
		public static bool VerificationCloture(bool Cloture, bool FinDeJournee, System.Windows.Forms.Form Form)
		{
			// On a closed day, the user may proceed only with a profile token other than None and
			// a profile number equal to the one compared here. Anyone else is stopped.
			if (Cloture)
			{
				if (LienSGBDM.SGBDM.Replicateur.CurrentUser.ProfilToken == TokenKind.Caisse
					|| LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil != "16384")
				{
					System.Windows.Forms.MessageBox.Show(Form, LoadPack.Translate("La journée est clôturée. Seul l'administrateur peut modifier cette journée."), LoadPack.Translate("Stop"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					return true;
				}
			}
			// Users who got past the check above are only warned, and the method returns false so
			// the edit goes ahead.
			if (Cloture)
			{
				System.Windows.Forms.MessageBox.Show(Form, LoadPack.Translate("La journée est clôturée."), LoadPack.Translate("Stop"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
			else if (FinDeJournee && (LienSGBDM.SGBDM.Replicateur.CurrentUser.ProfilToken == TokenKind.Caisse))
			{
				// On a finished day that is not closed, only till profiles are stopped. Any other
				// profile gets no message and false. With neither flag set, the method returns
				// false silently.
				System.Windows.Forms.MessageBox.Show(Form, LoadPack.Translate("La journée est terminée. Les postes caisses ne peuvent plus la compléter."), LoadPack.Translate("Stop"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Ajout d'un context a la fenêtre
		/// </summary>
		/// <param name="sender">On transmet en context à la fenêtre la Browse</param>
		/// <param name="e">Données pour la création des fenêtres</param>
		private void browse1_EventCreation(object sender, BrowseEventDataArgs e)
		{
			// Creation gets the same browse1 context as modification, but without the closed-day
			// checks.
			e.BrowseContext = this.browse1;
		}

		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur Windows Form

		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(ListeVentes));
			this.vSplitContainer1 = new MelnoBex.VSplitContainer();
			this.vTabControl1 = new MelnoBex.VTabControl();
			this.tabPage1 = new MelnoBex.VTabPage();
			this.browse1 = new Browse.Browse();
			this.vBCreer = new MelnoBex.Templates.VButtonTemplate();
			this.vBModif = new MelnoBex.Templates.VButtonTemplate();
			this.browseColumnHeader4 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader7 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
			this.cObjectif = new Browse.BrowseColumnHeader();
			this.cRealise = new Browse.BrowseColumnHeader();
			this.cPCent = new Browse.BrowseColumnHeader();
			this.cPassage = new Browse.BrowseColumnHeader();
			this.oDate = new Listes.OInfoRecherche();
			this.oMag = new Listes.OInfoRecherche();
			this.oCaisse = new Listes.OInfoRecherche();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.bMagasin = new Listes.BStyle();
			this.bJournee = new Listes.BStyle();
			this.bErr = new Listes.BStyle();
			this.bOk = new Listes.BStyle();
			this.bClose = new Listes.BStyle();
			this.bFin = new Listes.BStyle();
			this.bFinErr = new Listes.BStyle();
			this.vBDebit = new MelnoBex.VButton();
			this.vTabControl2 = new MelnoBex.VTabControl();
			this.tabPage3 = new MelnoBex.VTabPage();
			this.vLabel1 = new MelnoBex.VLabel();
			this.vDetailDebit = new MelnoBex.VButton();
			this.vLabelNbart = new MelnoBex.VLabel();
			this.browse2 = new Browse.Browse();
			this.bCodedebit = new Browse.BrowseColumnHeader();
			this.bTotalCa = new Browse.BrowseColumnHeader();
			this.bQte = new Browse.BrowseColumnHeader();
			this.bRemise = new Browse.BrowseColumnHeader();
			this.bRg1 = new Browse.BrowseColumnHeader();
			this.bRg2 = new Browse.BrowseColumnHeader();
			this.bRg3 = new Browse.BrowseColumnHeader();
			this.bRg4 = new Browse.BrowseColumnHeader();
			this.bRg5 = new Browse.BrowseColumnHeader();
			this.bRg6 = new Browse.BrowseColumnHeader();
			this.bCarte = new Browse.BrowseColumnHeader();
			this.bNom = new Browse.BrowseColumnHeader();
			this.bPrenom = new Browse.BrowseColumnHeader();
			this.bNote = new Browse.BrowseColumnHeader();
			this.vButtonTemplate2 = new MelnoBex.Templates.VButtonTemplate();
			this.vTree = new Listes.CheckBoxList();
			this.vStat = new MelnoBex.VButton();
			this.vSplitContainer1.Panel1.SuspendLayout();
			this.vSplitContainer1.Panel2.SuspendLayout();
			this.vSplitContainer1.SuspendLayout();
			this.vTabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.vTabControl2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.SuspendLayout();
			// 
			// vSplitContainer1
			// 
			this.vSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.vSplitContainer1.Location = new System.Drawing.Point(12, 12);
			this.vSplitContainer1.Name = "vSplitContainer1";
			this.vSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// vSplitContainer1.Panel1
			// 
			this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer1.Panel1.Controls.Add(this.vTabControl1);
			this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
			this.vSplitContainer1.Panel1MinSize = 100;
			// 
			// vSplitContainer1.Panel2
			// 
			this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer1.Panel2.Controls.Add(this.vTabControl2);
			this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
			this.vSplitContainer1.Panel2MinSize = 100;
			this.vSplitContainer1.Size = new System.Drawing.Size(632, 405);
			this.vSplitContainer1.SplitterDistance = 194;
			this.vSplitContainer1.TabIndex = 0;
			this.vSplitContainer1.TabStop = false;
			this.vToolTip.SetToolTip(this.vSplitContainer1, "");
			// 
			// vTabControl1
			// 
			this.vTabControl1.Controls.Add(this.tabPage1);
			this.vTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vTabControl1.Location = new System.Drawing.Point(0, 0);
			this.vTabControl1.Name = "vTabControl1";
			this.vTabControl1.SelectedIndex = 0;
			this.vTabControl1.Size = new System.Drawing.Size(632, 194);
			this.vTabControl1.TabIndex = 0;
			this.vToolTip.SetToolTip(this.vTabControl1, "");
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.browse1);
			this.tabPage1.Controls.Add(this.vBDebit);
			this.tabPage1.Controls.Add(this.vBModif);
			this.tabPage1.Controls.Add(this.vBCreer);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(624, 168);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Journées de ventes";
			this.vToolTip.SetToolTip(this.tabPage1, "");
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// browse1
			// 
			this.browse1.ActiveGroupeBy = true;
			this.browse1.ActiveLecture = false;
			this.browse1.AllowDrop = true;
			this.browse1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.browse1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.browse1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.browse1.BCreer = this.vBCreer;
			this.browse1.BLien = null;
			this.browse1.BModifier = this.vBModif;
			this.browse1.BSelect = null;
			this.browse1.BSupprimer = null;
			this.browse1.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.browse1.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.browse1.ColorGrille = System.Drawing.Color.LightGray;
			this.browse1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
			this.browse1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.browse1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
			this.browse1.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.browse1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader4,
            this.browseColumnHeader1,
            this.browseColumnHeader2,
            this.browseColumnHeader7,
            this.browseColumnHeader3,
            this.cObjectif,
            this.cRealise,
            this.cPCent,
            this.cPassage});
			this.browse1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.browse1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.browse1.LinkedTabForms = null;
			this.browse1.Location = new System.Drawing.Point(0, 0);
			this.browse1.MultiSelect = true;
			this.browse1.Name = "browse1";
			this.browse1.OInfoRecherches.AddRange(new Listes.OInfoRecherche[] {
            this.oDate,
            this.oMag,
            this.oCaisse});
			this.browse1.SelectNiveauTree = 0;
			this.browse1.Size = new System.Drawing.Size(624, 139);
			this.browse1.SmallImageList = this.imageList;
			this.browse1.SqlAddColSelect = "e.n_detail, e.n_maj, e.date_vte, e.no_magasin, e.caisse, mag.code_magasin, e.clo" +
				"ture, e.findejournee, e.controle";
			this.browse1.SqlAddTable = resources.GetString("browse1.SqlAddTable");
			this.browse1.SqlAddWhereAvancer = "";
			this.browse1.SqlChampDeReference = "e.no_entvte";
			this.browse1.SqlHavingFiltre = "";
			this.browse1.SQLLien = "";
			this.browse1.StyleCase.AddRange(new Listes.BStyle[] {
            this.bMagasin,
            this.bJournee,
            this.bErr,
            this.bOk,
            this.bClose,
            this.bFin,
            this.bFinErr});
			this.browse1.SupportLocalization = false;
			this.browse1.TabIndex = 4;
			this.browse1.TailleHeader = 20;
			this.browse1.Tailleligne = 18;
			this.browse1.TailleSupHeader = 20;
			this.browse1.Text = "browse1";
			this.vToolTip.SetToolTip(this.browse1, "");
			this.browse1.TreeColumn = null;
			this.browse1.TypeFormSaisie = "Ventes.ModifVente,Ventes";
			this.browse1.EventApresLectureXml += new System.EventHandler(this.browse1_EventApresLectureXml);
			this.browse1.EventApresSuppression += new Listes.PEventArpreConstructeur(this.browse1_EventApresSuppression);
			this.browse1.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browse1_SelectedIndexChanged);
			this.browse1.ApresDefautColonne += new System.EventHandler(this.browse1_ApresDefautColonne);
			this.browse1.EventModification += new Listes.EventData(this.browse1_EventCreationModification);
			this.browse1.EventCreation += this.browse1_EventCreation;
			this.browse1.HeaderClickColumn += new Listes.BListView.PHeaderClickColumn(this.browse1_HeaderClickColumn);
			this.browse1.ApresConstructionListe += new Listes.EventBrowse(this.browse1_ApresConstructionListe);
			// 
			// vBCreer
			// 
			this.vBCreer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vBCreer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Add;
			this.vBCreer.IconSize = 32;
			this.vBCreer.Image = null;
			this.vBCreer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vBCreer.ImageFromIconPack = "Creer";
			this.vBCreer.Location = new System.Drawing.Point(0, 145);
			this.vBCreer.MultiLineLabel = true;
			this.vBCreer.Name = "vBCreer";
			this.vBCreer.Size = new System.Drawing.Size(75, 23);
			this.vBCreer.TabIndex = 0;
			this.vBCreer.Text = "&Créer";
			this.vToolTip.SetToolTip(this.vBCreer, "Crée un nouvel enregistrement");
			this.vBCreer.UseVisualStyleBackColor = true;
			// 
			// vBModif
			// 
			this.vBModif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vBModif.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
			this.vBModif.IconSize = 32;
			this.vBModif.Image = null;
			this.vBModif.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vBModif.ImageFromIconPack = "Modifier";
			this.vBModif.Location = new System.Drawing.Point(81, 145);
			this.vBModif.MultiLineLabel = true;
			this.vBModif.Name = "vBModif";
			this.vBModif.Size = new System.Drawing.Size(75, 23);
			this.vBModif.TabIndex = 1;
			this.vBModif.Text = "&Modifier";
			this.vToolTip.SetToolTip(this.vBModif, "Modifie l\'enregistrement actuellement sélectionné");
			this.vBModif.UseVisualStyleBackColor = true;
			// 
			// browseColumnHeader4
			// 
			this.browseColumnHeader4.ChampSQL = "\'\'";
			this.browseColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader4.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader4.IconPackImg = null;
			this.browseColumnHeader4.InfoToolTip = "Etat de la journée";
			this.browseColumnHeader4.ListView = this.browse1;
			this.browseColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader4.Width = 20;
			// 
			// browseColumnHeader1
			// 
			this.browseColumnHeader1.ChampSQL = "e.Date_Vte";
			this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader1.FormatChamp = Listes.ColumnCasing.Date;
			this.browseColumnHeader1.IconPackImg = null;
			this.browseColumnHeader1.ImageIndex = 1;
			this.browseColumnHeader1.ListView = this.browse1;
			this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.Text = "Dates de vente";
			this.browseColumnHeader1.Width = 107;
			// 
			// browseColumnHeader2
			// 
			this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader2.IconPackImg = null;
			this.browseColumnHeader2.ImageIndex = 0;
			this.browseColumnHeader2.ListView = this.browse1;
			this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader2.Text = "Magasins";
			this.browseColumnHeader2.Width = 100;
			// 
			// browseColumnHeader7
			// 
			this.browseColumnHeader7.ChampSQL = "e.caisse";
			this.browseColumnHeader7.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.browseColumnHeader7.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader7.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader7.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader7.FormatChamp = Listes.ColumnCasing.Entier0;
			this.browseColumnHeader7.IconPackImg = null;
			this.browseColumnHeader7.ImageIndex = 0;
			this.browseColumnHeader7.ListView = this.browse1;
			this.browseColumnHeader7.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader7.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader7.Text = "Caisses";
			this.browseColumnHeader7.Width = 40;
			// 
			// browseColumnHeader3
			// 
			this.browseColumnHeader3.ChampSQL = "e.libelle";
			this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader3.IconPackImg = null;
			this.browseColumnHeader3.ListView = this.browse1;
			this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader3.Text = "Libellés";
			this.browseColumnHeader3.Width = 150;
			// 
			// cObjectif
			// 
			this.cObjectif.ChampSQL = "o.ca_prev";
			this.cObjectif.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cObjectif.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cObjectif.ColForeColor = System.Drawing.Color.Black;
			this.cObjectif.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cObjectif.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cObjectif.FormatChamp = Listes.ColumnCasing.Monetaire;
			this.cObjectif.IconPackImg = null;
			this.cObjectif.InfoToolTip = "C.A prévisionnel de la journée";
			this.cObjectif.ListView = this.browse1;
			this.cObjectif.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.cObjectif.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cObjectif.Text = "Objectif";
			this.cObjectif.Width = 60;
			// 
			// cRealise
			// 
			this.cRealise.ChampSQL = "e.ca_reel";
			this.cRealise.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cRealise.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cRealise.ColForeColor = System.Drawing.Color.Black;
			this.cRealise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cRealise.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cRealise.FormatChamp = Listes.ColumnCasing.Monetaire;
			this.cRealise.IconPackImg = null;
			this.cRealise.InfoToolTip = "C.A. réalisé de la journée";
			this.cRealise.ListView = this.browse1;
			this.cRealise.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.cRealise.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cRealise.Text = "Réalisé";
			this.cRealise.Width = 60;
			// 
			// cPCent
			// 
			this.cPCent.ChampSQL = "SDIV(e.ca_reel,o.ca_prev)";
			this.cPCent.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cPCent.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cPCent.ColForeColor = System.Drawing.Color.Black;
			this.cPCent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cPCent.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cPCent.FormatChamp = Listes.ColumnCasing.Pourcentage;
			this.cPCent.IconPackImg = null;
			this.cPCent.InfoToolTip = "Pourcentage de l\'objectif réalisé";
			this.cPCent.ListView = this.browse1;
			this.cPCent.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.cPCent.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cPCent.Text = "% Objectif";
			// 
			// cPassage
			// 
			this.cPassage.ChampSQL = "SUM(CASE WHEN cp.passage > 0 THEN cp.passage ELSE 0 END)";
			this.cPassage.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cPassage.ColForeColor = System.Drawing.Color.Black;
			this.cPassage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cPassage.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cPassage.FormatChamp = Listes.ColumnCasing.Entier;
			this.cPassage.IconPackImg = null;
			this.cPassage.InfoToolTip = "Compteur de passages";
			this.cPassage.ListView = this.browse1;
			this.cPassage.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.cPassage.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cPassage.Text = "Passage";
			this.cPassage.Width = 60;
			// 
			// oDate
			// 
			this.oDate.ColumnCasing = Listes.ColumnCasing.Date;
			this.oDate.OrdreCroissant = true;
			// 
			// oMag
			// 
			this.oMag.ColumnCasing = Listes.ColumnCasing.Normal;
			this.oMag.OrdreCroissant = true;
			// 
			// oCaisse
			// 
			this.oCaisse.ColumnCasing = Listes.ColumnCasing.Entier;
			this.oCaisse.OrdreCroissant = true;
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// bMagasin
			// 
			this.bMagasin.BackColor = System.Drawing.Color.White;
			this.bMagasin.CadreColor = System.Drawing.Color.Black;
			this.bMagasin.EcritureStyleDefaut = false;
			this.bMagasin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMagasin.ForeColor = System.Drawing.Color.MidnightBlue;
			this.bMagasin.IconPackImg = null;
			this.bMagasin.IconSize = 32;
			this.bMagasin.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bMagasin.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMagasin.SelectForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// bJournee
			// 
			this.bJournee.BackColor = System.Drawing.Color.White;
			this.bJournee.CadreColor = System.Drawing.Color.Black;
			this.bJournee.EcritureStyleDefaut = false;
			this.bJournee.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bJournee.ForeColor = System.Drawing.Color.DarkSlateBlue;
			this.bJournee.IconPackImg = null;
			this.bJournee.IconSize = 32;
			this.bJournee.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bJournee.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bJournee.SelectForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// bErr
			// 
			this.bErr.BackColor = System.Drawing.Color.White;
			this.bErr.CadreColor = System.Drawing.Color.Black;
			this.bErr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bErr.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bErr.IconPackImg = null;
			this.bErr.IconSize = 32;
			this.bErr.ImageIndex = 1;
			this.bErr.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bErr.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bErr.SelectForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// bOk
			// 
			this.bOk.BackColor = System.Drawing.Color.White;
			this.bOk.CadreColor = System.Drawing.Color.Black;
			this.bOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bOk.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bOk.IconPackImg = null;
			this.bOk.IconSize = 32;
			this.bOk.ImageIndex = 0;
			this.bOk.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bOk.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bOk.SelectForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// bClose
			// 
			this.bClose.BackColor = System.Drawing.Color.White;
			this.bClose.CadreColor = System.Drawing.Color.Black;
			this.bClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bClose.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bClose.IconPackImg = null;
			this.bClose.IconSize = 32;
			this.bClose.ImageIndex = 3;
			this.bClose.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bClose.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bClose.SelectForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// bFin
			// 
			this.bFin.BackColor = System.Drawing.Color.White;
			this.bFin.CadreColor = System.Drawing.Color.Black;
			this.bFin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bFin.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bFin.IconPackImg = null;
			this.bFin.IconSize = 32;
			this.bFin.ImageIndex = 4;
			this.bFin.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bFin.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bFin.SelectForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// bFinErr
			// 
			this.bFinErr.BackColor = System.Drawing.Color.White;
			this.bFinErr.CadreColor = System.Drawing.Color.Black;
			this.bFinErr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bFinErr.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bFinErr.IconPackImg = null;
			this.bFinErr.IconSize = 32;
			this.bFinErr.ImageIndex = 5;
			this.bFinErr.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bFinErr.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bFinErr.SelectForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// vBDebit
			// 
			this.vBDebit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vBDebit.Enabled = false;
			this.vBDebit.IconSize = 32;
			this.vBDebit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vBDebit.ImageFromIconPack = "Modifier";
			this.vBDebit.Location = new System.Drawing.Point(549, 145);
			this.vBDebit.MultiLineLabel = true;
			this.vBDebit.Name = "vBDebit";
			this.vBDebit.Size = new System.Drawing.Size(75, 23);
			this.vBDebit.TabIndex = 3;
			this.vBDebit.Text = "&Débits";
			this.vToolTip.SetToolTip(this.vBDebit, "");
			this.vBDebit.UseVisualStyleBackColor = true;
			this.vBDebit.Click += new System.EventHandler(this.vBDebit_Click);
			// 
			// vTabControl2
			// 
			this.vTabControl2.Controls.Add(this.tabPage3);
			this.vTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vTabControl2.Location = new System.Drawing.Point(0, 0);
			this.vTabControl2.Name = "vTabControl2";
			this.vTabControl2.SelectedIndex = 0;
			this.vTabControl2.Size = new System.Drawing.Size(632, 207);
			this.vTabControl2.TabIndex = 0;
			this.vToolTip.SetToolTip(this.vTabControl2, "");
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.vLabel1);
			this.tabPage3.Controls.Add(this.vDetailDebit);
			this.tabPage3.Controls.Add(this.vLabelNbart);
			this.tabPage3.Controls.Add(this.browse2);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(624, 181);
			this.tabPage3.TabIndex = 0;
			this.tabPage3.Text = "Débits";
			this.vToolTip.SetToolTip(this.tabPage3, "");
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// vLabel1
			// 
			this.vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vLabel1.BackColor = System.Drawing.Color.Transparent;
			this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel1.Location = new System.Drawing.Point(206, 159);
			this.vLabel1.Name = "vLabel1";
			this.vLabel1.Size = new System.Drawing.Size(183, 23);
			this.vLabel1.TabIndex = 2;
			this.vLabel1.Text = "Indice brut";
			this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.vToolTip.SetToolTip(this.vLabel1, "");
			// 
			// vDetailDebit
			// 
			this.vDetailDebit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vDetailDebit.IconSize = 32;
			this.vDetailDebit.ImageFromIconPack = null;
			this.vDetailDebit.Location = new System.Drawing.Point(0, 159);
			this.vDetailDebit.MultiLineLabel = true;
			this.vDetailDebit.Name = "vDetailDebit";
			this.vDetailDebit.Size = new System.Drawing.Size(96, 23);
			this.vDetailDebit.TabIndex = 1;
			this.vDetailDebit.Text = "Dét&ail du débit";
			this.vToolTip.SetToolTip(this.vDetailDebit, "");
			this.vDetailDebit.UseVisualStyleBackColor = true;
			this.vDetailDebit.Click += new System.EventHandler(this.vDetailDebit_Click);
			// 
			// vLabelNbart
			// 
			this.vLabelNbart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vLabelNbart.BackColor = System.Drawing.Color.Transparent;
			this.vLabelNbart.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelNbart.Location = new System.Drawing.Point(395, 158);
			this.vLabelNbart.Name = "vLabelNbart";
			this.vLabelNbart.Size = new System.Drawing.Size(223, 23);
			this.vLabelNbart.TabIndex = 0;
			this.vLabelNbart.Text = "Nombre d\'articles par débit";
			this.vLabelNbart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.vToolTip.SetToolTip(this.vLabelNbart, "");
			// 
			// browse2
			// 
			this.browse2.ActiveGroupeBy = true;
			this.browse2.ActiveLecture = false;
			this.browse2.AllowDrop = true;
			this.browse2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.browse2.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.browse2.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.browse2.BCreer = null;
			this.browse2.BLien = null;
			this.browse2.BModifier = null;
			this.browse2.BSelect = null;
			this.browse2.BSupprimer = null;
			this.browse2.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.browse2.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.browse2.ColorGrille = System.Drawing.Color.LightGray;
			this.browse2.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
			this.browse2.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.browse2.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
			this.browse2.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.browse2.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bCodedebit,
            this.bTotalCa,
            this.bQte,
            this.bRemise,
            this.bRg1,
            this.bRg2,
            this.bRg3,
            this.bRg4,
            this.bRg5,
            this.bRg6,
            this.bCarte,
            this.bNom,
            this.bPrenom,
            this.bNote});
			this.browse2.DesActiveFiltre = true;
			this.browse2.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.browse2.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.browse2.LigneTotal = true;
			this.browse2.LinkedTabForms = null;
			this.browse2.Location = new System.Drawing.Point(0, 0);
			this.browse2.Margin = new System.Windows.Forms.Padding(0);
			this.browse2.Name = "browse2";
			this.browse2.SelectNiveauTree = 0;
			this.browse2.Size = new System.Drawing.Size(624, 155);
			this.browse2.SmallImageList = this.imageList;
			this.browse2.SqlAddColSelect = "l.n_detail, l.n_maj, l.flag, COALESCE(m.no_membre, 0), c.no_carte";
			this.browse2.SqlAddTable = resources.GetString("browse2.SqlAddTable");
			this.browse2.SqlAddWhere = "d.quarantaine = 0";
			this.browse2.SqlAddWhereAvancer = "";
			this.browse2.SqlChampDeReference = "l.no_ligvte";
			this.browse2.SqlHavingFiltre = "";
			this.browse2.SQLLien = "";
			this.browse2.SupportLocalization = false;
			this.browse2.TabIndex = 0;
			this.browse2.TailleHeader = 20;
			this.browse2.Tailleligne = 18;
			this.browse2.TailleSupHeader = 20;
			this.browse2.Text = "browse2";
			this.vToolTip.SetToolTip(this.browse2, "");
			this.browse2.TreeColumn = null;
			this.browse2.TypeFormSaisie = "Ventes.DetailVente,Ventes";
			this.browse2.UneLigneSur_2 = true;
			this.browse2.ApresRestaureColonnes += new System.EventHandler(this.browse2_ApresRestaureColonnes);
			this.browse2.EventAvantGesliste += new System.EventHandler(this.browse2_EventAvantGesliste);
			this.browse2.AppelTraitement += new Listes.PAppelTraitement(this.browse2_AppelTraitement);
			this.browse2.DoubleClick += new System.EventHandler(this.browse2_DoubleClick);
			this.browse2.ApresConstructionListe += new Listes.EventBrowse(this.browse2_ApresConstructionListe);
			// 
			// bCodedebit
			// 
			this.bCodedebit.ChampSQL = "l.n_debit";
			this.bCodedebit.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bCodedebit.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCodedebit.ColForeColor = System.Drawing.Color.Black;
			this.bCodedebit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCodedebit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bCodedebit.FormatChamp = Listes.ColumnCasing.Entier;
			this.bCodedebit.IconPackImg = null;
			this.bCodedebit.ImageIndex = 0;
			this.bCodedebit.ListView = this.browse2;
			this.bCodedebit.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bCodedebit.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCodedebit.Text = "Numéro de débit";
			this.bCodedebit.Width = 77;
			// 
			// bTotalCa
			// 
			this.bTotalCa.AutoTotal = true;
			this.bTotalCa.ChampSQL = resources.GetString("bTotalCa.ChampSQL");
			this.bTotalCa.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bTotalCa.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bTotalCa.ColForeColor = System.Drawing.Color.Black;
			this.bTotalCa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bTotalCa.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bTotalCa.FormatChamp = Listes.ColumnCasing.Monetaire;
			this.bTotalCa.IconPackImg = null;
			this.bTotalCa.ListView = this.browse2;
			this.bTotalCa.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bTotalCa.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bTotalCa.Text = "Total C.A";
			this.bTotalCa.Width = 59;
			// 
			// bQte
			// 
			this.bQte.AutoTotal = true;
			this.bQte.ChampSQL = "SUM(d.qt_vte)";
			this.bQte.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bQte.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bQte.ColForeColor = System.Drawing.Color.Black;
			this.bQte.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bQte.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bQte.FormatChamp = Listes.ColumnCasing.Entier;
			this.bQte.IconPackImg = null;
			this.bQte.ListView = this.browse2;
			this.bQte.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bQte.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bQte.Text = "Nombre d\'articles";
			this.bQte.Width = 66;
			// 
			// bRemise
			// 
			this.bRemise.ChampSQL = resources.GetString("bRemise.ChampSQL");
			this.bRemise.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRemise.ColForeColor = System.Drawing.Color.Black;
			this.bRemise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRemise.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bRemise.FormatChamp = Listes.ColumnCasing.Monetaire;
			this.bRemise.IconPackImg = null;
			this.bRemise.ListView = this.browse2;
			this.bRemise.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bRemise.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRemise.Text = "Remises";
			this.bRemise.Width = 60;
			// 
			// bRg1
			// 
			this.bRg1.ChampSQL = "\'\',\'0\' ";
			this.bRg1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRg1.ColForeColor = System.Drawing.Color.Black;
			this.bRg1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRg1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bRg1.FormatChamp = Listes.ColumnCasing.ProcString;
			this.bRg1.IconPackImg = null;
			this.bRg1.InfoToolTip = "Règlement 1";
			this.bRg1.ListView = this.browse2;
			this.bRg1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bRg1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRg1.Text = "Rg 1";
			this.bRg1.Width = 60;
			// 
			// bRg2
			// 
			this.bRg2.ChampSQL = "\'\',\'0\' ";
			this.bRg2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRg2.ColForeColor = System.Drawing.Color.Black;
			this.bRg2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRg2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bRg2.FormatChamp = Listes.ColumnCasing.ProcString;
			this.bRg2.IconPackImg = null;
			this.bRg2.InfoToolTip = "Règlement 2";
			this.bRg2.ListView = this.browse2;
			this.bRg2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bRg2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRg2.Text = "Rg 2";
			this.bRg2.Width = 60;
			// 
			// bRg3
			// 
			this.bRg3.ChampSQL = "\'\',\'0\' ";
			this.bRg3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRg3.ColForeColor = System.Drawing.Color.Black;
			this.bRg3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRg3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bRg3.FormatChamp = Listes.ColumnCasing.ProcString;
			this.bRg3.IconPackImg = null;
			this.bRg3.InfoToolTip = "Règlement 3";
			this.bRg3.ListView = this.browse2;
			this.bRg3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bRg3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRg3.Text = "Rg 3";
			this.bRg3.Width = 60;
			// 
			// bRg4
			// 
			this.bRg4.ChampSQL = "\'\',\'0\' ";
			this.bRg4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRg4.ColForeColor = System.Drawing.Color.Black;
			this.bRg4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRg4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bRg4.FormatChamp = Listes.ColumnCasing.ProcString;
			this.bRg4.IconPackImg = null;
			this.bRg4.InfoToolTip = "Règlement 4";
			this.bRg4.ListView = this.browse2;
			this.bRg4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bRg4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRg4.Text = "Rg 4";
			this.bRg4.Width = 60;
			// 
			// bRg5
			// 
			this.bRg5.ChampSQL = "\'\',\'0\' ";
			this.bRg5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRg5.ColForeColor = System.Drawing.Color.Black;
			this.bRg5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRg5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bRg5.FormatChamp = Listes.ColumnCasing.ProcString;
			this.bRg5.IconPackImg = null;
			this.bRg5.InfoToolTip = "Règlement 5";
			this.bRg5.ListView = this.browse2;
			this.bRg5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bRg5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRg5.Text = "Rg 5";
			this.bRg5.Width = 60;
			// 
			// bRg6
			// 
			this.bRg6.ChampSQL = "\'\',\'0\' ";
			this.bRg6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRg6.ColForeColor = System.Drawing.Color.Black;
			this.bRg6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRg6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bRg6.FormatChamp = Listes.ColumnCasing.ProcString;
			this.bRg6.IconPackImg = null;
			this.bRg6.InfoToolTip = "Règlement 6";
			this.bRg6.ListView = this.browse2;
			this.bRg6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bRg6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bRg6.Text = "Rg 6";
			this.bRg6.Width = 60;
			// 
			// bCarte
			// 
			this.bCarte.ChampSQL = "(SELECT max(co.code) FROM code AS co LEFT JOIN codecarte AS cc ON(cc.no_code = c" +
				"o.no_code)  WHERE cc.no_carte = c.no_carte )";
			this.bCarte.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCarte.ColForeColor = System.Drawing.Color.Black;
			this.bCarte.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCarte.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bCarte.FormatChamp = Listes.ColumnCasing.Normal;
			this.bCarte.IconPackImg = null;
			this.bCarte.InfoToolTip = "Code de la carte de fidélité";
			this.bCarte.ListView = this.browse2;
			this.bCarte.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bCarte.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCarte.Text = "Carte";
			this.bCarte.Width = 80;
			// 
			// bNom
			// 
			this.bNom.ChampSQL = "m.nom";
			this.bNom.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNom.ColForeColor = System.Drawing.Color.Black;
			this.bNom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNom.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bNom.FormatChamp = Listes.ColumnCasing.Upper;
			this.bNom.IconPackImg = null;
			this.bNom.ListView = this.browse2;
			this.bNom.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bNom.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNom.Text = "Nom";
			this.bNom.Width = 70;
			// 
			// bPrenom
			// 
			this.bPrenom.ChampSQL = "m.prenom";
			this.bPrenom.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPrenom.ColForeColor = System.Drawing.Color.Black;
			this.bPrenom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPrenom.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bPrenom.IconPackImg = null;
			this.bPrenom.ListView = this.browse2;
			this.bPrenom.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bPrenom.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPrenom.Text = "Prénom";
			this.bPrenom.Width = 70;
			// 
			// bNote
			// 
			this.bNote.ChampSQL = "l.libelle";
			this.bNote.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNote.ColForeColor = System.Drawing.Color.Black;
			this.bNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNote.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bNote.IconPackImg = null;
			this.bNote.ListView = this.browse2;
			this.bNote.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bNote.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNote.Text = "Notes";
			this.bNote.Width = 90;
			// 
			// vButtonTemplate2
			// 
			this.vButtonTemplate2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonTemplate2.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
			this.vButtonTemplate2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vButtonTemplate2.IconSize = 32;
			this.vButtonTemplate2.Image = null;
			this.vButtonTemplate2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonTemplate2.ImageFromIconPack = "Fermer";
			this.vButtonTemplate2.Location = new System.Drawing.Point(569, 423);
			this.vButtonTemplate2.MultiLineLabel = true;
			this.vButtonTemplate2.Name = "vButtonTemplate2";
			this.vButtonTemplate2.Size = new System.Drawing.Size(75, 23);
			this.vButtonTemplate2.TabIndex = 3;
			this.vButtonTemplate2.Text = "&Fermer";
			this.vToolTip.SetToolTip(this.vButtonTemplate2, "Ferme la fenêtre");
			this.vButtonTemplate2.UseVisualStyleBackColor = true;
			this.vButtonTemplate2.Click += new System.EventHandler(this.vButtonTemplate2_Click);
			// 
			// vTree
			// 
			this.vTree.AutoSize = true;
			this.vTree.BackColor = System.Drawing.Color.Transparent;
			this.vTree.ImageFromIconPack = null;
			this.vTree.Location = new System.Drawing.Point(468, 428);
			this.vTree.Name = "vTree";
			this.vTree.Size = new System.Drawing.Size(15, 14);
			this.vTree.TabIndex = 2;
			this.vTree.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.vToolTip.SetToolTip(this.vTree, "Afficher les données sous forme d\'arbre");
			this.vTree.UseVisualStyleBackColor = true;
			this.vTree.CheckedChanged += new System.EventHandler(this.vTree_CheckedChanged);
			// 
			// vStat
			// 
			this.vStat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vStat.IconSize = 32;
			this.vStat.ImageFromIconPack = null;
			this.vStat.Location = new System.Drawing.Point(12, 423);
			this.vStat.MultiLineLabel = true;
			this.vStat.Name = "vStat";
			this.vStat.Size = new System.Drawing.Size(132, 23);
			this.vStat.TabIndex = 1;
			this.vStat.Text = "S&tatistiques et utilitaires";
			this.vToolTip.SetToolTip(this.vStat, "");
			this.vStat.UseVisualStyleBackColor = true;
			this.vStat.Click += new System.EventHandler(this.vStat_Click);
			// 
			// ListeVentes
			// 
			this.AcceptButton = this.vBDebit;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.vButtonTemplate2;
			this.ClientSize = new System.Drawing.Size(656, 458);
			this.Controls.Add(this.vStat);
			this.Controls.Add(this.vTree);
			this.Controls.Add(this.vButtonTemplate2);
			this.Controls.Add(this.vSplitContainer1);
			this.MinimumSize = new System.Drawing.Size(400, 400);
			this.Name = "ListeVentes";
			this.Text = "Liste des journées de ventes";
			this.vToolTip.SetToolTip(this, "");
			this.Shown += new System.EventHandler(this.ListeVentes_Shown);
			this.AvantSauvegardXml += new System.EventHandler(this.ListeVentes_AvantSauvegardXml);
			this.vSplitContainer1.Panel1.ResumeLayout(false);
			this.vSplitContainer1.Panel2.ResumeLayout(false);
			this.vSplitContainer1.ResumeLayout(false);
			this.vTabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.vTabControl2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.ComponentModel.IContainer components;
		private VSplitContainer vSplitContainer1;
		private MelnoBex.Templates.VButtonTemplate vButtonTemplate2;
		private VTabControl vTabControl1;
		private VTabPage tabPage1;
		private VTabControl vTabControl2;
		private VTabPage tabPage3;
		private VButton vBDebit;
		private MelnoBex.Templates.VButtonTemplate vBModif;
		private MelnoBex.Templates.VButtonTemplate vBCreer;
		private Browse.Browse browse1;
		private Browse.Browse browse2;
		/// <summary>
		/// Date column of browse1. It hosts the tree checkbox and becomes the tree column in tree
		/// mode.
		/// </summary>
		private BrowseColumnHeader browseColumnHeader1;
		/// <summary>
		/// Store column. It is hidden in tree mode, where its fields feed the tree's middle level.
		/// </summary>
		private BrowseColumnHeader browseColumnHeader2;
		private BrowseColumnHeader browseColumnHeader3;
		private BrowseColumnHeader bCodedebit;
		private BrowseColumnHeader bTotalCa;
		private BrowseColumnHeader bQte;
		/// <summary>
		/// Till column. Its SQL is embedded in the tree column, and it is hidden in tree mode.
		/// </summary>
		private BrowseColumnHeader browseColumnHeader7;
		/// <summary>
		/// Checkbox placed inside the date header cell. Its state selects tree or flat mode and is
		/// saved with the layout.
		/// </summary>
		private CheckBoxList vTree;
		/// <summary>
		/// Date search entry. Its direction is set by OrdreArbre to match the tree order.
		/// </summary>
		private OInfoRecherche oDate;
		private OInfoRecherche oMag;
		private OInfoRecherche oCaisse;
		/// <summary>
		/// Label for articles per receipt, filled when the background count completes.
		/// </summary>
		private VLabel vLabelNbart;
		private BrowseColumnHeader bCarte;
		private BrowseColumnHeader bNom;
		private BrowseColumnHeader bPrenom;
		private BrowseColumnHeader cObjectif;
		private BrowseColumnHeader cRealise;
		private BrowseColumnHeader cPCent;
		/// <summary>
		/// Style for group rows in the tree. UpdateIU applies the theme colour and font to it.
		/// </summary>
		private BStyle bMagasin;
		private BStyle bJournee;
		/// <summary>
		/// Shared by both lists. The image order set in the constructor fixes the ImageIndex values
		/// of every style.
		/// </summary>
		private System.Windows.Forms.ImageList imageList;
		private BStyle bErr;
		private BStyle bOk;
		private VButton vStat;
		private VButton vDetailDebit;
		private BrowseColumnHeader bRemise;
		private BrowseColumnHeader bNote;
		private BrowseColumnHeader bRg1;
		private BrowseColumnHeader bRg2;
		private BrowseColumnHeader bRg3;
		private BrowseColumnHeader bRg4;
		private BrowseColumnHeader bRg5;
		private BrowseColumnHeader bRg6;
		/// <summary>
		/// Footfall column. It is summed into parent rows in tree mode and divides the receipt
		/// count for the ratio label.
		/// </summary>
		private BrowseColumnHeader cPassage;
		/// <summary>
		/// Ratio label of receipts to footfall. It is hidden without the objective-reading right.
		/// </summary>
		private VLabel vLabel1;
		private BStyle bClose;
		/// <summary>
		/// First column of browse1, showing the day state icon in data slot 0.
		/// </summary>
		private BrowseColumnHeader browseColumnHeader4;
		private BStyle bFin;
		private Listes.BStyle bFinErr;
		#endregion
	}
}

/*
 * Shows the sale lines of one model in the browse2 grid, filtered by the reference of the context
 * browse on the parent FSMere and, when "all stores" is unchecked, by the store chosen in
 * avMagasin1. The constructor sets up column formatting, the three debit cell styles and the
 * store-list subscription. ContextControlChanged builds the base filter and calls UpdateData,
 * which pushes the filter into browse2 and regenerates the list only when the filter text changed.
 * DonneeDeLArbre styles each row's debit cell from the d.maj and l.flag columns that the designer
 * adds to the select. Docking hides the info panel and close button, and floating shows them.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;


using FicheStock;
using RenraLix;
using Listes;
using static RepCommon.ProcedureFormatage;
using Browse;
using ObnoTor.FormFlottante;

namespace FicheStock
{
    partial class Vente : TabForm
    {
        /// <summary>
        /// Positions of bOk, bErr and bAtt in browse2.StyleCase, fixed once in the constructor and
        /// written to the debit cells' Apparence.
        /// </summary>
        private readonly Int32 _IndexStyleOK;
        private readonly Int32 _IndexStyleErr;
        private readonly Int32 _IndexDEnAttente;

        /// <summary>
        /// Model info control placed in vPanel1 and refreshed from the parent's current model on
        /// each context change.
        /// </summary>
        public IModele infoModele1;
        
        public Vente()
        {
            InitializeComponent();
            

            // Formatte le champ des soldes
            bType.procStyle = new PTransform(FormatDeSoldes);
            // Explains the letters that FormatDeSoldes returns for the Type column.
            bType.InfoToolTip = LoadResources.LoadPack.Translate("S = Solde\n" +
                "P = Promotion\nD = Défectueux");

            // Ajoute les formatage des champs.
            Browse.AutoFormat.ForceFormat(browseColumnHeader2, FormatHeaderType.Magasin,
                new String[] { "mag", "soc" });
            // The string arrays give the table aliases the forced formats use, here l for debit
            // and v for seller.
            Browse.AutoFormat.ForceFormat(bCodedebit, FormatHeaderType.N_Debit, new string[] { "l" });
            Browse.AutoFormat.ForceFormat(bVente, FormatHeaderType.Vendeur, new string[] { "v" });


            // Sets the debit column's field to l.n_debit again after the forced formatting above.
            bCodedebit.ChampSQL = "l.n_debit";
            Browse.AutoFormat.AutoColonnesPrix(browse2, "mag");

            // The panel stays hidden until the form floats, and its height is the info control's
            // height plus 4 pixels.
            infoModele1 = new IModele();
            vPanel1.Visible = false;
            vPanel1.Controls.Add(infoModele1);
            vPanel1.Height = infoModele1.Height + 4;
            infoModele1.Dock = DockStyle.Top;

            // Redécouvre les magasins dispos
            if (!Parametre.Params.DesignMode)
            {
                // Subscribes to store-list changes and applies the current list at once, so the
                // selector starts in sync. Form_FormClosed removes this handler.
                FSMere.EvModificationDesMagasins += FSMere_EvModificationDesMagasins;
                FSMere_EvModificationDesMagasins(this, new FSMere.EventArgsListMagasin(FSMere.ListMagasin));
            }
            browse2.CurrentFilter.FixExcludeTable(new string[] { "achats", "membre" });

            // Ajoute les images
            imageList.Images.Add(LoadResources.LoadPack.Images("MiseJourOK"));
            // Insertion order sets the image indexes: MiseJourOK 0, MiseJourErr 1, EnAttente 2,
            // matching the designer's ImageIndex on bOk, bErr and bAtt.
            imageList.Images.Add(LoadResources.LoadPack.Images("MiseJourErr"));
            imageList.Images.Add(LoadResources.LoadPack.Images("EnAttente"));
            bCodedebit.InfoToolTip =
                LoadResources.LoadPack.Translate("?IMG<MiseJourOK> Débit mise à jour sans erreur\n" +
                    "?IMG<MiseJourErr> Débit avec au moins une erreur de mise à jour\n" +
                    "?IMG<EnAttente> Débit en attente");
            browse2.StyleCase.Add(bOk);
            browse2.StyleCase.Add(bErr);
            browse2.StyleCase.Add(bAtt);
            // Compilation dans une var des index des déférents styles.
            _IndexStyleOK = browse2.StyleCase.IndexOf(bOk);
            _IndexStyleErr = browse2.StyleCase.IndexOf(bErr);
            _IndexDEnAttente = browse2.StyleCase.IndexOf(bAtt);

            // Apparence
            browse2.procGT = DonneeDeLArbre;

            // The save name carries the full type name, for example "browse2FicheStock.Vente".
            browse2.NomDeSauveGarde = "browse2" + GetType().ToString();
        }

        /// <summary>
        /// Styles the last item in the collection. A set bit 1 in flag wins whatever maj holds.
        /// Otherwise maj 2 means OK and any other value means error. Example: flag 3 with maj 2
        /// gives pending, and flag 0 with maj 1 gives error.
        /// </summary>
        private void DonneeDeLArbre(IDataReader Reader, int l, BrowseColumnHeader[] TmpTableColAdd, BListViewItemCollection items)
        {
            BListViewItem lItem = items[items.Count - 1];

            // récupération et test des infos nécessaires à la mise à jour
            Int32 Statut = Reader.GetInt32(Reader.GetOrdinal("maj"));
            Int32 flag = Reader.GetInt32(Reader.GetOrdinal("flag"));

            if ((flag & 1) == 1)
                lItem.data[bCodedebit.Index].Apparence = _IndexDEnAttente;
            else if (Statut == 2)
                lItem.data[bCodedebit.Index].Apparence = _IndexStyleOK;
            else lItem.data[bCodedebit.Index].Apparence = _IndexStyleErr;
        }

        /// <summary>
        /// Réception des magasins sélectionnés et changement du choix la comboBox.
        /// </summary>
        void FSMere_EvModificationDesMagasins(object sender, FSMere.EventArgsListMagasin e)
        {
            // Reactivates every store first, then keeps active only those whose number is in the
            // received list.
            avMagasin1.SetAllMagasinActive();
            foreach (InfosReaders.InfosMagasin Mag in avMagasin1.MagasinsDispo)
            {
                avMagasin1.SetActivity(Mag, e.ListMagasin.Contains(Mag.NoMagasin));
            }
        }

        /// <summary>
        /// Retourn l'ensemble des état de solde d'une vente
        /// </summary>
        /// <param name="Reader">datasource des champs liés.</param>
        public String FormatDeSoldes(TemplateObjet.ParamsControl.ParamsValues UserParam, Object[] Reader)
        {
            // Reader[0] is d.statutvte and Reader[1] is d.defectueux, in the order of
            // bType.ChampSQL. Other statuses give no letter. A defective sale on Solde gives "SD".
            String Resultat = "";
            switch ((Int32)Reader[0])
            {
                case (Int32)RepCommon.StatutVte.Solde:
                    Resultat = "S";
                    break;
                case (Int32)RepCommon.StatutVte.Promo:
                    Resultat = "P";
                    break;
            }
            if ((Boolean)Reader[1])
                Resultat += "D";

            return Resultat;
        }

        #region Gestion des contextes

        /// <summary>
        /// Synchronise le choix du magasin avec celui de la fenêtre mère.
        /// </summary>
        private void Transfert_Load(object sender, EventArgs e)
        {
            // Acts only when hosted in an FSMere. It mirrors the parent's store selector now and
            // on each later change.
            Form MyParent = Parent.FindForm();
            if (MyParent is FSMere)
            {
                AvMagasin Magasins = (MyParent as FSMere).CurrentMagasin;

                Magasins.DataChanged += CurrentMagasin_DataChanged;
                CurrentMagasin_DataChanged(Magasins, null);

                MyParent.FormClosed += Form_FormClosed;
            }
        }

        /// <summary>
        /// Detaches from the static event when the host closes, so the event no longer references
        /// this form.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!Parametre.Params.DesignMode)
                FSMere.EvModificationDesMagasins -= FSMere_EvModificationDesMagasins;
        }

        private void CurrentMagasin_DataChanged(object sender, EventArgs e)
        {
            avMagasin1.SelectedMagasin = (sender as AvMagasin).SelectedMagasin;
            avMagasin1.Checked = (sender as AvMagasin).Checked;
        }

        string _cacheRef = "";
        string _baseQuery = "";
        public override void ContextControlChanged(Control ContextControl, bool IsVisible)
        {

            if (IsVisible && (ContextControl is Browse.Browse))
            {
                Form myParent = ContextControl.FindForm();
                if (myParent is FSMere)
                {
                    FSMere MyParent = myParent as FSMere;
                    Browse.Browse MyBrowse = ContextControl as Browse.Browse;
                    infoModele1.BrowseRef = ContextControl as Browse.Browse;
                    infoModele1.ModifInfo(MyParent.InfoCurrentModele);

                    // Nouveaux texte
                    this.browse2.Text = infoModele1.NomDuModele();

                    // An empty reference becomes "0". Quotes are doubled for the SQL literal, so
                    // reference 12 gives d.no_critmod = '12'.
                    String lref = MyBrowse.ChampDeReference.ToString();
                    if (lref == "") lref = "0";

                    _baseQuery = String.Format("d.no_critmod = '{0}'", lref.Replace("'", "''"));
                    // Restricts the size grid to the same model criterion.
                    this.browse2.SqlWhereGT = String.Format("c.no_critmod = '{0}'", lref.Replace("'", "''"));

                    this.UpdateData();
                }
            }
            base.ContextControlChanged(ContextControl, IsVisible);
        }

        /// <summary>
        /// Re-execution de la requete.
        /// </summary>
        private void UpdateData()
        {
            // With base d.no_critmod = '12' and store 3 unchecked, this gives "d.no_critmod = '12'
            // AND e.no_magasin = '3'". Nothing runs before a context sets _baseQuery, or when the
            // filter equals the last one applied.
            String newFilter = _baseQuery;

            if (!avMagasin1.Checked)
                newFilter += String.Format(" AND e.no_magasin = '{0}'", ("" + avMagasin1.Choix).Replace("'", "''"));

            if (_baseQuery != "" && _cacheRef != newFilter)
            {
                this.browse2.SqlAddWhere = newFilter;
                _cacheRef = newFilter;

                this.browse2.GeneListe();
            }
        }

        private void vButton1_Click(object sender, EventArgs e)
        {
            // Closes the floating window.
            CloseFlotante();
        }

        private void Transfert_EventEncrage(object sender, EventArgs e)
        {
            vPanel1.Visible = false;
            vButton1.Visible = false;
        }

        private void Transfert_EventFlotant(object sender, EventArgs e)
        {
            vPanel1.Visible = true;
            vButton1.Visible = true;
        }
        #endregion

        private void avMagasin1_DataChanged(object sender, EventArgs e)
        {
            // Store changes refresh the list only while the form is visible.
            if (IsVisible)
                UpdateData();
        }

        /// <summary>
        /// permet de pousser à un max les prix dans la colonne (dans les RC)
        /// </summary>
        private void browse2_AvantAddColonneTaille(object sender, BrowseEventColonnneTaille e)
        {
            // Size columns added by the grid are right-aligned like the price columns.
            e.ColonneTaille.ColAlign = ContentAlignment.MiddleRight;
        }

    }
}

/*
 * Lists the inter-store transfers of the model shown in a parent FSMere browse, in a grid filtered
 * by that model's reference and by two store selectors, sender and receiver. When a Browse becomes
 * visible, ContextControlChanged stores a base filter and calls UpdateData. UpdateData adds the
 * store conditions and rebuilds the grid only when the resulting filter text changes. The sender
 * selector follows the FSMere current store, and both selectors follow the FSMere store list.
 * Docking hides the model strip and close button, and floating shows them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Remoting = System.Runtime.Remoting;
using Microsoft.Win32;

using TelleLio;
using TelleLio.Lieur;

using Parametre;
using MelnoBex;
using LoadResources;
using Filters;
using ObnoTor;
using Listes;
using RenraLix;

using Browse;

using InfosReaders;
using RepGestionBase;
using System.Net.Mail;



namespace FicheStock
{
    /// <summary>
    /// Gestion des consultations de transfert inter magasin
    /// </summary>
    internal partial class Transfert : ObnoTor.FormFlottante.TabForm 
    {
        /// <summary>
        /// Last filter given to browse2.SqlAddWhere; UpdateData compares the new filter against it,
        /// so an unchanged filter does not call GeneListe again.
        /// </summary>
        private string _cacheRef = "";
        /// <summary>
        /// Filter on the current model reference, set by ContextControlChanged; while it stays
        /// empty, UpdateData applies nothing to the grid.
        /// </summary>
        private string _baseQuery = "";
        /// <summary>
        /// Bound to browse2 for transfer movements; UpdateData sets its MagFilter from the receiver
        /// selector.
        /// </summary>
        private TelleLio.Lieur.LieurMouvements _LieurMouvements;

        public IModele infoModele1;

        /// <summary>
        /// requis par le concepteur windows forms
        /// </summary>
        private System.ComponentModel.IContainer components;


        public Transfert()
        {
            //
            // requis pour la prise en charge du concepteur
            //
            InitializeComponent();
            // Sender columns use the magd/socd aliases and receiver columns use magc/socc.
            Browse.AutoFormat.ForceFormat(browseColumnHeader5, FormatHeaderType.Magasin, "magd", "socd");
            Browse.AutoFormat.ForceFormat(browseColumnHeader6, FormatHeaderType.Magasin, "magc", "socc");
            browseColumnHeader6.Text = LoadResources.LoadPack.Translate("Magasins récepteurs");
            browseColumnHeader5.Text = LoadResources.LoadPack.Translate("Magasins émetteurs");
            Browse.AutoFormat.ForceFormat(browseColumnHeader2, FormatHeaderType.Collection, "col");
            Browse.AutoFormat.ForceFormat(bLigne, FormatHeaderType.Code_Ligne, "l");
            Browse.AutoFormat.ForceFormat(bEnt, FormatHeaderType.Code_Ent, "e");

            // The received value columns use the receiver currency alias monc, and the sent value
            // columns use the sender currency alias mond.
            Browse.AutoFormat.ForceFormat(bPac, FormatHeaderType.MonnaieMag, "monc");
            Browse.AutoFormat.ForceFormat(bPvc, FormatHeaderType.MonnaieMag, "monc");
            Browse.AutoFormat.ForceFormat(bPad, FormatHeaderType.MonnaieMag, "mond");
            Browse.AutoFormat.ForceFormat(bPvd, FormatHeaderType.MonnaieMag, "mond");

            _LieurMouvements = new TelleLio.Lieur.LieurMouvements(browse2, TelleLio.Lieur.TypeMouvement.Transfert, -1);


            // The model info strip sits in vPanel1, which starts hidden and is sized to the strip
            // plus 4 pixels; it shows only while the form floats.
            infoModele1 = new IModele();
            vPanel1.Visible = false;
            vPanel1.Controls.Add(infoModele1);
            vPanel1.Height = infoModele1.Height + 4;
            infoModele1.Dock = DockStyle.Top;

            //on veut que les magasins soient synchrone avec titre FS
            if (!Parametre.Params.DesignMode)
            {
                // Skipped in design mode; the handler is also called once at once, so the
                // selectors match FSMere.ListMagasin before any change event arrives.
                FSMere.EvModificationDesMagasins += new System.EventHandler<FSMere.EventArgsListMagasin>(FSMere_EvModificationDesMagasins);
                FSMere_EvModificationDesMagasins(this, new FSMere.EventArgsListMagasin(FSMere.ListMagasin));
            }

            browse2.NomDeSauveGarde =  "browse2" + this.GetType().ToString();

        }

        #region gestion des magasins



        /// <summary>
        /// Marks every store active, then deactivates each store whose NoMagasin is missing from
        /// e.ListMagasin, for both selectors; the reset lets a store return when the list adds it
        /// back.
        /// </summary>
        private void FSMere_EvModificationDesMagasins(object sender, FSMere.EventArgsListMagasin e)
        {
            //on initialise avec tout les magasins pour pouvoir masquer les magasins non dispo
            avMagasinCred.SetAllMagasinActive();
            foreach (InfosMagasin infmag in avMagasinCred.MagasinsDispo)
                avMagasinCred.SetActivity(infmag, (e.ListMagasin.Contains(infmag.NoMagasin)));

            //idem avec deb
            avMagasinDeb.SetAllMagasinActive();
            foreach (InfosMagasin infmag in avMagasinDeb.MagasinsDispo)
                avMagasinDeb.SetActivity(infmag, (e.ListMagasin.Contains(infmag.NoMagasin)));
        }


        #endregion


        private void Transfert_Load(object sender, System.EventArgs e)
        {
            // Only when hosted in an FSMere: the sender selector copies the FSMere current store
            // at once and on every later change, and the store list handler is removed when that
            // form closes.
            Form f = Parent.FindForm();
            if (f is FSMere)
            {
                //changer le filtre si le magasin dans FS est changé
                AvMagasin avmag = (f as FSMere).CurrentMagasin;
                avmag.DataChanged += new EventHandler(CurrentMagasin_DataChanged);
                CurrentMagasin_DataChanged(avmag, null);
                f.FormClosed += new FormClosedEventHandler(Form_FormClosed);
            }

            // Without the PaFicheST right, the two purchase value columns are hidden, while the
            // selling value columns stay visible.
            if (!LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(JaldaNex.CSTRights.PaFicheST))
            {
                bPad.NonVisible = true;
                bPac.NonVisible = true;
            }

        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!Parametre.Params.DesignMode)
                FSMere.EvModificationDesMagasins -= new System.EventHandler<FSMere.EventArgsListMagasin>(FSMere_EvModificationDesMagasins);
        }


        private void CurrentMagasin_DataChanged(object sender, EventArgs e)
        {
            avMagasinDeb.SelectedMagasin = (sender as AvMagasin).SelectedMagasin;
            avMagasinDeb.Checked = (sender as AvMagasin).Checked;
        }


        public override void ContextControlChanged(Control ContextControl, bool IsVisible)
        {
            // Reacts only when a Browse becomes visible inside an FSMere; its ChampDeReference
            // becomes the model id for both filters.
            if (IsVisible && ContextControl is Browse.Browse)
            {
                Form f = ContextControl.FindForm();
                if (f is FSMere)
                {
                    FSMere fsm =  f as FSMere;
                    Browse.Browse browse = ContextControl as Browse.Browse;
                    infoModele1.BrowseRef = ContextControl as Browse.Browse;
                    infoModele1.ModifInfo(fsm.InfoCurrentModele);
                    browse2.Text = infoModele1.NomDuModele();
                    string id = browse.ChampDeReference.ToString();
                    // An empty reference becomes "0", so the filter reads l.no_critmod = '0'.
                    if (id == "")
                        id = "0";
                    // The same id filters the transfer lines (alias l) and the size grid rows
                    // (alias c).
                    this._baseQuery = string.Format(@"l.no_critmod = '{0}'", ProtegerSql(id));
                    browse2.SqlWhereGT = string.Format(@"c.no_critmod = '{0}'", ProtegerSql(id));
                    UpdateData();
                }
            }
            base.ContextControlChanged(ContextControl, IsVisible);
        }

        private void UpdateData()
        {
            // "0" is used when all receivers are checked; otherwise the chosen receiver is used.
            if (avMagasinCred.Checked)
                _LieurMouvements.MagFilter = "0";
            else
                _LieurMouvements.MagFilter = avMagasinCred.Choix;

            // Example: base "l.no_critmod = '12'" with the sender unchecked and Choix "3" gives
            // "l.no_critmod = '12' AND l.no_magasind = '3'".
            string query = _baseQuery;
            //ajout des filtres Magasins deb et cred
            if (!avMagasinDeb.Checked)
                query += string.Format(" AND l.no_magasind = '{0}'", ProtegerSql(avMagasinDeb.Choix));
            if (!avMagasinCred.Checked)
                query += string.Format(" AND l.no_magasinc = '{0}'", ProtegerSql(avMagasinCred.Choix));


            // Rebuilds only once a model has set the base filter and the filter differs from the
            // last one applied.
            if (_baseQuery != "" && _cacheRef != query)
            {
                browse2.SqlAddWhere = query;
                _cacheRef = query;                
                browse2.GeneListe();
            }
        }

        /// <summary>
        /// Double les apostrophes d'une valeur insérée dans une chaîne SQL
        /// </summary>
        private static string ProtegerSql(string valeur)
        {
            // A null value becomes empty; "a'b" becomes "a''b", which keeps the quote inside the
            // SQL literal.
            if (valeur == null)
                return "";
            return valeur.Replace("'", "''");
        }

        /// <summary>
        /// Déclenche la fermeture de la flotante
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vButton1_Click(object sender, EventArgs e)
        {
            CloseFlotante();
        }

        private void Transfert_EventEncrage(object sender, EventArgs e)
        {
            // Docked: the model strip and close button are hidden.
            vPanel1.Visible = false;
            vButton1.Visible = false;
        }

        private void Transfert_EventFlotant(object sender, EventArgs e)
        {
            // Floating: the model strip and close button are shown again.
            vPanel1.Visible = true;
            vButton1.Visible = true;
        }

        private void avMagasinDeb_DataChanged(object sender, EventArgs e)
        {
            // A change made while the form is hidden is applied at the next ContextControlChanged,
            // which calls UpdateData.
            if (this.IsVisible)
                UpdateData();
        }

        private void avMagasinCred_DataChanged(object sender, EventArgs e)
        {
            if (this.IsVisible)
                UpdateData();
        }

        private void browse2_AvantAddColonneTaille(object sender, BrowseEventColonnneTaille e)
        {
                // Size columns added by the grid are right-aligned, like the value columns.
                e.ColonneTaille.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
        }

    }

}

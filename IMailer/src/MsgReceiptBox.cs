/*
 * Drives the internal messaging window: a folder list on the left, the message list of the
 * selected folder with a search box, and a reader pane for the selected message. Receipt counts
 * unread messages per folder in the background, stores the counts in _NbMsgPerBox and rebuilds the
 * folder list from them. Selecting a folder, or changing the search text, rebuilds the SQL
 * condition of browseListMsg and regenerates it. Moves, trash operations and drag-and-drop run as
 * background Traitment jobs whose completion calls Receipt again. A poller shared by every
 * instance of the window reports attachment transfers, which show or hide the attachment status
 * panel.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Browse;
using DesignProgress;
using Listes;
using PlugIns;
using RepGestionBase;
using RepCommon;
using LoadResources;
using MelnoBex;

namespace IMailer
{
    public partial class MsgReceiptBox : ObnoTor.VForm
    {
        /// <summary>
        /// Static, so every open window shares one poller; it is created in MsgReceiptBox_Load only
        /// if still null, and each window subscribes on Load and unsubscribes on FormClosed.
        /// </summary>
        public static AttachmentStatusPoller AttachmentStatusPoller;

		private string LabelNew = LoadPack.Translate( "Nouveau message!" );

        /// <summary>
        /// Unread count per folder key, as returned by Receipt's query; it is replaced whole when a
        /// Receipt completes and is read by FillListBox and toolStripButtonMove_Click.
        /// </summary>
        private Dictionary<string, int> _NbMsgPerBox = new Dictionary<string, int>();
        /// <summary>
        /// Search text last applied to the message list; comparing against it keeps an unchanged
        /// text from regenerating the list twice.
        /// </summary>
        private string _CurrentFilter = "";
        private int _IndexStyleBold;
        private int _IndexStyleMarge;
        private int _IndexStyleMargePJ;
        private int _IndexStyleMargeBold;
        private int _IndexStyleMargeBoldPJ;
        private int _IndexStylePrioLow;
        private int _IndexStylePrioMedium;
        private int _IndexStylePrioHigh;
        /// <summary>
        /// Column built in code and attached to browseListMsg only while the SENT folder is
        /// selected; a null ListView means it is currently detached.
        /// </summary>
        private BrowseColumnHeader _colNbLect;

        public MsgReceiptBox()
        {
            InitializeComponent();

            // These images replace the ones the designer loaded from resources.
            toolStripButtonNew.Image = LoadPack.Images( "sendto" );
            toolStripButtonMoveToTrash.Image = LoadPack.Images( "Supprimer" );
            toolStripButtonEmptyTrash.Image = LoadPack.Images( "Supprimer" );
            toolStripButtonPrint.Image = LoadPack.Images( "imprimer" );
            toolStripButtonAnswer.Image = LoadPack.Images( "FlecheDown" );
            toolStripButtonAnswerAll.Image = LoadPack.Images( "FlecheDown" );
            toolStripButtonResend.Image = LoadPack.Images( "FlecheDown" );
            toolStripButtonListeDiffusion.Image = LoadPack.Images( "paramVendeur" );

            // The folder list is filled before its SelectedIndexChanged handler is attached, so
            // anything the first selection raises is not handled here.
            FillListBox();
            listeBox.SelectedIndexChanged += new BListView.PSelectedIndexChanged( listeBox_SelectedIndexChanged );

            BStyle styleGras = new BStyle( listeBox );
            styleGras.FixFont = true;
            styleGras.Font = new Font( Parametre.CurrentUser.Params.Theme.ParamsFontLigne, FontStyle.Bold );
            styleGras.EcritureStyleDefaut = false;
            // Each StyleCase.Add returns the index that cells later store in Apparence to pick
            // that style.
            _IndexStyleBold = listeBox.StyleCase.Add( styleGras );

            BStyle styleMarge = new BStyle( browseListMsg );
            styleMarge.IconPackImg = "vide16";
            _IndexStyleMarge = browseListMsg.StyleCase.Add( styleMarge );

            BStyle styleMargeGras = new BStyle( browseListMsg );
            styleMargeGras.FixFont = true;
            // Bold font built from styleGras's font, which comes from the user's theme line font.
            styleMargeGras.Font = new Font( styleGras.Font, FontStyle.Bold );
            styleMargeGras.EcritureStyleDefaut = false;
            styleMargeGras.IconPackImg = "vide16";
            _IndexStyleMargeBold = browseListMsg.StyleCase.Add( styleMargeGras );

            BStyle styleMargeGrasPJ = new BStyle( browseListMsg );
            styleMargeGrasPJ.FixFont = true;
            styleMargeGrasPJ.Font = new Font( styleGras.Font, FontStyle.Bold );
            styleMargeGrasPJ.EcritureStyleDefaut = false;
            styleMargeGrasPJ.IconPackImg = "Attachment16";
            _IndexStyleMargeBoldPJ = browseListMsg.StyleCase.Add( styleMargeGrasPJ );

            BStyle styleMargePJ = new BStyle( browseListMsg );
            styleMargePJ.IconPackImg = "Attachment16";
            _IndexStyleMargePJ = browseListMsg.StyleCase.Add( styleMargePJ );

            // The three priority styles differ only by icon; they are applied in
            // browseListMsg_ApresConstructionListe according to the priority code of each row.
            BStyle stylePriorite = new BStyle();
            stylePriorite.IconPackImg = "MajTotale";
            stylePriorite.IconSize = 90;
            stylePriorite.ImageAlign = ContentAlignment.MiddleCenter;
            _IndexStylePrioLow = browseListMsg.StyleCase.Add( stylePriorite );

            stylePriorite = new BStyle();
            stylePriorite.IconPackImg = "MajPartielle";
            stylePriorite.IconSize = 90;
            stylePriorite.ImageAlign = ContentAlignment.MiddleCenter;
            _IndexStylePrioMedium = browseListMsg.StyleCase.Add( stylePriorite );

            stylePriorite = new BStyle();
            stylePriorite.IconPackImg = "MajAucun";
            stylePriorite.IconSize = 90;
            stylePriorite.ImageAlign = ContentAlignment.MiddleCenter;
            _IndexStylePrioHigh = browseListMsg.StyleCase.Add( stylePriorite );

            browseColumnHeaderPrio.InfoToolTip = LoadPack.Translate( "?IMG<MajAucun> Haute\n?IMG<MajPartielle> Moyenne\n?IMG<MajTotale> Basse" );

            browseListMsg.AppelTraitement += new PAppelTraitement( browseListMsg_AppelTraitement );
            // Any change made to a message from the reader pane refreshes the folder counts.
            ctrlIMailReader.OnMsgModification += delegate( object o, piuSysteme.IMail.MetierMsg e )
            {
                this.Receipt();
            };

            _colNbLect = new BrowseColumnHeader();
            // Counts, for a message, the recipient rows outside SENT that have shown = 1, so a
            // sent message read by two recipients shows 2.
            _colNbLect.ChampSQL = "(SELECT COUNT (*) FROM imessageprofil AS mp2 WHERE mp2.no_imessage = m.no_imessage AND directory != 'SENT' AND shown = 1)";
            _colNbLect.Text = LoadPack.Translate( "Lectures" );
            _colNbLect.Width = 58;
            _colNbLect.FormatChamp = ColumnCasing.Normal;

            this.Shown += new EventHandler(MsgReceiptBox_Shown);
        }

        private void AttachmentStatusPoller_TransfertDetected( object sender, EventArgs e )
        {
            // A transfer reported while polling is already running is ignored, so the panel is
            // initialised only once per run of transfers.
            if( !attachmentsStatus1.PollingRunning )
            {
                Traitment nt = new Traitment();
                nt.DeactiveLesSaisie = false;
                nt.QuietTime = -1;

                nt.TraitmentProc += delegate( Traitment Source, TemplateObjet.ProgressStats Stats )
                    { attachmentsStatus1.Init( Source ); };
                nt.TraitmentComplete += delegate( Traitment Source, Exception Error, ref bool ExceptionHandled )
                    {
                        // Polling starts and the panel appears only if the initialisation finished
                        // without error.
                        if( Error == null )
                        {
                            attachmentsStatus1.StartPolling();
                            vRetractGroup21.Visible = true;
                        }                        
                    };

                nt.BeginExecute( this.FindForm() );
            }
        }

        /// <summary>
        /// Stops the status polling and hides the attachment panel once the shared poller reports
        /// no transfers left.
        /// </summary>
        private void AttachmentStatusPoller_NoMoreTransfertDetected( object sender, EventArgs e )
        {
            attachmentsStatus1.StopPolling();
            vRetractGroup21.Visible = false;
        }

        /// <summary>
        /// Picks a style for each cell of the loaded rows. Custom data slot 0 is tested as a read
        /// flag and slot 1 as an attachment flag; the designer adds mp.shown then m.havepj as extra
        /// select columns. Unread rows get the bold styles, read rows the normal ones, and column 1
        /// also gets the attachment icon when slot 1 is non-zero.
        /// </summary>
        private void browseListMsg_AppelTraitement( Traitment Source, TemplateObjet.ProgressStats Stats, ref BListViewItem IndexDeSelection, BListViewItemCollection Items )
        {
            foreach( BListViewItem blvi in Items )
            {
                if( (int)browseListMsg.GetCustomData( blvi, 0 ) == 0 )
                {
                    if( (int)browseListMsg.GetCustomData( blvi, 1 ) == 0 )
                        blvi.data[1].Apparence = _IndexStyleMargeBold;
                    else
                        blvi.data[1].Apparence = _IndexStyleMargeBoldPJ;

                    // Columns from index 2 on get the plain margin style, without the attachment
                    // icon.
                    for( int i = 2; i < blvi.data.Length; i++ )
                        blvi.data[i].Apparence = _IndexStyleMargeBold;
                }
                else
                {
                    if( (int)browseListMsg.GetCustomData( blvi, 1 ) == 0 )
                        blvi.data[1].Apparence = _IndexStyleMarge;
                    else
                        blvi.data[1].Apparence = _IndexStyleMargePJ;

                    for( int i = 2; i < blvi.data.Length; i++ )
                        blvi.data[i].Apparence = _IndexStyleMarge;
                }
            }
        }

        private void MsgReceiptBox_Shown( object sender, EventArgs e )
        {
            // The first folder counts are loaded once the window is shown.
            Receipt();
        }

        /// <summary>
        /// Builds one folder row: a display cell and a cell holding the raw folder key, which the
        /// rest of the code reads as data[1].donnee. With nbMsg["INBOX"] = 3 the display reads
        /// "Boîte de réception (3)" with appearance 0; a missing key or a zero count gives the bare
        /// name with appearance 1.
        /// </summary>
        private BListViewItem _CreateBox( Dictionary<string, int> nbMsg, string Name, string TranslateName )
        {
            string strNb = "";

            int apparence = 1;
            if( nbMsg.ContainsKey( Name ) && nbMsg[Name] > 0 )
            {
                apparence = 0; // Gras super black.
                strNb = " (" + nbMsg[Name] + ")";
            }

            return new BListViewItem( new BListViewModule[] { new BListViewModule( TranslateName + strNb, apparence ),
                                                          new BListViewModule( Name ) } );
        }

        /// <summary>
        /// Rebuilds the folder list in a fixed order: INBOX, ANNOUNCE, then every other folder key
        /// from the counts in dictionary order, then SENT and TRASH. The previously selected folder
        /// is found again by its key, so the selection survives the rebuild even when its position
        /// changes.
        /// </summary>
        private void FillListBox()
        {
            lock( listeBox )
            {
                int sel = -1;

                this.listeBox.BeginUpdate();
                try
                {
                    sel = this.listeBox.Selected;
                    // The key is saved rather than the index, because custom folders can appear or
                    // disappear between two refreshes.
                    string selBox = this.listeBox.SelectValide() ? (string)this.listeBox.Items[sel].data[1].donnee : null;

                    this.listeBox.Items.Clear();

                    Dictionary<string, int> nbMsgPerBox = this._NbMsgPerBox;

                    this.listeBox.Items.Add( _CreateBox( nbMsgPerBox, "INBOX", LoadPack.Translate( "Boîte de réception" ) ) );
                    this.listeBox.Items.Add( _CreateBox( nbMsgPerBox, "ANNOUNCE", LoadPack.Translate( "Annonces" ) ) );

                    foreach( string str in nbMsgPerBox.Keys )
                    {
                        // The four fixed folders are skipped here because they are added
                        // explicitly, which keeps them at fixed places around the custom ones.
                        if( str != "INBOX" && str != "SENT" && str != "TRASH" && str != "ANNOUNCE" )
                            this.listeBox.Items.Add( _CreateBox( nbMsgPerBox, str, str ) );
                    }

                    this.listeBox.Items.Add( _CreateBox( nbMsgPerBox, "SENT", LoadPack.Translate( "Eléments envoyés" ) ) );
                    this.listeBox.Items.Add( _CreateBox( nbMsgPerBox, "TRASH", LoadPack.Translate( "Corbeille" ) ) );

                    if( selBox != null )
                    {
                        sel = -1;
                        for( int i = 0; i < this.listeBox.Items.Count; i++ )
                        {
                            if( (string)this.listeBox.Items[i].data[1].donnee == selBox )
                                sel = i;
                        }
                    }
                }
                finally
                {
                    this.listeBox.EndUpdate();
                }

                // When the old folder no longer exists, or nothing was selected, the first row
                // (INBOX) is selected.
                if( sel >= 0 )
                    this.listeBox.Selected = sel;
                else
                    this.listeBox.Selected = 0;
            }
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );

            // Every NEWMSG notice received from the replicator triggers a refresh of the counts
            // through NewMsgAlerter; OnClosed stops the interception.
            LienSGBDM.SGBDM.Replicateur.InterceptNotice( "NEWMSG", new NetworkLayer.Comm.NetworkNoticeHandler( NewMsgAlerter ) );
        }

        protected override void OnClosed( EventArgs e )
        {
            LienSGBDM.SGBDM.Replicateur.StopInterceptNotice( "NEWMSG", new NetworkLayer.Comm.NetworkNoticeHandler( NewMsgAlerter ) );

            base.OnClosed( e );
        }

        /// <summary>
        /// Refreshes the folder counts for each NEWMSG notice; the notice head and text are not
        /// used.
        /// </summary>
        private bool NewMsgAlerter( NetworkLayer.Comm.VNWClient Client, string NoticeHead, string NoticeMsg )
        {
            this.Receipt();
            return false;
        }

        /// <summary>
        /// Rebuilds the extra WHERE of the message list: rows of the current user's profile in the
        /// selected folder, plus an optional search on subject, sender and body, then regenerates
        /// the list. Until this runs, the designer's condition "false" keeps the list empty. With
        /// no folder selected the directory is compared with an empty string.
        /// </summary>
        private void UpdateBrowseCondition() // browseListMsg
        {
            string strCurBox = "";
            // Raafraichit l'affichage
            if( this.listeBox.SelectValide() )
            {   // La box sélectionnée : String (FROM String).
                strCurBox = (string)this.listeBox.Items[this.listeBox.Selected].data[1].donnee;
            }

            // Mots de recherche :
            string srtFiltre = "";
            // The filter is lowercased and escaped with AddSlash before it goes into the query;
            // ILIKE is the case-insensitive LIKE of PostgreSQL. For "Bob" each of the three fields
            // is tested with ILIKE '%bob%'.
            if( this._CurrentFilter != "" )
            {
		        // --- Simple LIKE insensible à la casse : -- 'ILIKE : case-insensitive LIKE'
                srtFiltre = string.Format( " AND (m.subject ILIKE '%{0}%' OR m.fromname ILIKE '%{0}%' OR m.message ILIKE '%{0}%') ",
                                           StringSQL.AddSlash( _CurrentFilter.ToLower() ) );
            }

            // La Where
            browseListMsg.SqlAddWhere = string.Format( "mp.no_profil = '{0}' AND mp.directory = '{1}'",
                                StringSQL.AddSlash( LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil ), StringSQL.AddSlash( strCurBox ) ) + srtFiltre;

            // Un fabuleux regénère
            this.browseListMsg.GeneListe();
        }

        /// <summary>
        /// Reçpétionne les messages...
        /// </summary>
        public void Receipt()
        {
            // With no connected user, or an empty profile number, nothing is queried and the
            // counts stay as they are.
            RepClient.RepMessaging.RepConnectedUser cu = LienSGBDM.SGBDM.Replicateur.CurrentUser;
            Dictionary<string, int> nbMsgPerBox = new Dictionary<string, int>();
            string no_profil = "";

            if( cu != null )
                no_profil = cu.No_Profil;

            if( no_profil != "" )
            {
                int totalMsg = 0;
                Traitment t = new Traitment( LoadPack.Translate( "Réception des messages..." ) );
                t.TraitmentProc += delegate( Traitment Source, TemplateObjet.ProgressStats Stats )
                {
                    // Returns one row per folder of the profile with its number of unshown
                    // messages; GROUP BY makes folder keys unique, so the dictionary Add below
                    // sees no duplicates.
                    RepGestionSQL.SQLDirectReader dirReader = new RepGestionSQL.SQLDirectReader( LienSGBDM.SGBDM.ListeConnexions,
                        string.Format( "SELECT mp.directory, SUM(CASE WHEN mp.shown = 0 THEN 1 ELSE 0 END) "
                                     + "FROM imessageprofil as mp WHERE mp.no_profil = '{0}' "
                                     + "GROUP BY mp.directory", StringSQL.AddSlash( no_profil ) ) );

                    dirReader.DatasTraitment += delegate( RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult )
                    {
                        while( SqlDataResult.DataReader.Read() )
                        {
                            string box = SqlDataResult.DataReader.GetString( 0 );
                            int nb = SqlDataResult.DataReader.GetInt32( 1 );

                            nbMsgPerBox.Add( box, nb );
                            // The total sent to the plugin leaves out the trash: INBOX 3, TRASH 2
                            // and a custom folder with 1 give a total of 4.
                            if( box != "TRASH" )
                                totalMsg += nb;
                        }
                    };

                    dirReader.Execute( Source );
                };
                t.TraitmentComplete += delegate( Traitment Source, Exception Error, ref bool ExceptionHandled )
                {
                    // The counts, gathered by the background procedure, are stored and displayed
                    // only in the completion handler, where the folder list is rebuilt.
                    this._NbMsgPerBox = nbMsgPerBox;

                    // When the window runs as a plugin, the unread total is posted as its info
                    // text, or an empty text when there is nothing unread.
                    if( PluginEntry != null )
                    {
                        PluginEntry.CustomInfosEventArgs cea = new PluginEntry.CustomInfosEventArgs();
                        if( totalMsg > 0 )
                        {
                            cea.TextInfos = totalMsg.ToString();
                            attachmentsStatus1.Init( Source );
                        }
                        else
                            cea.TextInfos = "";

                        PluginEntry.PostCustomInfos( cea );
                    }

                    this.FillListBox();
                };

                t.BeginExecute( this );
            }
        }

        private void vButtonNew_Click( object sender, EventArgs e )
        {
            IMailCompose imc = new IMailCompose();
            imc.ShowOwned( this );
        }

        /// <summary>
        /// Adapts the toolbar and columns to the selected folder, then reloads the message list. In
        /// the trash the delete button becomes "Restaurer", because
        /// toolStripButtonMoveToTrash_Click then moves messages back to INBOX.
        /// </summary>
        private void listeBox_SelectedIndexChanged( object sender, EventArgs e )
        {
            // En corbeille on affiche "Restaurer"
            if( listeBox.SelectValide() && (string)listeBox.Items[listeBox.Selected].data[1].donnee == "TRASH" )
            {
                // The text is set only when it differs, which avoids reassigning it on each folder
                // change.
                if( this.toolStripButtonMoveToTrash.Text != LoadPack.Translate( "Restaurer" ) )
                    this.toolStripButtonMoveToTrash.Text = LoadPack.Translate( "Restaurer" );
            }
            // On re-affiche "Supprimer" comme quoi.
            else if( this.toolStripButtonMoveToTrash.Text != LoadPack.Translate( "Supprimer" ) )
            {
                this.toolStripButtonMoveToTrash.Text = LoadPack.Translate( "Supprimer" );
            }

            // En boîte d'envoi on affiche "Nb Lectures"...
            if( (string)this.listeBox.Items[listeBox.Selected].data[1].donnee == "SENT" )
            {
                // The read-count column is attached only in SENT, and only once, since ListView is
                // null whenever it is detached.
                if( this._colNbLect.ListView == null )
                    this.browseListMsg.Columns.Add( this._colNbLect );
            }
            // ... sinon on l'efface.
            else if( this._colNbLect.ListView != null )
            {
                this.browseListMsg.Columns.Remove( this._colNbLect );
                // ListView is reset by hand so the null test above sees the column as detached
                // next time.
                this._colNbLect.ListView = null;
            }

            UpdateBrowseCondition();
        }

        /// <summary>
        /// Switches a row to the read styles in the list only; it does not write anything to the
        /// database. The attachment flag is taken from the list's selected item, which is the item
        /// browseListMsg_SelectedIndexChanged passes in.
        /// </summary>
        private void _MarkListViewItemAsReaded( BListViewItem Item )
        {
            for( int i = 2; i < Item.data.Length; i++ )
                Item.data[i].Apparence = _IndexStyleMarge;

            bool havePJ = false;
            if( (int)browseListMsg.GetCustomData( browseListMsg.SelectedItem, 1 ) != 0 )
                havePJ = true;

            if( havePJ )
                Item.data[1].Apparence = _IndexStyleMargePJ;
            else
                Item.data[1].Apparence = _IndexStyleMarge;    
        }

        /// <summary>
        /// Loads the selected message into the reader pane by its reference number (m.no_imessage)
        /// and shows its row as read; with no valid selection the pane is cleared. Every message
        /// action button is enabled only while a message is selected.
        /// </summary>
        private void browseListMsg_SelectedIndexChanged( object sender, EventArgs e )
        {
            bool enableTools;

            if( browseListMsg.SelectValide() )
            {
                enableTools = true;
                ctrlIMailReader.LoadIMail( this.browseListMsg.GetChampDeReference( this.browseListMsg.SelectedItem ).ToString() );
                _MarkListViewItemAsReaded( browseListMsg.SelectedItem );
            }
            else
            {
                enableTools = false;
                ctrlIMailReader.NoMessage();
            }
            browseListMsg.Focus();
            toolStripButtonAnswer.Enabled = enableTools;
            toolStripButtonAnswerAll.Enabled = enableTools;
            toolStripButtonMoveToTrash.Enabled = enableTools;
            toolStripButtonResend.Enabled = enableTools;
            toolStripButtonMove.Enabled = enableTools;
            toolStripButtonPrint.Enabled = enableTools;
        }

        /// <summary>
        /// Runs once per burst of typing: the timer is stopped right away, and the list is rebuilt
        /// only if the text differs from the filter applied last.
        /// </summary>
        private void fillSearchTimer_Tick( object sender, EventArgs e )
        {
            this.fillSearchTimer.Stop();

            if( this._CurrentFilter != vTextBoxSearch.Text )
            {
                this._CurrentFilter = vTextBoxSearch.Text;
                UpdateBrowseCondition();
            }
        }

        private void vTextBoxSearch_TextChanged( object sender, EventArgs e )
        {
            // The timer has a 1000 ms interval, so the search runs about a second later instead of
            // on every key.
            this.fillSearchTimer.Start();
        }

        private void vTextBoxSearch_Leave( object sender, EventArgs e )
        {
            // Leaving the box applies the text at once; if the timer already applied it, the
            // comparison skips the second regeneration.
            if( this._CurrentFilter != vTextBoxSearch.Text )
            {
                this._CurrentFilter = vTextBoxSearch.Text;
                UpdateBrowseCondition();
            }
        }

        /// <summary>
        /// Moves the selected messages to TRASH, or back to INBOX when the trash folder is open, in
        /// a background job, then refreshes the counts.
        /// </summary>
        private void toolStripButtonMoveToTrash_Click( object sender, EventArgs e )
        {
            if( browseListMsg.SelectValide() )
            {
                Traitment trait = new Traitment( LoadPack.Translate( "Déplacement du(des) message(s)" ) );

                // The selection and the trash test are captured on the UI thread before the job
                // starts, so changing folder or selection meanwhile does not change what is moved.
                List<BListViewItem> SelectedItems = new List<BListViewItem>( this.browseListMsg.GetMultiSelect() );

                bool test = listeBox.SelectValide() && (string)listeBox.Items[listeBox.Selected].data[1].donnee == "TRASH";
                trait.TraitmentProc += delegate( Traitment Source, TemplateObjet.ProgressStats Stats )
                {
                    LienSGBDM.ContexteFrontEnd ctxPrinc = new LienSGBDM.ContexteFrontEnd( Source );
                    List<string> NoMails = new List<string>();
                    foreach( BListViewItem item in SelectedItems )
                    {
                        NoMails.Add( Convert.ToString( browseListMsg.GetChampDeReference( item ) ) );
                    }
                    if( test )
                    {
                        piuSysteme.IMail.MetierMsg.MultiMove( ctxPrinc, "INBOX", NoMails );
                    }
                    else
                    {
                        piuSysteme.IMail.MetierMsg.MultiMove( ctxPrinc, "TRASH", NoMails );
                    }
                };

                trait.TraitmentComplete += delegate( Traitment Source, Exception Error, ref bool ExceptionHandled )
                {
                    this.Receipt();
                };

                trait.BeginExecute( this );
            }
        }

        /// <summary>
        /// Asks for confirmation, then empties the trash of the current profile in the background
        /// and refreshes the counts; "No" does nothing.
        /// </summary>
        private void toolStripButtonEmptyTrash_Click( object sender, EventArgs e )
        {
            if( MessageBox.Show( LoadPack.Translate( "Vous êtes sur le point d'effacer irrémédiablement les messages qui se trouvent dans votre corbeille. Confirmez-vous votre intention ?" ),
                    LoadPack.Translate( "Attention!" ), MessageBoxButtons.YesNo, MessageBoxIcon.Warning ) == DialogResult.Yes )
            {
                Traitment trait = new Traitment( LoadPack.Translate( "Nettoyage de la corbeille" ) );

                trait.TraitmentProc += delegate( Traitment Source, TemplateObjet.ProgressStats Stats )
                {
                    LienSGBDM.ContexteFrontEnd ctxPrinc = new LienSGBDM.ContexteFrontEnd( Source );

                    piuSysteme.IMail.MetierMsg.EmptyTrash( ctxPrinc, LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil );
                };

                trait.TraitmentComplete += delegate( Traitment Source, Exception Error, ref bool ExceptionHandled )
                {
                    this.Receipt();
                };

                trait.BeginExecute( this );
            }
        }

        private void toolStripButtonNew_Click( object sender, EventArgs e )
        {
            IMailCompose imc = new IMailCompose();
            imc.Show( this );
        }

        private void toolStripButtonAnswer_Click( object sender, EventArgs e )
        {
            // The three answer buttons differ only in the two flags given to LoadMessage: (false,
            // false) here, (true, false) for answer all, (false, true) for resend.
            LoadMessage( Convert.ToString( browseListMsg.GetChampDeReference( browseListMsg.Selected ) ), this, false, false );
        }

        /// <summary>
        /// Loads the full message in a background job, then opens a compose window built from it
        /// with the answer-all and resend flags; if loading failed no window opens.
        /// </summary>
        private void LoadMessage( string no_imessage, MsgReceiptBox MsgReceiptBox, bool AnswerAll, bool Reexpedition )
        {
            Traitment trait = new Traitment( LoadPack.Translate( "Chargment du message en cours." ) );
            piuSysteme.IMail.MetierMsg msgMetier = new piuSysteme.IMail.MetierMsg();
            trait.TraitmentProc += delegate( Traitment Source, TemplateObjet.ProgressStats Stats )
            {
                LienSGBDM.ContexteFrontEnd ctxPrinc = new LienSGBDM.ContexteFrontEnd( Source );
                msgMetier.Load( ctxPrinc, no_imessage );
            };

            trait.TraitmentComplete += delegate( Traitment Source, Exception Error, ref bool ExceptionHandled )
            {
                if( Error == null )
                {
                    IMailCompose imc = new IMailCompose( msgMetier, AnswerAll, Reexpedition );
                    imc.Show( MsgReceiptBox );
                }
            };

            trait.BeginExecute( this.FindForm() );
        }

        private void toolStripButtonAnswerAll_Click( object sender, EventArgs e )
        {
            LoadMessage( Convert.ToString( browseListMsg.GetChampDeReference( browseListMsg.Selected ) ), this, true, false );
        }

        private void toolStripButtonResend_Click( object sender, EventArgs e )
        {
            LoadMessage( Convert.ToString( browseListMsg.GetChampDeReference( browseListMsg.Selected ) ), this, false, true );
        }

        private void toolStripButtonPrint_Click( object sender, EventArgs e )
        {
            this.ctrlIMailReader.Print();
        }

        /// <summary>
        /// Opens the folder chooser for the selected messages and refreshes the counts when the
        /// owner window becomes active again. The fixed folders are offered under their translated
        /// names and custom folders under their keys; ANNOUNCE is not offered.
        /// </summary>
        private void toolStripButtonMove_Click( object sender, EventArgs e )
        {
            if( browseListMsg.SelectValide() )
            {
                MoveMsgTo mmt = new MoveMsgTo();

                List<string> nos = new List<string>();
                foreach( BListViewItem item in this.browseListMsg.GetMultiSelect() )
                {
                    nos.Add( Convert.ToString( browseListMsg.GetChampDeReference( item ) ) );
                }
                mmt.NoMails = nos.ToArray();

                mmt.PrepareBox( LoadPack.Translate( "Boîte de réception" ) );

                foreach( string str in _NbMsgPerBox.Keys )
                {
                    if( str != "INBOX" && str != "SENT" && str != "TRASH" && str != "ANNOUNCE" )
                        mmt.PrepareBox( str );
                }

                mmt.PrepareBox( LoadPack.Translate( "Eléments envoyés" ) );
                mmt.PrepareBox( LoadPack.Translate( "Corbeille" ) );

                mmt.ApresParentReactive += delegate( object sender2, EventArgs e2 )
                    { Receipt(); };
                mmt.ShowOwned( this );
            }
        }

        /// <summary>
        /// Moves the messages dragged from the message list onto a folder row. Each message is
        /// loaded, marked read, given the folder key of the drop target for the current profile and
        /// saved, one at a time, then the counts are refreshed; a drop with no items or no target
        /// row does nothing.
        /// </summary>
        private void listDragDropper_ListDragDropDone( Listes.DragDroppers.ListDragDropper2 SourceMsg, Listes.DragDroppers.ListDragDropper2.ListDragDropDoneEventArgs Args )
        {
            if( Args.DroppedItems != null && Args.DroppedOnItem != null )
            {
                Traitment trait = new Traitment( LoadPack.Translate( "Déplacement du/des message(s)" ) );

                trait.TraitmentProc += delegate( Traitment Source, TemplateObjet.ProgressStats Stats )
                {
                    foreach( BListViewItem item in Args.DroppedItems )
                    {
                        LienSGBDM.ContexteFrontEnd ctxPrinc = new LienSGBDM.ContexteFrontEnd( Source );
                        piuSysteme.IMail.MetierMsg mCurMsg = new piuSysteme.IMail.MetierMsg();

                        string profil = LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil;
                        mCurMsg.Load( ctxPrinc, this.browseListMsg.GetChampDeReference( item ).ToString() );
                        mCurMsg.MarkReaded( ctxPrinc );
                        mCurMsg.SetDirectory( (string)Args.DroppedOnItem.data[1].donnee, profil );
                        mCurMsg.Sauvegarde( ctxPrinc );
                    }
                };

                trait.TraitmentComplete += delegate( Traitment Source, Exception Error, ref bool ExceptionHandled )
                {
                    this.Receipt();
                };

                trait.BeginExecute( this );
            }
        }

        private void toolStripButtonListeDiffusion_Click( object sender, EventArgs e )
        {
            GestionListesDiffusion gld = new GestionListesDiffusion();
            gld.ShowOwned( this );
        }

        /// <summary>
        /// Delete in the trash removes the selected messages for good; in any other folder it does
        /// the same as the delete button, moving them to the trash.
        /// </summary>
        private void browseListMsg_KeyDown( object sender, KeyEventArgs e )
        {
            if( e.KeyCode == Keys.Delete )
            {
                if( listeBox.SelectValide() && (string)listeBox.Items[listeBox.Selected].data[1].donnee == "TRASH" )
                {
                    Traitment trait = new Traitment( LoadPack.Translate( "Déplacement du(des) message(s)" ) );

                    List<BListViewItem> SelectedItems = new List<BListViewItem>( this.browseListMsg.GetMultiSelect() );

                    trait.TraitmentProc += delegate( Traitment Source, TemplateObjet.ProgressStats Stats )
                    {
                        LienSGBDM.ContexteFrontEnd ctxPrinc = new LienSGBDM.ContexteFrontEnd( Source );
                        piuSysteme.IMail.MetierMsg metier = new piuSysteme.IMail.MetierMsg();
                        List<string> NoMails = new List<string>();
                        foreach( BListViewItem item in SelectedItems )
                        {
                            // Permanent deletion goes by the hidden mp.no_imessageprofil column,
                            // the recipient row, while the other actions use the message number
                            // m.no_imessage.
                            NoMails.Add( Convert.ToString( item.data[browseColumnHeaderNoIMessageProfil.Index].donnee ) );
                        }
                        piuSysteme.IMail.MetierMsg.DeleteFromTrash( ctxPrinc, LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil, NoMails );
                    };

                    trait.TraitmentComplete += delegate( Traitment Source, Exception Error, ref bool ExceptionHandled )
                        { this.Receipt(); };

                    trait.BeginExecute( this );
                }
                else
                    toolStripButtonMoveToTrash_Click( sender, EventArgs.Empty );
            }
        }

        /// <summary>
        /// Sets the priority icon of each loaded row. The designer's SQL turns m.priority 90, 50
        /// and 10 into codes "0", "1" and "2", which select the styles built with the icons
        /// MajTotale, MajPartielle and MajAucun; any other priority gives "-1" and keeps the
        /// default style.
        /// </summary>
        private void browseListMsg_ApresConstructionListe( object sender, EventBrowseArgs e )
        {
            foreach( BListViewItem item in e.Items )
            {
                // The priority cell holds an array whose first element is the code from the CASE
                // expression.
                string prio = ((object[])item.data[browseColumnHeaderPrio.Index].donnee)[0].ToString();
                switch( prio )
                {
                    case "0":
                        item.data[browseColumnHeaderPrio.Index].Apparence = _IndexStylePrioLow;
                        break;
                    case "1":
                        item.data[browseColumnHeaderPrio.Index].Apparence = _IndexStylePrioMedium;
                        break;
                    case "2":
                        item.data[browseColumnHeaderPrio.Index].Apparence = _IndexStylePrioHigh;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the selected message in a separate reader window that uses this window's icon.
        /// </summary>
        private void browseListMsg_DoubleClick( object sender, EventArgs e )
        {
            if( browseListMsg.SelectValide() )
            {
                IMailReader reader = new IMailReader( browseListMsg.GetChampDeReference( browseListMsg.Selected ).ToString() );
                reader.Icon = this.Icon;
                reader.Show( this.FindForm() );
            }
        }

        /// <summary>
        /// Clears the finished attachment transfers in the shared poller in the background, then
        /// empties the status panel.
        /// </summary>
        private void vMenuItemRemoveCompleted_Click( object sender, EventArgs e )
        {
            Traitment trait = new Traitment( LoadPack.Translate( "Effacement des travaux de pièces jointes terminés" ) );

            trait.TraitmentProc += delegate( Traitment Source, TemplateObjet.ProgressStats Stats )
            {
                AttachmentStatusPoller.ClearCompletedAttachments( Source );
            };

            trait.TraitmentComplete += delegate( Traitment Source, Exception Error, ref bool ExceptionHandled )
                { attachmentsStatus1.Clear(); };

            trait.BeginExecute( this.FindForm() );
        }

        private void MsgReceiptBox_FormClosed( object sender, FormClosedEventArgs e )
        {
            // Polling stops and this window's handlers are removed, so the static poller, which
            // outlives the window, no longer calls into it.
            attachmentsStatus1.StopPolling();
            AttachmentStatusPoller.Clean();

            AttachmentStatusPoller.NoMoreTransfertDetected -= new EventHandler( AttachmentStatusPoller_NoMoreTransfertDetected );
            AttachmentStatusPoller.TransfertDetected -= new EventHandler( AttachmentStatusPoller_TransfertDetected );
        }

        private void MsgReceiptBox_Load( object sender, EventArgs e )
        {
            // The poller is created by the first window that loads and reused by the later ones;
            // Start is called on each load.
            if( AttachmentStatusPoller == null )
                AttachmentStatusPoller = new AttachmentStatusPoller();

            AttachmentStatusPoller.NoMoreTransfertDetected += new EventHandler( AttachmentStatusPoller_NoMoreTransfertDetected );
            AttachmentStatusPoller.TransfertDetected += new EventHandler( AttachmentStatusPoller_TransfertDetected );

            AttachmentStatusPoller.Start();
        }

    }
}

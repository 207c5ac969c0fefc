/*
 * Lists lot plans from the lotplan table (label, start date, end date) in a browse, and controls
 * what may be done with each row from its maj value or its first custom data value. As rows load,
 * IconMaj reads maj from the same reader and sets the row's appearance. When the selection
 * changes, the delete button is enabled or disabled, and the reactivation component can refuse
 * modification of a row. A filter component received through the plug-in event is stored and
 * passed to every child form the browse opens. The images added in the constructor must keep their
 * order, because the styles refer to them by ImageIndex 0, 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Filters;
using GestionBase.ClassWrite;
using JaldaNex;
using LoadResources;
using Parametre;
using RepCommon;
using Templates;

namespace GestionVte.Lot
{
    /// <summary>
    /// Lists lot plans from the lotplan table with dates and an update-state icon, and gates
    /// deletion and modification on each plan's maj value.
    /// </summary>
    sealed class GestionLot : Templates.ManagingWindow
    {
        public GestionLot()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The order of these three Add calls fixes image indexes 0, 1 and 2, which the row
            // styles and the tooltip icons refer to.
            imageList1.Images.Add(LoadResources.LoadPack.Images("EnAttente"));
            imageList1.Images.Add(LoadResources.LoadPack.Images("MiseJourErr"));
            imageList1.Images.Add(LoadResources.LoadPack.Images("MiseJourOK"));
            bLibelle.InfoToolTip = LoadResources.LoadPack.Translate("?IMG<MiseJourOK> lots terminés\n" +
                                         "?IMG<MiseJourErr> Lots indisponibles pour le moment");
            // IconMaj runs as each row is added, so the icon is set from the same reader that
            // produced the row.
            this.browse.procGT = (Browse.PTransformeGT)this.IconMaj;

            // Until this event fires with matching parameters, _FilterComponent stays null.
            EvPlugIn += new EventHandler(ModificationMassif_EvPlugIn);

        }

        /// <summary>
        /// Keeps the filter component only when the plug-in parameter array starts with the Filters
        /// type; any other type leaves the previous filter in place.
        /// </summary>
        private void ModificationMassif_EvPlugIn(object sender, EventArgs e)
        {
            if (ParamPlug != null)
            {
                object[] tabParam = (object[])ParamPlug;
                // Element 0 is always cast to the parameter type; element 1 is cast to
                // FilterComponent only when the type matches, and that cast throws if it holds
                // something else.
                if ((PlugIns.PluginSelectList.TypeParam)tabParam[0] ==
                    PlugIns.PluginSelectList.TypeParam.ListCrit)
                {
                    _FilterComponent = (FilterComponent)tabParam[1];
                }

            }

        }

        /// <summary>
        /// Set only by the plug-in handler, and each later matching event overwrites it.
        /// </summary>
        FilterComponent _FilterComponent;
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private Browse.BrowseColumnHeader bLibelle;
        private Browse.BrowseColumnHeader bDateDebut;
        private Browse.BrowseColumnHeader bDateFin;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// The three styles used by rows point to images 0, 1 and 2, while bStyleAnn sets no
        /// ImageIndex.
        /// </summary>
        private Listes.BStyle bStyleAucun;
        private Listes.BStyle bStylePartiel;
        private Listes.BStyle bStyleTotal;
        private Listes.BStyle bStyleAnn;
        /// <summary>
        /// Caches the ordinal of the "maj" column after the first row, which assumes every row
        /// comes from the same column layout.
        /// </summary>
        private int _Pos = -1;
        /// <summary>
        /// Bound in InitializeComponent to the browse, the lotplan table and the maj field, and
        /// raises EvCanModif for each row it checks.
        /// </summary>
        private TelleLio.ReActivation reActivation1;

        /// <summary>
        /// Works on the last item in the collection, i.e. the row just added for this reader
        /// position.
        /// </summary>
        private void IconMaj(System.Data.IDataReader Reader, int l, Browse.BrowseColumnHeader[] TmpTableColAdd,
            Listes.BListViewItemCollection items)
        {
            // If the collection is empty, the index is -1 and this throws.
            Listes.BListViewItem itemAjoute = items[items.Count - 1];
            if (_Pos == -1)
                _Pos = Reader.GetOrdinal("maj");
            // maj must hold a non-null integer, because GetInt32 throws on a null value.
            int op = Reader.GetInt32(_Pos);

            // An appearance of 1 set elsewhere is kept; only the other rows take an appearance
            // from maj.
            if (itemAjoute.data[0].Apparence != 1)
            {
                switch (op)
                {
                    // Example: maj -1 gives appearance 3, maj 2 gives 4, and every other value,
                    // including 0, gives 2.
                    case -1: // attente
                        itemAjoute.data[0].Apparence = 3;
                        break;
                    case 2:
                        itemAjoute.data[0].Apparence = 4;
                        break;
                    default:// terminee
                        itemAjoute.data[0].Apparence = 2;
                        break;
                }
            }
        }

        private void browse_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Convert.ToInt32 throws if the selected row's first custom data value is not numeric.
            if (browse.SelectValide())
            {
                // Delete stays enabled only for Pause; other states not listed keep the button's
                // current state rather than resetting it.
                switch ((OpMaj)Convert.ToInt32(browse.GetCustomData(0)))
                {
                    case OpMaj.Encours:// en attente
                    case OpMaj.Aucune:// en attente de envoi
                    case OpMaj.Partielle:// Erreur
                        vButtonDelete.Enabled = false;
                        break;
                    case OpMaj.Totale:
                        vButtonDelete.Enabled = true;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                vButtonDelete.Enabled = false;
            }
        }

        private void reActivation1_EvCanModif(Listes.ListeAvecBouton Source, Listes.ListeAvecBouton.EventCanModifEventArgs Args)
        {
            Browse.Browse _Me = (Browse.Browse)Source;

            // Reads the row given by Args.Ligne, not the current selection.
            switch ((OpMaj)Convert.ToInt32(_Me.GetCustomData(Args.Ligne, 0)))
            {
                case OpMaj.Totale:
                    break;
                // Only this state blocks modification; every other state leaves CanModify as the
                // caller set it.
                case OpMaj.Encours:
                    Args.CanModify = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Used for creation, modification, deletion and selection alike, so every child form
        /// receives the current filter, which may be null.
        /// </summary>
        private void browse_EventCreation(object sender, Listes.BrowseEventDataArgs e)
        {
            // A new array is built on every call, so a filter set later by the plug-in event
            // reaches forms opened after it.
            e.BrowseContext = new object[] { _FilterComponent };
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here, and the base class releases everything
            // else.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.bLibelle = new Browse.BrowseColumnHeader();
            this.bDateDebut = new Browse.BrowseColumnHeader();
            this.bDateFin = new Browse.BrowseColumnHeader();
            this.bStyleAucun = new Listes.BStyle();
            this.bStylePartiel = new Listes.BStyle();
            this.bStyleTotal = new Listes.BStyle();
            this.bStyleAnn = new Listes.BStyle();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.reActivation1 = new TelleLio.ReActivation();
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
            this.vTabControl.SuspendLayout();
            this.vTabPageMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator1
            // 
            this.vSeparator1.Size = new System.Drawing.Size(472, 16);
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vSeparator2
            // 
            this.vSeparator2.Location = new System.Drawing.Point(8, 253);
            this.vSeparator2.Size = new System.Drawing.Size(528, 16);
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabelTxt
            // 
            this.vLabelTxt.Size = new System.Drawing.Size(472, 40);
            this.vLabelTxt.Text = "Gestion des lots, ventes quantitatives et promotions. Attention ce module utilise" +
                " la quatrième catégorie afin de permettre des analyses sur les «\u00A0plans de lots\u00A0»" +
                "";
            this.vToolTip.SetToolTip(this.vLabelTxt, "");
            // 
            // vButtonClose
            // 
            this.vButtonClose.Location = new System.Drawing.Point(461, 275);
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            // 
            // vButtonSelect
            // 
            this.vButtonSelect.Location = new System.Drawing.Point(364, 275);
            this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
            // 
            // vButtonCreate
            // 
            this.vButtonCreate.Location = new System.Drawing.Point(8, 275);
            this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
            // 
            // vButtonModify
            // 
            this.vButtonModify.Location = new System.Drawing.Point(89, 275);
            this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
            // 
            // vButtonDelete
            // 
            this.vButtonDelete.Location = new System.Drawing.Point(170, 275);
            this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
            // 
            // vPictureBox
            // 
            this.vPictureBox.ImageFromIconPack = "paramGroupeTaxe";
            this.vToolTip.SetToolTip(this.vPictureBox, "");
            // 
            // vTabControl
            // 
            this.vTabControl.Size = new System.Drawing.Size(528, 191);
            this.vToolTip.SetToolTip(this.vTabControl, "");
            // 
            // vTabPageMain
            // 
            this.vTabPageMain.Size = new System.Drawing.Size(520, 165);
            this.vToolTip.SetToolTip(this.vTabPageMain, "");
            // 
            // browse
            // 
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bLibelle,
            this.bDateDebut,
            this.bDateFin});
            this.browse.Rights = JaldaNex.CSTRights.Lot_Write;
            this.browse.Size = new System.Drawing.Size(520, 165);
            this.browse.SmallImageList = this.imageList1;
            this.browse.SqlAddColSelect = "l.maj";
            this.browse.SqlAddTable = "lotplan AS l";
            this.browse.SqlChampDeReference = "l.no_lotplan";
            this.browse.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyleAucun,
            this.bStylePartiel,
            this.bStyleTotal,
            this.bStyleAnn});
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.browse.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browse, "");
            this.browse.TypeFormSaisie = "GestionVte.Lot.SaisiePlanLot, GestionVte";
            this.browse.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browse_SelectedIndexChanged);
            this.browse.EventModification += new Listes.EventData(this.browse_EventCreation);
            this.browse.EventCreation += new Listes.EventData(this.browse_EventCreation);
            this.browse.EventSuppression += new Listes.EventData(this.browse_EventCreation);
            this.browse.EventSelection += new Listes.EventData(this.browse_EventCreation);

            // 
            // Colonnes
            //
            this.bLibelle.ChampSQL = "l.libelle";
            this.bLibelle.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLibelle.ColForeColor = System.Drawing.Color.Black;
            this.bLibelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLibelle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLibelle.IconPackImg = null;
            this.bLibelle.ImageIndex = 0;
            this.bLibelle.ListView = this.browse;
            this.bLibelle.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bLibelle.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLibelle.Text = "Libellé";
            this.bLibelle.Width = 220;
            // 
            // bDateDebut
            // 
            this.bDateDebut.ChampSQL = "l.datedebut";
            this.bDateDebut.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDateDebut.ColForeColor = System.Drawing.Color.Black;
            this.bDateDebut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDateDebut.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bDateDebut.FormatChamp = Listes.ColumnCasing.DateTime;
            this.bDateDebut.IconPackImg = null;
            this.bDateDebut.ListView = this.browse;
            this.bDateDebut.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bDateDebut.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDateDebut.Text = "Date de début";
            this.bDateDebut.Width = 90;
            // 
            // bDateFin
            // 
            this.bDateFin.ChampSQL = "l.datefin";
            this.bDateFin.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDateFin.ColForeColor = System.Drawing.Color.Black;
            this.bDateFin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDateFin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bDateFin.FormatChamp = Listes.ColumnCasing.DateTime;
            this.bDateFin.IconPackImg = null;
            this.bDateFin.ListView = this.browse;
            this.bDateFin.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bDateFin.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDateFin.Text = "Date de fin";
            this.bDateFin.Width = 90;
            // 
            // bStyleAucun
            // 
            this.bStyleAucun.BackColor = System.Drawing.Color.White;
            this.bStyleAucun.CadreColor = System.Drawing.Color.Black;
            this.bStyleAucun.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleAucun.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleAucun.IconPackImg = null;
            this.bStyleAucun.IconSize = 32;
            this.bStyleAucun.ImageIndex = 0;
            this.bStyleAucun.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleAucun.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleAucun.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStylePartiel
            // 
            this.bStylePartiel.BackColor = System.Drawing.Color.White;
            this.bStylePartiel.CadreColor = System.Drawing.Color.Black;
            this.bStylePartiel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStylePartiel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStylePartiel.IconPackImg = null;
            this.bStylePartiel.IconSize = 32;
            this.bStylePartiel.ImageIndex = 1;
            this.bStylePartiel.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStylePartiel.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStylePartiel.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyleTotal
            // 
            this.bStyleTotal.BackColor = System.Drawing.Color.White;
            this.bStyleTotal.CadreColor = System.Drawing.Color.Black;
            this.bStyleTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleTotal.IconPackImg = null;
            this.bStyleTotal.IconSize = 32;
            this.bStyleTotal.ImageIndex = 2;
            this.bStyleTotal.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleTotal.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleTotal.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyleAnn
            // 
            this.bStyleAnn.BackColor = System.Drawing.Color.White;
            this.bStyleAnn.CadreColor = System.Drawing.Color.Black;
            this.bStyleAnn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleAnn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleAnn.IconPackImg = null;
            this.bStyleAnn.IconSize = 32;
            this.bStyleAnn.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleAnn.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleAnn.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // reActivation1
            // 
            this.reActivation1.Champ = "maj";
            this.reActivation1.Liste = this.browse;
            this.reActivation1.Table = "lotplan";
            this.reActivation1.EvCanModif += new Listes.ListeAvecBouton.EventCanModifEventHandler(this.reActivation1_EvCanModif);
            // 
            // GestionLot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(548, 310);
            this.Intro = "Gestion des lots, ventes quantitatives et promotions. Attention ce module utilise" +
                " la quatrième catégorie afin de permettre des analyses sur les «\u00A0plans de lots\u00A0»" +
                "";
            this.Name = "GestionLot";
            this.Picture = "paramGroupeTaxe";
            this.Text = "Gestion des lots, ventes quantitatives et promotions";
            this.vToolTip.SetToolTip(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
            this.vTabControl.ResumeLayout(false);
            this.vTabPageMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

/*
 * Provides a WinForms control for entering a discount or sale price per article for one
 * tarification. A model list (browseModele) drives an entry grid of store and size rows
 * (browseSaisie) and an information tree of stock, order and sales figures (browseInfo). Selecting
 * a model runs _Reload, which rebuilds the SQL of both grids from the selected no_critmod and
 * regenerates them; while rows load, the row callbacks _TransformeSaisie and _FormatDetail fill
 * the computed cells. Edits in the percentage and amount columns are kept in step with each other
 * and set _Modif, which the navigation handlers check before they leave a model. Saving clones the
 * entry rows into a dictionary keyed by store and size and passes them to a background Traitment.
 * That Traitment reads the matching articles and sends insert-or-update instructions to the
 * replicator; a callback then moves to the next, previous or newly selected model.
 */
using DesignProgress;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using RepCommon;
using LienSGBDM;
using Listes;
using Browse;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;

namespace TelleLio
{
  /// <summary>
  /// Contrôle de saisie de modèles
  /// </summary>
  public class AvModele : MelnoBex.VUserControl
  {
    #region INSTANCE
    ////////////////////////////
    // Impose sur des valeurs //
    ////////////////////////////
    // Pour la décomposition des stocks, commandes...
    private int[]                         _Stocks = new int[Parametre.CurrentUser.Params.Comportement.NombreMaxTaille];
    /// <summary>
    /// _Stocks, declared just above, and these three arrays hold per-size sums of stock, orders,
    /// sales and the 'Ventes soldées' quantity for browseInfo. There is one slot per size order
    /// from 1 to NombreMaxTaille: _FormatDetail adds to slot Ordre - 1,
    /// browseInfo_ApresConstructionListe reads the slots into the Total rows, and
    /// browseInfo_ApresGenerationList zeroes them.
    /// </summary>
    private int[]                         _cdes = new int[Parametre.CurrentUser.Params.Comportement.NombreMaxTaille];
    private int[]                         _vtes = new int[Parametre.CurrentUser.Params.Comportement.NombreMaxTaille];
    private int[]                         _vtss = new int[Parametre.CurrentUser.Params.Comportement.NombreMaxTaille];
    /// <summary>
    /// Set once _FormatDetail has read the column ordinals below from browseInfo's reader. Nothing
    /// in this control clears it, so the cached ordinals assume that the browseInfo select list
    /// keeps the same layout across reloads.
    /// </summary>
    private bool                          _Lecture = false;
    /// <summary>
    /// Ordinals of the ordre, stock, qvt, qvs and cde columns, cached by _FormatDetail on its first
    /// call.
    /// </summary>
    private int                           _IndexOrdre = 0;
    private int                           _IndexStock = 0;
    private int                           _IndexVte = 0;
    private int                           _IndexVts = 0;
    private int                           _IndexCde = 0;

    // Classes de lien pour la saisie
    private Lieur.GenericLieurFiche       _GenericLieurFiche = null;

    // Boutons pour se déplacer
    private MelnoBex.VButton           _BPrecedant = null;
    /// <summary>
    /// Optional external navigation buttons; their property setters hook and unhook the Click
    /// handlers.
    /// </summary>
    private MelnoBex.VButton           _BSuivant = null;
    private MelnoBex.VButton           _BEnregistrement = null;

    // Modif prix moyen
    private string                        _SqlAddTablePlus = "";
    /// <summary>
    /// SQL expression for the discount column. _Reload puts it into bpRemise.ChampSQL under the
    /// alias pr, and _TransformeSaisie looks that alias up.
    /// </summary>
    private string                        _PvRemise = "";
    /// <summary>
    /// True while the entry grid holds values that are not saved yet. It is set by cell edits, by
    /// non-zero defaults computed on load and by vDefaut changes. It is cleared by _Enregistrement
    /// or when the user declines to save.
    /// </summary>
    private bool                          _Modif = false;
    /// <summary>
    /// Editors for the percentage and amount columns, added to browseSaisie.ControlSaisies in the
    /// constructor; browseSaisie_ValideEdit tells them apart by type.
    /// </summary>
    private RenraLix.AvRControlP100      _AvRControlP100 = new RenraLix.AvRControlP100();
    private RenraLix.AvRControlMonetaire _AvRControlMonetaire = new RenraLix.AvRControlMonetaire();
    /// <summary>
    /// Value written to the ChampsLien field of each saved row, and passed as {1} to the
    /// SqlAddTablePlus format.
    /// </summary>
    private string                        _No_Ent = "";
    private string                        _Table = "";
    /// <summary>
    /// Name of the link field. It is one of the three key columns of each insert-or-update, and it
    /// is the field that receives No_Ent.
    /// </summary>
    private string                        _ChampsLien = "";
    /// <summary>
    /// When true, the bP100 cell holds the share of the price that is kept (1 - Remise / Pv)
    /// instead of Remise / Pv; see InvP100.
    /// </summary>
    private bool                          _InvP100 = false;
    /// <summary>
    /// Index of the model whose rows browseSaisie currently shows. It is updated at the end of
    /// browseModele_SelectedIndexChanged, so a save started there still targets the model being
    /// left. It stays -1 until a first selection, and while it is -1 _Enregistrement skips the
    /// save.
    /// </summary>
    private int                           _OldIndex = -1;

    // Contrôles
    private System.ComponentModel.IContainer components = null;
    private MelnoBex.VSplitContainer vSplitListe;
    private MelnoBex.VSplitContainer vSplitModele;
    private MelnoBex.VRetractGroup2 vInfo;
    private MelnoBex.VLabel vLabel1;
    private LectureCodeBarres.ControlCode vCodeBarre;
    private Browse.Browse browseModele;
    private LienSGBDM.UIs.FileSchema fileCode;
    private MelnoBex.VTooltip vTP;
    private MelnoBex.VCheckBox vCheckMag;
    private Browse.Browse browseInfo;
    private Browse.BrowseColumnHeader bModele;
    private Browse.BrowseColumnHeader bNiveau1;
    private Browse.BrowseColumnHeader bNiveau2;
    private Browse.BrowseColumnHeader bNiveau3;
    private Browse.BrowseColumnHeader bRFS;
    private Browse.BrowseColumnHeader bMarque;
    private Browse.BrowseColumnHeader bModLib;
    private Browse.BrowseColumnHeader bCritLib;
    private Browse.BrowseColumnHeader bNiveau4;
    private Browse.BrowseColumnHeader bColLib;
    private Browse.BrowseColumnHeader bSaison;
    private Browse.BrowseColumnHeader bDDate;
    private Browse.BrowseColumnHeader bCategorie1;
    private Browse.BrowseColumnHeader bCategorie2;
    private Browse.BrowseColumnHeader bCategorie3;
    private Browse.BrowseColumnHeader bCategorie4;
    private MelnoBex.VCheckBox vCheckCritere;
    private Browse.BrowseColumnHeader bMagasin;
    private Browse.BrowseColumnHeader bTotal;
    private MelnoBex.VLabel vLabel2;
    private RenraLix.AvRechFile avTarification;
    private MelnoBex.VSeparator vSeparator2;
    private MelnoBex.VSplitContainer vSplitOptions;
    private MelnoBex.VRetractGroup2 vRetractOptions;
    private MelnoBex.VSeparator vSeparator1;
    private Browse.BrowseColumnHeader bTMagasin;
    private Browse.BrowseColumnHeader bTTaille;
    private Browse.BrowseColumnHeader bPa;
    private Browse.BrowseColumnHeader bPv;
    private Browse.BrowseColumnHeader bP100;
    private Browse.BrowseColumnHeader bpRemise;
    private Parametrage.Controls.ControlArrondi vArrondie;
    private MelnoBex.VNumericUpDown vDefaut;
    private MelnoBex.VLabel vLabel3;
    private MelnoBex.AvComboBoxEnum avTypeSaisie;
    private MelnoBex.VLabel vLabel4;
    private MelnoBex.VRetractGroup2 vRetractArrondis;
    private MelnoBex.VCheckBox vEng;
    public Browse.Browse browseSaisie;

    #endregion

    #region EVENEMENT
    /// <summary>
    /// Raised before the model changes. It is either relayed from browseModele or raised by the
    /// Previous and Next handlers when edits are pending; setting Cancel stops the move.
    /// </summary>
    [Description("Se produit avant que l'index de sélection ne change"), Browsable(true), Category("BListView.Comportement")]
    public event EventHandler<CancelEventArgs> EvAvantSelectedIndexChanged;

    #region MODELE
    /// <summary>
    /// Evénement avant l'enregistrement
    /// </summary>
    [Browsable(true), Category("AvModele"), Description("Evénement avant l'enregistrement")]
    public event EventHandler AvantEnregistrement;

    /// <summary>
    /// Evénement d'ajout d'élément Field aux instructions
    /// </summary>
    [Description("Evénement d'ajourd d'élément field au l'instructions"), Browsable(true), Category("AvModele")]
    public event EventHandler<AvModele.EventFieldArgs> AddField;
    /// <summary>
    /// Arguments of AddField: the Fields of one insert-or-update instruction, which handlers may
    /// extend, plus the article being saved and the cloned entry-grid row whose values apply to it.
    /// </summary>
    public class EventFieldArgs : EventArgs
    {
      #region INSTANCES
      public Fields Fields;
      public DonneeArticle DonneeArticle;
      public BListViewItem BListViewItem;
      #endregion

      #region INSTANCES
      public EventFieldArgs()
      {
      }
      public EventFieldArgs(Fields Fields, DonneeArticle DonneeArticle, BListViewItem BListViewItem)
      {
        this.Fields = Fields;
        this.DonneeArticle = DonneeArticle;
        this.BListViewItem = BListViewItem;
      }
      #endregion
    }

    #endregion
    #endregion

    #region PROPRIETES PUBLIQUES

    /// <summary>
    /// Inverse le pourcentage, c'est à dire que la remise saisie le sera sur le prix de vente.
    /// Ex
    /// Pv = 100  Remise Saisie = 10, Prix calculé en prix soldé sera 10
    /// Pv = 100  Remise Saisie = 10, Prix calculé pour InvP100 = 1 sera 90
    /// </summary>
    [DefaultValue(false), Description("Inverse pourcentage"), Category("AvModele"), Browsable(true)]
    public bool InvP100
    {
      get { return _InvP100; }
      // Also retitles the bpRemise header. In inverted mode the amount column holds Pv × (1 -
      // percentage), a sale price, not a discount amount.
      set
      {
        _InvP100 = value;

        if (_InvP100)
          bpRemise.Text = LoadResources.LoadPack.Translate("Prix de ventes soldés");
        else
          bpRemise.Text = LoadResources.LoadPack.Translate("Remise");
      }
    }

    /// <summary>
    /// Retourne le nombre de lignes dans le tableau des modèles
    /// </summary>
    [Browsable (false)]
    public long CountModele
    { get { return browseModele.Items.Count; } }

    /// <summary>
    /// Indique si une case est en cours d'édition
    /// </summary>
    [Browsable (false)]
    public bool ModeSaisie
    { get { return browseSaisie.CaseEditActivate; } }

    /// <summary>
    /// Index of the amount column (bpRemise) among browseSaisie's columns.
    /// </summary>
    [Browsable (false)]
    public int PosColonneSaisie
    { get { return bpRemise.Index; } }

    [Browsable (false)]
    //Code ent dont il faut utiliser les modèles
    public string No_Ent
    {
      get { return _No_Ent; }
      set { _No_Ent = value; }
    }

    [Browsable (false)]
    //Saisie identique pour tous les magasins
    public bool AllMagasin
    {
      get { return vCheckMag.Checked; }
    }

    [Browsable (false)]
    //Saisie identique pour tous les critères
    public bool AllCritMod
    {
      get { return vCheckCritere.Checked; }
    }

    /// <summary>
    /// Retourne les items du Listview
    /// </summary>
    [Browsable (false), DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
    public BListViewItemCollection Items
    { get { return browseSaisie.Items; } }

    /// <summary>
    /// Read-only from outside; only the edit, load and save paths of this control change _Modif.
    /// </summary>
    [Browsable (false)]
    public bool Modif
    {
      get { return _Modif; }
    }

    /// <summary>
    /// Nom de la table dans laquelle il faut inséresr et updater les données
    /// </summary>
    [DefaultValue (""), Browsable (true), Description ("Table"), Category ("AvModele")]
    public string Table
    {
      get { return _Table; }
      set { _Table = value; }
    }

    /// <summary>
    /// Champs du lien dans la table
    /// </summary>
    [Browsable (true), Description ("Champs de lien"), Category ("AvModele"), DefaultValue (false)]
    public string ChampsLien
    {
      get { return _ChampsLien; }
      set { _ChampsLien = value; }
    }

    /// <summary>
    /// Prix de la remise fixe
    /// </summary>
    [Browsable (true), Description ("Prix de la remise fixe"), Category ("AvModele"), DefaultValue ("")]
    public string PvRemise
    {
      get { return _PvRemise; }
      set { _PvRemise = value; }
    }

    /// <summary>
    /// Ajouter à la jointure SQL 
    /// </summary>
    [Browsable (true), DefaultValue (""), Description ("Ajouter à la jointure"), Category ("AvModele")]
    public string SqlAddTablePlus
    {
      get { return _SqlAddTablePlus; }
      set { _SqlAddTablePlus = value; }
    }

    /// <summary>
    /// Retourne les colonnes du browseSaisie
    /// </summary>
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden), Category ("AvModele"), Description ("Colonne du Browse de saisie"), Browsable (false)]
    public BrowseColumnHeaderCollection ColumnBrowseSaisie
    {
      get { return browseSaisie.Columns; }
    }

    /// <summary>
    /// Bouton permettant d'enregistrer les modifications sur le modèle actuellement sélectionné
    /// </summary>
    [Browsable (true), Description ("Bouton enregistrement"), Category ("AvModele")]
    public MelnoBex.VButton BEnregistrement
    {
      get { return _BEnregistrement; }
      set
      {
        // Assigning the same button again does nothing. The old button is unhooked before the new
        // one is hooked, so this setter never leaves a button with two Click subscriptions to this
        // control.
        if (_BEnregistrement != value)
        {
          if (_BEnregistrement != null)
            _BEnregistrement.Click -= new EventHandler (_BEnregistrement_Click);

          _BEnregistrement = value;

          if (value != null)
            _BEnregistrement.Click += new EventHandler (_BEnregistrement_Click);
        }
      }
    }

    /// <summary>
    /// Bouton permettant de passer au suivant
    /// </summary>
    [Description ("Bouton suivant"), Category ("AvModele"), Browsable (true)]
    public MelnoBex.VButton BSuivant
    {
      get { return _BSuivant; }
      set
      {
        // Same unhook-then-hook wiring as BEnregistrement.
        if (_BSuivant != value)
        {
          if (_BSuivant != null)
            _BSuivant.Click -= new EventHandler (_BSuivant_Click);

          _BSuivant = value;

          if (value != null)
            _BSuivant.Click += new EventHandler (_BSuivant_Click);
        }
      }
    }

    /// <summary>
    /// Bouton permettant de passer au précédent
    /// </summary>
    [Category ("AvModele"), Browsable (true), Description ("Bouton précédent")]
    public MelnoBex.VButton BPrecedant
    {
      get { return _BPrecedant; }
      set
      {
        // Same unhook-then-hook wiring as BEnregistrement.
        if (_BPrecedant != value)
        {
          if (_BPrecedant != null)
            _BPrecedant.Click -= new EventHandler (_BPrecedant_Click);

          _BPrecedant = value;

          if (value != null)
            _BPrecedant.Click += new EventHandler (_BPrecedant_Click);
        }
      }
    }

    /// <summary>
    /// Auto recherche par le code barre
    /// </summary>
    [Category ("AvModele"), Description ("Lecture automatique"), Browsable (true), DefaultValue (true)]
    public bool ListAutomatique
    {
      // Forwards to browseModele.ActiveLecture.
      get { return browseModele.ActiveLecture; }
      set { browseModele.ActiveLecture = value; }
    }

    #endregion

    #region INIT
    /// <summary>
    /// Constructeur
    /// </summary>
    public AvModele()
    {
      // InitializeComponent must run first, because every line below configures headers and grids
      // that it creates.
      this.InitializeComponent();
      // Headers whose titles or formats follow the user's settings are forced through AutoFormat.
      // The trailing arguments are the SQL aliases (lt, mag, soc) used for those tables in the
      // grid queries.
      AutoFormat.ForceFormat(bRFS, FormatHeaderType.Sous_famille, "");
      AutoFormat.ForceFormat(bCategorie1, FormatHeaderType.Categorie1, "");
      AutoFormat.ForceFormat(bCategorie2, FormatHeaderType.Categorie2, "");
      AutoFormat.ForceFormat(bCategorie3, FormatHeaderType.Categorie3, "");
      AutoFormat.ForceFormat(bCategorie4, FormatHeaderType.Categorie4, "");
      AutoFormat.ForceFormat(bModLib, FormatHeaderType.Modele, "");
      AutoFormat.ForceFormat(bSaison, FormatHeaderType.Saison, "");
      AutoFormat.ForceFormat(bNiveau1, FormatHeaderType.Niveau1, "");
      AutoFormat.ForceFormat(bNiveau2, FormatHeaderType.Niveau2, "");
      AutoFormat.ForceFormat(bNiveau3, FormatHeaderType.Niveau3, "");
      AutoFormat.ForceFormat(bNiveau4, FormatHeaderType.Niveau4, "");
      AutoFormat.ForceFormat(bCritLib, FormatHeaderType.Critere, "");
      AutoFormat.ForceFormat(bTTaille, FormatHeaderType.Taille, "lt");
      AutoFormat.ForceFormat(bMagasin, FormatHeaderType.Magasin, "mag", "soc");
      AutoFormat.ForceFormat(bTMagasin, FormatHeaderType.Magasin, "mag", "soc");
      // Price columns use the shared price formatter. bTotal uses _Transform, so its ratios and
      // counts render like the size columns that browseInfo adds.
      bPa.procStyle = ProcedureFormatage.PPrix;
      bPv.procStyle = ProcedureFormatage.PPrix;
      bpRemise.procStyle = ProcedureFormatage.PPrix;
      bMagasin.FormatChamp = ColumnCasing.Nom;
      bTotal.FormatChamp = ColumnCasing.ProcNumeric;
      bTotal.procStyle = _Transform;
      _GenericLieurFiche = new Lieur.GenericLieurFiche(browseModele);
      // browseInfo takes its store tree headers from _Param_TreeFormat and the cells of each
      // article row from _FormatDetail.
      browseInfo.TreeFormat = _Param_TreeFormat;
      browseInfo.procGT = _FormatDetail;
      // The tarification starts at the user's default and the picker is disabled, so every query
      // and save here uses that value.
      avTarification.Choix = Parametre.CurrentUser.Params.Comportement.TarificationDefaut;
      avTarification.Enabled = false;
      // ValideEdit chooses an editor by indexing this collection with the TypeSaisie of the edited
      // column.
      browseSaisie.ControlSaisies.Add(_AvRControlP100);
      browseSaisie.ControlSaisies.Add(_AvRControlMonetaire);
      // _TransformeSaisie runs for each loaded entry row and fills in the default amount and the
      // percentage.
      browseSaisie.procGT = _TransformeSaisie;
      vSplitModele.Panel2MinSize = 100;
      vArrondie.Arrondi = TemplateObjet.ParamsControl.TypeParametre.Arrondi.Empty();
      // The combo lists the TypeSaisie enum of this assembly, named by type and assembly in a
      // string.
      avTypeSaisie.Enumeration = "TelleLio.TypeSaisie,TelleLio";

      // Browse saisie pas besoin de focus
      browseSaisie.ActiveFocus = false;
    }

    #endregion

    #region TRAITEMENT


    #region MODELE
    /// <summary>
    /// Sélection d'un modèle dans le listview
    /// </summary>
    private void browseModele_SelectedIndexChanged(object sender, EventArgs e)
    {
      // When vEng ('always save') is checked, pending edits are saved without asking.
      // _Reload_GraphicProc then shows the new model once the save finishes.
      if (_Modif == true && vEng.Checked == true)
      {
        _Enregistrement(_Reload_GraphicProc);
      }
      else if (_Modif == true && vEng.Checked == false)
      {
        // The prompt offers only Yes and No because the selection has already moved. No discards
        // the pending edits by clearing _Modif and then reloads.
        DialogResult answer = MessageBox.Show(this.FindForm(), LoadResources.LoadPack.Translate("Les éléments en cours de saisie ne sont pas enregistrés. Voulez-vous les enregistrer maintenant ?"), LoadResources.LoadPack.Translate("Saisie interrompue"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
        switch (answer)
        {
          case DialogResult.Yes:
            _Enregistrement(_Reload_GraphicProc);
            break;

          case DialogResult.No:
            _Modif = false;
            _Reload();
            break;
        }
      }
      else
        _Reload();

      // Recorded last, after any save call has already read _OldIndex for the model being left.
      _OldIndex = browseModele.Selected;
    }
    /// <summary>
    /// Save completion callback: shows the newly selected model.
    /// </summary>
    private void _Reload_GraphicProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
    {
      _Reload();
    }

    /// <summary>
    /// Double les apostrophes d'une valeur insérée dans une requête SQL
    /// </summary>
    private static string _SqlValeur(object Valeur)
    {
      // Doubles single quotes so the value can sit inside '...' in SQL text; for example d'été
      // becomes d''été. A null value becomes an empty string through Convert.ToString.
      return Convert.ToString(Valeur).Replace("'", "''");
    }

    /// <summary>
    /// Afficher les modèles
    /// </summary>
    private void _Reload()
    {
      // Without a valid model selection, the else branch empties both dependent grids instead.
      if (browseModele.SelectValide() == true)
      {
        // Controles du browse saisie
        browseSaisie.ControlSaisies.SetVisibleFalse();

        // Pas de sélection dans le browse saisie
        browseSaisie.Selected = -1;

        // Maj des photos en fonction du no_critmod
        SqlPhotosCollection.MiniPhoto.MiniPhoto.ChangePhotos(Convert.ToString(browseModele.ChampDeReference));

        // Le browse info
        // - Where pour les magasins 
        browseInfo.SqlWhereGT = string.Format("c.no_critmod = '{0}'", _SqlValeur(browseModele.ChampDeReference));
        // - Where pour les tailles
        browseInfo.SqlAddWhere = string.Format("a.no_critmod = '{0}'", _SqlValeur(browseModele.ChampDeReference));
        browseInfo.ActiveFocus = false;
        // Regenerating browseInfo calls _FormatDetail for each article row, then raises the
        // construction and generation events that build and reset the totals.
        browseInfo.GeneListe();

        // Totalisateur de stock
        // - On active l'affichage du total par taille et magasin que si on ne travaille pas sur tout les critères
        if ((bool)browseModele.GetCustomData(1) == false)
        {
          // Pas de totalisateur par taille
          bTTaille.Cacher();
          // The size column selects a constant empty string, and the extra columns give 0 for the
          // order and '0' for the size. Each store therefore yields a single row, which
          // _Enregistrement keys as store-0, matching the key the save builds when the model's
          // flag is false.
          bTTaille.ChampSQL = "''";

          browseSaisie.SqlAddOrder = "mag.code_magasin";
          browseSaisie.SqlAddColSelect = "0, mo.no_monnaies, mag.no_magasin, '0'";
        }
        else
        {
          // Sizes shown: rows are per store and size, ordered by size order, and the fourth extra
          // column carries the real no_libtaille used in the save key.
          bTTaille.Montrer();
          AutoFormat.ForceFormat(bTTaille, FormatHeaderType.Taille, "lt");
          browseSaisie.SqlAddOrder = "mag.code_magasin, lt.ordre";
          browseSaisie.SqlAddColSelect = "lt.ordre, mo.no_monnaies, mag.no_magasin, a.no_libtaille";
        }

        // _PvRemise supplies the discount expression, aliased pr so that _TransformeSaisie can
        // find it, followed by the currency symbol of the cell.
        bpRemise.ChampSQL = string.Format("{0} AS pr, mo.symbole", _PvRemise);

        // - SqlAddTable pour les tarifications
        browseSaisie.SqlAddTable = string.Format("article AS a LEFT JOIN libtaille AS lt ON(a.no_libtaille = lt.no_libtaille) LEFT JOIN magasin AS mag ON(a.no_magasin = mag.no_magasin) LEFT JOIN societe AS soc ON(soc.no_societe = mag.no_societe) LEFT JOIN prix_tarification AS p ON(a.no_article = p.no_article AND p.no_tarification = '{0}') LEFT JOIN monnaies AS mo ON(mo.no_monnaies  = mag.no_monnaies)", _SqlValeur(avTarification.Choix), _SqlValeur(_No_Ent)) + " " +
                             string.Format(_SqlAddTablePlus, _SqlValeur(avTarification.Choix), _SqlValeur(_No_Ent));
        // - SqlAddWhere pour les tailles
        browseSaisie.SqlAddWhere = string.Format("a.no_critmod = '{0}'", _SqlValeur(browseModele.ChampDeReference));

        // The joins bring in the prices of the chosen tarification and the store currency.
        // _SqlAddTablePlus is itself a format string that may use {0} for the tarification and {1}
        // for No_Ent, both quote-escaped. GeneListe then runs _TransformeSaisie for each row, and
        // afterwards ApresConstructionListe re-applies the entry mode.
        browseSaisie.GeneListe();
      }
      else
      {
        // With no model selected, the grids are cleared and repainted empty.
        browseInfo.Items.Clear();
        browseInfo.Invalidate();

        // AnnuleSaisie closes any open cell editor before the rows it edits are removed.
        browseSaisie.AnnuleSaisie();
        browseSaisie.Items.Clear();
        browseSaisie.Invalidate();
      }
    }

    /// <summary>
    /// Recherche par le code barre
    /// </summary>
    private void vCodeBarre_EvRechercheTerminee(object sender, LectureCodeBarres.EventArgsSelect e)
    {
      // e.Parametre is read as an article result; its No_CritMod is the key of browseModele rows.
      LectureCodeBarres.QueVeuxTu.RetourArticle Retour = e.Parametre as LectureCodeBarres.QueVeuxTu.RetourArticle;

      //Recherche la position dans le listview
      int Index = browseModele.IndexReference(Retour.No_CritMod);

      // If the row is not in the current list, for example because a filter hides it, the filter
      // is reset and GeneListe regenerates the list, given that critmod.
      if (Index < 0)
      {
        //Si l'élément n'a pas été trouvé alors on recharge le listview
        browseModele.CurrentFilter.ResetFilter();
        browseModele.UpdateForFilter();
        browseModele.ActiveFocus = true;
        browseModele.GeneListe(Retour.No_CritMod);
      }
      else
      {
        //S'il a été trouvé on fait juste un select dessus
        browseModele.Selected = Index;
        // Focus follows the new selection.
        browseModele.Focus();
      }
    }
    #endregion

    #region NAVIGATION
    /// <summary>
    /// Passe au modèle suivant
    /// </summary>
    private void _BSuivant_Click(object sender, EventArgs e)
    {
      browseSaisie.ActiveFocus = true;

      // With pending edits, EvAvantSelectedIndexChanged listeners can veto the move first. After
      // that, the edits are saved automatically (vEng), or the user picks Yes (save, then move
      // on), No (discard, then move) or Cancel (stay).
      if (_Modif == true)
      {
        CancelEventArgs Annule = new CancelEventArgs();

        if (EvAvantSelectedIndexChanged != null)
          EvAvantSelectedIndexChanged(sender, Annule);

        if (Annule.Cancel == true)
          return;

        if (vEng.Checked == true)
        {
          // The move happens in _Suivant_GraphicProc after the background save completes, so the
          // method returns here.
          _Enregistrement(_Suivant_GraphicProc);
          return;
        }

        DialogResult answer = MessageBox.Show(this.FindForm(), LoadResources.LoadPack.Translate("Les éléments en cours de saisie ne sont pas enregistrés. Voulez-vous les enregistrer maintenant ?"), LoadResources.LoadPack.Translate("Saisie interrompue"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
        switch (answer)
        {
          case DialogResult.Yes:
            _Enregistrement(_Suivant_GraphicProc);
            break;

          case DialogResult.No:
            _Modif = false;
            _Suivant();
            break;
        }
      }
      else
        _Suivant();
    }

    /// <summary>
    /// Passe au modèle précédent
    /// </summary>
    private void _BPrecedant_Click(object sender, EventArgs e)
    {
      // Same veto, auto-save and prompt sequence as _BSuivant_Click, moving backwards.
      if (_Modif == true)
      {
        CancelEventArgs Annule = new CancelEventArgs();

        if (EvAvantSelectedIndexChanged != null)
          EvAvantSelectedIndexChanged(sender, Annule);

        if (Annule.Cancel == true)
          return;

        if (vEng.Checked == true)
        {
          _Enregistrement(_Precedant_GraphicProc);
          return;
        }

        DialogResult answer = MessageBox.Show(this.FindForm(), LoadResources.LoadPack.Translate("Les éléments en cours de saisie ne sont pas enregistrés. Voulez-vous les enregistrer maintenant ?"), LoadResources.LoadPack.Translate("Saisie interrompue"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
        switch (answer)
        {
          case DialogResult.Yes:
            _Enregistrement(_Precedant_GraphicProc);
            break;

          case DialogResult.No:
            _Modif = false;
            _Precedant();
            break;
        }
      }
      else
        _Precedant();
    }

    /// <summary>
    /// Sélectionne le modèle précédent
    /// </summary>
    private void _Precedant()
    {
      browseSaisie.ActiveFocus = true;

      // Without 'same entry for all criteria', the selection steps one row back; at row 0 nothing
      // changes.
      if (vCheckCritere.Checked == false)
      {
        if (browseModele.Selected - 1 >= 0)
        {
          browseModele.Selected -= 1;
          browseSaisie.Selected = -1;
        }
      }
      else
      {
        // Recherche le premier critère d'un autre modèle
        for (int i = browseModele.Selected; i >= 0; i--)
        {
          // With that option on, the loop scans backwards from the current row. It stops at the
          // first row whose first custom value (no_modele, the first extra column of browseModele)
          // differs from GetCustomData(0), which is the nearest row of another model. If no such
          // row exists, the selection stays.
          if (Convert.ToInt64(browseModele.GetCustomData(i, 0)) != Convert.ToInt64(browseModele.GetCustomData(0)))
          {
            browseModele.Selected = i;
            browseSaisie.Selected = -1;
            return;
          }
        }
      }
    }

    /// <summary>
    /// Enregistre puis passe au suivant
    /// </summary>
    private void _BEnregistrement_Click(object sender, EventArgs e)
    {
      // Unlike Next, this button neither raises EvAvantSelectedIndexChanged nor asks the user;
      // with no pending edits it just moves on.
      if (_Modif == true)
        _Enregistrement(_Suivant_GraphicProc);
      else
        _Suivant();
    }

    /// <summary>
    /// Completion callbacks passed to _Enregistrement: they run when the save ends and then perform
    /// the move.
    /// </summary>
    private void _Precedant_GraphicProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
    {
      _Precedant();
    }

    private void _Suivant_GraphicProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
    {
      _Suivant();
    }

    /// <summary>
    /// Sélectionne le modèle suivant
    /// </summary>
    private void _Suivant()
    {
      browseSaisie.ActiveFocus = true;

      if (vCheckCritere.Checked == false)
      {
        // Bounds check: on the last row (Selected + 1 == Count) nothing changes.
        if (browseModele.Selected + 1 < browseModele.Items.Count)
        {
          browseModele.Selected += 1;
          browseSaisie.Selected = -1;
        }
      }
      else
      {
        // Recherche le premier critère d'un autre modèle
        for (int i = browseModele.Selected; i < browseModele.Items.Count; i++)
        {
          // The loop scans forward from the current row for the first row whose no_modele column
          // differs, which is the first criterion of the next model. If no other model follows,
          // the selection stays.
          if (Convert.ToInt64(browseModele.GetCustomData(i, 0)) != Convert.ToInt64(browseModele.GetCustomData(0)))
          {
            browseModele.Selected = i;
            browseSaisie.Selected = -1;
            return;
          }
        }
      }
    }
    #endregion

    #region BROWSE INFO

    /// <summary>
    /// Construction du treeheader pour les magasins
    /// </summary>
    private object[] _Param_TreeFormat(object sender, object[] Champ, out object[] Reftree, out object[] Quarantaine)
    {
      // Each store node gets a single header cell, the store label that
      // ProcedureFormatage.PMagasin builds from the raw fields. The two out arrays also carry one
      // entry each, matching that single cell.
      object[] NewChamp = new object[1];
      Reftree = new string[1] { "" };
      Quarantaine = new string[1] { "0" };
      NewChamp[0] = ProcedureFormatage.PMagasin(Parametre.CurrentUser.Params, Champ);
      return NewChamp;
    }

    /// <summary>
    /// Construction des lignes de stocks et de ventes
    /// </summary>
    private void _FormatDetail(IDataReader Reader, int l, BrowseColumnHeader[] TmpTableColAdd, BListViewItemCollection items)
    {
      //Premier lancement, index uniquement
      if (_Lecture == false)
      {
        // Ordinals are looked up by name on the first row only, then reused for every later row
        // and every later reload.
        _IndexOrdre = Reader.GetOrdinal("ordre");
        _IndexStock = Reader.GetOrdinal("stock");
        _IndexVte = Reader.GetOrdinal("qvt");
        _IndexVts = Reader.GetOrdinal("qvs");
        _IndexCde = Reader.GetOrdinal("cde");
        _Lecture = true;
      }

      //Élément taille
      BListViewItem ColTaille = items[items.Count - 1];

      // Au premier cycle, on ajoute le nom des colonnes
      if (ColTaille.NiveauAbs <= 1)
      {
        // A last item at level 1 or less means no child row exists yet for this store. In that
        // case five child rows are added under it: Stocks, Commandes, Ventes, Ventes soldées and
        // Performance des ventes. For later rows of the same store, the last item is one of those
        // children, so the existing five are reused.
        ColTaille = items[items.Count - 1];
        items.AddTree(new BListViewItem(ColTaille.data.Length), ColTaille);
        items[items.Count -1].data[0].donnee = LoadResources.LoadPack.Translate("Stocks");

        items.AddTree(new BListViewItem(ColTaille.data.Length), ColTaille);
        items[items.Count -1].data[0].donnee = LoadResources.LoadPack.Translate("Commandes");

        items.AddTree(new BListViewItem(ColTaille.data.Length), ColTaille);
        items[items.Count -1].data[0].donnee = LoadResources.LoadPack.Translate("Ventes");

        items.AddTree(new BListViewItem(ColTaille.data.Length), ColTaille);
        items[items.Count -1].data[0].donnee = LoadResources.LoadPack.Translate("Ventes soldées");

        items.AddTree(new BListViewItem(ColTaille.data.Length), ColTaille);
        items[items.Count -1].data[0].donnee = LoadResources.LoadPack.Translate("Performance des ventes");
      }

      //Valeurs
      int Ordre   = Reader.GetInt32(_IndexOrdre);
      int Stock   = Reader.GetInt32(_IndexStock);
      int Cde     = Reader.GetInt32(_IndexCde);
      int VTe     = Reader.GetInt32(_IndexVte);
      int VTs     = Reader.GetInt32(_IndexVts);

      // The five children are the last five items: Count - 5 is Stocks and Count - 1 is the
      // performance row. Cell 0 holds the label and cell 1 the store total; the size with order n
      // goes to cell n + 1, so order 1 lands in cell 2.
      items[items.Count - 5].data[Ordre + 1].donnee = new object[] { Stock };
      items[items.Count - 4].data[Ordre + 1].donnee = new object[] { Cde };
      items[items.Count - 3].data[Ordre + 1].donnee = new object[] { VTe };
      items[items.Count - 2].data[Ordre + 1].donnee = new object[] { VTs };

      // Per-size sums across all stores, used for the Total block. Ordre must lie between 1 and
      // NombreMaxTaille for these array indexes to hold.
      _Stocks[Ordre - 1] += Stock;
      _cdes[Ordre - 1] += Cde;
      _vtes[Ordre - 1] += VTe;
      _vtss[Ordre - 1] += VTs;

      // Sell-through ratio = sales / (stock + sales). Stock 30 and sales 10 give 10 / 40 = 0.25,
      // which _Transform shows as a percentage. A zero denominator stores int 0, which _Transform
      // shows blank.
      if (Stock + VTe != 0)
        items[items.Count - 1].data[Ordre + 1].donnee = new object[] { (decimal)VTe / (Stock + VTe) };
      else
        items[items.Count - 1].data[Ordre + 1].donnee = new object[] { 0 };

      //TOTAUX
      //Stocks
      if (items[items.Count - 5].data[1].Donnee is object[])
      {
        // An earlier size of this store already left an object[] in cell 1, so this row's values
        // are added to it; for example, stock 20 and then 15 gives 35.
        items[items.Count - 5].data[1].Donnee = new object[] { ((int)((object[])items[items.Count - 5].data[1].Donnees)[0]) + Stock };
        items[items.Count - 4].data[1].Donnee = new object[] { ((int)((object[])items[items.Count - 4].data[1].Donnees)[0]) + Cde };
        items[items.Count - 3].data[1].Donnee = new object[] { ((int)((object[])items[items.Count - 3].data[1].Donnees)[0]) + VTe };
        items[items.Count - 2].data[1].Donnee = new object[] { ((int)((object[])items[items.Count - 2].data[1].Donnees)[0]) + VTs };
      }
      else
      {
        // First size of the store: the totals start from this row's values.
        items[items.Count - 5].data[1].Donnee = new object[] { Stock };
        items[items.Count - 4].data[1].Donnee = new object[] { Cde };
        items[items.Count - 3].data[1].Donnee = new object[] { VTe };
        items[items.Count - 2].data[1].Donnee = new object[] { VTs };
      }

      //Performance des ventes
      int StockTotal = Convert.ToInt32(((object[])items[items.Count - 5].data[1].Donnees)[0]);
      // The store's ratio is recomputed from the running totals after each size, not averaged over
      // sizes; stock 35 and sales 15 give 15 / 50 = 0.3.
      int VTeTotal   = Convert.ToInt32(((object[])items[items.Count - 3].data[1].Donnees)[0]);

      if (StockTotal + VTeTotal != 0)
        items[items.Count - 1].data[1].donnee = new object[] { (decimal)VTeTotal / (StockTotal + VTeTotal) };
      else
        items[items.Count - 1].data[1].donnee = new object[] { 0 };
    }

    /// <summary>
    /// Après génération des stocks et vente
    /// </summary>
    private void browseInfo_ApresGenerationList(object sender, EventArgs e)
    {
      // Clears the per-size sums so the next generation of browseInfo starts from zero. The Total
      // rows built in browseInfo_ApresConstructionListe must read them before this runs.
      for (int i = 0; i < Parametre.CurrentUser.Params.Comportement.NombreMaxTaille; i++)
      {
        _Stocks[i] = 0;
        _vtes[i] = 0;
        _vtss[i] = 0;
        _cdes[i] = 0;
      }
    }

    private void browseInfo_AvantAddColonneTaille(object sender, BrowseEventColonnneTaille e)
    {
      // browseInfo creates the size columns while it loads; each one gets right alignment and
      // _Transform, the same formatting as bTotal.
      e.ColonneTaille.ColAlign = ContentAlignment.MiddleRight;
      e.ColonneTaille.FormatChamp = ColumnCasing.ProcNumeric;
      e.ColonneTaille.procStyle = _Transform;
    }

    /// <summary>
    /// Serves bTotal and every size column of browseInfo.
    /// </summary>
    private string _Transform(ParamsValues UserParams, object[] Reader)
    {
      // Decimals are ratios shown as percentages (0.25 as 25 %). Ints are shown with group
      // separators. Zeros, and the empty size cells of the store rows, are shown blank.
      if (Reader[0] is decimal)
      {
        if ((decimal)Reader[0] != 0)
          return string.Format("{0:p}", Reader[0]);
        else
          return "";
      }
      else
      {
        if (Reader[0] is int && (int)Reader[0] != 0)
          return string.Format("{0:n0}", Reader[0]);
        else
          return "";
      }
    }

    /// <summary>
    /// Calcul les totaux sur les lignes
    /// </summary>
    private void browseInfo_ApresConstructionListe(object sender, EventBrowseArgs e)
    {
      // Builds a separate Total tree: one root and five children labelled like the store blocks.
      // Each row gets one cell more than the current column count.
      BListViewItem TTotal = new BListViewItem(this.browseInfo.Columns.Count + 1);
      BListViewItem TStocks = new BListViewItem(TTotal.data.Length);
      BListViewItem TCde = new BListViewItem(TTotal.data.Length);
      BListViewItem TVte = new BListViewItem(TTotal.data.Length);
      BListViewItem TVts = new BListViewItem(TTotal.data.Length);
      BListViewItem TTxT = new BListViewItem(TTotal.data.Length);
      BListViewItemCollection Tot = new BListViewItemCollection();

      TTotal.data[0].donnee = LoadResources.LoadPack.Translate("Total");

      Tot.AddTree(TTotal, null);
      Tot.AddTree(TStocks, TTotal);
      Tot.AddTree(TCde, TTotal);
      Tot.AddTree(TVte, TTotal);
      Tot.AddTree(TVts, TTotal);
      Tot.AddTree(TTxT, TTotal);

      TStocks.data[0].donnee = LoadResources.LoadPack.Translate("Stocks");
      TCde.data[0].donnee = LoadResources.LoadPack.Translate("Commandes");
      TVte.data[0].donnee = LoadResources.LoadPack.Translate("Ventes");
      TVts.data[0].donnee = LoadResources.LoadPack.Translate("Ventes soldées");
      TTxT.data[0].donnee = LoadResources.LoadPack.Translate("Performance des ventes");

      //Totaux
      int TotalStock = 0;
      int TotalCde = 0;
      int TotalVte = 0;
      int TotalVts = 0;

      // Size i (order i + 1) goes to cell i + 2, the same placement _FormatDetail uses; the loop
      // writes cells 2 through NombreMaxTaille + 1.
      for (int i = 0; i < Parametre.CurrentUser.Params.Comportement.NombreMaxTaille; i++)
      {
        TotalStock += _Stocks[i];
        TotalCde += _cdes[i];
        TotalVte += _vtes[i];
        TotalVts += _vtss[i];

        TStocks.data[i + 2].donnee = new object[] { _Stocks[i] };
        TCde.data[i + 2].donnee    = new object[] { _cdes[i] };
        TVte.data[i + 2].donnee    = new object[] { _vtes[i] };
        TVts.data[i + 2].donnee    = new object[] { _vtss[i] };

        // Per-size ratio of the summed figures: summed sales 12 and stock 36 give 12 / 48 = 0.25.
        if (_vtes[i] + _Stocks[i] != 0)
          TTxT.data[i + 2].donnee = new object[] { (decimal)_vtes[i] / (_vtes[i] + _Stocks[i]) };
        else
          TTxT.data[i + 2].donnee = new object[] { 0 };
      }

      TStocks.data[1].donnee = new object[] { TotalStock };
      TCde.data[1].donnee    = new object[] { TotalCde };
      TVte.data[1].donnee    = new object[] { TotalVte };
      TVts.data[1].donnee    = new object[] { TotalVts };

      //Total perfose
      if (TotalStock + TotalVte != 0)
        TTxT.data[1].donnee = new object[] { (decimal)TotalVte / (TotalVte + TotalStock) };
      else
        TTxT.data[1].donnee = new object[] { 0 };

      // Inserted at position 0, so the Total block sits at the top of the tree.
      e.Items.InsertRangeTree(Tot, null, 0, true);
    }

    /// <summary>
    /// Repli / dépli du bloc d'informations
    /// </summary>
    private void vInfo_Collapsed(object sender, EventArgs e)
    {
      // Keeps only the collapsed group's height at the bottom. With Height 366, SplitterWidth 4
      // and CollapseSize.Height 22, the splitter goes to 340. Panel2 is then fixed and the
      // splitter locked, so resizing the control keeps that height.
      vSplitListe.SplitterDistance = vSplitListe.Height - vSplitListe.SplitterWidth - vInfo.CollapseSize.Height;
      vSplitListe.FixedPanel = FixedPanel.Panel2;
      vSplitListe.IsSplitterFixed = true;
    }
    private void vInfo_Expanded(object sender, EventArgs e)
    {
      // The panel is released before the distance is set, so the info block gets back
      // ExpandSize.Height.
      vSplitListe.FixedPanel = FixedPanel.None;
      vSplitListe.IsSplitterFixed = false;
      vSplitListe.SplitterDistance = vSplitListe.Height - vSplitListe.SplitterWidth - vInfo.ExpandSize.Height;
    }
    #endregion

    #region PARRAMETRAGE GENERAUX
    /// <summary>
    /// Repli / dépli des options
    /// </summary>
    private void vRetractOptions_Collapsed(object sender, EventArgs e)
    {
      // FixedPanel is cleared while SplitterDistance changes and set back to Panel1 afterwards, so
      // the options strip keeps its new height when the control is resized.
      vSplitOptions.FixedPanel = FixedPanel.None;
      vSplitOptions.SplitterDistance = vRetractOptions.CollapseSize.Height;

      // Cache aussi le second cache
      vSplitOptions.FixedPanel = FixedPanel.Panel1;
      vSplitOptions.IsSplitterFixed = true;

      vRetractArrondis.IsCollapsed = true; // Force aussi le second à se refermer
    }
    private void vRetractOptions_Expanded(object sender, EventArgs e)
    {
      vSplitOptions.FixedPanel = FixedPanel.None;
      vSplitOptions.SplitterDistance = vRetractOptions.ExpandSize.Height;

      // Raccroche le second bloc
      vSplitOptions.FixedPanel = FixedPanel.Panel1;
      vSplitOptions.IsSplitterFixed = true;

      vRetractArrondis.IsCollapsed = false; // Force aussi le second à s'ouvrir
    }
    /// <summary>
    /// CHargement au démarrage
    /// </summary>
    private void AvModele_Load(object sender, EventArgs e)
    {
      (this.FindForm() as ObnoTor.VForm).ApresLectureXml += new EventHandler(AvModele_ApresLectureXml);
      (this.FindForm() as ObnoTor.VForm).AvantSauvegardXml += new EventHandler(AvModele_AvantSauvegardXml);
    }

    private void AvModele_AvantSauvegardXml(object sender, EventArgs e)
    {
      // Keys are the control names, and AvModele_ApresLectureXml reads the same keys; renaming a
      // key on only one side means the saved value is not found. The entry mode is stored as int
      // and the rounding as XML.
      string NomDeSauveGarde = (this.FindForm() as ObnoTor.VForm).NomDeSauveGarde;
      // Sauv tout seul
      Parametre.CurrentUser.ConfortParams.SetParam(NomDeSauveGarde, "vCheckCritere", vCheckCritere.Checked);
      Parametre.CurrentUser.ConfortParams.SetParam(NomDeSauveGarde, "vCheckMag", vCheckMag.Checked);
      Parametre.CurrentUser.ConfortParams.SetParam(NomDeSauveGarde, "vEng", vEng.Checked);
      Parametre.CurrentUser.ConfortParams.SetParam(NomDeSauveGarde, "avTypeSaisie", (int)avTypeSaisie.SelectedItem);
      Parametre.CurrentUser.ConfortParams.SetParam(NomDeSauveGarde, "vArrondie", vArrondie.Arrondi.ToXml());
    }

    private void AvModele_ApresLectureXml(object sender, EventArgs e)
    {
      // Vert l'affichage
      if(vRetractOptions.IsCollapsed == true)
      {
        // Applies the same splitter layout as the Collapsed and Expanded handlers, for the
        // restored collapsed or expanded state.
        vSplitOptions.FixedPanel = FixedPanel.None;
        vSplitOptions.SplitterDistance = vRetractOptions.CollapseSize.Height;

        // Cache aussi le second cache
        vSplitOptions.FixedPanel = FixedPanel.Panel1;
        vSplitOptions.IsSplitterFixed = true;
      }
      else
      {
        vSplitOptions.FixedPanel = FixedPanel.None;
        vSplitOptions.SplitterDistance = vRetractOptions.ExpandSize.Height;

        // Raccroche le second bloc
        vSplitOptions.FixedPanel = FixedPanel.Panel1;
        vSplitOptions.IsSplitterFixed = true;
      }

      string NomDeSauveGarde = (this.FindForm() as ObnoTor.VForm).NomDeSauveGarde;

      // Defaults when nothing is saved: both checkboxes off, entry mode 2 of TypeSaisie, vEng off
      // and the shared default rounding.
      vCheckCritere.Checked = (bool)Parametre.CurrentUser.ConfortParams.GetParam(NomDeSauveGarde, "vCheckCritere", false);
      vCheckMag.Checked = (bool)Parametre.CurrentUser.ConfortParams.GetParam(NomDeSauveGarde, "vCheckMag", false);
      // Setting SelectedItem can raise avTypeSaisie's SelectedIndexChanged, and through it
      // _ActionDeSaisie.
      avTypeSaisie.SelectedItem = (TypeSaisie)Parametre.CurrentUser.ConfortParams.GetParam(NomDeSauveGarde, "avTypeSaisie", 2);
      vEng.Checked = (bool)Parametre.CurrentUser.ConfortParams.GetParam(NomDeSauveGarde, "vEng", false);
      vArrondie.Arrondi = TemplateObjet.ParamsControl.TypeParametre.Arrondi.LoadFromXML((string)Parametre.CurrentUser.ConfortParams.GetParam(NomDeSauveGarde, "vArrondie", TemplateObjet.ParamsControl.PreParamsComportement.DefautArrondi().ToXml()));
    }

    #endregion

    #region BROWSE SAISIE
    /// <summary>
    /// Changement de valeur dans la saisie % / Remise / % & Remise
    /// </summary>
    private void vDefaut_DataChanged(object sender, EventArgs e)
    {
      // Changing the default percentage closes any open edit and reloads the rows, so
      // _TransformeSaisie recomputes the defaults of rows without a stored discount. The model is
      // then marked modified.
      browseSaisie.AnnuleSaisie();
      browseSaisie.GeneListe();
      _Modif = true;
    }

    /// <summary>
    /// Saisie dans le browse des valeur % / Remise / % & Remise
    /// </summary>
    private void browseSaisie_ValideEdit(object sender, EventArgsEdit e)
    {
      // Recup control
      Listes.ControlSaisie control = browseSaisie.ControlSaisies[browseSaisie.Columns[e.Colonne].TypeSaisie];

      //Si la saisie est invalide
      if (control.OnValidating() == false)
        e.Valide = false;
      else
      {
        // Values of the edited row before this edit: its sale price and current amount. Price
        // cells hold object[] { value, symbol }, hence the [0].
        decimal PvTemp = (decimal)((object[])browseSaisie.Items[e.Ligne].data[bPv.Index].Donnees)[0];
        decimal RemiseInitial = Convert.ToDecimal(((object[])browseSaisie.Items[e.Ligne].data[bpRemise.Index].Donnees)[0]);

        //Si c'est un % qui a été saisi
        if (control is RenraLix.AvRControlP100)
        {
          // A percentage entry acts only when it differs from the percentage already stored in the
          // cell.
          if (Convert.ToDecimal(control.Donnee) != Convert.ToDecimal(browseSaisie.Items[e.Ligne].data[bP100.Index].Donnee))
          {
            //Calcul du montant de la remise
            decimal Remise = 0;

            // The amount comes from the percentage, rounded by the chosen rounding to
            // TailleDecimal places: Pv 100 at 0.10 gives 10, or 90 when InvP100 inverts the
            // percentage.
            if (_InvP100 == false)
              Remise = vArrondie.Arrondi.Round(PvTemp * Convert.ToDecimal(control.Donnee), Parametre.CurrentUser.Params.Comportement.TailleDecimal);
            else
              Remise = vArrondie.Arrondi.Round(PvTemp * (1 - Convert.ToDecimal(control.Donnee)), Parametre.CurrentUser.Params.Comportement.TailleDecimal);

            //Valeur dans le P100
            if (vCheckMag.Checked == false)
            {
              // Only the edited row changes here, and _Modif is set only if its amount actually
              // changes.
              if (Convert.ToDecimal(((object[])browseSaisie.Items[e.Ligne].data[bpRemise.Index].Donnees)[0]) != Remise)
              {
                ((object[])browseSaisie.Items[e.Ligne].data[bpRemise.Index].Donnees)[0] = Remise;
                _Modif = true;
              }
            }
            else
            {
              // Same entry for all stores: every row whose first cell past the visible columns
              // matches the edited row's gets an amount from its own price and the entered
              // percentage. At 10 %, Pv 100 gives 10 and Pv 50 gives 5.
              foreach(BListViewItem Ligne in browseSaisie.Items)
              {
                if (Convert.ToInt32(Ligne.data[browseSaisie.Columns.Count].Donnee) == Convert.ToInt32(browseSaisie.Items[e.Ligne].data[browseSaisie.Columns.Count].donnee))
                {
                  decimal Pv = (decimal)((object[])Ligne.data[bPv.Index].Donnees)[0];

                  //Calcul du montant de la remise
                  decimal RemiseApply = 0;

                  if (_InvP100 == false)
                    RemiseApply = vArrondie.Arrondi.Round(Pv * Convert.ToDecimal(control.Donnee), Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                  else
                    RemiseApply = vArrondie.Arrondi.Round(Pv * (1 - Convert.ToDecimal(control.Donnee)), Parametre.CurrentUser.Params.Comportement.TailleDecimal);

                  if (Convert.ToDecimal(((object[])Ligne.data[bpRemise.Index].Donnees)[0]) != RemiseApply)
                  {
                    ((object[])Ligne.data[bpRemise.Index].Donnees)[0] = RemiseApply;
                    // The percentage is written only to rows whose amount changed.
                    Ligne.data[bP100.Index].Donnee = Convert.ToDecimal(control.Donnee);
                    _Modif = true;
                  }
                }
              }
            }
          }
        }
        //Si c'est une monnaie
        else if (control is RenraLix.AvRControlMonetaire)
        {
          //Calcul du pourcentage et valeur des cellules
          decimal Remise = Convert.ToDecimal(((object[])control.Donnee)[0]);

          //Si on est pas en mode Magasin
          if (vCheckMag.Checked == false)
          {
            //calcul du pourcentage
            if (PvTemp != 0)
            {
              // The percentage is derived back from the amount, to four decimals: an amount of 25
              // on Pv 100 gives 0.25, or 0.75 when inverted. A zero price gives 0.
              if (_InvP100 == false)
                browseSaisie.Items[e.Ligne].data[bP100.Index].donnee = Math.Round((Remise / PvTemp), 4);
              else
                browseSaisie.Items[e.Ligne].data[bP100.Index].donnee = 1 - Math.Round((Remise / PvTemp), 4);
            }
            else
              browseSaisie.Items[e.Ligne].data[bP100.Index].donnee = 0m;

            //si les valeurs sont differentes
            if (Remise != RemiseInitial)
              _Modif = true;
          }
          else
          {
            // Same entry for all stores: rows must match the edited row on the first two cells
            // past the visible columns. Among them, rows with the same sale price and a different
            // amount take the new amount, and the edited row always does; rows with another price
            // keep theirs.
            foreach (BListViewItem Ligne in browseSaisie.Items)
            {
              if ((Convert.ToInt32(Ligne.data[browseSaisie.Columns.Count].donnee) == Convert.ToInt32(browseSaisie.Items[e.Ligne].data[browseSaisie.Columns.Count].donnee)) &&
                  (Convert.ToString(Ligne.data[browseSaisie.Columns.Count + 1].donnee) == Convert.ToString(browseSaisie.Items[e.Ligne].data[browseSaisie.Columns.Count + 1].donnee)))
              {
                decimal Pv = (decimal)((object[])Ligne.data[bPv.Index].Donnees)[0];

                if (((Pv == PvTemp) && (Convert.ToDecimal(((object[])Ligne.data[bpRemise.Index].Donnees)[0]) != Remise)) ||
                   (Ligne == browseSaisie.Items[e.Ligne]))
                {
                  // _Modif is checked before the overwrite, while the old amount is still there to
                  // compare.
                  if (Convert.ToDecimal(((object[])Ligne.data[bpRemise.Index].Donnees)[0]) != Remise)
                    _Modif = true;

                  ((object[])Ligne.data[bpRemise.Index].Donnees)[0] = Remise;

                  if (Pv != 0)
                  {
                    if (_InvP100 == false)
                      Ligne.data[bP100.Index].Donnee = Math.Round((Remise / Pv), 4);
                    else
                      Ligne.data[bP100.Index].Donnee = 1 - Math.Round((Remise / Pv), 4);
                  }
                  else
                    Ligne.data[bP100.Index].Donnee = 0m;
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Transforme les valeurs, mise à jour du % en fonction du montant
    /// </summary>
    private void _TransformeSaisie(IDataReader Reader, int l, BrowseColumnHeader[] TmpTableColAdd, BListViewItemCollection items)
    {
      //Index
      int IndexRemise = Reader.GetOrdinal("pr");
      int IndexPv = Reader.GetOrdinal("pv");

      //Element en cours
      BListViewItem col = items[items.Count - 1];

      //Prix de vente
      decimal Pv = Reader.GetDecimal(IndexPv);
      decimal Remise = 0;

      //Si pas de remise enregistrée on calcul la valeur default
      if (Reader.IsDBNull(IndexRemise) == true)
      {
        //Calcul la remise en fonction du prix soldé
        if (_InvP100 == false)
        {
          // No stored discount, so the default comes from vDefaut (0 to 100). In normal mode the
          // amount is Pv × vDefaut / 100, so Pv 80 at 30 gives 24; a value of 100 returns Pv
          // unrounded.
          if (vDefaut.Value == 100)
            Remise = Pv;
          else
            Remise = vArrondie.Arrondi.Round(Pv * vDefaut.Value / 100, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
        }
        //Calcul la remise en fonction du prix de vente
        else
        {
          // In inverted mode the amount is Pv × (1 − vDefaut / 100), so Pv 80 at 30 gives 56; a
          // value of 0 returns Pv unrounded.
          if (vDefaut.Value == 0)
            Remise = Pv;
          else
            Remise = vArrondie.Arrondi.Round(Pv * (1 - vDefaut.Value / 100), Parametre.CurrentUser.Params.Comportement.TailleDecimal);
        }

        ((object[])col.data[bpRemise.Index].Donnees)[0] = Remise;
        // A non-zero default counts as an unsaved change, so loading a model without stored
        // discounts marks it modified. The lock matches the one around _Modif in _Enregistrement.
        if (Remise != 0)
        {
          lock (this)
          {
            _Modif = true;
          }
        }
      }
      else
        Remise = Reader.GetDecimal(IndexRemise);

      //Calcul du taux par rapport à la remise
      if (Pv != 0)
      {
        // The displayed percentage is always derived from the amount, rounded to four places,
        // whether the amount was stored or computed as a default.
        if (_InvP100 == false)
          col.data[bP100.Index].donnee = Math.Round((Remise / Pv), 4);
        else
          col.data[bP100.Index].donnee = 1 - Math.Round((Remise / Pv), 4);
      }
      else
        col.data[bP100.Index].donnee = 0m;
    }

    #endregion

    #region ACTION INTERETASIONN DE SAISIE
    /// <summary>
    /// Change le type de saisie
    /// </summary>
    private void avComboBoxEnum1_SelectedIndexChanged(object sender, EventArgs e)
    {
      _ActionDeSaisie();
    }

    /// <summary>
    /// Action sur les type de saisies
    /// </summary>
    private void _ActionDeSaisie()
    {
      // Remet tous les controles à l'invisible
      browseSaisie.ControlSaisies.SetVisibleFalse();

      // Each mode decides which of the percentage and amount columns are editable, then opens the
      // editor on the selected row. PourcentageFixe enables both and starts on the percentage.
      switch ((TypeSaisie)avTypeSaisie.SelectedItem)
      {
        case TypeSaisie.Pourcentage:
          bP100.ColonneEdit = true;
          bpRemise.ColonneEdit = false;
          browseSaisie.EditCase(browseSaisie.Selected, bP100.Index);
          break;

        case TypeSaisie.Fixe:
          bP100.ColonneEdit = false;
          bpRemise.ColonneEdit = true;
          browseSaisie.EditCase(browseSaisie.Selected, bpRemise.Index);
          break;

        case TypeSaisie.PourcentageFixe:
          bP100.ColonneEdit = true;
          bpRemise.ColonneEdit = true;
          browseSaisie.EditCase(browseSaisie.Selected, bP100.Index);
          break;
      }

      browseSaisie.Focus();
    }

    #endregion

    #region ENREGISTREMENT
    /// <summary>
    /// Enregistrement des valeurs
    /// </summary>
    private void _Enregistrement(DesignProgress.Traitment.TraitmentEventHandler GraphicProc)
    {
      // Nothing to save, because the grid is empty or no model was shown yet: the flag is cleared
      // and the callback runs at once, synchronously, with null arguments.
      if (browseSaisie.Items.Count == 0 || _OldIndex < 0)
      {
        _Modif = false;
        GraphicProc(null, null);
        return;
      }

      //Annule la saisie pour avoir les bonnes infos
      browseSaisie.AnnuleSaisie();

      //Évènement
      if (AvantEnregistrement != null)
          AvantEnregistrement(this, EventArgs.Empty);

      // Cleared before the background save starts and after the AvantEnregistrement handlers have
      // run.
      lock (this)
      {
        _Modif = false;
      }

      //Transfert les éléments qui ont des clés en double dans un dictionnaire
      Dictionary<string, BListViewItem> Items = new Dictionary<string, BListViewItem>();

      // Rows are keyed by the third and fourth extra select columns of browseSaisie, store and
      // size, with '0' for the size when sizes are merged. The first row of a key wins and later
      // duplicates are ignored. Each kept row is stored as its Clone().
      for (int i = 0; i < browseSaisie.Items.Count; i++)
      {
        string Clé = string.Format ("{0}-{1}", browseSaisie.GetCustomData(i, 2), browseSaisie.GetCustomData(i, 3));

        if (Items.ContainsKey(Clé) == false)
          Items.Add(Clé, (BListViewItem)browseSaisie.Items[i].Clone());
      }

      // Echappement du context
      Traitment Mtrait = new Traitment();
      // TraitmentProc performs the save, and GraphicProc is registered as the continuation that
      // the caller passed in.
      Mtrait.TraitmentProc += new Traitment.TraitmentEventHandler(TEnregsitrement_TraitmentProc);
      Mtrait.GraphicProc += new Traitment.TraitmentEventHandler(GraphicProc);
      // The context is captured now, in this order: the pm flag of the model being left,
      // AllCritMod, AllMagasin, the tarification, No_Ent, that model's no_critmod and the row
      // dictionary. TEnregsitrement_TraitmentProc unpacks these by the same positions.
      Mtrait.BeginExecute(this.FindForm(), (bool)browseModele.GetCustomData(_OldIndex, 1), AllCritMod, AllMagasin, avTarification.Choix, _No_Ent, browseModele.GetChampDeReference(_OldIndex), Items);
    }
    private void TEnregsitrement_TraitmentProc(Traitment Source, ProgressStats Stats)
    {
      // These array positions must match the argument order of the BeginExecute call in
      // _Enregistrement.
      bool _fCritere = (bool)((object[])Source.ContextDatas)[0];
      bool _AllCriteres = (bool)((object[])Source.ContextDatas)[1];
      bool _AllMag = (bool)((object[])Source.ContextDatas)[2];
      string _No_Tarification = (string)((object[])Source.ContextDatas)[3];
      string _NoEnt = (string)((object[])Source.ContextDatas)[4];
      string _Champ = (string)((object[])Source.ContextDatas)[5];
      Dictionary<string, BListViewItem> Items = (Dictionary<string, BListViewItem>)((object[])Source.ContextDatas)[6];

      string SqlChampRef = "";

      // Lit les articles correspondant au filtre
      if (_AllCriteres == false)
        SqlChampRef = string.Format("SELECT a.no_article, a.no_libtaille, a.no_magasin FROM article AS a WHERE a.no_critmod = '{0}'", _SqlValeur(_Champ));
      else
        SqlChampRef = string.Format("SELECT a.no_article, a.no_libtaille, a.no_magasin FROM article AS a WHERE a.no_critmod IN(SELECT no_critmod FROM critmod WHERE no_modele IN(SELECT no_modele FROM critmod WHERE no_critmod = '{0}'))", _SqlValeur(_Champ));

      // Lit les articles
      SQLReader MSQLReader = new SQLReader(SqlChampRef);
      // The query selects the articles of this critmod only, or, with AllCritMod, of every critmod
      // of the same model. ReadArticle_DatasTraitment turns the rows into DonneeArticle values
      // returned through ContextReturnData.
      MSQLReader.DatasTraitment += new SQLReader.DataTraitmentEventHandler(ReadArticle_DatasTraitment);
      MSQLReader.Execute(Source);

      // Les données lues
      List<DonneeArticle> Articles = (List<DonneeArticle>)MSQLReader.ContextReturnData;

      // One insert-or-update is added for each article whose store and size match an entry row;
      // articles without a matching row are skipped.
      Instructions Instructions = new Instructions();

      try
      {
        foreach (DonneeArticle Tuple in Articles)
        {
          // Construit la clé d'entrée correspondant a la configuration actuelle
          string clé = "";

          // The key must be built exactly like the one in _Enregistrement: store-size when the
          // model's flag is true, store-0 otherwise. Store M1 with size T3 gives M1-T3, or M1-0,
          // in which case every size of M1 shares one entry row.
          if (_fCritere)
            clé = string.Format("{0}-{1}", Tuple.No_Magasin, Tuple.No_LibTaille);
          else
            clé = string.Format("{0}-{1}", Tuple.No_Magasin, "0");

          if (Items.ContainsKey(clé))
          {
            // Recherche dans la table des items
            BListViewItem ValeurIsole = Items[clé];

            Fields Fields = new Fields();
            // Key fields: the link field set to No_Ent, the article and the tarification. These
            // same three form the key column list of the instruction below.
            Fields.Add(new Field(_ChampsLien, _NoEnt));
            Fields.Add(new Field("no_article", Tuple.No_Article));
            Fields.Add(new Field("no_tarification", _No_Tarification));

            // AddField handlers receive these fields, the article and the matching entry row, and
            // can add the value columns to write.
            if (AddField != null)
              AddField(this, new AvModele.EventFieldArgs(Fields, Tuple, ValeurIsole));

            InstInsToUpdate Inst = new InstInsToUpdate(_Table, new string[] { "no_tarification", "no_article", _ChampsLien }, Fields);
            Instructions.Add(Inst);
          }
        }
      }
      catch(Exception E)
      {
        throw E;
      }

      // Envoie les instructions
      RepClient.RepMessage Msg = LienSGBDM.SGBDM.SendToReplicateur(Source, Instructions);
      // Sauvegarde était c'est bon va échoué sil marche pas
      if (Msg.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
        throw new RepException(Msg);
    }

    /// <summary>
    /// Lecture des données de sauvegarde
    /// </summary>
    private void ReadArticle_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
    {
      // Columns 0, 1 and 2 of the query in TEnregsitrement_TraitmentProc are read as strings into
      // article, size and store.
      List<DonneeArticle> Articles = new List<DonneeArticle>();

      while (SqlDataResult.DataReader.Read())
      {
        // Lets a cancelled traitment stop between rows.
        Reader.CancelCheck();
        DonneeArticle Tuple = new DonneeArticle();

        Tuple.No_Article = SqlDataResult.DataReader.GetString(0);
        Tuple.No_LibTaille = SqlDataResult.DataReader.GetString(1);
        Tuple.No_Magasin = SqlDataResult.DataReader.GetString(2);
        Articles.Add(Tuple);
      }

      // The list is handed back through the reader's context, even when it is empty.
      Reader.ContextReturnData = Articles;
    }

    /// <summary>
    /// Identifiers of one article read for the save, passed on to AddField handlers.
    /// </summary>
    public class DonneeArticle
    {
      public string No_Article;
      public string No_LibTaille;
      public string No_Magasin;
    }

    #endregion

    /// <summary>
    /// Choix de l'insertion en fonction de la taille, ou non
    /// </summary>
    private void browseSaisie_ApresConstructionListe(object sender, EventBrowseArgs e)
    {
      // Every reload of the entry grid re-applies the column editability of the current entry
      // mode.
      _ActionDeSaisie();
    }

    /// <summary>
    /// Ouverture automatique des paramètres sur l'arrondis
    /// </summary>
    private void vRetractArrondis_Collapsed(object sender, EventArgs e)
    {
      // The options and rounding groups collapse and expand together.
      vRetractOptions.IsCollapsed = true;
    }
    private void vRetractArrondis_Expanded(object sender, EventArgs e)
    {
      vRetractOptions.IsCollapsed = false;
    }
    #endregion

    #region TRAITEMENT (EXTERIEUR)
    /// <summary>
    /// Générer le browse des modèles
    /// </summary>
    public void GeneListeModele()
    {
      // Public entry point that loads the model list; selecting a row then triggers _Reload.
      browseModele.GeneListe();
    }
    private void browseModele_Validated(object sender, EventArgs e)
    {
      //On met le focus sur le browse pour avoir l'aspect des lignes sélectionnées
      browseSaisie.Focus();
      browseSaisie.Invalidate();
    }

    private void browseModele_EvAvantSelectedIndexChanged(object sender, CancelEventArgs e)
    {
      // Relays browseModele's cancellable notice, so host handlers can veto list selection changes
      // through the same event as the buttons.
      if (EvAvantSelectedIndexChanged != null)
        EvAvantSelectedIndexChanged(sender, e);
    }
    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      Listes.ORecherche resources1 = new Listes.ORecherche();
      System.ComponentModel.ComponentResourceManager Ressource = new System.ComponentModel.ComponentResourceManager(typeof(AvModele));
      this.bMagasin = new Browse.BrowseColumnHeader();
      this.browseInfo = new Browse.Browse();
      this.bTotal = new Browse.BrowseColumnHeader();
      this.vSplitListe = new MelnoBex.VSplitContainer();
      this.vSplitModele = new MelnoBex.VSplitContainer();
      this.vLabel1 = new MelnoBex.VLabel();
      this.vCodeBarre = new LectureCodeBarres.ControlCode();
      this.fileCode = new LienSGBDM.UIs.FileSchema(this.components);
      this.browseModele = new Browse.Browse();
      this.bModele = new Browse.BrowseColumnHeader();
      this.bNiveau1 = new Browse.BrowseColumnHeader();
      this.bNiveau2 = new Browse.BrowseColumnHeader();
      this.bNiveau3 = new Browse.BrowseColumnHeader();
      this.bNiveau4 = new Browse.BrowseColumnHeader();
      this.bRFS = new Browse.BrowseColumnHeader();
      this.bCategorie1 = new Browse.BrowseColumnHeader();
      this.bCategorie2 = new Browse.BrowseColumnHeader();
      this.bCategorie3 = new Browse.BrowseColumnHeader();
      this.bCategorie4 = new Browse.BrowseColumnHeader();
      this.bMarque = new Browse.BrowseColumnHeader();
      this.bModLib = new Browse.BrowseColumnHeader();
      this.bCritLib = new Browse.BrowseColumnHeader();
      this.bColLib = new Browse.BrowseColumnHeader();
      this.bSaison = new Browse.BrowseColumnHeader();
      this.bDDate = new Browse.BrowseColumnHeader();
      this.browseSaisie = new Browse.Browse();
      this.bTMagasin = new Browse.BrowseColumnHeader();
      this.bTTaille = new Browse.BrowseColumnHeader();
      this.bPa = new Browse.BrowseColumnHeader();
      this.bPv = new Browse.BrowseColumnHeader();
      this.bP100 = new Browse.BrowseColumnHeader();
      this.bpRemise = new Browse.BrowseColumnHeader();
      this.vSeparator1 = new MelnoBex.VSeparator();
      this.vInfo = new MelnoBex.VRetractGroup2();
      this.vSeparator2 = new MelnoBex.VSeparator();
      this.vLabel2 = new MelnoBex.VLabel();
      this.vCheckCritere = new MelnoBex.VCheckBox();
      this.vCheckMag = new MelnoBex.VCheckBox();
      this.vTP = new MelnoBex.VTooltip();
      this.vSplitOptions = new MelnoBex.VSplitContainer();
      this.vRetractArrondis = new MelnoBex.VRetractGroup2();
      this.vArrondie = new Parametrage.Controls.ControlArrondi();
      this.vRetractOptions = new MelnoBex.VRetractGroup2();
      this.vEng = new MelnoBex.VCheckBox();
      this.vLabel4 = new MelnoBex.VLabel();
      this.avTypeSaisie = new MelnoBex.AvComboBoxEnum();
      this.vDefaut = new MelnoBex.VNumericUpDown();
      this.vLabel3 = new MelnoBex.VLabel();
      this.avTarification = new RenraLix.AvRechFile();
      this.vSplitListe.Panel1.SuspendLayout();
      this.vSplitListe.Panel2.SuspendLayout();
      this.vSplitListe.SuspendLayout();
      this.vSplitModele.Panel1.SuspendLayout();
      this.vSplitModele.Panel2.SuspendLayout();
      this.vSplitModele.SuspendLayout();
      this.vInfo.vPanelContainer.SuspendLayout();
      this.vInfo.SuspendLayout();
      this.vSplitOptions.Panel1.SuspendLayout();
      this.vSplitOptions.Panel2.SuspendLayout();
      this.vSplitOptions.SuspendLayout();
      this.vRetractArrondis.vPanelContainer.SuspendLayout();
      this.vRetractArrondis.SuspendLayout();
      this.vRetractOptions.vPanelContainer.SuspendLayout();
      this.vRetractOptions.SuspendLayout();
      this.SuspendLayout();
      // 
      // bMagasin
      // 
      this.bMagasin.AutoTrie = false;
      this.bMagasin.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bMagasin.ColForeColor = System.Drawing.Color.Black;
      this.bMagasin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bMagasin.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bMagasin.IconPackImg = null;
      this.bMagasin.ListView = this.browseInfo;
      this.bMagasin.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bMagasin.PosIndex = 0;
      this.bMagasin.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bMagasin.Text = "Magasins ";
      this.bMagasin.Width = 90;
      // 
      // browseInfo
      // 
      this.browseInfo.ActiveLecture = false;
      this.browseInfo.AllowDrop = true;
      this.browseInfo.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
      this.browseInfo.BackColor_ligne2 = System.Drawing.SystemColors.Window;
      this.browseInfo.BCreer = null;
      this.browseInfo.BLien = null;
      this.browseInfo.BModifier = null;
      this.browseInfo.BSelect = null;
      this.browseInfo.BSupprimer = null;
      resources1.ColonneRecherche = this.bMagasin;
      resources1.OrdreCroissant = true;
      this.browseInfo.ColonnesRecherche.Add(resources1);
      this.browseInfo.ColorDisable = System.Drawing.SystemColors.GrayText;
      this.browseInfo.ColorFondTotal = System.Drawing.SystemColors.Window;
      this.browseInfo.ColorGrille = System.Drawing.Color.LightGray;
      this.browseInfo.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
      this.browseInfo.ColorSelectContour = System.Drawing.SystemColors.Highlight;
      this.browseInfo.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
      this.browseInfo.ColorTotal = System.Drawing.SystemColors.WindowText;
      this.browseInfo.ColumnMove = false;
      this.browseInfo.Columns.AddRange(new Browse.BrowseColumnHeader[] {
            this.bMagasin,
            this.bTotal});
      this.browseInfo.CreeGT = true;
      this.browseInfo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.browseInfo.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
      this.browseInfo.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
      this.browseInfo.LinkedTabForms = null;
      this.browseInfo.Location = new System.Drawing.Point(0, 0);
      this.browseInfo.Name = "browseInfo";
      this.browseInfo.Quarantaine = false;
      this.browseInfo.SelectNiveauTree = 0;
      this.browseInfo.Size = new System.Drawing.Size(782, 127);
      this.browseInfo.SqlAddColSelect = "a.stock ,a.qvt , a.qvs , a.cde, lt.ordre";
      this.browseInfo.SqlAddOrder = "mag.code_magasin";
      this.browseInfo.SqlAddTable = Ressource.GetString("browseInfo.SqlAddTable");
      this.browseInfo.SqlAddWhereAvancer = "";
      this.browseInfo.SqlChampDeReference = "a.no_magasin";
      this.browseInfo.SqlChampGT = "lt.libelle";
      this.browseInfo.SqlHavingFiltre = "";
      this.browseInfo.SQLLien = "";
      this.browseInfo.SqlNoGT = "lt.no_grille_taille";
      this.browseInfo.SqlOrderGT = "lt.ordre";
      this.browseInfo.SqlTableGT = "libtaille AS lt LEFT JOIN modele AS m ON (m.no_grille_taille = lt.no_grille_taille) LEFT JOIN critmod AS c ON (c.no_modele = m.no_modele)";
      this.browseInfo.SupportLocalization = false;
      this.browseInfo.TabIndex = 0;
      this.browseInfo.TailleHeader = 20;
      this.browseInfo.Tailleligne = 18;
      this.browseInfo.TailleSupHeader = 20;
      this.browseInfo.Text = "browse3";
      this.vTP.SetToolTip(this.browseInfo, "");
      this.browseInfo.TreeColumn = this.bMagasin;
      this.browseInfo.TypeFormSaisie = "";
      this.browseInfo.ApresGenerationList += new System.EventHandler(this.browseInfo_ApresGenerationList);
      this.browseInfo.AvantAddColonneTaille += new Listes.PEventAddColonneTaille(this.browseInfo_AvantAddColonneTaille);
      this.browseInfo.ApresConstructionListe += new Listes.EventBrowse(this.browseInfo_ApresConstructionListe);
      // 
      // bTotal
      // 
      this.bTotal.AutoTrie = false;
      this.bTotal.ChampSQL = "0";
      this.bTotal.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.bTotal.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bTotal.ColForeColor = System.Drawing.Color.Black;
      this.bTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bTotal.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bTotal.FormatChamp = Listes.ColumnCasing.Numeric;
      this.bTotal.IconPackImg = null;
      this.bTotal.ListView = this.browseInfo;
      this.bTotal.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bTotal.PosIndex = 1;
      this.bTotal.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bTotal.Text = "Total";
      this.bTotal.Width = 60;
      // 
      // vSplitListe
      // 
      this.vSplitListe.Action = false;
      this.vSplitListe.BackColor = System.Drawing.Color.Transparent;
      this.vSplitListe.Dock = System.Windows.Forms.DockStyle.Fill;
      this.vSplitListe.Location = new System.Drawing.Point(0, 0);
      this.vSplitListe.Name = "vSplitListe";
      this.vSplitListe.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // vSplitListe.Panel1
      // 
      this.vSplitListe.Panel1.AutoScroll = true;
      this.vSplitListe.Panel1.AutoScrollMinSize = new System.Drawing.Size(200, 200);
      this.vSplitListe.Panel1.BackColor = System.Drawing.Color.Transparent;
      this.vSplitListe.Panel1.Controls.Add(this.vSplitModele);
      this.vSplitListe.Panel1.Controls.Add(this.vSeparator1);
      this.vTP.SetToolTip(this.vSplitListe.Panel1, "");
      // 
      // vSplitListe.Panel2
      // 
      this.vSplitListe.Panel2.AutoScroll = true;
      this.vSplitListe.Panel2.AutoScrollMinSize = new System.Drawing.Size(15, 15);
      this.vSplitListe.Panel2.BackColor = System.Drawing.Color.Transparent;
      this.vSplitListe.Panel2.Controls.Add(this.vInfo);
      this.vSplitListe.Panel2.Controls.Add(this.vSeparator2);
      this.vTP.SetToolTip(this.vSplitListe.Panel2, "");
      this.vSplitListe.Panel2MinSize = 22;
      this.vSplitListe.SavOrientation = false;
      this.vSplitListe.Size = new System.Drawing.Size(800, 366);
      this.vSplitListe.SplitterDistance = 208;
      this.vSplitListe.TabIndex = 0;
      this.vSplitListe.TabStop = false;
      this.vTP.SetToolTip(this.vSplitListe, "");
      // 
      // vSplitModele
      // 
      this.vSplitModele.BackColor = System.Drawing.Color.Transparent;
      this.vSplitModele.Dock = System.Windows.Forms.DockStyle.Fill;
      this.vSplitModele.Location = new System.Drawing.Point(0, 6);
      this.vSplitModele.Name = "vSplitModele";
      // 
      // vSplitModele.Panel1
      // 
      this.vSplitModele.Panel1.AutoScroll = true;
      this.vSplitModele.Panel1.AutoScrollMinSize = new System.Drawing.Size(350, 100);
      this.vSplitModele.Panel1.BackColor = System.Drawing.Color.Transparent;
      this.vSplitModele.Panel1.Controls.Add(this.vLabel1);
      this.vSplitModele.Panel1.Controls.Add(this.vCodeBarre);
      this.vSplitModele.Panel1.Controls.Add(this.browseModele);
      this.vTP.SetToolTip(this.vSplitModele.Panel1, "");
      this.vSplitModele.Panel1MinSize = 100;
      // 
      // vSplitModele.Panel2
      // 
      this.vSplitModele.Panel2.AutoScroll = true;
      this.vSplitModele.Panel2.AutoScrollMinSize = new System.Drawing.Size(200, 100);
      this.vSplitModele.Panel2.BackColor = System.Drawing.Color.Transparent;
      this.vSplitModele.Panel2.Controls.Add(this.browseSaisie);
      this.vTP.SetToolTip(this.vSplitModele.Panel2, "");
      this.vSplitModele.Size = new System.Drawing.Size(800, 202);
      this.vSplitModele.SplitterDistance = 372;
      this.vSplitModele.TabIndex = 0;
      this.vSplitModele.TabStop = false;
      this.vTP.SetToolTip(this.vSplitModele, "");
      // 
      // vLabel1
      // 
      this.vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.vLabel1.BackColor = System.Drawing.Color.Transparent;
      this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
      this.vLabel1.Location = new System.Drawing.Point(-2, 179);
      this.vLabel1.Name = "vLabel1";
      this.vLabel1.Size = new System.Drawing.Size(124, 20);
      this.vLabel1.TabIndex = 1;
      this.vLabel1.Text = "&Code barres";
      this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.vTP.SetToolTip(this.vLabel1, "");
      // 
      // vCodeBarre
      // 
      this.vCodeBarre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.vCodeBarre.Champs = "code";
      this.vCodeBarre.FileSchema = this.fileCode;
      this.vCodeBarre.ForceColor = false;
      this.vCodeBarre.KeepDisplay = false;
      this.vCodeBarre.Location = new System.Drawing.Point(145, 180);
      this.vCodeBarre.Name = "vCodeBarre";
      this.vCodeBarre.Size = new System.Drawing.Size(224, 20);
      this.vCodeBarre.TabIndex = 2;
      this.vTP.SetToolTip(this.vCodeBarre, "");
      this.vCodeBarre.TypeRecherche = LectureCodeBarres.TypeRecherche.Article;
      this.vCodeBarre.EvRechercheTerminee += new System.EventHandler<LectureCodeBarres.EventArgsSelect>(this.vCodeBarre_EvRechercheTerminee);
      // 
      // fileCode
      // 
      this.fileCode.Table = "code";
      // 
      // browseModele
      // 
      this.browseModele.AllowDrop = true;
      this.browseModele.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.browseModele.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
      this.browseModele.BackColor_ligne2 = System.Drawing.SystemColors.Window;
      this.browseModele.BCreer = null;
      this.browseModele.BLien = null;
      this.browseModele.BModifier = null;
      this.browseModele.BSelect = null;
      this.browseModele.BSupprimer = null;
      this.browseModele.ColorDisable = System.Drawing.SystemColors.GrayText;
      this.browseModele.ColorFondTotal = System.Drawing.SystemColors.Window;
      this.browseModele.ColorGrille = System.Drawing.Color.LightGray;
      this.browseModele.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
      this.browseModele.ColorSelectContour = System.Drawing.SystemColors.Highlight;
      this.browseModele.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
      this.browseModele.ColorTotal = System.Drawing.SystemColors.WindowText;
      this.browseModele.Columns.AddRange(new Browse.BrowseColumnHeader[] {
            this.bModele,
            this.bNiveau1,
            this.bNiveau2,
            this.bNiveau3,
            this.bNiveau4,
            this.bRFS,
            this.bCategorie1,
            this.bCategorie2,
            this.bCategorie3,
            this.bCategorie4,
            this.bMarque,
            this.bModLib,
            this.bCritLib,
            this.bColLib,
            this.bSaison,
            this.bDDate});
      this.browseModele.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
      this.browseModele.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
      this.browseModele.LinkedTabForms = null;
      this.browseModele.Location = new System.Drawing.Point(0, 0);
      this.browseModele.Name = "browseModele";
      this.browseModele.SelectNiveauTree = 0;
      this.browseModele.Size = new System.Drawing.Size(369, 170);
      this.browseModele.SqlAddColSelect = " no_modele, pm";
      this.browseModele.SqlAddTable = "_view_critere";
      this.browseModele.SqlAddWhereAvancer = "";
      this.browseModele.SqlChampDeReference = "no_critmod";
      this.browseModele.SqlHavingFiltre = "";
      this.browseModele.SQLLien = "";
      this.browseModele.SupportLocalization = false;
      this.browseModele.TabIndex = 0;
      this.browseModele.TailleHeader = 20;
      this.browseModele.Tailleligne = 18;
      this.browseModele.TailleSupHeader = 20;
      this.vTP.SetToolTip(this.browseModele, "");
      this.browseModele.TreeColumn = null;
      this.browseModele.TypeFormSaisie = "";
      this.browseModele.EvAvantSelectedIndexChanged += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.browseModele_EvAvantSelectedIndexChanged);
      this.browseModele.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browseModele_SelectedIndexChanged);
      this.browseModele.Validated += new System.EventHandler(this.browseModele_Validated);
      // 
      // bModele
      // 
      this.bModele.ChampSQL = "code_modele";
      this.bModele.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bModele.ColForeColor = System.Drawing.Color.Black;
      this.bModele.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bModele.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bModele.IconPackImg = null;
      this.bModele.ImageIndex = 0;
      this.bModele.ListView = this.browseModele;
      this.bModele.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bModele.PosIndex = 0;
      this.bModele.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bModele.Text = "Modèles";
      this.bModele.Width = 90;
      // 
      // bNiveau1
      // 
      this.bNiveau1.ChampSQL = "niveau1";
      this.bNiveau1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bNiveau1.ColForeColor = System.Drawing.Color.Black;
      this.bNiveau1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bNiveau1.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bNiveau1.IconPackImg = null;
      this.bNiveau1.ListView = this.browseModele;
      this.bNiveau1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bNiveau1.PosIndex = 1;
      this.bNiveau1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bNiveau1.Text = "Matières";
      this.bNiveau1.Width = 90;
      // 
      // bNiveau2
      // 
      this.bNiveau2.ChampSQL = "niveau2";
      this.bNiveau2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bNiveau2.ColForeColor = System.Drawing.Color.Black;
      this.bNiveau2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bNiveau2.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bNiveau2.IconPackImg = null;
      this.bNiveau2.ListView = this.browseModele;
      this.bNiveau2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bNiveau2.PosIndex = 2;
      this.bNiveau2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bNiveau2.Text = "Couleurs";
      this.bNiveau2.Width = 90;
      // 
      // bNiveau3
      // 
      this.bNiveau3.ChampSQL = "niveau3";
      this.bNiveau3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bNiveau3.ColForeColor = System.Drawing.Color.Black;
      this.bNiveau3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bNiveau3.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bNiveau3.IconPackImg = null;
      this.bNiveau3.ListView = this.browseModele;
      this.bNiveau3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bNiveau3.PosIndex = 3;
      this.bNiveau3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bNiveau3.Text = "Divers";
      this.bNiveau3.Width = 60;
      // 
      // bNiveau4
      // 
      this.bNiveau4.ChampSQL = "niveau4";
      this.bNiveau4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bNiveau4.ColForeColor = System.Drawing.Color.Black;
      this.bNiveau4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bNiveau4.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bNiveau4.IconPackImg = null;
      this.bNiveau4.ListView = this.browseModele;
      this.bNiveau4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bNiveau4.PosIndex = 4;
      this.bNiveau4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bNiveau4.Text = "Divers 2";
      this.bNiveau4.Width = 60;
      // 
      // bRFS
      // 
      this.bRFS.ChampSQL = "code_rfs";
      this.bRFS.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bRFS.ColForeColor = System.Drawing.Color.Black;
      this.bRFS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bRFS.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bRFS.IconPackImg = null;
      this.bRFS.ListView = this.browseModele;
      this.bRFS.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bRFS.PosIndex = 5;
      this.bRFS.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bRFS.Text = "Sous-familles";
      this.bRFS.Width = 90;
      // 
      // bCategorie1
      // 
      this.bCategorie1.ChampSQL = "categorie1";
      this.bCategorie1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bCategorie1.ColForeColor = System.Drawing.Color.Black;
      this.bCategorie1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bCategorie1.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bCategorie1.IconPackImg = null;
      this.bCategorie1.ListView = this.browseModele;
      this.bCategorie1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bCategorie1.PosIndex = 6;
      this.bCategorie1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bCategorie1.Text = "Catégorie 1";
      this.bCategorie1.Width = 90;
      // 
      // bCategorie2
      // 
      this.bCategorie2.ChampSQL = "categorie2";
      this.bCategorie2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bCategorie2.ColForeColor = System.Drawing.Color.Black;
      this.bCategorie2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bCategorie2.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bCategorie2.IconPackImg = null;
      this.bCategorie2.ListView = this.browseModele;
      this.bCategorie2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bCategorie2.PosIndex = 7;
      this.bCategorie2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bCategorie2.Text = "Catégorie 2";
      this.bCategorie2.Width = 90;
      // 
      // bCategorie3
      // 
      this.bCategorie3.ChampSQL = "categorie3";
      this.bCategorie3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bCategorie3.ColForeColor = System.Drawing.Color.Black;
      this.bCategorie3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bCategorie3.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bCategorie3.IconPackImg = null;
      this.bCategorie3.ListView = this.browseModele;
      this.bCategorie3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bCategorie3.PosIndex = 8;
      this.bCategorie3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bCategorie3.Text = "Catégorie 3";
      this.bCategorie3.Width = 90;
      // 
      // bCategorie4
      // 
      this.bCategorie4.ChampSQL = "categorie4";
      this.bCategorie4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bCategorie4.ColForeColor = System.Drawing.Color.Black;
      this.bCategorie4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bCategorie4.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bCategorie4.IconPackImg = null;
      this.bCategorie4.ListView = this.browseModele;
      this.bCategorie4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bCategorie4.PosIndex = 9;
      this.bCategorie4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bCategorie4.Text = "Catégorie 4";
      this.bCategorie4.Width = 90;
      // 
      // bMarque
      // 
      this.bMarque.ChampSQL = "marque_nom";
      this.bMarque.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bMarque.ColForeColor = System.Drawing.Color.Black;
      this.bMarque.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bMarque.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bMarque.IconPackImg = null;
      this.bMarque.ImageIndex = 0;
      this.bMarque.ListView = this.browseModele;
      this.bMarque.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bMarque.PosIndex = 10;
      this.bMarque.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bMarque.Text = "Marque";
      this.bMarque.Width = 90;
      // 
      // bModLib
      // 
      this.bModLib.ChampSQL = "mod_libelle";
      this.bModLib.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bModLib.ColForeColor = System.Drawing.Color.Black;
      this.bModLib.ColonneEdit = true;
      this.bModLib.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bModLib.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bModLib.IconPackImg = null;
      this.bModLib.ListView = this.browseModele;
      this.bModLib.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bModLib.PosIndex = 11;
      this.bModLib.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bModLib.Text = "Libellés modèles";
      this.bModLib.Width = 100;
      // 
      // bCritLib
      // 
      this.bCritLib.ChampSQL = "crit_libelle";
      this.bCritLib.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bCritLib.ColForeColor = System.Drawing.Color.Black;
      this.bCritLib.ColonneEdit = true;
      this.bCritLib.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bCritLib.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bCritLib.IconPackImg = null;
      this.bCritLib.ListView = this.browseModele;
      this.bCritLib.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bCritLib.PosIndex = 12;
      this.bCritLib.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bCritLib.Text = "Libellés critères";
      this.bCritLib.Width = 100;
      // 
      // bColLib
      // 
      this.bColLib.ChampSQL = "col_libelle";
      this.bColLib.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bColLib.ColForeColor = System.Drawing.Color.Black;
      this.bColLib.ColonneEdit = true;
      this.bColLib.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bColLib.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bColLib.IconPackImg = null;
      this.bColLib.ListView = this.browseModele;
      this.bColLib.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bColLib.PosIndex = 13;
      this.bColLib.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bColLib.Text = "Collection";
      this.bColLib.Width = 80;
      // 
      // bSaison
      // 
      this.bSaison.ChampSQL = "saison";
      this.bSaison.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bSaison.ColForeColor = System.Drawing.Color.Black;
      this.bSaison.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bSaison.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bSaison.IconPackImg = null;
      this.bSaison.ListView = this.browseModele;
      this.bSaison.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bSaison.PosIndex = 14;
      this.bSaison.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bSaison.Text = "Saison";
      this.bSaison.Width = 50;
      // 
      // bDDate
      // 
      this.bDDate.ChampSQL = "Derniere_Date_Liv";
      this.bDDate.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.bDDate.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bDDate.ColForeColor = System.Drawing.Color.Black;
      this.bDDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bDDate.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bDDate.FormatChamp = Listes.ColumnCasing.Date;
      this.bDDate.IconPackImg = null;
      this.bDDate.ListView = this.browseModele;
      this.bDDate.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bDDate.PosIndex = 15;
      this.bDDate.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bDDate.Text = "Dernière date de livraison";
      this.bDDate.Width = 90;
      // 
      // browseSaisie
      // 
      this.browseSaisie.ActionEnter = false;
      this.browseSaisie.ActiveLecture = false;
      this.browseSaisie.AllowDrop = true;
      this.browseSaisie.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.browseSaisie.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
      this.browseSaisie.BackColor_ligne2 = System.Drawing.SystemColors.Window;
      this.browseSaisie.BCreer = null;
      this.browseSaisie.BLien = null;
      this.browseSaisie.BModifier = null;
      this.browseSaisie.BSelect = null;
      this.browseSaisie.BSupprimer = null;
      this.browseSaisie.ColorDisable = System.Drawing.SystemColors.GrayText;
      this.browseSaisie.ColorFondTotal = System.Drawing.SystemColors.Window;
      this.browseSaisie.ColorGrille = System.Drawing.Color.LightGray;
      this.browseSaisie.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
      this.browseSaisie.ColorSelectContour = System.Drawing.SystemColors.Highlight;
      this.browseSaisie.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
      this.browseSaisie.ColorTotal = System.Drawing.SystemColors.WindowText;
      this.browseSaisie.Columns.AddRange(new Browse.BrowseColumnHeader[] {
            this.bTMagasin,
            this.bTTaille,
            this.bPa,
            this.bPv,
            this.bP100,
            this.bpRemise});
      this.browseSaisie.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
      this.browseSaisie.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
      this.browseSaisie.LinkedTabForms = null;
      this.browseSaisie.Location = new System.Drawing.Point(3, 0);
      this.browseSaisie.Name = "browseSaisie";
      this.browseSaisie.Quarantaine = false;
      this.browseSaisie.SaisieBox = true;
      this.browseSaisie.SelectNiveauTree = 0;
      this.browseSaisie.Size = new System.Drawing.Size(421, 202);
      this.browseSaisie.SqlAddOrder = "mag.code_magasin, lt.ordre";
      this.browseSaisie.SqlAddWhereAvancer = "";
      this.browseSaisie.SqlHavingFiltre = "";
      this.browseSaisie.SQLLien = "";
      this.browseSaisie.SqlUseDistinct = true;
      this.browseSaisie.SupportLocalization = false;
      this.browseSaisie.TabIndex = 0;
      this.browseSaisie.TailleHeader = 20;
      this.browseSaisie.Tailleligne = 18;
      this.browseSaisie.TailleSupHeader = 20;
      this.browseSaisie.Text = "browse2";
      this.vTP.SetToolTip(this.browseSaisie, "");
      this.browseSaisie.TreeColumn = null;
      this.browseSaisie.TypeFormSaisie = "";
      this.browseSaisie.ValideEdit += new Listes.BListView.PEdit(this.browseSaisie_ValideEdit);
      this.browseSaisie.ApresConstructionListe += new Listes.EventBrowse(this.browseSaisie_ApresConstructionListe);
      // 
      // bTMagasin
      // 
      this.bTMagasin.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.bTMagasin.ColForeColor = System.Drawing.Color.Black;
      this.bTMagasin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bTMagasin.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bTMagasin.IconPackImg = null;
      this.bTMagasin.ListView = this.browseSaisie;
      this.bTMagasin.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bTMagasin.PosIndex = 0;
      this.bTMagasin.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bTMagasin.Text = "Magasins";
      this.bTMagasin.VideSiDouble = true;
      this.bTMagasin.Width = 90;
      // 
      // bTTaille
      // 
      this.bTTaille.AutoTrie = false;
      this.bTTaille.ChampSQL = "lt.Libelle";
      this.bTTaille.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.bTTaille.ColForeColor = System.Drawing.Color.Black;
      this.bTTaille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bTTaille.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bTTaille.FormatChamp = Listes.ColumnCasing.Upper;
      this.bTTaille.IconPackImg = null;
      this.bTTaille.ListView = this.browseSaisie;
      this.bTTaille.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bTTaille.PosIndex = 1;
      this.bTTaille.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bTTaille.Text = "Taille";
      this.bTTaille.Width = 60;
      // 
      // bPa
      // 
      this.bPa.AutoTrie = false;
      this.bPa.ChampSQL = "a.pa, mo.symbole";
      this.bPa.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.bPa.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bPa.ColForeColor = System.Drawing.Color.Black;
      this.bPa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bPa.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bPa.FormatChamp = Listes.ColumnCasing.ProcMonnaies;
      this.bPa.IconPackImg = null;
      this.bPa.ListView = this.browseSaisie;
      this.bPa.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bPa.PosIndex = 2;
      this.bPa.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bPa.Text = "Prix d\'achat";
      this.bPa.Width = 60;
      // 
      // bPv
      // 
      this.bPv.AutoTrie = false;
      this.bPv.ChampSQL = "COALESCE(p.pv,0) AS pv, mo.symbole ";
      this.bPv.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.bPv.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bPv.ColForeColor = System.Drawing.Color.Black;
      this.bPv.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bPv.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bPv.FormatChamp = Listes.ColumnCasing.ProcMonnaies;
      this.bPv.IconPackImg = null;
      this.bPv.ListView = this.browseSaisie;
      this.bPv.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bPv.PosIndex = 3;
      this.bPv.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bPv.Text = "Prix de vente";
      this.bPv.Width = 60;
      // 
      // bP100
      // 
      this.bP100.AutoTrie = false;
      this.bP100.ChampSQL = "0";
      this.bP100.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.bP100.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bP100.ColForeColor = System.Drawing.Color.Black;
      this.bP100.ColonneEdit = true;
      this.bP100.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bP100.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bP100.FormatChamp = Listes.ColumnCasing.Pourcentage;
      this.bP100.IconPackImg = null;
      this.bP100.ListView = this.browseSaisie;
      this.bP100.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bP100.PosIndex = 4;
      this.bP100.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bP100.Text = "Pourcentage";
      this.bP100.TypeSaisie = 1;
      this.bP100.Width = 50;
      // 
      // bpRemise
      // 
      this.bpRemise.AutoTrie = false;
      this.bpRemise.ChampSQL = "{0}, mo.symbole";
      this.bpRemise.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.bpRemise.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bpRemise.ColForeColor = System.Drawing.Color.Black;
      this.bpRemise.ColonneEdit = true;
      this.bpRemise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bpRemise.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bpRemise.FormatChamp = Listes.ColumnCasing.ProcMonnaies;
      this.bpRemise.IconPackImg = null;
      this.bpRemise.ListView = this.browseSaisie;
      this.bpRemise.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bpRemise.PosIndex = 5;
      this.bpRemise.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.bpRemise.Text = "Remise";
      this.bpRemise.TypeSaisie = 2;
      this.bpRemise.Width = 60;
      // 
      // vSeparator1
      // 
      this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
      this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
      this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
      this.vSeparator1.Dock = System.Windows.Forms.DockStyle.Top;
      this.vSeparator1.Location = new System.Drawing.Point(0, 0);
      this.vSeparator1.Name = "vSeparator1";
      this.vSeparator1.Size = new System.Drawing.Size(800, 6);
      this.vSeparator1.TabIndex = 0;
      this.vSeparator1.TabStop = false;
      this.vTP.SetToolTip(this.vSeparator1, "");
      // 
      // vInfo
      // 
      this.vInfo.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
      this.vInfo.BackColor = System.Drawing.SystemColors.Control;
      this.vInfo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.vInfo.Location = new System.Drawing.Point(0, 6);
      this.vInfo.MinimumSize = new System.Drawing.Size(1, 1);
      this.vInfo.Name = "vInfo";
      this.vInfo.Size = new System.Drawing.Size(800, 148);
      this.vInfo.TabIndex = 0;
      this.vInfo.Title = "Informations sur le modèle";
      this.vTP.SetToolTip(this.vInfo, "");
      // 
      // vInfo.vPanelContainer
      // 
      this.vInfo.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
      this.vInfo.vPanelContainer.Controls.Add(this.browseInfo);
      this.vInfo.vPanelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      this.vInfo.vPanelContainer.Location = new System.Drawing.Point(18, 21);
      this.vInfo.vPanelContainer.Name = "_vPanelContainer";
      this.vInfo.vPanelContainer.Size = new System.Drawing.Size(782, 127);
      this.vInfo.vPanelContainer.TabIndex = 2;
      this.vTP.SetToolTip(this.vInfo.vPanelContainer, "");
      this.vInfo.Expanded += new System.EventHandler(this.vInfo_Expanded);
      this.vInfo.Collapsed += new System.EventHandler(this.vInfo_Collapsed);
      // 
      // vSeparator2
      // 
      this.vSeparator2.BackColor = System.Drawing.SystemColors.Control;
      this.vSeparator2.ColorEnd = System.Drawing.SystemColors.Control;
      this.vSeparator2.ColorStart = System.Drawing.SystemColors.Control;
      this.vSeparator2.Dock = System.Windows.Forms.DockStyle.Top;
      this.vSeparator2.Location = new System.Drawing.Point(0, 0);
      this.vSeparator2.Name = "vSeparator2";
      this.vSeparator2.Size = new System.Drawing.Size(800, 6);
      this.vSeparator2.TabIndex = 1;
      this.vSeparator2.TabStop = false;
      this.vTP.SetToolTip(this.vSeparator2, "");
      // 
      // vLabel2
      // 
      this.vLabel2.BackColor = System.Drawing.Color.Transparent;
      this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
      this.vLabel2.Location = new System.Drawing.Point(-3, 49);
      this.vLabel2.Name = "vLabel2";
      this.vLabel2.Size = new System.Drawing.Size(80, 20);
      this.vLabel2.TabIndex = 5;
      this.vLabel2.Text = "Tarificati&on";
      this.vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.vTP.SetToolTip(this.vLabel2, "");
      // 
      // vCheckCritere
      // 
      this.vCheckCritere.AutoSize = true;
      this.vCheckCritere.BackColor = System.Drawing.Color.Transparent;
      this.vCheckCritere.ImageFromIconPack = null;
      this.vCheckCritere.Location = new System.Drawing.Point(0, 26);
      this.vCheckCritere.Name = "vCheckCritere";
      this.vCheckCritere.Size = new System.Drawing.Size(200, 17);
      this.vCheckCritere.TabIndex = 3;
      this.vCheckCritere.Text = "Saisie identique pour tous les &critères";
      this.vTP.SetToolTip(this.vCheckCritere, "Saisie identique pour tous les critères avec la même gestion des prix");
      this.vCheckCritere.UseVisualStyleBackColor = true;
      // 
      // vCheckMag
      // 
      this.vCheckMag.AutoSize = true;
      this.vCheckMag.BackColor = System.Drawing.Color.Transparent;
      this.vCheckMag.Checked = true;
      this.vCheckMag.CheckState = System.Windows.Forms.CheckState.Checked;
      this.vCheckMag.ImageFromIconPack = null;
      this.vCheckMag.Location = new System.Drawing.Point(0, 3);
      this.vCheckMag.Name = "vCheckMag";
      this.vCheckMag.Size = new System.Drawing.Size(210, 17);
      this.vCheckMag.TabIndex = 0;
      this.vCheckMag.Text = "Saisie identique pour tous les &magasins";
      this.vTP.SetToolTip(this.vCheckMag, "Saisie identique pour tous les magasins avec la même monnaie et le même prix de ve" +
        "ntes");
      this.vCheckMag.UseVisualStyleBackColor = true;
      // 
      // vSplitOptions
      // 
      this.vSplitOptions.BackColor = System.Drawing.Color.Transparent;
      this.vSplitOptions.Dock = System.Windows.Forms.DockStyle.Fill;
      this.vSplitOptions.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
      this.vSplitOptions.IsSplitterFixed = true;
      this.vSplitOptions.Location = new System.Drawing.Point(0, 0);
      this.vSplitOptions.Name = "vSplitOptions";
      this.vSplitOptions.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // vSplitOptions.Panel1
      // 
      this.vSplitOptions.Panel1.BackColor = System.Drawing.Color.Transparent;
      this.vSplitOptions.Panel1.Controls.Add(this.vRetractArrondis);
      this.vSplitOptions.Panel1.Controls.Add(this.vRetractOptions);
      this.vTP.SetToolTip(this.vSplitOptions.Panel1, "");
      this.vSplitOptions.Panel1MinSize = 22;
      // 
      // vSplitOptions.Panel2
      // 
      this.vSplitOptions.Panel2.AutoScroll = true;
      this.vSplitOptions.Panel2.AutoScrollMinSize = new System.Drawing.Size(300, 300);
      this.vSplitOptions.Panel2.BackColor = System.Drawing.Color.Transparent;
      this.vSplitOptions.Panel2.Controls.Add(this.vSplitListe);
      this.vTP.SetToolTip(this.vSplitOptions.Panel2, "");
      this.vSplitOptions.SavOrientation = false;
      this.vSplitOptions.Size = new System.Drawing.Size(800, 500);
      this.vSplitOptions.SplitterDistance = 130;
      this.vSplitOptions.TabIndex = 1;
      this.vSplitOptions.TabStop = false;
      this.vTP.SetToolTip(this.vSplitOptions, "");
      // 
      // vRetractArrondis
      // 
      this.vRetractArrondis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.vRetractArrondis.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
      this.vRetractArrondis.BackColor = System.Drawing.SystemColors.Control;
      this.vRetractArrondis.Location = new System.Drawing.Point(450, 0);
      this.vRetractArrondis.MinimumSize = new System.Drawing.Size(1, 1);
      this.vRetractArrondis.Name = "vRetractArrondis";
      this.vRetractArrondis.Size = new System.Drawing.Size(350, 128);
      this.vRetractArrondis.TabIndex = 1;
      this.vRetractArrondis.Title = "Gestion des arrondis";
      this.vTP.SetToolTip(this.vRetractArrondis, "");
      // 
      // vRetractArrondis.vPanelContainer
      // 
      this.vRetractArrondis.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
      this.vRetractArrondis.vPanelContainer.Controls.Add(this.vArrondie);
      this.vRetractArrondis.vPanelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      this.vRetractArrondis.vPanelContainer.Location = new System.Drawing.Point(18, 21);
      this.vRetractArrondis.vPanelContainer.Name = "_vPanelContainer";
      this.vRetractArrondis.vPanelContainer.Size = new System.Drawing.Size(332, 107);
      this.vRetractArrondis.vPanelContainer.TabIndex = 2;
      this.vTP.SetToolTip(this.vRetractArrondis.vPanelContainer, "");
      this.vRetractArrondis.Expanded += new System.EventHandler(this.vRetractArrondis_Expanded);
      this.vRetractArrondis.Collapsed += new System.EventHandler(this.vRetractArrondis_Collapsed);
      // 
      // vArrondie
      // 
      this.vArrondie.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.vArrondie.Arrondi = ((TemplateObjet.ParamsControl.TypeParametre.Arrondi)(Ressource.GetObject("vArrondie.Arrondi")));
      this.vArrondie.BackColor = System.Drawing.SystemColors.Control;
      this.vArrondie.Location = new System.Drawing.Point(1, 0);
      this.vArrondie.Name = "vArrondie";
      this.vArrondie.Size = new System.Drawing.Size(331, 107);
      this.vArrondie.TabIndex = 0;
      this.vTP.SetToolTip(this.vArrondie, "");
      // 
      // vRetractOptions
      // 
      this.vRetractOptions.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
      this.vRetractOptions.BackColor = System.Drawing.SystemColors.Control;
      this.vRetractOptions.Location = new System.Drawing.Point(0, 0);
      this.vRetractOptions.MinimumSize = new System.Drawing.Size(1, 1);
      this.vRetractOptions.Name = "vRetractOptions";
      this.vRetractOptions.Size = new System.Drawing.Size(449, 128);
      this.vRetractOptions.TabIndex = 0;
      this.vRetractOptions.Title = "Options de saisie";
      this.vTP.SetToolTip(this.vRetractOptions, "");
      // 
      // vRetractOptions.vPanelContainer
      // 
      this.vRetractOptions.vPanelContainer.AutoScroll = true;
      this.vRetractOptions.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
      this.vRetractOptions.vPanelContainer.Controls.Add(this.vEng);
      this.vRetractOptions.vPanelContainer.Controls.Add(this.vLabel4);
      this.vRetractOptions.vPanelContainer.Controls.Add(this.avTypeSaisie);
      this.vRetractOptions.vPanelContainer.Controls.Add(this.vDefaut);
      this.vRetractOptions.vPanelContainer.Controls.Add(this.vLabel3);
      this.vRetractOptions.vPanelContainer.Controls.Add(this.vCheckMag);
      this.vRetractOptions.vPanelContainer.Controls.Add(this.vCheckCritere);
      this.vRetractOptions.vPanelContainer.Controls.Add(this.avTarification);
      this.vRetractOptions.vPanelContainer.Controls.Add(this.vLabel2);
      this.vRetractOptions.vPanelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      this.vRetractOptions.vPanelContainer.Location = new System.Drawing.Point(18, 21);
      this.vRetractOptions.vPanelContainer.Name = "_vPanelContainer";
      this.vRetractOptions.vPanelContainer.Size = new System.Drawing.Size(431, 107);
      this.vRetractOptions.vPanelContainer.TabIndex = 2;
      this.vTP.SetToolTip(this.vRetractOptions.vPanelContainer, "");
      this.vRetractOptions.Expanded += new System.EventHandler(this.vRetractOptions_Expanded);
      this.vRetractOptions.Collapsed += new System.EventHandler(this.vRetractOptions_Collapsed);
      // 
      // vEng
      // 
      this.vEng.AutoSize = true;
      this.vEng.BackColor = System.Drawing.Color.Transparent;
      this.vEng.ImageFromIconPack = null;
      this.vEng.Location = new System.Drawing.Point(233, 26);
      this.vEng.Name = "vEng";
      this.vEng.Size = new System.Drawing.Size(119, 17);
      this.vEng.TabIndex = 4;
      this.vEng.Text = "T&oujours enregistrer";
      this.vTP.SetToolTip(this.vEng, "Toujours enregistrer");
      this.vEng.UseVisualStyleBackColor = true;
      // 
      // vLabel4
      // 
      this.vLabel4.BackColor = System.Drawing.Color.Transparent;
      this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
      this.vLabel4.Location = new System.Drawing.Point(-3, 76);
      this.vLabel4.Name = "vLabel4";
      this.vLabel4.Size = new System.Drawing.Size(80, 20);
      this.vLabel4.TabIndex = 7;
      this.vLabel4.Text = "&Mode de saisie";
      this.vLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.vTP.SetToolTip(this.vLabel4, "");
      // 
      // avTypeSaisie
      // 
      this.avTypeSaisie.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
      this.avTypeSaisie.BackColor_ligne2 = System.Drawing.SystemColors.Window;
      this.avTypeSaisie.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.avTypeSaisie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.avTypeSaisie.Enumeration = "";
      this.avTypeSaisie.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
      this.avTypeSaisie.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
      this.avTypeSaisie.FormattingEnabled = true;
      this.avTypeSaisie.Location = new System.Drawing.Point(144, 76);
      this.avTypeSaisie.Name = "avTypeSaisie";
      this.avTypeSaisie.Size = new System.Drawing.Size(280, 21);
      this.avTypeSaisie.TabIndex = 8;
      this.vTP.SetToolTip(this.avTypeSaisie, "");
      this.avTypeSaisie.SelectedIndexChanged += new System.EventHandler(this.avComboBoxEnum1_SelectedIndexChanged);
      // 
      // vDefaut
      // 
      this.vDefaut.BackColor = System.Drawing.SystemColors.Window;
      this.vDefaut.DecimalPlaces = 2;
      this.vDefaut.ForeColor = System.Drawing.SystemColors.WindowText;
      this.vDefaut.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.vDefaut.Location = new System.Drawing.Point(359, 0);
      this.vDefaut.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
      this.vDefaut.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.vDefaut.Name = "vDefaut";
      this.vDefaut.SelectionLength = 0;
      this.vDefaut.SelectionStart = 0;
      this.vDefaut.Size = new System.Drawing.Size(65, 20);
      this.vDefaut.TabIndex = 2;
      this.vTP.SetToolTip(this.vDefaut, "");
      this.vDefaut.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.vDefaut.ValueDouble = 0;
      this.vDefaut.ValueInt = 0;
      this.vDefaut.DataChanged += new System.EventHandler(this.vDefaut_DataChanged);
      // 
      // vLabel3
      // 
      this.vLabel3.BackColor = System.Drawing.Color.Transparent;
      this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
      this.vLabel3.Location = new System.Drawing.Point(230, 0);
      this.vLabel3.Name = "vLabel3";
      this.vLabel3.Size = new System.Drawing.Size(123, 20);
      this.vLabel3.TabIndex = 1;
      this.vLabel3.Text = "Pourcentage par défaut";
      this.vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.vTP.SetToolTip(this.vLabel3, "");
      // 
      // avTarification
      // 
      this.avTarification.BackColor = System.Drawing.SystemColors.Control;
      this.avTarification.FormSize = new System.Drawing.Size(0, 0);
      this.avTarification.IgnoreRef = "";
      this.avTarification.Location = new System.Drawing.Point(144, 48);
      this.avTarification.Name = "avTarification";
      this.avTarification.Size = new System.Drawing.Size(280, 21);
      this.avTarification.TabIndex = 6;
      this.avTarification.TableToUse = RenraLix.AvRechFile.table.Tarification;
      this.avTarification.Titre = "";
      this.vTP.SetToolTip(this.avTarification, "");
      // 
      // AvModele
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.vSplitOptions);
      this.Name = "AvModele";
      this.Size = new System.Drawing.Size(800, 500);
      this.vTP.SetToolTip(this, "");
      this.Load += new System.EventHandler(this.AvModele_Load);
      this.vSplitListe.Panel1.ResumeLayout(false);
      this.vSplitListe.Panel2.ResumeLayout(false);
      this.vSplitListe.ResumeLayout(false);
      this.vSplitModele.Panel1.ResumeLayout(false);
      this.vSplitModele.Panel1.PerformLayout();
      this.vSplitModele.Panel2.ResumeLayout(false);
      this.vSplitModele.ResumeLayout(false);
      this.vInfo.vPanelContainer.ResumeLayout(false);
      this.vInfo.ResumeLayout(false);
      this.vSplitOptions.Panel1.ResumeLayout(false);
      this.vSplitOptions.Panel2.ResumeLayout(false);
      this.vSplitOptions.ResumeLayout(false);
      this.vRetractArrondis.vPanelContainer.ResumeLayout(false);
      this.vRetractArrondis.ResumeLayout(false);
      this.vRetractOptions.vPanelContainer.ResumeLayout(false);
      this.vRetractOptions.vPanelContainer.PerformLayout();
      this.vRetractOptions.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
  }
}

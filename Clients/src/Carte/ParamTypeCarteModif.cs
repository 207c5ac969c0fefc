/*
 * Edits one card-type record: it creates or loads the record and its selector collection, prepares
 * the list editors and row formatters, and validates the user's entries before the record is
 * saved. The overrides of RecordTClassWrite pair up by mode. CreationTClassWrite with
 * OnOpeningCreation builds a new record, and ModificationTClassWrite with DataLoaded loads an
 * existing one. Each opening path sets _OptionCarteSelect and hooks the form's Shown event, where
 * _Affecte and _ControlAffichage run. The runtime type of _OptionCarteSelect then decides which
 * group of checks CheckData applies: TFidelite, TPoint, or neither.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Parametre;
using LoadResources;
using ObnoTor;
using Listes;
using TemplateRecord;
using GestionBase.ClassWrite;
using GestionBase.Carte;
using GestionBase;
using Browse;
using TemplateObjet;
using Templates;
using Filters;
using Filter = Filters.Extractor.Filter;
using LienSGBDM.UIs;
using RepCommon;

namespace Clients.Carte
{
    public partial class ParamTypeCarteModif : RecordTClassWrite
    {
        /// <summary>
        /// The record being edited. CreationTClassWrite or ModificationTClassWrite sets it and
        /// returns it to the base class, and DataLoaded later reads its ParamObject to rebuild the
        /// card options.
        /// </summary>
        TTypeCarte _TypeCarte;
        /// <summary>
        /// CheckData tests its runtime type. A TFidelite or TPoint instance enables that group of
        /// checks, and a plain TOptionCarte, as set for a new record or an empty ParamObject, skips
        /// both groups.
        /// </summary>
        TOptionCarte _OptionCarteSelect; //reférence sur fidélité ou point selon le types de carte selectionné.
        /// <summary>
        /// Selector collection used by the form. It is a fresh empty collection on creation, and on
        /// modification it is the object returned by Clone of the record's Selecteurs, not that
        /// reference itself.
        /// </summary>
        TSelecteurs _Selecteurs;
        /// <summary>
        /// Read only in CheckData. While it is true, saving is refused and a coherence message is
        /// attached to the tab control, whatever the other checks found.
        /// </summary>
        bool _ErreurCoherence = false;
        /// <summary>
        /// Receives the hot spots created during CheckData for list errors and the coherence error.
        /// CheckData calls _SuppErreur first, before any new spot is added.
        /// </summary>
        List<VCtrlHotSpot> _ListeErreur = new List<VCtrlHotSpot>();

        private System.ComponentModel.IContainer components;
        private LienSGBDM.UIs.SchemaTextBox vLibelle;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.AvComboBoxEnum avTypeCarte;
        private MelnoBex.VTabControl vTabTypeCarte;
        private MelnoBex.VTabPage vCommun;
        private MelnoBex.VTabPage vRemise;
        private MelnoBex.VTabPage vFidelite;
        private MelnoBex.VTabPage vPoint;
        private MelnoBex.VTextBox vEncodage;
        private MelnoBex.VCheckBox vCheckCodage;
        private MelnoBex.VCheckBox vCheckAutoEdite;
        private MelnoBex.AvComboBoxEnum avValidite;
        private MelnoBex.VLabel vLabel3;
        private MelnoBex.VNumericUpDown vNumericNbj;
        private MelnoBex.VTextBox vScriptDate;
        private MelnoBex.VLabel vFix;
        private MelnoBex.VLabel vNbj;
        private MelnoBex.VTextBox vMessageFin;
        private MelnoBex.VLabel vLabel4;
        private MelnoBex.VTabPage vFiltre;
        private ExtractionWindow.FiltersControl filters;
        private MelnoBex.VCheckBox vCheckFiltre;
        private MelnoBex.VLabel vLabel5;
        private MelnoBex.VNumericUpDown vNumericRemise;
        private MelnoBex.AvComboBoxEnum avFideliteDeclancheur;
        private MelnoBex.VLabel vLabel6;
        private MelnoBex.VCheckBox vCheckSansSolde;
        private MelnoBex.VNumericUpDown vFidelitePaliers;
        private Listes.BListView ListeFideliteSeuil;
        private Listes.BColumnHeader bColumnHeader1;
        private Listes.BColumnHeader bFideliteSeuil;
        private MelnoBex.VTabControl vFideliteCalcul;
        private MelnoBex.VTabPage vTabFildeliteCAvantage;
        private MelnoBex.VTabPage vFideliteAvantage;
        private MelnoBex.VSeparator vSeparator1;
        private MelnoBex.VCheckBox vFideliteRepate;
        private MelnoBex.AvComboBoxEnum avFideliteAvantage;
        private MelnoBex.VCheckBox vFideliteCadeaux;
        private MelnoBex.VTabControl vFideliteTabAvantage;
        private MelnoBex.VTabPage vFideliteTabCadeaux;
        private MelnoBex.VTabPage vFideliteTabP100;
        private MelnoBex.VTabPage vFideliteTabMontanFix;
        private MelnoBex.VTabPage vFideliteTabMessage;
        private MelnoBex.VTabPage vFideliteTabSArticle;
        private MelnoBex.VTextBox vMessageTicket;
        private Listes.BListView ListeFideliteCadeaux;
        private MelnoBex.VSplitContainer vSplitContainer1;
        private Browse.BrowseClassWrites TWListeFideliteCadeaux;
        private MelnoBex.VCheckBox vEnChequeP100;
        private Listes.BListView ListFidelitePourcentage;
        private MelnoBex.VCheckBox vEnChequeMontant;
        private Listes.BListView ListFideliteMontant;
        private MelnoBex.Templates.VButtonTemplate vBFASup;
        private MelnoBex.Templates.VButtonTemplate vBFAModif;
        private MelnoBex.Templates.VButtonTemplate vBFACreate;
        private Browse.BrowseClassWrites TWListeFideliteArticle;
        private MelnoBex.Templates.VButtonTemplate vBFCSup;
        private MelnoBex.Templates.VButtonTemplate vBFCModif;
        private MelnoBex.Templates.VButtonTemplate vBFCCreate;
        private MelnoBex.VTabControl vPointCalcul;
        private MelnoBex.VTabPage vTabPointCAvantage;
        private MelnoBex.VCheckBox vPointRepate;
        private MelnoBex.VNumericUpDown vPointPaliers;
        private MelnoBex.VLabel vLabel15;
        private MelnoBex.VSeparator vSeparator3;
        private MelnoBex.AvComboBoxEnum avPointDeclancheur;
        private MelnoBex.VLabel vLabel14;
        private MelnoBex.VTabPage vPointAvantage;
        private Listes.BListView ListePointSeuil;
        private Listes.BColumnHeader bColumnHeader13;
        private Listes.BColumnHeader bPointSeuil;
        private Listes.BColumnHeader bColumnHeader12;
        private MelnoBex.VCheckBox vPointMontant;
        private MelnoBex.VCheckBox vPointCadeaux;
        private MelnoBex.VTabControl vPointTabAvantage;
        private MelnoBex.VTabPage vPointTabCadeaux;
        private MelnoBex.Templates.VButtonTemplate vBPCSup;
        private MelnoBex.Templates.VButtonTemplate vBPCModif;
        private MelnoBex.Templates.VButtonTemplate vBPCCreate;
        private Browse.BrowseClassWrites TWListePointCadeaux;
        private MelnoBex.VTabPage vPointTabMontant;
        private Listes.BListView ListPointMontant;
        private Listes.BColumnHeader bColumnHeader15;
        private Listes.BColumnHeader bColumnHeader16;
        private MelnoBex.VCheckBox vEnChequeCadeaux;
        private Listes.BColumnHeader bColumnHeader17;
        private MelnoBex.VLabel vLabel8;
        private Listes.BColumnHeader bPalier2;
        private Listes.BColumnHeader bColumnHeader3;
        private Listes.BColumnHeader bColumnHeader4;
        private Listes.BColumnHeader bColumnHeader2;
        private Listes.BColumnHeader bColumnHeader5;
        private Listes.BColumnHeader bColumnHeader9;
        private Listes.BColumnHeader bColumnHeader8;
        private Listes.BColumnHeader bColumnHeader6;
        private Listes.BColumnHeader bColumnHeader7;
        private Listes.BColumnHeader bColumnHeader10;
        private Listes.BColumnHeader bType;
        private Listes.BColumnHeader bValeur;
        private MelnoBex.VTabPage vmMagasin;
        private LanveTo.AvMultiMag avMultiMagasin;
        private MelnoBex.VNumericUpDown vNCreationCarte;
        private MelnoBex.VLabel vLabel10;
        private ExtractionWindow.FrontEndFilterComponent extractComponent1;
        private MelnoBex.VLabel vLabel7;
        private MelnoBex.VCheckBox vCheckSansRemise;
        private MelnoBex.VButton vSModele;
        private MelnoBex.VCheckBox vCheckArtErr;
        private MelnoBex.VTabPage vTArrondi;
        private Parametrage.Controls.ControlArrondi controlArrondi1;
        private MelnoBex.Templates.VButtonTemplate vSuppPoint;
        private MelnoBex.Templates.VButtonTemplate vAddPoint;
        private MelnoBex.VCheckBox vCheckAutoChange;
        private MelnoBex.VCheckBox vCheckCompteur;
        private MelnoBex.VCheckBox vCheckCadeuxSup;
        private MelnoBex.VCheckBox vCheckResetFidelite;
        private MelnoBex.VCheckBox vCheckResetPoint;
        private MelnoBex.VCheckBox vCheckResetPointPoint;
        private MelnoBex.VCheckBox vPointPourcentage;
        private Listes.BListView ListPointPourcentage;
        private MelnoBex.VTabPage vPointTabPourcentage;
        private MelnoBex.Templates.VButtonTemplate vSuppPointP;
        private MelnoBex.Templates.VButtonTemplate vAddPointP;
        private MelnoBex.VCheckBox vEnChequeCadeauxP;
        private Listes.BColumnHeader bColumnHeader11;
        private Listes.BColumnHeader bColumnHeader14;
        private MelnoBex.VCheckBox vCheckForcedef;

        /// <summary>
        /// InitializeComponent must run first, because every statement below dereferences controls
        /// that it creates.
        /// </summary>
        public ParamTypeCarteModif() : base()
        {
            InitializeComponent();
            
            // Each editable list gets a numeric entry control in ControlSaisies.
            // ListPointPourcentage is the only list that gets a second one, AvRControlP100, added
            // after its numeric control.
            this.ListeFideliteSeuil.ControlSaisies.Add(new RenraLix.AvRControlNumerique());
            this.ListeFideliteCadeaux.ControlSaisies.Add(new RenraLix.AvRControlNumerique());
            this.ListePointSeuil.ControlSaisies.Add(new RenraLix.AvRControlNumerique());
            this.ListFideliteMontant.ControlSaisies.Add(new RenraLix.AvRControlNumerique());
            this.ListFidelitePourcentage.ControlSaisies.Add(new RenraLix.AvRControlNumerique());
            this.ListPointMontant.ControlSaisies.Add(new RenraLix.AvRControlNumerique());
            this.ListPointPourcentage.ControlSaisies.Add(new RenraLix.AvRControlNumerique());
            this.ListPointPourcentage.ControlSaisies.Add(new RenraLix.AvRControlP100());
            
            // The article browser fills three columns through _FormatArticle. Both gift browsers
            // share _FormatCadeau and fill two columns.
            this.TWListeFideliteArticle.AppelLigneParLigne = new BrowseClassWrites.TAppelLigneParLigne(this._FormatArticle);
            this.TWListeFideliteCadeaux.AppelLigneParLigne = new BrowseClassWrites.TAppelLigneParLigne(this._FormatCadeau);
            this.TWListePointCadeaux.AppelLigneParLigne = new BrowseClassWrites.TAppelLigneParLigne(this._FormatCadeau);

            // bType shows the TypeSelecteur enum through CEnum. bValeur goes through _PValeur,
            // which receives the object arrays that _FormatArticle puts in the row's cells.
            bType.procStyle = (ProcedureFormatage.CEnum<TypeSelecteur>.PEnum);
            this.bValeur.procStyle = new ProcedureFormatage.PTransform(this._PValeur);//Transform permet d'avoir des choses personalisé

            // The tooltip lists the placeholder tokens that can be typed in the date script box,
            // translated through LoadPack like the other user-facing strings.
            vToolTip.SetToolTip(vScriptDate, LoadPack.Translate("<Day> Jour en cours\n<EndDay> Dernier jour du mois en cours\n<Month> Mois en cours\n<Year> Année en cours\n<YearPlus1> Année en cours + 1"));

        }

        /// <summary>
        /// Fills a gift row with the selector's label in column 0 and its raw Donnee in column 1.
        /// The casts assume every item in the browser is a TSelecteur, and any other type throws
        /// InvalidCastException.
        /// </summary>
        private void _FormatCadeau(TClassWrites ClassWrites, TClassWrite ClassWrite, BListViewItem Ligne)
        {
            Ligne.data[0].donnee = ((TSelecteur)ClassWrite).Libelle;
            Ligne.data[1].donnee = ((TSelecteur)ClassWrite).Donnee;
        }

        /// <summary>
        /// Column 1 holds a one-element array with the selector type for the bType enum formatter.
        /// Column 2 holds the pair [Donnee, Type], so _PValeur can choose a format for each row
        /// from its own type.
        /// </summary>
        private void _FormatArticle(TClassWrites ClassWrites, TClassWrite ClassWrite, BListViewItem Ligne)
        {
            Ligne.data[0].donnee = ((TSelecteur)ClassWrite).Libelle;
            Ligne.data[1].donnee = new Object[1] { ((TSelecteur)ClassWrite).Type };
            Ligne.data[2].donnee = new Object[2] { ((TSelecteur)ClassWrite).Donnee, ((TSelecteur)ClassWrite).Type };
        }
        /// <summary>
        /// Reader is the two-element array built in _FormatArticle: Reader[0] is the value and
        /// Reader[1] is the TypeSelecteur. Both unboxings need those exact types, since a boxed int
        /// or double in Reader[0] would throw InvalidCastException on the cast to decimal.
        /// </summary>
        private string _PValeur(TemplateObjet.ParamsControl.ParamsValues UserParam, Object[] Reader)
        {
            TypeSelecteur Type = (TypeSelecteur)Reader[1];
            switch (Type)
            {
                // The value is stored as a percentage number. The "p" format multiplies by 100
                // again, so it is divided by 100 first: 15 becomes 0.15 and displays as 15 % with
                // the culture's decimals and symbol.
                case TypeSelecteur.ArticleP100:
                    return String.Format("{0:p}", ((decimal)Reader[0] / 100));
                default:
                    // Other types display as a number with the user's decimal count. With
                    // TailleDecimal at 2, the format string becomes "{0:n2}" and 12.5 displays as
                    // 12.50.
                    return String.Format("{0:n" + Parametre.CurrentUser.Params.Comportement.TailleDecimal + "}", ((decimal)Reader[0]));
            }
        }

        #region Accès informations

        /// <summary>
        /// Name of the SQL table returned to the base record form for this record type.
        /// </summary>
        protected override string GetSQLTableName()
        {
            return "typecarte";
        }

        protected override TClassWrite CreationTClassWrite()
        {
            // Both fields must be set here, because DataLoaded and CheckData read _TypeCarte and
            // _Selecteurs without any null test.
            this._TypeCarte = new TTypeCarte();
            this._Selecteurs = new TSelecteurs();
            return this._TypeCarte;
        }

        protected override TClassWrite ModificationTClassWrite(RepGestionSQL.SQLDirectReader LoadingTraitment)
        {
            // _Reference is read with "as String", so a reference of any other type reaches
            // CreateTypeCarte as null.
            this._TypeCarte = TTypeCarte.CreateTypeCarte(this._Reference as String, LoadingTraitment);
            // The form keeps the object returned by Clone rather than the record's own Selecteurs
            // reference.
            this._Selecteurs = (TSelecteurs)((TClassWrites)this._TypeCarte.Selecteurs).Clone();
            return this._TypeCarte;
        }

        protected override String GetTitleOnCreate()
        {
            return LoadPack.Translate("Création d'un type de carte");
        }

        protected override String GetTitleOnUpdate()
        {
            return LoadPack.Translate("Modification d'un type de carte");
        }

        #endregion Accès informations

        #region Controle des informations

        protected override void OnOpeningCreation()
        {
            // The base opening runs first. Then the filter component receives the FROM clause for
            // a new record, which lists the model, criteria, category, level, brand, sub-family,
            // collection and season tables.
            base.OnOpeningCreation();
            this.extractComponent1.FilterQuery("FROM modele, critmod, categorie1, categorie2, categorie3, categorie4, niveau1, niveau2, niveau3, niveau4, marque, sous_famille, collection, saison");

            // A plain TOptionCarte matches neither branch of CheckData, so a new record skips the
            // loyalty and point checks while this object stays in place.
            this._OptionCarteSelect = new TOptionCarte();
            // FindForm must return the hosting form, otherwise this line throws
            // NullReferenceException. The Shown handler postpones filling the controls until the
            // form is first displayed.
            this.FindForm().Shown += new EventHandler(this.ParamTypeCarteModif_Shown);
        }

        /// <summary>
        /// Each failed check sets Retour to false instead of returning, so every problem is marked
        /// in one pass, and the result is true only when no check failed.
        /// </summary>
        protected override bool CheckData()
        {
            _SuppErreur();
            bool Retour = true;
            // Only an exactly empty label is refused; text made of spaces passes this test.
            if (this.vLibelle.Text == "")
            {
                new VCtrlHotSpot(vLibelle, "Le champ est vide !");
                Retour = false;
            }
            // ControlSaisie(true) returning true is treated as an error in the store selection,
            // the inverse of CheckData's own return convention.
            if (avMultiMagasin.ControlSaisie(true))
                Retour = false;

            Declancheur DeclancheurSelect;
            // The loyalty checks apply only when the option object is a TFidelite and its trigger
            // is not Declancheur.Aucun. With no trigger, the threshold and advantage lists are not
            // examined.
            if (_OptionCarteSelect is TFidelite)
            {
                DeclancheurSelect = (Declancheur)this.avFideliteDeclancheur.SelectedItem;
                if (DeclancheurSelect != Declancheur.Aucun)
                {
                    // AnnuleSaisie is called on each of the four loyalty lists before their Items
                    // are read below.
                    this.ListeFideliteSeuil.AnnuleSaisie();
                    this.ListFideliteMontant.AnnuleSaisie();
                    this.ListFidelitePourcentage.AnnuleSaisie();
                    this.ListeFideliteCadeaux.AnnuleSaisie();

                    if (this.vFidelitePaliers.ValueInt == 0)
                    {
                        new VCtrlHotSpot(vFidelitePaliers, "Le nombre de palier ne peut pas être à 0 !");
                        Retour = false;
                    }
                    //Liste vérifiant l'existance de doublons dans la liste des palier
                    Dictionary<decimal, bool> ListeDejaPresent = new Dictionary<decimal, bool>();
                    // A Dictionary serves as a set of the values already seen in column 1.
                    // Convert.ToDecimal turns a null cell into 0, and zero is refused like a
                    // duplicate. For thresholds 100, 200, 100, the third row hits ContainsKey, one
                    // hot spot is added and the loop stops.
                    for (int i = 0; i < this.ListeFideliteSeuil.Items.Count; i++)
                    {
                        decimal DonneeCourante = Convert.ToDecimal(this.ListeFideliteSeuil.Items[i].data[1].donnee);
                        if (ListeDejaPresent.ContainsKey(DonneeCourante) || DonneeCourante == 0)
                        {
                            _ListeErreur.Add(new VCtrlHotSpot(this.ListeFideliteSeuil, "Les donnée du la liste ne peuvent pas être identique"));
                            Retour = false;
                            break; // Pas la peine de faire le reste
                        }
                        ListeDejaPresent.Add(DonneeCourante, true);
                    }
                    // The selected advantage decides which extra list is checked. Montant checks
                    // the amount list, both percentage kinds share one list, TypeMessage needs a
                    // ticket message, and Aucun or any value without a case checks nothing more.
                    switch (((Avantage)this.avFideliteAvantage.SelectedItem))
                    {
                        case Avantage.Montant:
                            //Liste vérifiant l'existance de doublons dans la liste des palier
                            Dictionary<decimal, bool> ListeMontant = new Dictionary<decimal, bool>();
                            for (int i = 0; i < this.ListFideliteMontant.Items.Count; i++)
                            {
                                decimal DonneeCourante = Convert.ToDecimal(this.ListFideliteMontant.Items[i].data[1].donnee);
                                if (ListeMontant.ContainsKey(DonneeCourante) || DonneeCourante == 0)
                                {
                                    _ListeErreur.Add(new VCtrlHotSpot(this.ListFideliteMontant, "Les donnée du la liste ne peuvent pas être identique"));
                                    Retour = false;
                                    break; // Pas la peine de faire le reste
                                }
                                ListeMontant.Add(DonneeCourante, true);
                            }
                            break;
                        case Avantage.PourcentageTotal:
                        case Avantage.PourcentageDebit:
                            //Liste vérifiant l'existance de doublons dans la liste des palier
                            Dictionary<decimal, bool> ListePourcentage = new Dictionary<decimal, bool>();
                            for (int i = 0; i < this.ListFidelitePourcentage.Items.Count; i++)
                            {
                                decimal DonneeCourante = Convert.ToDecimal(this.ListFidelitePourcentage.Items[i].data[1].donnee);
                                if (ListePourcentage.ContainsKey(DonneeCourante) || DonneeCourante == 0)
                                {
                                    _ListeErreur.Add(new VCtrlHotSpot(this.ListFidelitePourcentage, "Les donnée du la liste ne peuvent pas être identique"));
                                    Retour = false;
                                    break; // Pas la peine de faire le reste
                                }
                                ListePourcentage.Add(DonneeCourante, true);
                            }
                            break;
                        case Avantage.TypeMessage:
                            if (this.vMessageTicket.Text == "")
                            {
                                new VCtrlHotSpot(vMessageTicket, "Le champ est vide !");
                                Retour = false;
                            }
                            break;
                        case Avantage.Aucun:
                            break;
                    }
                    // With gifts enabled, the gift browser must hold at least one selector, and
                    // column 1 of ListeFideliteCadeaux must pass the same rule: unique and
                    // non-zero.
                    if (this.vFideliteCadeaux.Checked)
                    {
                        if (this.TWListeFideliteCadeaux.ClassWrites.Count == 0)
                        {
                            _ListeErreur.Add(new VCtrlHotSpot(this.TWListeFideliteCadeaux, "La liste ne peut pas être vide !"));
                            Retour = false;
                        }
                        //Liste vérifiant l'existance de doublons dans la liste des palier
                        Dictionary<decimal, bool> ListeCadeau = new Dictionary<decimal, bool>();
                        for (int i = 0; i < this.ListeFideliteCadeaux.Items.Count; i++)
                        {
                            decimal DonneeCourante = Convert.ToDecimal(this.ListeFideliteCadeaux.Items[i].data[1].donnee);
                            if (ListeCadeau.ContainsKey(DonneeCourante) || DonneeCourante == 0)
                            {
                                _ListeErreur.Add(new VCtrlHotSpot(this.ListeFideliteCadeaux, "Les donnée du la liste ne peuvent pas être identique"));
                                Retour = false;
                                break; // Pas la peine de faire le reste
                            }
                            ListeCadeau.Add(DonneeCourante, true);
                        }
                    }
                }
            }
            else if (_OptionCarteSelect is TPoint)
            {
                // The point checks mirror the loyalty ones. Declancheur.Aucun skips them all.
                DeclancheurSelect = (Declancheur)this.avPointDeclancheur.SelectedItem;
                if (DeclancheurSelect != Declancheur.Aucun)
                {
                    // In this branch AnnuleSaisie is called on the gift browser
                    // TWListePointCadeaux, where the loyalty branch calls it on the
                    // ListeFideliteCadeaux list.
                    this.ListePointSeuil.AnnuleSaisie();
                    this.ListPointMontant.AnnuleSaisie();
                    this.ListPointPourcentage.AnnuleSaisie();
                    this.TWListePointCadeaux.AnnuleSaisie();

                    if (this.vPointPaliers.ValueInt == 0)
                    {
                        new VCtrlHotSpot(vPointPaliers, "Le nombre de palier ne peut pas être à 0 !");
                        Retour = false;
                    }
                    //Liste vérifiant l'existance de doublons dans la liste des palier
                    Dictionary<decimal, bool> ListeDejaPresentPAchat = new Dictionary<decimal, bool>();
                    Dictionary<decimal, bool> ListeDejaPresentPPoint = new Dictionary<decimal, bool>();
                    for (int i = 0; i < this.ListePointSeuil.Items.Count; i++)
                    {
                        decimal DonneeCouranteAchat = Convert.ToDecimal(this.ListePointSeuil.Items[i].data[1].donnee);
                        decimal DonneeCouranteRenvoi = Convert.ToDecimal(this.ListePointSeuil.Items[i].data[2].donnee);

                        if (ListeDejaPresentPAchat.ContainsKey(DonneeCouranteAchat) || DonneeCouranteAchat == 0)
                        {
                            _ListeErreur.Add(new VCtrlHotSpot(this.ListePointSeuil, "Les donnée du la liste ne peuvent pas être identique"));
                            Retour = false;
                            break; // Pas la peine de faire le reste
                        }
                        ListeDejaPresentPAchat.Add(DonneeCouranteAchat, true);
                        if (ListeDejaPresentPPoint.ContainsKey(DonneeCouranteRenvoi) || DonneeCouranteRenvoi == 0)
                        {
                            _ListeErreur.Add(new VCtrlHotSpot(this.ListePointSeuil, "Les donnée du la liste ne peuvent pas être identique"));
                            Retour = false;
                            break; // Pas la peine de faire le reste
                        }
                        ListeDejaPresentPPoint.Add(DonneeCouranteRenvoi, true);
                    }

                    
                    if (this.vPointMontant.Checked)
                    {
                        // This list is read from columns 0 and 1, not 1 and 2 like the threshold
                        // list. Each column must again be unique and non-zero independently.
                        Dictionary<decimal, bool> ListeDejaPresentMontant = new Dictionary<decimal, bool>();
                        Dictionary<decimal, bool> ListeDejaPresentCagnotte = new Dictionary<decimal, bool>();
                        for (int i = 0; i < this.ListPointMontant.Items.Count; i++)
                        {
                            decimal DonneeCouranteCagnotte = Convert.ToDecimal(this.ListPointMontant.Items[i].data[0].donnee);
                            decimal DonneeCouranteCadeaux = Convert.ToDecimal(this.ListPointMontant.Items[i].data[1].donnee);

                            if (ListeDejaPresentMontant.ContainsKey(DonneeCouranteCagnotte) || DonneeCouranteCagnotte == 0)
                            {
                                _ListeErreur.Add(new VCtrlHotSpot(this.ListPointMontant, "Les donnée du la liste ne peuvent pas être identique"));
                                Retour = false;
                                break; // Pas la peine de faire le reste
                            }
                            ListeDejaPresentMontant.Add(DonneeCouranteCagnotte, true);
                            if (ListeDejaPresentCagnotte.ContainsKey(DonneeCouranteCadeaux) || DonneeCouranteCadeaux == 0)
                            {
                                _ListeErreur.Add(new VCtrlHotSpot(this.ListPointMontant, "Les donnée du la liste ne peuvent pas être identique"));
                                Retour = false;
                                break; // Pas la peine de faire le reste
                            }
                            ListeDejaPresentCagnotte.Add(DonneeCouranteCadeaux, true);
                        }
                    }
                    if (this.vPointPourcentage.Checked)
                    {
                        // Same two-column rule as the amount list, applied to the percentage list
                        // read from columns 0 and 1.
                        Dictionary<decimal, bool> ListeDejaPresentMontantP = new Dictionary<decimal, bool>();
                        Dictionary<decimal, bool> ListeDejaPresentCagnotteP = new Dictionary<decimal, bool>();
                        for (int i = 0; i < this.ListPointPourcentage.Items.Count; i++)
                        {
                            decimal DonneeCouranteCagnotte = Convert.ToDecimal(this.ListPointPourcentage.Items[i].data[0].donnee);
                            decimal DonneeCouranteCadeaux = Convert.ToDecimal(this.ListPointPourcentage.Items[i].data[1].donnee);

                            if (ListeDejaPresentMontantP.ContainsKey(DonneeCouranteCagnotte) || DonneeCouranteCagnotte == 0)
                            {
                                _ListeErreur.Add(new VCtrlHotSpot(this.ListPointPourcentage, "Les donnée du la liste ne peuvent pas être identique"));
                                Retour = false;
                                break; // Pas la peine de faire le reste
                            }
                            ListeDejaPresentMontantP.Add(DonneeCouranteCagnotte, true);
                            if (ListeDejaPresentCagnotteP.ContainsKey(DonneeCouranteCadeaux) || DonneeCouranteCadeaux == 0)
                            {
                                _ListeErreur.Add(new VCtrlHotSpot(this.ListPointPourcentage, "Les donnée du la liste ne peuvent pas être identique"));
                                Retour = false;
                                break; // Pas la peine de faire le reste
                            }
                            ListeDejaPresentCagnotteP.Add(DonneeCouranteCadeaux, true);
                        }
                    }
                    // Point gifts only need a non-empty browser. Unlike the loyalty gifts, no
                    // duplicate check runs on their values.
                    if (this.vPointCadeaux.Checked)
                    {
                        if (this.TWListePointCadeaux.ClassWrites.Count == 0)
                        {
                            _ListeErreur.Add(new VCtrlHotSpot(this.TWListePointCadeaux, "La liste ne peut pas être vide !"));
                            Retour = false;
                        }
                    }

                }
            }
            // This check runs whatever the card type, so a coherence error blocks saving even when
            // the option is a plain TOptionCarte.
            if (_ErreurCoherence == true)
            {
                _ListeErreur.Add(new VCtrlHotSpot(this.vTabTypeCarte, "Erreur de Cohérence dans les options de type de carte:\nIl peut y avoir des avantages non disponible sur le matériel actuel.\nMerci de corriger avant d'enregistrer"));
                Retour = false;
            }
            return Retour;
        }

        #endregion Controle des informations

        protected override void DataLoaded(Object LoadedData)
        {
            // The cast assumes the base passes the same TTypeCarte that ModificationTClassWrite
            // returned. The option reading below uses the _TypeCarte field, not this local.
            TTypeCarte TypeCarte = (TTypeCarte)LoadedData;

            ///Libelle
            this.vLibelle.Text = TypeCarte.Libelle;

            // An existing record gets a different FROM clause than a new one: code rows
            // left-joined to their criteria and models.
            this.extractComponent1.FilterQuery("FROM code AS co LEFT JOIN critcode AS cc ON(co.no_code = cc.no_code) LEFT JOIN critmod AS c ON(c.no_critmod = cc.no_critmod) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele)");
            ///Récupération des options de carte
            if (this._TypeCarte.ParamObject == null || this._TypeCarte.ParamObject == "" || this._TypeCarte.ParamObject == "%nil%")
            {
                this._OptionCarteSelect = new TOptionCarte();
            }
            else
            {
                this._OptionCarteSelect = SerializableXml<SerialiseurOption>.LoadFromXML(this._TypeCarte.ParamObject).OptionCarte;
            }

            // Form.Shown is raised only the first time the form is displayed, so the handler fills
            // the controls once, after the window exists.
            this.FindForm().Shown += new EventHandler(this.ParamTypeCarteModif_Shown);
        }

        /// <summary>
        /// Runs _Affecte before _ControlAffichage, then gives focus to the label box, which
        /// CheckData also tests first.
        /// </summary>
        private void ParamTypeCarteModif_Shown(object sender, EventArgs e)
        {
            this._Affecte();
            this._ControlAffichage();
            this.vLibelle.Focus();
        }
    }
}

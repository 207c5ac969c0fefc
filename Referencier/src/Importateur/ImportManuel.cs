/*
 * Lets the user edit models before importing them by hand, then imports them. _ConstructionListe
 * turns the model dictionary into a three-level tree of code groups, variants and sizes. Selecting
 * in that tree fills _ListeModele, which every other handler reads and writes. _AffichageSaisie
 * then shows the panels that the user settings allow and loads them from the selected model, or
 * from a merged copy when several are selected, with _ActiveModif off so that loading writes
 * nothing back. The import button copies the visible fields into the models, runs
 * RechercheExistant on each one through a Traitment, and on success drops models flagged
 * DejaImporter and rebuilds the tree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelnoBex;
using ObnoTor;
using Parametre;
using LienSGBDM;
using static LienSGBDM.SGBDM;
using Listes;
using RenraLix;
using mellaNia.Utilitaire;
using mellaNia.Importateur;
using mellaNia.Common;
using LienSGBDM.UIs;
using TemplateObjet.API;
using DesignProgress;
using TemplateObjet.ParamsControl.TypeParametre;


namespace Referencier.Importateur
{
    public partial class ImportManuel : VForm
    {
        /// <summary>
        /// Import options from the caller; the shown code reads only the model rounding type from
        /// them, in the constructor.
        /// </summary>
        OptionImp _OptionImp;
        /// <summary>
        /// Rounding used when a multiplier edit turns a PA into a PV. It comes from the TypeArrondi
        /// option, so that option's Donnee must hold an Arrondi or the cast in the constructor
        /// throws.
        /// </summary>
        Arrondi _Arrondi;
        /// <summary>
        /// Source of the models. Its DicListeModele feeds the tree and is pruned after an import,
        /// and it is cast to Extracteur during the import run, so it has to be one.
        /// </summary>
        IModele _IModele;
        /// <summary>
        /// Edit handlers write to the models only while this is true. _AffichageSaisie sets it
        /// false while it loads values into the fields. If that loading raises change events, they
        /// then copy nothing into the selected models, such as a "" that stands for differing
        /// values.
        /// </summary>
        bool _ActiveModif = true;

        /// <summary>
        /// Models behind the current tree selection, shared by the display, the edit handlers and
        /// the import run. The selection handler and the import processing both lock it, so they
        /// never work on it at the same time.
        /// </summary>
        List<IModele.StuctureModele> _ListeModele = new List<IModele.StuctureModele>();
        /// <summary>
        /// Builds the controls only; _IModele, _OptionImp and _Arrondi stay unset until the other
        /// constructor runs.
        /// </summary>
        public ImportManuel()
            : base()
        {
            InitializeComponent();
        }

        public ImportManuel(IModele IModele, OptionImp OptionImp)
            : this()
        {
            // The model source must be stored before _ConstructionListe runs, because that method
            // reads _IModele.DicListeModele.
            _IModele = IModele;

            _OptionImp = OptionImp;
            InfoParam _Info = _OptionImp[TImp.Modele][OptionImportion.TypeArrondi];
            _Arrondi = (Arrondi)_Info.Donnee;
            // When Params.DesignMode is set the tree is not built, so the designer never touches
            // the model dictionary.
            if (!Params.DesignMode)
            {
                _ConstructionListe(_IModele.DicListeModele);
            }

            // The AvRControlNumerique is added to listePrix.ControlSaisies next to the editable
            // P.A., multiplier and P.V. columns set up in the designer.
            AvRControlNumerique _ControlNumerique = new AvRControlNumerique();
            listePrix.ControlSaisies.Add(_ControlNumerique);
        }

        /// <summary>
        /// vClose is also the form's CancelButton, so pressing Escape ends here as well.
        /// </summary>
        private void vClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds the editing side from _ListeModele. It sets the labels from the user settings,
        /// decides which panels show and picks the model to display: the only one, or a merged copy
        /// when there are several. It then loads the fields and rebuilds the price rows. With no
        /// model it hides every panel and returns before any field is loaded.
        /// </summary>
        private void _AffichageSaisie()
        {
            if (!Params.DesignMode)
            {
                listePrix.AnnuleSaisie();
                // Category and level captions come from the user's behaviour settings and are
                // passed through FormatString.Style.
                vLabCat1.Text = TemplateObjet.API.FormatString.Style(CurrentUser.Params.Comportement.Categorie1);
                vLabCat2.Text = TemplateObjet.API.FormatString.Style(CurrentUser.Params.Comportement.Categorie2);
                vLabCat3.Text = TemplateObjet.API.FormatString.Style(CurrentUser.Params.Comportement.Categorie3);
                vLabCat4.Text = TemplateObjet.API.FormatString.Style(CurrentUser.Params.Comportement.Categorie4);


                vLabN1.Text = TemplateObjet.API.FormatString.Style(CurrentUser.Params.Comportement.Niveau1);
                vLabN2.Text = TemplateObjet.API.FormatString.Style(CurrentUser.Params.Comportement.Niveau2);
                vLabN3.Text = TemplateObjet.API.FormatString.Style(CurrentUser.Params.Comportement.Niveau3);
                vLabN4.Text = TemplateObjet.API.FormatString.Style(CurrentUser.Params.Comportement.Niveau4);

                // These seven panels follow the user settings through the _AffichageSaisie
                // overloads, whatever the size of the selection.
                _AffichageSaisie(CurrentUser.Params.Comportement.USous_Famille, vPanelRFS);
                _AffichageSaisie(CurrentUser.Params.Comportement.UCategorie1, vPanelCat1);
                _AffichageSaisie(CurrentUser.Params.Comportement.UCategorie2, vPanelCat2);
                _AffichageSaisie(CurrentUser.Params.Comportement.UCategorie3, vPanelCat3);
                _AffichageSaisie(CurrentUser.Params.Comportement.UCategorie4, vPanelCat4);
                _AffichageSaisie(CurrentUser.Params.Comportement.UCollection, vPanelCol);
                _AffichageSaisie(CurrentUser.Params.Comportement.USaison, vPanelSaison);
                // _Model ends up as the first model of the selection. In the multi-model case it is
                // a copy of that first model holding the merged values.
                IModele.StuctureModele _Model = null;

                // With several models the criterion label and the four level panels are hidden.
                // The level handlers act only when one model is selected, and the import button
                // copies only visible panels, so those values stay per model.
                if (_ListeModele.Count > 1)
                {
                    listePrix.SaisieBox = true;
                    vPanelLibCrit.Visible = false;
                    vPanelN1.Visible = false;
                    vPanelN2.Visible = false;
                    vPanelN3.Visible = false;
                    vPanelN4.Visible = false;
                    // Stays true only while every model has the first model's Code_Modele; the
                    // model label panel is shown only then.
                    bool _TimeReference = true;
                    // Once set, this stops all size merging for the rest of the loop.
                    bool _ModificationPm = false;
                    // Collects sizes across the models by lower-case name. A PCF or Pv that
                    // differs between models is reset to 0 there: a size "M" with PCF 10 in one
                    // model and 12 in another ends with PCF 0 and PA_Reel 0.
                    Dictionary<string, IModele.structureTaille> TailleCumul = null;
                    foreach (IModele.StuctureModele _Modele in _ListeModele)
                    {
                        // The first pass only stores the copy of the first model. Comparing starts
                        // with the second model, and that is when TailleCumul is seeded from the
                        // copy's sizes.
                        if (_Model != null)
                        {
                            if (TailleCumul == null)
                            {
                                TailleCumul = new Dictionary<string, IModele.structureTaille>();
                                foreach (IModele.structureTaille _Taille in _Model.Tailles.Values)
                                {
                                    // Size names are compared case-insensitively, so "m" and "M"
                                    // in the same model give a single entry, taken from the first
                                    // one met.
                                    if (!TailleCumul.ContainsKey(_Taille.Taille.ToLower()))
                                    {
                                        TailleCumul.Add(_Taille.Taille.ToLower(), _CopieTaille(_Taille));
                                    }
                                }
                            }

                            // A shared field that differs between the first model and the current
                            // one is set to "" on the copy. Once a field is blank it stays
                            // blank, because every later comparison is against "".
                            if (_Model.No_Marque != _Modele.No_Marque)
                            {
                                _Model.No_Marque = "";
                            }
                            if (_Model.No_Sous_Famille != _Modele.No_Sous_Famille)
                            {
                                _Model.No_Sous_Famille = "";
                            }
                            if (_Model.No_Collection != _Modele.No_Collection)
                            {
                                _Model.No_Collection = "";
                            }
                            if (_Model.No_Saison != _Modele.No_Saison)
                            {
                                _Model.No_Saison = "";
                            }
                            if (_Model.No_Categorie1 != _Modele.No_Categorie1)
                            {
                                _Model.No_Categorie1 = "";
                            }
                            if (_Model.No_Categorie2 != _Modele.No_Categorie2)
                            {
                                _Model.No_Categorie2 = "";
                            }
                            if (_Model.No_Categorie3 != _Modele.No_Categorie3)
                            {
                                _Model.No_Categorie3 = "";
                            }
                            if (_Model.No_Categorie4 != _Modele.No_Categorie4)
                            {
                                _Model.No_Categorie4 = "";
                            }

                            if (_Model.LibelleModele != _Modele.LibelleModele)
                            {
                                _Model.LibelleModele = "";
                            }
                            // A differing code blanks no field; it only clears _TimeReference,
                            // which hides the model label panel after the loop.
                            if (_Model.Code_Modele != _Modele.Code_Modele)
                            {
                                _TimeReference = false;
                            }
                            // When one model's Pm flag differs from the first, the copy's sizes
                            // are cleared and no more sizes are merged. The price list then
                            // has no rows to edit.
                            if (!_ModificationPm)
                            {
                                if (_Model.Pm != _Modele.Pm)
                                {
                                    // Only the copy's sizes are cleared; the selected models keep
                                    // their own.
                                    _Model.Tailles.Clear();
                                    _ModificationPm = true;
                                }
                                else
                                {
                                    foreach (IModele.structureTaille _Taille in _Modele.Tailles.Values)
                                    {
                                        // A size name that no earlier model has is added as a
                                        // copy; a known name is compared with the merged entry.
                                        if (!TailleCumul.ContainsKey(_Taille.Taille.ToLower()))
                                        {
                                            TailleCumul.Add(_Taille.Taille.ToLower(), _CopieTaille(_Taille));
                                        }
                                        else
                                        {
                                            if (TailleCumul[_Taille.Taille.ToLower()].PCF != _Taille.PCF)
                                            {
                                                TailleCumul[_Taille.Taille.ToLower()].PCF = 0;
                                                TailleCumul[_Taille.Taille.ToLower()].PA_Reel = 0;
                                            }

                                            if (TailleCumul[_Taille.Taille.ToLower()].Pv != _Taille.Pv)
                                            {
                                                TailleCumul[_Taille.Taille.ToLower()].Pv = 0;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                        else
                        {
                            // The shared values are merged in a copy of the first model, so that
                            // showing the selection changes none of its models.
                            _Model = new IModele.StuctureModele { Pm = _Modele.Pm, Code_Modele = _Modele.Code_Modele, LibelleModele = _Modele.LibelleModele, LibelleCritere = _Modele.LibelleCritere,
                                No_Sous_Famille = _Modele.No_Sous_Famille, No_Marque = _Modele.No_Marque, No_Saison = _Modele.No_Saison, No_Collection = _Modele.No_Collection,
                                No_Categorie1 = _Modele.No_Categorie1, No_Categorie2 = _Modele.No_Categorie2, No_Categorie3 = _Modele.No_Categorie3, No_Categorie4 = _Modele.No_Categorie4,
                                N1 = _Modele.N1, N2 = _Modele.N2, N3 = _Modele.N3, N4 = _Modele.N4 };
                            // Sizes go through _CopieTaille, so later changes to the copy, such as
                            // the price pass below, do not reach the first model's sizes.
                            foreach (KeyValuePair<string, IModele.structureTaille> _Taille in _Modele.Tailles)
                            {
                                _Model.Tailles.Add(_Taille.Key, _CopieTaille(_Taille.Value));
                            }
                        }
                    }

                    if (_TimeReference)
                    {
                        _AffichageSaisie(CurrentUser.Params.Comportement.ULibModeles, vPanelLibMod);
                    }
                    else
                    {
                        vPanelLibMod.Visible = false;
                    }
                }
                else
                    if (_ListeModele.Count == 1)
                    {
                        // With one model, the level, criterion and model label panels follow the
                        // user settings. _Model is the selected model itself and not a copy, so
                        // the price pass below writes to it.
                        listePrix.SaisieBox = true;
                        _AffichageSaisie(CurrentUser.Params.Comportement.UNiveau1, vPanelN1);
                        _AffichageSaisie(CurrentUser.Params.Comportement.UNiveau2, vPanelN2);
                        _AffichageSaisie(CurrentUser.Params.Comportement.UNiveau3, vPanelN3);
                        _AffichageSaisie(CurrentUser.Params.Comportement.UNiveau4, vPanelN4);
                        _AffichageSaisie(CurrentUser.Params.Comportement.ULibCritere, vPanelLibCrit);
                        _AffichageSaisie(CurrentUser.Params.Comportement.ULibModeles, vPanelLibMod);
                        _Model = _ListeModele[0];
                    }
                    else
                        if (_ListeModele.Count == 0)
                        {
                            // Reached when the selection gave no model, for example when a single
                            // size row is selected. Every field panel is hidden and nothing is
                            // loaded; _ActiveModif is left as it was.
                            listePrix.SaisieBox = false;
                            foreach (Control item in vPanelModele.Controls)
                            {
                                item.Visible = false;
                            }
                           
                            return;
                        }

                _ActiveModif = false;

                // In the merged copy a field whose values differ holds "", so it shows empty.
                vLibelleModele.Text = _Model.LibelleModele;
                vLibelleCritere.Text = _Model.LibelleCritere;
                avSousFamille.Choix = _Model.No_Sous_Famille;
                avSaison.Choix = _Model.No_Saison;
                avCollection.Choix = _Model.No_Collection;
                avCat1.Choix = _Model.No_Categorie1;
                avCat2.Choix = _Model.No_Categorie2;
                avCat3.Choix = _Model.No_Categorie3;
                avCat4.Choix = _Model.No_Categorie4;
                avMarque.Choix = _Model.No_Marque;
                // The level pickers are filled through Text with FormatString.Style, while the
                // other pickers take the raw code through Choix.
                avNiveau1.Text = TemplateObjet.API.FormatString.Style(_Model.N1);
                avNiveau2.Text = TemplateObjet.API.FormatString.Style(_Model.N2);
                avNiveau3.Text = TemplateObjet.API.FormatString.Style(_Model.N3);
                avNiveau4.Text = TemplateObjet.API.FormatString.Style(_Model.N4);
                // BeginUpdate is paired with EndUpdate in a finally block, so the list resumes
                // drawing even if building the rows throws.
                listePrix.BeginUpdate();
                try
                {
                    listePrix.Items.Clear();
                    // -1 marks that no size has been read yet. Each size is compared with the one
                    // read before it, and a conflict needs both values to be non-zero. PCFs 10,
                    // 10, 12 set conf at the third size. PCFs 10, 0, 12 set nothing, because each
                    // comparison involves a 0. After the loop pcf and pv hold the last size read
                    // before any break.
                    decimal pcf = -1;
                    decimal pv = -1;
                    bool conf = false;
                    foreach (IModele.structureTaille _Taille in _Model.Tailles.Values)
                    {
                        if (pcf != -1)
                        {
                            // en cas de d'un pcf d'une taille à 0 ou d'un pv d'une taille à 0
                            if ((pcf != _Taille.PCF && pcf != 0 && _Taille.PCF != 0) || (pv != _Taille.Pv && pv != 0 && _Taille.Pv != 0))
                            {
                                conf = true;
                                break;
                            }
                        }

                        pcf = _Taille.PCF;
                        pv = _Taille.Pv;

                       
                    }

                    // Pm becomes true when the sizes disagree, and this line never turns it back
                    // to false. With one model this changes the selected model itself.
                    _Model.Pm = conf || _Model.Pm;

                    if (! _Model.Pm)
                    {
                        // si on passe en pm avec données pcf unique il faut repercuter sur toute les tailles
                        foreach (IModele.structureTaille _Taille in _Model.Tailles.Values)
                        {
                            _Taille.PCF = pcf;
                            _Taille.PA_Reel = pcf;
                            _Taille.Pv = pv;
                        }
                        // The single row covers every size. For example, PCF 20 and PV 50 give the
                        // row "", 20, 2.5, 50, and the size column is hidden.
                        BListViewItem _items = new BListViewItem(4);
                        _items.data[0].donnee = "";
                        _items.data[1].donnee = pcf;
                        _items.data[3].donnee = pv;
                        // The multiplier is PV divided by PA. It shows 0 when PA is 0, because a
                        // decimal division by zero would throw.
                        if (pcf != 0)
                        {
                            _items.data[2].donnee = pv / pcf;
                        }
                        else
                        {
                            _items.data[2].donnee = 0m;
                        }
                        listePrix.Items.Add(_items);
                        bTaille.Cacher();
                    }
                    else
                    {
                        // ici c'est des données pm
                        foreach (IModele.structureTaille _Taille in _Model.Tailles.Values)
                        {
                            // One row per size, in Tailles order. Column 0 holds the size name,
                            // which listePrix_ValideChampSaisie compares with size names to find
                            // the sizes an edit applies to.
                            BListViewItem _items = new BListViewItem(4);
                            _items.data[0].donnee = _Taille.Taille;
                            _items.data[1].donnee = _Taille.PCF;
                            _items.data[3].donnee = _Taille.Pv;
                            if (_Taille.PCF != 0)
                            {
                                _items.data[2].donnee = _Taille.Pv / _Taille.PCF;
                            }
                            else
                            {
                                _items.data[2].donnee = 0m;
                            }
                            listePrix.Items.Add(_items);
                        }
                        bTaille.Montrer();
                    }

                    listePrix.ControlMono();
                }
                finally
                {
                    listePrix.EndUpdate();
                }
                _ActiveModif = true;
            }
        }

        /// <summary>
        /// Copies the seven listed fields into a new structureTaille, so changing the copy leaves
        /// the original unchanged.
        /// </summary>
        private static IModele.structureTaille _CopieTaille(IModele.structureTaille Taille)
        {
            return new IModele.structureTaille { PCF = Taille.PCF, PA_Reel = Taille.PA_Reel, Pv = Taille.Pv, PARevient = Taille.PARevient, StockA = Taille.StockA, Taille = Taille.Taille, Gencod = Taille.Gencod };
        }

        /// <summary>
        /// For the int settings only -1 hides the panel; any other value, 0 included, shows it.
        /// </summary>
        private void _AffichageSaisie(int Index, Control Control)
        {
            if (Index == -1)
            {
                Control.Visible = false;
            }
            else
            {
                Control.Visible = true;
            }

        }

        /// <summary>
        /// For the bool settings the panel's visibility is the setting itself.
        /// </summary>
        private void _AffichageSaisie(bool Option, Control Control)
        {
            Control.Visible = Option;
        }

        private void listeImport_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When SelectValide is false, the else branch hides the panels and clears the price
            // rows; _ListeModele keeps its content.
            if (listeImport.SelectValide())
            {
                // The lock keeps the import processing, which locks the same list, from running
                // while the selection is rebuilt.
                lock (_ListeModele)
                {
                    _ListeModele.Clear();
                    List<BListViewItem> _ListItems = ((BListView)listeImport).GetMultiSelect();
                    //les seuls items à intèrgré la liste ce sont ceux qui contiennent soit une list<StructrueModele>
                    // soit un structrueModele
                    if (_ListItems.Count == 1)
                    {
                        BListViewItem _Item = listeImport.Items[listeImport.Selected];
                        // Column 1 holds the row's payload. A group row holds a list of models and
                        // a variant row holds one model. A size row holds a structureTaille, which
                        // matches neither test and leaves _ListeModele empty.
                        object _info = _Item.data[1].donnee;
                        if (_info is List<IModele.StuctureModele>)
                        {
                            _ListeModele.AddRange((_info as List<IModele.StuctureModele>));
                        }
                        else
                            if (_info is IModele.StuctureModele)
                            {
                                _ListeModele.Add(_info as IModele.StuctureModele);
                            }

                    }
                    else
                    {
                        // Keyed by model, so a model reached twice is added only once, for example
                        // through its group row and through its own row.
                        Dictionary<IModele.StuctureModele, IModele.StuctureModele> _Dictionary = new Dictionary<IModele.StuctureModele, IModele.StuctureModele>();
                        foreach (BListViewItem _Item in _ListItems)
                        {
                            object _info = _Item.data[1].donnee;
                            if (_info is List<IModele.StuctureModele>)
                            {
                                foreach (IModele.StuctureModele _Model in (_info as List<IModele.StuctureModele>))
                                {
                                    if (!_Dictionary.ContainsKey(_Model))
                                    {
                                        _Dictionary.Add(_Model, _Model);
                                    }
                                }
                            }
                            else
                                if (_info is IModele.StuctureModele)
                                {
                                    IModele.StuctureModele _Model = _info as IModele.StuctureModele;
                                    if (!_Dictionary.ContainsKey(_Model))
                                    {
                                        _Dictionary.Add(_Model, _Model);
                                    }
                                }
                        }
                        _ListeModele.AddRange(_Dictionary.Values);
                    }
                    // The display is refreshed while the lock is still held, so it reads the list
                    // just built.
                    _AffichageSaisie();
                }
            }
            else
            {
                listePrix.SaisieBox = false;
                foreach (Control item in vPanelModele.Controls)
                {
                    item.Visible = false;
                }
                listePrix.Items.Clear();
                listePrix.Invalidate();
            }
        }

        /// <summary>
        /// The level handlers write only when exactly one model is selected, and store the text in
        /// lower case.
        /// </summary>
        private void avNiveau3_DataChanged(object sender, EventArgs e)
        {
            if (_ActiveModif && _ListeModele.Count == 1)
            {
                foreach (IModele.StuctureModele _Model in _ListeModele)
                {
                    _Model.N3 = avNiveau3.Text.ToLower();
                }
            }
        }

        private void avNiveau2_DataChanged(object sender, EventArgs e)
        {
            if (_ActiveModif && _ListeModele.Count == 1)
            {
                foreach (IModele.StuctureModele _Model in _ListeModele)
                {
                    _Model.N2 = avNiveau2.Text.ToLower();
                }
            }
        }

        private void avNiveau1_DataChanged(object sender, EventArgs e)
        {
            if (_ActiveModif && _ListeModele.Count == 1)
            {
                foreach (IModele.StuctureModele _Model in _ListeModele)
                {
                    _Model.N1 = avNiveau1.Text.ToLower();
                }
            }
        }

        /// <summary>
        /// The criterion label is stored in lower case on every selected model.
        /// </summary>
        private void vLibelleCritere_DataChanged(object sender, EventArgs e)
        {
            if (_ActiveModif)
            {
                foreach (IModele.StuctureModele _Model in _ListeModele)
                {
                    _Model.LibelleCritere = vLibelleCritere.Text.ToLower();
                }
            }
        }

        /// <summary>
        /// The model label is stored exactly as typed on every selected model.
        /// </summary>
        private void vLibelleModele_DataChanged(object sender, EventArgs e)
        {
            if (_ActiveModif)
            {
                foreach (IModele.StuctureModele _Model in _ListeModele)
                {
                    _Model.LibelleModele = vLibelleModele.Text;
                }
            }
        }

        /// <summary>
        /// Applies an edit in the price list to the selected models. A non-Pm model gets the value
        /// on every size. A Pm model gets it only on the size whose name matches the edited row's
        /// column 0, ignoring case.
        /// </summary>
        private void listePrix_ValideChampSaisie(object sender, EventArgsEdit e)
        {
            // The row's other cells are refreshed once, from the first size that matches, not from
            // every size changed.
            bool _TimeRef = true;
            switch (e.Colonne)
            {
                // P.A. column: PCF and PA_Reel take the value, and the multiplier cell is
                // recomputed as Pv / PCF. For example, a size with Pv 50 and a new PA of 25 shows
                // a multiplier of 2.
                case 1:
                    foreach (IModele.StuctureModele _Model in _ListeModele)
                    { 
                        foreach (IModele.structureTaille _Taille in _Model.Tailles.Values)
                        {
                            if (!_Model.Pm || (Convert.ToString(listePrix.Items[e.Ligne].data[0].donnee).ToLower() == _Taille.Taille.ToLower()))
                            {
                                _Taille.PCF = Convert.ToDecimal(e.ControlSaisie.Donnee);
                                _Taille.PA_Reel = Convert.ToDecimal(e.ControlSaisie.Donnee);
                                if (_TimeRef)
                                {
                                    if (_Taille.PCF != 0)
                                    {
                                        listePrix.Items[e.Ligne].data[2].donnee = _Taille.Pv / _Taille.PCF;
                                    }
                                    else
                                    {
                                        listePrix.Items[e.Ligne].data[2].donnee = 0m;
                                    }
                                    listePrix.Invalidate();
                                    _TimeRef = false;
                                }

                            }
                        }
                    }
                    break;
                // Multiplier column: each matching size gets Pv = _Arrondi.Round(its own PCF ×
                // multiplier) with TailleDecimal decimals. For example, PCF 20 and multiplier 2.5
                // give Pv 50, which goes into the row's P.V. cell.
                case 2:

                    foreach (IModele.StuctureModele _Model in _ListeModele)
                    { 
                        foreach (IModele.structureTaille _Taille in _Model.Tailles.Values)
                        {
                            if (!_Model.Pm || (Convert.ToString(listePrix.Items[e.Ligne].data[0].donnee).ToLower() == _Taille.Taille.ToLower()))
                            {
                                _Taille.Pv = _Arrondi.Round((_Taille.PCF * Convert.ToDecimal(e.ControlSaisie.Donnee)), CurrentUser.Params.Comportement.TailleDecimal);
                                if (_TimeRef)
                                {
                                    listePrix.Items[e.Ligne].data[3].donnee = _Taille.Pv;
                                    listePrix.Invalidate();
                                    _TimeRef = false;
                                }
                            }
                        }

                    }
                    break;
                // P.V. column: the value is written to Pv unchanged; this case does not recompute
                // the multiplier cell.
                case 3:
                    foreach (IModele.StuctureModele _Model in _ListeModele)
                    { 
                        foreach (IModele.structureTaille _Taille in _Model.Tailles.Values)
                        {
                            if (!_Model.Pm || (Convert.ToString(listePrix.Items[e.Ligne].data[0].donnee).ToLower() == _Taille.Taille.ToLower()))
                            {
                                _Taille.Pv = Convert.ToDecimal(e.ControlSaisie.Donnee);
                            }
                        }

                    }

                    break;

                // Column 0, the size name, is not handled, so edits there change no model.
                default:
                    break;
            }
        }

        private void vImportation_Click(object sender, EventArgs e)
        {
            // Only visible fields are copied, so a field hidden by the user settings or by
            // multi-selection keeps each model's own value. With several models a blank field, one
            // whose values differ, keeps each model's own value as well.
            foreach (IModele.StuctureModele _Model in _ListeModele)
            {
                // With several models, a picker left at "" changes nothing. This keeps each
                // model's own value wherever the merge blanked a field that differed between
                // models.
                if (vPanelRFS.Visible && (_ListeModele.Count == 1 || avSousFamille.Choix != ""))
                {
                    _Model.No_Sous_Famille = avSousFamille.Choix;
                }
                // The level panels are visible only when a single model is selected, so levels are
                // copied only then.
                if (vPanelN1.Visible)
                {
                    _Model.N1 = avNiveau1.Text.ToLower();
                }
                if (vPanelN2.Visible)
                {
                    _Model.N2 = avNiveau2.Text.ToLower();
                }
                if (vPanelN3.Visible)
                {
                    _Model.N3 = avNiveau3.Text.ToLower();
                }
                if (vPanelN4.Visible)
                {
                    _Model.N4 = avNiveau4.Text.ToLower();
                }
                if (vPanelCat1.Visible && (_ListeModele.Count == 1 || avCat1.Choix != ""))
                {
                    _Model.No_Categorie1 = avCat1.Choix;
                }
                if (vPanelCat2.Visible && (_ListeModele.Count == 1 || avCat2.Choix != ""))
                {
                    _Model.No_Categorie2 = avCat2.Choix;
                }
                if (vPanelCat3.Visible && (_ListeModele.Count == 1 || avCat3.Choix != ""))
                {
                    _Model.No_Categorie3 = avCat3.Choix;
                }
                if (vPanelCat4.Visible && (_ListeModele.Count == 1 || avCat4.Choix != ""))
                {
                    _Model.No_Categorie4 = avCat4.Choix;
                }
                if (vPanelCol.Visible && (_ListeModele.Count == 1 || avCollection.Choix != ""))
                {
                    _Model.No_Collection = avCollection.Choix;
                }
                if (vPanelSaison.Visible && (_ListeModele.Count == 1 || avSaison.Choix != ""))
                {
                    _Model.No_Saison = avSaison.Choix;
                }
                if (vPanelMarque.Visible && (_ListeModele.Count == 1 || avMarque.Choix != ""))
                {
                    _Model.No_Marque = avMarque.Choix;
                }
                if (vPanelLibMod.Visible && (_ListeModele.Count == 1 || vLibelleModele.Text != ""))
                {
                    _Model.LibelleModele = vLibelleModele.Text;
                }
                // The criterion panel is shown only for a single model; its text is stored in
                // lower case, as its change handler does.
                if (vPanelLibCrit.Visible)
                {
                    _Model.LibelleCritere = vLibelleCritere.Text.ToLower();
                }

            }

            // Both handlers are registered before BeginExecute(this) starts the run. TraitmentProc
            // does the work and TraitmentComplete refreshes the tree.
            Traitment _traitment = new Traitment();
            _traitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(traitment_TraitmentComplete);
            _traitment.TraitmentProc += new Traitment.TraitmentEventHandler(traitment_TraitmentProc);

            _traitment.BeginExecute(this);
        }

        void traitment_TraitmentProc(Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            // The lock keeps a new selection from rebuilding _ListeModele while the models are
            // being processed.
            lock (_ListeModele)
            {
                ((Extracteur)_IModele).IExtracteur.SqlConnection = ListeConnexions.GetConnection(Source);
                try
                {
                    foreach (IModele.StuctureModele _Modele in _ListeModele)
                    {
                        // A model that fails is skipped silently, so the remaining models are
                        // still processed and the log is still written.
                        try
                        {
                            _IModele.RechercheExistant(Source, _Modele);
                        }
                        catch { }
                    }

                    ((Extracteur)_IModele).IExtracteur.Message(LoadResources.LoadPack.Translate("Importation manuelle terminé"));
                    ((Extracteur)_IModele).IExtracteur.WriteLog(Source);
                }
                finally
                {
                    // The finally block releases the connection taken above and clears it, even if
                    // a lookup, the message or the log throws.
                    if (((Extracteur)_IModele).IExtracteur.SqlConnection != null)
                    {
                        ListeConnexions.Delock(((Extracteur)_IModele).IExtracteur.SqlConnection);
                    }
                    ((Extracteur)_IModele).IExtracteur.SqlConnection = null;
                }
            }
        }

        void traitment_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // The tree is refreshed only when the run ended without an error.
            if (Error == null)
            {
                // Keys are collected first and removed afterwards, because removing from a
                // Dictionary while enumerating it throws.
                List<string> suppr = new List<string>();
                foreach (KeyValuePair<string, IModele.StuctureModele> _Model in _IModele.DicListeModele)
                {
                    if (_Model.Value.DejaImporter)
                    {
                        suppr.Add(_Model.Key);
                    }
                }

                foreach (string s in suppr)
                {
                    _IModele.DicListeModele.Remove(s);
                }

                // reconstruction de la liste de model
                _ConstructionListe(_IModele.DicListeModele);

                // When every model has been imported, the editing side is emptied the same way a
                // selection with no model empties it.
                if (_IModele.DicListeModele.Count == 0)
                {
                    listePrix.SaisieBox = false;
                    foreach (Control item in vPanelModele.Controls)
                    {
                        item.Visible = false;
                    }
                    listePrix.Items.Clear();
                    listePrix.Invalidate();
                }

            }
        }

        /// <summary>
        /// Builds the tree from the dictionary. Keys are sorted, and each run of consecutive keys
        /// with the same lower-case Code_Modele becomes one group row whose payload is the list of
        /// those models. Each model gets a child row carrying the model, and each of its sizes gets
        /// a grandchild row carrying the size.
        /// </summary>
        private void _ConstructionListe(Dictionary<string, IModele.StuctureModele> InfoImport)
        {

            string lastRef = "";
            List<string> _Trie = new List<string>();
            foreach (string _code in InfoImport.Keys)
            {
                _Trie.Add(_code);
            }
            // Sorting by key is what puts models with the same code next to each other. A code
            // that comes back after a different code in key order starts a new group row.
            _Trie.Sort();

            listeImport.BeginUpdate();
            listeImport.Items.Clear();

            BListViewItemCollection _Treeliste = listeImport.Items;
            BListViewItem Items = null;
            List<IModele.StuctureModele> LstModele = null;
            foreach (string _code in _Trie)
            {
                IModele.StuctureModele _modele = InfoImport[_code];
                // The code is compared in lower case, so "ab1" and "AB1" fall into one group, and
                // the group caption shows the code in upper case.
                if (lastRef != _modele.Code_Modele.ToLower())
                {
                    LstModele = new List<IModele.StuctureModele>();
                    Items = new BListViewItem(new object[] { 
                                   string.Format("{0} {1} {2}", _modele.Code_Modele.ToUpper(), TemplateObjet.API.FormatString.Style(_modele.LibelleModele),
                                   TemplateObjet.API.FormatString.SansChaineVide(FormatString.Style(_modele.Categorie1), FormatString.Style(_modele.Categorie2), FormatString.Style(_modele.Categorie3), FormatString.Style(_modele.Categorie4))),
                                LstModele
                            });
                    _Treeliste.AddTree(Items, null);
                    lastRef = _modele.Code_Modele.ToLower();
                }
                else
                {
                    // Reuses the list stored in the current group row, so this model joins that
                    // group's payload.
                    LstModele = (List<IModele.StuctureModele>)Items.data[1].donnee;
                }
                LstModele.Add(_modele);


                BListViewItem _itemsC;
                _itemsC = new BListViewItem(new object[]{ 
                    string.Format("{0} {1}",TemplateObjet.API.FormatString.SansChaineVide(FormatString.Style(_modele.N1),FormatString.Style(_modele.N2),FormatString.Style(_modele.N3),FormatString.Style(_modele.N4)),
                    TemplateObjet.API.FormatString.Style(_modele.LibelleCritere)),
                    _modele});
                _Treeliste.AddTree(_itemsC, Items, false);

                foreach (IModele.structureTaille _Taille in _modele.Tailles.Values)
                {
                    BListViewItem _itemsTaille;
                    // Size rows show the size in upper case, the Gencod in brackets, and PA and PV
                    // in the {n} number format.
                    _itemsTaille = new BListViewItem(new object[]{ 
                    string.Format("{0} [{1}] PA = {2:n} PV = {3:n}",  
                    _Taille.Taille.ToUpper(),_Taille.Gencod,_Taille.PCF, _Taille.Pv),
                    _Taille});
                    _Treeliste.AddTree(_itemsTaille, _itemsC, false);
                }
            }

            listeImport.EndUpdate();
            listeImport.ControlMono();
            // When rows exist the first one is selected, so the editor starts on the first group.
            if (((System.Collections.IList)(listeImport.Items)).Count > 0)
            {
                listeImport.Selected = 0;
            }
        }

        /// <summary>
        /// The picker handlers below apply the chosen code to every selected model, including when
        /// several are selected.
        /// </summary>
        private void avMarque_DataValidated(object sender, EventArgs e)
        {
            if (_ActiveModif)
            {
                foreach (IModele.StuctureModele _Model in _ListeModele)
                {
                    _Model.No_Marque = avMarque.Choix;
                }
            }
        }

        private void avCat1_DataValidated(object sender, EventArgs e)
        {
            if (_ActiveModif)
            {
                foreach (IModele.StuctureModele _Model in _ListeModele)
                {
                    _Model.No_Categorie1 = avCat1.Choix;
                }
            }
        }

        private void avCat2_DataValidated(object sender, EventArgs e)
        {
            if (_ActiveModif)
            {
                foreach (IModele.StuctureModele _Model in _ListeModele)
                {
                    _Model.No_Categorie2 = avCat2.Choix;
                }
            }
        }

        private void avCat3_DataValidated(object sender, EventArgs e)
        {
            if (_ActiveModif)
            {
                foreach (IModele.StuctureModele _Model in _ListeModele)
                {
                    _Model.No_Categorie3 = avCat3.Choix;
                }
            }
        }

        private void avCat4_DataValidated(object sender, EventArgs e)
        {
            if (_ActiveModif)
            {
                foreach (IModele.StuctureModele _Model in _ListeModele)
                {
                    _Model.No_Categorie4 = avCat4.Choix;
                }
            }
        }

        private void avCollection_DataValidated(object sender, EventArgs e)
        {
            if (_ActiveModif)
            {
                foreach (IModele.StuctureModele _Model in _ListeModele)
                {
                    _Model.No_Collection = avCollection.Choix;
                }
            }
        }

        private void avSaison_DataValidated(object sender, EventArgs e)
        {
            if (_ActiveModif)
            {
                foreach (IModele.StuctureModele _Model in _ListeModele)
                {
                    _Model.No_Saison = avSaison.Choix;
                }
            }
        }

        private void avSousFamille_DataValidated(object sender, EventArgs e)
        {
            if (_ActiveModif)
            {
                foreach (IModele.StuctureModele _Model in _ListeModele)
                {
                    _Model.No_Sous_Famille = avSousFamille.Choix;
                }
            }
        }

        /// <summary>
        /// Level 4 follows the same single-model rule as the other level handlers.
        /// </summary>
        private void avNiveau4_DataChanged(object sender, EventArgs e)
        {
            if (_ActiveModif && _ListeModele.Count == 1)
            {
                foreach (IModele.StuctureModele _Model in _ListeModele)
                {
                    _Model.N4 = avNiveau4.Text.ToLower();
                }
            }
        }

    }
}

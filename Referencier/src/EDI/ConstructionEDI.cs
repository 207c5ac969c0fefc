/*
 * Builds a tree of list-view rows from an EDI analysis and keeps an export preview grid in step
 * with the user's choices. Construction asks the NextGenEDI object to analyse a file, then walks
 * block segments, segments, sub-segments and elements recursively, giving each row a label, a
 * style and, in a hidden last cell, the analysed object itself. ToolTip, GetNom, AddRemove,
 * SetChampNewLigne and CommentOnExporte read that hidden cell back to learn what a row stands for.
 * CalculListCSV rebuilds the preview from the analysis that Construction stored, so it does
 * nothing until Construction has run; the editing methods call it again after each change to the
 * model.
 */
using System;
using System.Collections.Generic;
using System.Text;
using mellaNia.NextGenEDI.Structure;
using Listes;
using MelnoBex;
using mellaNia.NextGenEDI;
using NextGenEDI = mellaNia.NextGenEDI;

namespace Referencier.EDI
{
    class ConstructionEDI
    {
        /// <summary>
        /// One more than the visible column count given to the constructor; the extra last cell of
        /// every row holds the analysed object. For example TailleLigne 3 gives rows of 4 cells,
        /// with cells 0 to 2 for display and cell 3 for the object.
        /// </summary>
        private int _TailleLigne;
        /// <summary>
        /// Widths of the export grid's columns, remembered by position across rebuilds so that a
        /// rebuild keeps the user's sizing; the list grows as needed and never shrinks.
        /// </summary>
        private List<int> _Taillec = new List<int>();

        /// <summary>
        /// Set by each call to Construction; when it is null the build runs without cancel checks.
        /// </summary>
        private TemplateObjet.ProgressTraitment _ProgressTraitment;

        /// <summary>
        /// Positions of the label, value and info cells within a row; they must all be below the
        /// constructor's TailleLigne, since the cell after them holds the object.
        /// </summary>
        private int _IndexPrincipal;
        private int _IndexValue;
        private int _IndexInfo;

        /// <summary>
        /// Style numbers written to a cell's Apparence; CommentOnExporte compares a cell's current
        /// style against these values to decide the next one.
        /// </summary>
        private int _StyleImportant;
        private int _StyleFacultatif;
        private int _StyleErreur;
        private int _StyleIconeVide;
        private int _StyleIconeNonSelect;
        private int _StyleIconeSelect;
        private int _StyleNewLigneOFF;
        private int _StyleNewLigneOn;
        private int _StyleNewLigneRetourOn;

        private NextGenEDI.NextGenEDI _NextGenEDI;
        /// <summary>
        /// Result of the last Construction call; it stays null before that, and CalculListCSV
        /// returns at once while it is null.
        /// </summary>
        private List<BloqueSegment> _Analyse;

        public ConstructionEDI(NextGenEDI.NextGenEDI NextGenEDI, int TailleLigne, int IndexPrincipal, int IndexValue, int IndexInfo, int StyleImportant, int StyleFacultatif, int StyleErreur, int StyleIconeVide, int StyleIconeNonSelect, int StyleIconeSelect, int StyleNewLigneOFF, int StyleNewLigneOn, int StyleNewLigneRetourOn)
        {
            _NextGenEDI = NextGenEDI;
            // The extra cell is reserved for the analysed object, which AddBranche stores at index
            // _TailleLigne - 1.
            _TailleLigne = TailleLigne + 1;
            _IndexPrincipal = IndexPrincipal;
            _IndexValue = IndexValue;
            _IndexInfo = IndexInfo;

            _StyleImportant = StyleImportant;
            _StyleFacultatif = StyleFacultatif;
            _StyleErreur = StyleErreur;
            _StyleIconeVide = StyleIconeVide;
            _StyleIconeNonSelect = StyleIconeNonSelect;
            _StyleIconeSelect = StyleIconeSelect;
            _StyleNewLigneOFF = StyleNewLigneOFF;
            _StyleNewLigneOn = StyleNewLigneOn;
            _StyleNewLigneRetourOn = StyleNewLigneRetourOn;

        }

        #region Affichage
        /// <summary>
        /// Replaces the stored analysis and progress object, then builds a fresh collection in
        /// which each top-level block becomes a root row (parent null) with its whole subtree below
        /// it.
        /// </summary>
        public BListViewItemCollection Construction(TemplateObjet.ProgressTraitment ProgressTraitment, string FileName, bool SansSeg, bool SansSousSeg)
        {
            _ProgressTraitment = ProgressTraitment;
            BListViewItemCollection ListView = new BListViewItemCollection();

            _Analyse = _NextGenEDI.Analyse(ProgressTraitment, FileName, SansSeg, SansSousSeg, true);

            foreach (BloqueSegment BloqueSegment in _Analyse)
            {
                ConstructionSegment(BloqueSegment, null, ListView);
            }

            return ListView;
        }

        #region Segment
        private void ConstructionSegment(BloqueSegment BloqueSegment, BListViewItem ParentItem, BListViewItemCollection BListViewItemCollection)
        {
            // The cancel check runs once per block or segment node; sub-segment and element rows
            // are built without one.
            if (_ProgressTraitment != null)
                _ProgressTraitment.CancelCheck();

            BListViewItem ListViewItem = AddBranche(BloqueSegment, ParentItem, BListViewItemCollection);

            // GetNom reads the object from the hidden cell that AddBranche has just filled, so the
            // row must be created before the label is set.
            ListViewItem.data[_IndexPrincipal].donnee = BloqueSegment.Code + " - " + GetNom(ListViewItem);
            // Segments are tested first so that they take this branch and not the block-segment
            // styling below.
            if (BloqueSegment is Segment)
            {
                Segment Segment = (Segment)BloqueSegment;
                // An error takes priority over presence: an errored segment is shown in the error
                // style and collapsed, whether or not it was found in the file.
                if (Segment.Erreur == true)
                {
                    ListViewItem.data[_IndexPrincipal].Apparence = _StyleErreur;
                    ListViewItem.CloseTree();
                }
                else
                {
                    // A segment present in the file is shown as important and left open; an absent
                    // one is shown as optional and collapsed.
                    if (Segment.FileExist)
                        ListViewItem.data[_IndexPrincipal].Apparence = _StyleImportant;
                    else
                    {
                        ListViewItem.data[_IndexPrincipal].Apparence = _StyleFacultatif;
                        ListViewItem.CloseTree();
                    }
                }
                ListViewItem.data[_IndexInfo].donnee = LoadResources.LoadPack.StringFormat("Numéro de segment : {0}", Segment.OrdreEDI);

                // Sub-segments and elements are added before the nested segments at the end of the
                // method, so they appear first under the segment row.
                foreach (CodeUtilise CodeUtilise in Segment.SousSegments)
                {
                    ConstructionCodeUtilise(CodeUtilise, ListViewItem, BListViewItemCollection);
                }
            }
            else
            {
                // Block rows start with the new-line OFF style in the value cell, replacing the
                // empty icon that AddBranche set.
                ListViewItem.data[_IndexValue].Apparence = _StyleNewLigneOFF;
                if (BloqueSegment.Erreur == true)
                {
                    ListViewItem.data[_IndexPrincipal].Apparence = _StyleErreur;
                    ListViewItem.CloseTree();
                }
                else
                {
                    // A count of zero means the block did not occur in the file, so it is shown as
                    // optional and collapsed.
                    if (BloqueSegment.Cpt == 0)
                    {
                        ListViewItem.data[_IndexPrincipal].Apparence = _StyleFacultatif;
                        ListViewItem.CloseTree();
                    }
                    else
                    {
                        ListViewItem.data[_IndexPrincipal].Apparence = _StyleImportant;
                        string Desc = "";
                        // IsNewLigne returns -1 to 2: -1 keeps the OFF style already set, 0 sets
                        // OFF, 1 On and 2 RetourOn. The text it returns through Desc goes into the
                        // value cell in every case, including -1.
                        switch (_NextGenEDI.IsNewLigne(BloqueSegment, ref Desc))
                        {
                            case -1:
                                break;
                            case 0:
                                ListViewItem.data[_IndexValue].Apparence = _StyleNewLigneOFF;
                                break;
                            case 1:
                                ListViewItem.data[_IndexValue].Apparence = _StyleNewLigneOn;
                                break;
                            case 2:
                                ListViewItem.data[_IndexValue].Apparence = _StyleNewLigneRetourOn;
                                break;
                        }
                        ListViewItem.data[_IndexValue].donnee = Desc;
                    }
                }
            }

            // Nested blocks and segments are recursed after the sub-items, with this row as their
            // parent, so the tree mirrors the analysis depth.
            foreach (BloqueSegment Segment in BloqueSegment.Segments)
            {
                ConstructionSegment(Segment, ListViewItem, BListViewItemCollection);
            }
        }
        #endregion

        #region SousSegment
        /// <summary>
        /// Only sub-segments and elements get a row; any other kind of CodeUtilise is skipped.
        /// </summary>
        private void ConstructionCodeUtilise(CodeUtilise CodeUtilise, BListViewItem ParentItem, BListViewItemCollection BListViewItemCollection)
        {
            if (CodeUtilise is SousSegment)
            {
                ConstructionSousSegment((SousSegment)CodeUtilise, ParentItem, BListViewItemCollection);
            }
            else if (CodeUtilise is Element)
            {
                ConstructionElement((Element)CodeUtilise, ParentItem, BListViewItemCollection);
            }
        }

        /// <summary>
        /// Sub-segment rows get only a label and the empty icon; their elements hang below them as
        /// children.
        /// </summary>
        private void ConstructionSousSegment(SousSegment SousSegment, BListViewItem ParentItem, BListViewItemCollection BListViewItemCollection)
        {
            BListViewItem ListViewItem = AddBranche(SousSegment, ParentItem, BListViewItemCollection);

            ListViewItem.data[_IndexPrincipal].donnee = SousSegment.Code + " - " + GetNom(ListViewItem);

            foreach (Element Element in SousSegment.Elements)
            {
                ConstructionElement(Element, ListViewItem, BListViewItemCollection);
            }
        }

        /// <summary>
        /// Every element row shows its raw value; only elements flagged Donnee also get an export
        /// icon and the column-type text in the info cell.
        /// </summary>
        private void ConstructionElement(Element Element, BListViewItem ParentItem, BListViewItemCollection BListViewItemCollection)
        {
            BListViewItem ListViewItem = AddBranche(Element, ParentItem, BListViewItemCollection);

            ListViewItem.data[_IndexPrincipal].donnee = Element.Code + " - " + GetNom(ListViewItem);
            ListViewItem.data[_IndexValue].donnee = Element.Valeur;

            if (Element.Donnee)
            {
                // The icon shows whether the model currently exports this element, so a rebuilt
                // tree reflects earlier choices.
                if (_NextGenEDI.IsExport(Element))
                {
                    ListViewItem.data[_IndexValue].Apparence = _StyleIconeSelect;
                }
                else
                {
                    ListViewItem.data[_IndexValue].Apparence = _StyleIconeNonSelect;
                }
                string Med = _NextGenEDI.IsChampNewTypeColonne(Element);
                ListViewItem.data[_IndexInfo].donnee = Med;
            }

        }
        #endregion

        /// <summary>
        /// Creates a row with _TailleLigne cells, attaches it under the parent (a null parent makes
        /// it a root), gives the value cell the empty icon and stores the analysed object in the
        /// last cell. Every other method here recovers the row's meaning from that cell.
        /// </summary>
        private BListViewItem AddBranche(object SSSE, BListViewItem ParentItem, BListViewItemCollection BListViewItemCollection)
        {
            BListViewItem ListViewItem = new BListViewItem(_TailleLigne);
            BListViewItemCollection.AddTree(ListViewItem, ParentItem);
            ListViewItem.data[_IndexValue].Apparence = _StyleIconeVide;

            ListViewItem.data[_TailleLigne - 1].donnee = SSSE;
            return ListViewItem;
        }

        /// <summary>
        /// Returns tooltip body text containing VTooltip markers and sets Titre through the ref
        /// parameter. Titre is reset first, so an unknown or unhandled object leaves the caller
        /// with an empty title.
        /// </summary>
        public string ToolTip(BListViewItem Item, ref string Titre, int Colonne)
        {
            Titre = "";
            object Info = Item.data[_TailleLigne - 1].donnee;
            // Segment is tested before BloqueSegment so that segments get the detailed tooltip and
            // not the short block one.
            if (Info is Segment)
            {
                Segment Segment = (Segment)Info;
                AideSegment AideSegment = _NextGenEDI.RetourInfo(Segment);
                if (AideSegment == null)
                {
                    return LoadResources.LoadPack.Translate("Segment inconnu");
                }
                StringBuilder Tip = new StringBuilder();
                // For example a segment with code BGM, order 3, type M, count 1 and max 1 gives a
                // title of the form "Segment BGM | 3 - M - 1/1".
                Titre = LoadResources.LoadPack.StringFormat("Segment {0} | {1} - {2} - {3}/{4}", Segment.Code, Segment.OrdreEDI, Segment.Type, Segment.Cpt, Segment.CptMax);
                // The error message, when present, replaces the mandatory warning, which is only
                // checked for segments without an error.
                if (Segment.Erreur == true)
                {
                    Tip.Append(VTooltip.CoulorRed);
                    Tip.Append(Segment.MessageErreur);
                    Tip.Append("\n");
                }
                else if (Segment.Type == NextGenEDI.NextGenEDI.Obligatoire && Segment.Cpt == 0 && RechecheParentObligatoire(Item))
                {
                    Tip.Append(VTooltip.CoulorRed);
                    Tip.Append(LoadResources.LoadPack.Translate("Ce segment est obligatoire. L'importion ne fonctionnera pas sans"));
                    Tip.Append("\n");
                }
                // Too many occurrences is reported in blue as information only; it can appear
                // together with an error line.
                if (Segment.Cpt > Segment.CptMax)
                {
                    Tip.Append(VTooltip.CoulorBlue);
                    Tip.Append(LoadResources.LoadPack.Translate("Il existe trop de segment de ce type dans le fichier mais ce n'est pas un problème pour le programme"));
                    Tip.Append("\n");
                }
                Tip.Append(AideSegment.Nom);
                Tip.Append("\n");

                Tip.Append(VTooltip.Italique);
                Tip.Append(AideSegment.Description);
                return Tip.ToString();
            }
            else if (Info is BloqueSegment)
            {
                // Block tooltips carry only the name; the title combines the help code with the
                // block's type and counts.
                BloqueSegment BloqueSegment = (BloqueSegment)Info;
                AideBloqueSegment AideBloqueSegment = _NextGenEDI.RetourInfo((BloqueSegment)Info);
                if (AideBloqueSegment == null)
                {
                    return LoadResources.LoadPack.Translate("Bloque Segment inconnu");
                }
                StringBuilder Tip = new StringBuilder();
                Titre = LoadResources.LoadPack.StringFormat("Bloque Segment {0} | {1} - {2}/{3}", AideBloqueSegment.Code, BloqueSegment.Type, BloqueSegment.Cpt, BloqueSegment.CptMax);
                Tip.Append(AideBloqueSegment.Nom);

                return Tip.ToString();
            }
            else if (Info is SousSegment)
            {
                SousSegment SousSegment = (SousSegment)Info;

                AideSousSegment AideSousSegment = _NextGenEDI.RetourInfo(SousSegment);
                if (AideSousSegment == null)
                {
                    return LoadResources.LoadPack.Translate("Sous-Segment inconnu");
                }
                StringBuilder Tip = new StringBuilder();
                Titre = LoadResources.LoadPack.StringFormat("Sous-Segment {0} | {1}", AideSousSegment.Code, SousSegment.Type);

                Tip.Append(VTooltip.Italique);
                Tip.Append(AideSousSegment.Description);
                return Tip.ToString();
            }
            else if (Info is Element)
            {
                Element Element = (Element)Info;
                AideElement AideElement = _NextGenEDI.RetourInfo(Element);
                // With no element help, the option set supplies name, description and the list of
                // values; without either, only the unknown text is returned.
                if (AideElement == null)
                {
                    Options Options = _NextGenEDI.RetourInfoOptions(Element);
                    if (Options == null)
                    {
                        return LoadResources.LoadPack.Translate("Elément inconnu");
                    }
                    StringBuilder TipOption = new StringBuilder();
                    Titre = LoadResources.LoadPack.StringFormat("Elément {0} | {1} - {2}", Options.Code, Element.Type, Element.Format);
                    TipOption.Append(Options.Nom);
                    TipOption.Append("\n");
                    TipOption.Append(VTooltip.Italique);
                    TipOption.Append(Options.Description);
                    Informations(TipOption, Element, Options);
                    return TipOption.ToString();
                }
                StringBuilder Tip = new StringBuilder();
                Titre = LoadResources.LoadPack.StringFormat("Elément {0} | {1} - {2}", AideElement.Code, Element.Type, Element.Format);
                Tip.Append(VTooltip.Italique);
                Tip.Append(AideElement.Description);
                // When element help exists, the value list is added only if an option set is also
                // found for this element.
                Options Options2 = _NextGenEDI.RetourInfoOptions(Element);
                if (Options2 != null)
                {
                    Informations(Tip, Element, Options2);
                }
                return Tip.ToString();
            }
            return "";
        }

        /// <summary>
        /// Climbs parent rows through Node and decides at the first ancestor that settles it: an
        /// absent block (count 0) gives false, a present mandatory block gives true, a present
        /// optional block lets the climb continue, and any ancestor that is not a block gives
        /// false. Reaching the top of the tree gives true. Example: a segment under a present
        /// optional block that is a root row gives true.
        /// </summary>
        private bool RechecheParentObligatoire(BListViewItem Item)
        {
            while (Item.Node != null)
            {
                Item = Item.Node;
                object Info = Item.data[_TailleLigne - 1].donnee;
                if (Info is BloqueSegment)
                {
                    BloqueSegment BloqueSegment = (BloqueSegment)Info;
                    if (BloqueSegment.Cpt == 0)
                        return false;
                    if (BloqueSegment.Cpt > 0 && BloqueSegment.Type == NextGenEDI.NextGenEDI.Obligatoire)
                        return true;
                }
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Appends the element's available codes as lines, with a bold heading before the first
        /// one. The current value is shown in blue where it appears, and a known code's description
        /// goes on a second line indented five spaces. If the current value was not marked within
        /// the list and is not blank, it is added at the end in red.
        /// </summary>
        private void Informations(StringBuilder Tip, Element Element, Options Options)
        {
            int i = 0;
            bool NoLigne = false;
            foreach (string Code in Element.OptionDisponible())
            {
                Tip.Append("\n");
                // The heading is written only before the first code, so an element with no
                // available codes gets no heading at all.
                if (i == 0)
                {
                    Tip.Append(VTooltip.Gras);
                    Tip.Append(LoadResources.LoadPack.Translate("Valeurs possibles :\n"));
                }
                if (Options.DicElements.ContainsKey(Code))
                {
                    // NoLigne is set only when the current value is both available and known to
                    // the option set; otherwise the final red block below repeats it.
                    if (Code == Element.Valeur)
                    {
                        Tip.Append(VTooltip.CoulorBlue);
                        NoLigne = true;
                    }
                    Tip.AppendFormat("{0} - ", Code);
                    Tip.Append(Options.DicElements[Code].Nom);
                    if (Options.DicElements[Code].Description != "")
                    {
                        Tip.Append("\n");
                        if (Code == Element.Valeur)
                        {
                            Tip.Append(VTooltip.CoulorBlue);
                        }
                        Tip.Append(VTooltip.Italique);
                        Tip.Append("".PadLeft(5));
                        Tip.Append(Options.DicElements[Code].Description);
                    }
                }
                else
                    Tip.AppendFormat("{0} - {1}", Code, LoadResources.LoadPack.Translate("Code inconnu"));
                i++;
            }
            if (NoLigne == false)
            {
                // A blank value adds nothing; a non-blank one is shown with its name when the
                // option set knows it, or as an unknown code otherwise.
                if (Element.Valeur.Trim() != "")
                {
                    Tip.Append("\n");
                    if (Options.DicElements.ContainsKey(Element.Valeur))
                    {
                        Tip.Append(VTooltip.CoulorRed);
                        Tip.AppendFormat("{0} - ", Element.Valeur);
                        Tip.Append(Options.DicElements[Element.Valeur].Nom);
                        if (Options.DicElements[Element.Valeur].Description != "")
                        {
                            Tip.Append("\n");
                            Tip.Append(VTooltip.CoulorRed);
                            Tip.Append(VTooltip.Italique);
                            Tip.Append("".PadLeft(5));
                            Tip.Append(Options.DicElements[Element.Valeur].Description);
                        }
                    }
                    else
                    {

                        Tip.Append(VTooltip.CoulorRed);
                        Tip.AppendFormat("{0} - {1}", Element.Valeur, LoadResources.LoadPack.Translate("Code inconnu"));
                    }
                }
            }
        }

        /// <summary>
        /// Gives the display name for a row's object; for sub-segments and elements it returns the
        /// help Description and not Nom. Each unknown case returns a translated unknown text, and
        /// any other object returns an empty string.
        /// </summary>
        public string GetNom(BListViewItem Item)
        {
            object Info = Item.data[_TailleLigne - 1].donnee;
            if (Info is Segment)
            {
                AideSegment AideSegment = _NextGenEDI.RetourInfo((Segment)Info);
                if (AideSegment == null)
                {
                    return LoadResources.LoadPack.Translate("Segment inconnu");
                }
                return AideSegment.Nom;
            }
            else if (Info is BloqueSegment)
            {
                AideBloqueSegment AideBloqueSegment = _NextGenEDI.RetourInfo((BloqueSegment)Info);
                if (AideBloqueSegment == null)
                {
                    return LoadResources.LoadPack.Translate("Bloque Segment inconnu");
                }
                return AideBloqueSegment.Nom;
            }
            else if (Info is SousSegment)
            {
                AideSousSegment AideSousSegment = _NextGenEDI.RetourInfo((SousSegment)Info);
                if (AideSousSegment == null)
                {
                    return LoadResources.LoadPack.Translate("Sous-Segment inconnu");
                }
                return AideSousSegment.Description;
            }
            else if (Info is Element)
            {
                // An element without its own help falls back to the name of its option set, as
                // ToolTip does.
                AideElement AideElement = _NextGenEDI.RetourInfo((Element)Info);
                if (AideElement == null)
                {
                    Options Options = _NextGenEDI.RetourInfoOptions((Element)Info);
                    if (Options == null)
                    {
                        return LoadResources.LoadPack.Translate("Elément inconnu");
                    }
                    return Options.Nom;
                }
                return AideElement.Description;
            }
            return "";
        }
        #endregion

        #region Préparation données exportée

        /// <summary>
        /// Rebuilds the export preview from the stored analysis. An empty CSV result clears the
        /// grid and stops. Otherwise the columns are remade, one per export position, the order
        /// list for BrowseOrdre is refilled, then one header row per order group is added, followed
        /// by one row per CSV line. Any exception is logged and not passed on.
        /// </summary>
        public void CalculListCSV(BListView ListView, BrowseOrdre BrowseOrdre, bool ReCalculOrdre)
        {
            if (_Analyse == null)
                return;
            try
            {
                List<string[]> Liste = CalculCSV(_Analyse);
                if (Liste.Count == 0)
                {
                    // BeginUpdate and EndUpdate are paired through finally so the grid is never
                    // left frozen if clearing throws.
                    ListView.BeginUpdate();
                    try
                    {
                        ListView.Columns.Clear();
                        ListView.Items.Clear();
                    }
                    finally
                    {
                        ListView.EndUpdate();
                    }
                    return;
                }
                ListView.BeginUpdate();
                try
                {
                    // Widths are saved before the columns are cleared, since clearing drops them.
                    // For example columns of 120, 90 and 60 are stored as [120, 90, 60], and the
                    // rebuilt third column gets 60 instead of the default 90.
                    for (int i = 0; i < ListView.Columns.Count; i++)
                    {
                        if (_Taillec.Count <= i)
                        {
                            _Taillec.Add(0);
                        }
                        _Taillec[i] = ListView.Columns[i].Width;
                    }
                    ListView.Columns.Clear();
                    ListView.Items.Clear();

                    for (int i = 0; i < _NextGenEDI.GetCountExport(); i++)
                    {
                        BColumnHeader Column = new BColumnHeader();
                        Column.Tag = null;
                        Column.Width = 90;
                        Column.Text = LoadResources.LoadPack.StringFormat("Position : {0}", i + 1);
                        Column.FormatChamp = ColumnCasing.Normal;
                        ListView.Columns.Add(Column);

                        if (_Taillec.Count > i)
                        {
                            ListView.Columns[i].Width = _Taillec[i];
                        }
                    }
                    List<string[]> ListOrdre = new List<string[]>();
                    // Each original key becomes a pair of its display label and the key itself,
                    // which BrowseOrdre shows as its list.
                    foreach (string CleOriginal in _NextGenEDI.GetEnumerableOrdreOriginal())
                    {
                        NextGenEDI.NextGenEDI.TagOptions TO = _NextGenEDI.GetTagOptions(CleOriginal);
                        if (TO != null)
                        {
                            string Code = "";
                            string Desc = "";
                            if (TO.Donnee.Code != "")
                                _FormatNomElement(TO.Donnee, ref Code, ref Desc, true);
                            foreach (NextGenEDI.NextGenEDI.TagOptions.Infos i in TO.InfoTags)
                                _FormatNomElement(i, ref Code, ref Desc, false);
                            // Each _FormatNomElement call prefixes " - ", and cutting two
                            // characters leaves a leading space that Trim removes. For one code C1
                            // named Name: Code " - C1" becomes " C1", Desc " - Name" becomes "
                            // Name", and the label is "C1 :  Name".
                            if (Code.Length > 2)
                                Code = Code.Substring(2);
                            if (Desc.Length > 2)
                                Desc = Desc.Substring(2);
                            ListOrdre.Add(new string[2] { string.Format("{0} : {1}", Code, Desc).Trim(), CleOriginal });
                        }
                    }
                    BrowseOrdre.Liste = ListOrdre;
                    // The list is regenerated only when asked; the cast requires BrowseOrdre to be
                    // a ListeAvecBouton at runtime, and an invalid cast would be logged by the
                    // catch below.
                    if (ReCalculOrdre)
                        ((ListeAvecBouton)BrowseOrdre).GeneListeNonThread();


                    // Header rows: each tag is written into the column given by its SousOrdre,
                    // which must be below GetCountExport, with style 1.
                    foreach (List<string> Colonne in _NextGenEDI.GetEnumerableOrdre())
                    {
                        BListViewItem Item = new BListViewItem(_NextGenEDI.GetCountExport());
                        ListView.Items.Add(Item);

                        foreach (string Tag in Colonne)
                        {
                            NextGenEDI.NextGenEDI.TagOptions TO = _NextGenEDI.GetTagOptions(Tag);
                            if (TO != null)
                            {
                                string Code = "";
                                string Desc = "";
                                if (TO.Donnee.Code != "")
                                    _FormatNomElement(TO.Donnee, ref Code, ref Desc, true);
                                foreach (NextGenEDI.NextGenEDI.TagOptions.Infos i in TO.InfoTags)
                                    _FormatNomElement(i, ref Code, ref Desc, false);
                                if (Code.Length > 2)
                                    Code = Code.Substring(2);
                                if (Desc.Length > 2)
                                    Desc = Desc.Substring(2);

                                Item.data[TO.SousOrdre].donnee = string.Format("{0} : {1}", Code, Desc).Trim();
                                Item.data[TO.SousOrdre].Apparence = 1;
                            }
                        }
                        // A header row whose first column received no tag gets a generic label
                        // there instead.
                        if (Item.data.Length > 0 && Item.data[0].donnee == null)
                        {
                            Item.data[0].donnee = LoadResources.LoadPack.Translate("Tag de lignes");
                            Item.data[0].Apparence = 1;
                        }
                    }
                    // CSV lines follow the header rows; each line fills columns from the left, so
                    // it must not be longer than GetCountExport.
                    foreach (string[] text in Liste)
                    {
                        BListViewItem Item = new BListViewItem(_NextGenEDI.GetCountExport());
                        ListView.Items.Add(Item);

                        for (int i = 0; i < text.Length; i++)
                        {
                            Item.data[i].donnee = text[i];
                        }
                    }
                }
                finally
                {
                    ListView.EndUpdate();
                }
            }
            catch (Exception e)
            {
                logger.RensarenLogs.logs.AddError(e);
            }
        }

        /// <summary>
        /// Appends one part to the code and description strings, each preceded by " - ". With
        /// ForceDesc or no option set, the element code and its description are used; otherwise the
        /// value and its option name, or an unknown text when the option set lacks that value.
        /// </summary>
        private void _FormatNomElement(NextGenEDI.NextGenEDI.TagOptions.Infos Infos, ref string TextCode, ref string TextDesc, bool ForceDesc)
        {
            {
                TextCode += " - ";
                TextDesc += " - ";
            }
            Options Options = _NextGenEDI.RetourInfoOptions(Infos.Code);
            if (Options == null || ForceDesc)
            {
                TextCode += Infos.Code;
                AideElement AideElement = _NextGenEDI.RetourInfoElement(Infos.Code);
                if (AideElement == null)
                {
                    TextDesc += LoadResources.LoadPack.StringFormat("Elément {0} inconnu", Infos.Code);
                }
                else
                {
                    TextDesc += AideElement.Description;
                }
            }
            else if (!Options.DicElements.ContainsKey(Infos.Valeur))
            {
                TextCode += Infos.Valeur;
                // The arguments are passed as code, value and option name, and the placeholders
                // pick them as {1}, {0} and {2}.
                TextDesc += LoadResources.LoadPack.StringFormat("Le champs {1} de l'élement {0} {2} est inconnu", Infos.Code, Infos.Valeur, Options.Nom);
            }
            else
            {
                TextCode += Infos.Valeur;
                TextDesc += Options.DicElements[Infos.Valeur].Nom;
            }
        }
        #endregion 

        /// <summary>
        /// Passes straight through to the model; CalculListCSV calls it with the stored analysis.
        /// </summary>
        public List<string[]> CalculCSV(List<BloqueSegment> ListeAnalyse)
        {
            return _NextGenEDI.CalculCSV(ListeAnalyse);
        }

        /// <summary>
        /// Applies a row's toggle to the model: an element switches export, a plain segment does
        /// nothing, and a block switches its new-line setting. Segment is tested before
        /// BloqueSegment so that segments reach the early return.
        /// </summary>
        public void AddRemove(BListViewItem Item)
        {
            object Info = Item.data[_TailleLigne - 1].donnee;
            if (Info is Element)
            {
                Element Element = (Element)Item.data[_TailleLigne - 1].donnee;
                _NextGenEDI.AddRemoveDonnee(Element);
            }
            else if (Info is Segment)
            {
                return;
            }
            else if (Info is BloqueSegment)
            {
                BloqueSegment Segment = (BloqueSegment)Item.data[_TailleLigne - 1].donnee;
                // The new-line setting is keyed by the text in the value cell of the row.
                _NextGenEDI.AddRemoveNewLigne(Segment, (string)Item.data[_IndexValue].donnee);
            }
        }

        /// <summary>
        /// Sets a field name for an element, the BGM segment or a block, then rebuilds the preview.
        /// A null field is treated as empty. Rows sharing the object's short key are updated too,
        /// so duplicate occurrences in the tree stay in step.
        /// </summary>
        public void SetChampNewLigne(BListViewItem Item, string Champ, BListView ListViewDonnee, BListView ListView, BrowseOrdre BrowseOrdre)
        {
            if (Champ == null)
                Champ = "";
            object Info = Item.data[_TailleLigne - 1].donnee;
            if (Info is Element)
            {
                Element Element = (Element)Item.data[_TailleLigne - 1].donnee;
                bool OK = _NextGenEDI.SetChampNewTypeColonne(Element, Champ);
                CalculListCSV(ListView, BrowseOrdre, true);
                string Cle = Element.GetKeyShort();
                foreach (BListViewItem i in ListViewDonnee.Items)
                {
                    object InfoTag = i.data[_TailleLigne - 1].donnee;
                    if (InfoTag is IBloque && (InfoTag as IBloque).GetKeyShort() == Cle)
                    {
                        // Matching rows show the field in upper case and reset the export icon to
                        // not selected; the info cell is given the error style when the model call
                        // returned true, and style 0 otherwise.
                        i.data[_IndexInfo].donnee = Champ.ToUpper();
                        i.data[_IndexValue].Apparence = _StyleIconeNonSelect;
                        if (OK)
                        {
                            i.data[_IndexInfo].Apparence = _StyleErreur;
                        }
                        else
                        {
                            i.data[_IndexInfo].Apparence = 0;
                        }
                    }
                }
            }
            else if (Info is Segment)
            {
                // Among segments only the BGM one acts, setting the default new-line field; other
                // segments are ignored.
                if ((Info as Segment).Code == NextGenEDI.NextGenEDI.SegmentBGM)
                {
                    _NextGenEDI.SetChampNewLigneDefaut(Champ);
                    CalculListCSV(ListView, BrowseOrdre, true);
                    ListView.Invalidate();
                    return;
                }
            }
            else if (Info is BloqueSegment)
            {
                BloqueSegment Segment = (BloqueSegment)Item.data[_TailleLigne - 1].donnee;
                _NextGenEDI.SetChampNewLigne(Segment, Champ);
                CalculListCSV(ListView, BrowseOrdre, true);
                string Cle = Segment.GetKeyShort();
                foreach (BListViewItem i in ListViewDonnee.Items)
                {
                    object InfoSeg = i.data[_TailleLigne - 1].donnee;
                    if (InfoSeg is IBloque && (InfoSeg as IBloque).GetKeyShort() == Cle)
                    {
                        // Block rows sharing the key show the new field as their value text, which
                        // AddRemove later passes to the model as the new-line key.
                        i.data[_IndexValue].donnee = Champ;
                    }
                }
                ListView.Invalidate();
            }
        }

        /// <summary>
        /// Acts only when the pre-selected column of the data tree is PosIndex: it cancels any edit
        /// in progress and cycles the value-cell style of the pre-selected row. Rows whose value
        /// style is 4 are left untouched.
        /// </summary>
        public void CommentOnExporte(BListView ListViewDonnee, BListView ListView, BrowseOrdre BrowseOrdre, int PosIndex)
        {
            if (ListViewDonnee.PreColSelect == PosIndex)
            {
                ListViewDonnee.AnnuleSaisie();
                BListViewItem ListViewItem = ListViewDonnee.Items[ListViewDonnee.PreSelect];
                if (ListViewItem.data[_IndexValue].Apparence != 4)
                {
                    IBloque Element = ListViewItem.data[_TailleLigne - 1].donnee as IBloque;
                    string Cle = Element.GetKeyLong();
                    int newImg = ListViewItem.data[_IndexValue].Apparence;
                    // Export icons toggle between not selected and selected; any other style
                    // follows the new-line cycle OFF, On, RetourOn, back to OFF, and an
                    // unrecognised style goes to OFF. For example On becomes RetourOn.
                    if (newImg == _StyleIconeNonSelect || newImg == _StyleIconeSelect)
                    {                        // = Selectionner/ Deselectionner
                        newImg = (newImg == _StyleIconeNonSelect) ? _StyleIconeSelect : _StyleIconeNonSelect;
                    }
                    else
                    {
                        newImg = (newImg == _StyleNewLigneOFF) ? _StyleNewLigneOn : (newImg == _StyleNewLigneOn) ? _StyleNewLigneRetourOn : _StyleNewLigneOFF;
                    }
                    ListViewItem.data[_IndexValue].Apparence = newImg;
                    // The new style is set before AddRemove, which then applies the matching
                    // change to the model.
                    AddRemove(ListViewItem);
                    // The key is read again after AddRemove, so rows are matched on the key as it
                    // stands after the model change.
                    Cle = Element.GetKeyLong();
                    CalculListCSV(ListView, BrowseOrdre, true);
                    // Every row with the same long key gets the same style, so repeated
                    // occurrences of the object show the same state.
                    foreach (BListViewItem i in ListViewDonnee.Items)
                    {
                        object Info = i.data[_TailleLigne - 1].donnee;
                        if (Info is IBloque && (Info as IBloque).GetKeyLong() == Cle)
                        {
                            i.data[_IndexValue].Apparence = newImg;
                        }
                    }
                    ListViewDonnee.Invalidate();
                }
            }
        }

        /// <summary>
        /// Moves the given key to a new position in the export order and rebuilds the preview; the
        /// order list is refilled but not regenerated, since false is passed.
        /// </summary>
        public void SerOrdre(BListView ListView, BrowseOrdre BrowseOrdre, string Cle, int Index)
        {
            _NextGenEDI.SerOrdre(Cle, Index);
            CalculListCSV(ListView, BrowseOrdre, false);
        }
    }
}

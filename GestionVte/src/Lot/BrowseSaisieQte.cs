/*
 * Drives a grid for entering, per store and size, a new sale price and quantity for a lot built
 * from several articles. Each row wraps a DonneeSaisieQte. User edits are kept in DicSaisieLot
 * under the key "No_Magasin-QteLot-No_LibTaille", and the row-filling callback reads that key back
 * to redraw cells. A price can be typed as an amount or as a percentage, and the other value is
 * derived from the computed PV. Quantities are capped by the number of lots the stock allows.
 * Context-menu actions and the auto-entry flags copy a price or quantity to rows of the same
 * store, the same size or all rows, and every change sets Modification.
 */
using Listes;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GestionVte.Lot
{
	/// <summary>
	/// Columns are read and written by index: 0 store, 1 size, 2 net purchase price, 3 computed PV,
	/// 4 percentage, 5 new PV as {amount, symbol}, 6 maximum lot quantity, 7 new quantity.
	/// </summary>
	class BrowseSaisieQte : Listes.BrowseMem<DonneeSaisieQte>
	{
		/// <summary>
		/// Items of the "Saisir" submenu apply the selected row's value to other rows; the
		/// _SaisieAuto* items only toggle the matching _Auto* flags.
		/// </summary>
		MelnoBex.VMenuItem _PvIdMag;
        MelnoBex.VMenuItem _PvIdTaille;
        MelnoBex.VMenuItem _PvIdAll;
        MelnoBex.VMenuItem _Sep = new MelnoBex.VMenuItem("-");
        MelnoBex.VMenuItem _SaisieAutoMag;
        MelnoBex.VMenuItem _SaisieAutoTaille;
        MelnoBex.VMenuItem _SaisieAutoQteMax;
        MelnoBex.VMenuItem _QteMax;
        MelnoBex.VMenuItem _QteIdMag;
        MelnoBex.VMenuItem _QteIdTaille;
        MelnoBex.VMenuItem _QteIdAll;
        MelnoBex.VMenuItem _AutoSaisie;
        MelnoBex.VMenuItem _ApplicationSaisie;
        /// <summary>
        /// When set, a price change made in ValideChampSaisie is copied to other rows; _AutoQteMax
        /// makes the list fill every row with its maximum quantity after it is built.
        /// </summary>
        internal bool _AutoMag = false;
        internal bool _AutoTaille = false;
        internal bool _AutoQteMax = false;
        /// <summary>
        /// Set by every edit or bulk action that changes a value; within this class it goes back to
        /// false only through the Modification property.
        /// </summary>
        bool _Modification = false;
        /// <summary>
        /// Lot size and part of every dictionary key, so entries made under one value are not found
        /// after it changes. Zero makes the quantitatif calculations return 0 and caps typed
        /// quantities at 0.
        /// </summary>
        int _QteLot = 0;
        bool _Quantitatif = false;
        /// <summary>
        /// Holds only entries that an edit changed, or that got a non-zero value in a bulk action;
        /// rows without an entry are drawn from a blank DonneeSaisieLot.
        /// </summary>
        Dictionary<string, DonneeSaisieLot> _DicSaisieLot;
        string _No_Tarification = "";

        /// <summary>
        /// Rounds a price derived from a percentage to
        /// Parametre.CurrentUser.Params.Comportement.TailleDecimal decimals.
        /// </summary>
        public TemplateObjet.ParamsControl.TypeParametre.Arrondi Arrondi;

		/// <summary>
		/// Registers the three edit controls (amount, percent, number). ValideChampSaisie tests
		/// their type to know which kind of value was edited. The constructor then builds the
		/// context menu.
		/// </summary>
		public BrowseSaisieQte()
		{
			this.AppelLigneParLigne +=new TAppelLigneParLigne(BrowseSaisieQte_AppelLigneParLigne);
			ControlSaisies.Add(new RenraLix.AvRControlMonetaire());
			ControlSaisies.Add(new RenraLix.AvRControlP100());
			ControlSaisies.Add(new RenraLix.AvRControlNumerique());
  
			this.ValideChampSaisie +=new PEdit(BrowseSaisieQte_ValideChampSaisie);
            _DicSaisieLot = new Dictionary<string, DonneeSaisieLot>();

            Liste = new List<DonneeSaisieQte>();
            _PvIdMag = new MelnoBex.VMenuItem("Prix identique pour tous les magasins");
            _PvIdMag.Click += new System.EventHandler(_PvIdMag_Click);
            _PvIdTaille = new MelnoBex.VMenuItem("Prix identique pour tous les tailles");
            _PvIdTaille.Click += new System.EventHandler(_PvIdTaille_Click);
            _PvIdAll = new MelnoBex.VMenuItem("Prix Identique pour tous les tailles et tous les magasins");
            _PvIdAll.Click += new System.EventHandler(_PvIdAll_Click);
            _SaisieAutoMag = new MelnoBex.VMenuItem("Prix identique pour tous les magasins");
            _SaisieAutoMag.Click += new System.EventHandler(_SaisieAutoMag_Click);
            _SaisieAutoMag.ActiveChecked = true;
            _SaisieAutoTaille = new MelnoBex.VMenuItem("Prix identique pour tous les tailles");
            _SaisieAutoTaille.ActiveChecked = true;
            _SaisieAutoTaille.Click += new System.EventHandler(_SaisieAutoTaille_Click);
            _QteMax = new MelnoBex.VMenuItem("Quantité maximum");
            _QteMax.Click += new System.EventHandler(_QteMax_Click);
            _SaisieAutoQteMax = new MelnoBex.VMenuItem("Quantité maximum");
            _SaisieAutoQteMax.Click += new System.EventHandler(_SaisieAutoQteMax_Click);
            _SaisieAutoQteMax.ActiveChecked = true;


            _AutoSaisie = new MelnoBex.VMenuItem("Saisie automatique");
            _AutoSaisie.Popup += new System.EventHandler(_AutoSaisie_Popup);

            _ApplicationSaisie = new MelnoBex.VMenuItem("Saisir");

            _QteIdMag = new MelnoBex.VMenuItem("Quantité identique pour tous les magasins");
            _QteIdMag.Click += new System.EventHandler(_QteIdMag_Click);
            _QteIdTaille = new MelnoBex.VMenuItem("Quantité identique pour tous les tailles");
            _QteIdTaille.Click += new System.EventHandler(_QteIdTaille_Click);
            _QteIdAll = new MelnoBex.VMenuItem("Quantité identique pour tous les magasins et tous les tailles");
            _QteIdAll.Click += new System.EventHandler(_QteIdAll_Click);

            _AutoSaisie.MenuItems.AddRange(
            new MelnoBex.VMenuItem[] { _SaisieAutoMag, _SaisieAutoTaille, _SaisieAutoQteMax});
            _ApplicationSaisie.MenuItems.AddRange(
                new MelnoBex.VMenuItem[]{
            _PvIdAll,
            _PvIdMag,
            _PvIdTaille,
            _QteMax,
            _QteIdAll,
            _QteIdMag,
            _QteIdTaille});
            // The two submenus and a separator are appended to the base browse menu;
            // MBrowse_Popup2 moves them to the top each time it opens.
            MBrowse.MenuItems.AddRange(new MelnoBex.VMenuItem[]{
            _ApplicationSaisie, _AutoSaisie, _Sep});
            MBrowse.Popup += new System.EventHandler(MBrowse_Popup2);

            ApresConstructionListe += new Listes.EventBrowse(BrowseSaisieQte_ApresConstructionListe);
		}
        public bool Modification
        {
            get { return _Modification; }
            set { _Modification = value; }
        }
        public bool Quantitatif
        {
            get { return _Quantitatif; }
            set { _Quantitatif = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<string, DonneeSaisieLot> DicSaisieLot
        {
            get { return _DicSaisieLot; }
            set { _DicSaisieLot = value; }
        }

        private void _QteIdAll_Click(object sender, EventArgs e)
        {
            // Reads the quantity currently shown in column 7 of the selected row, not the stored
            // entry, and applies it to every row, each capped by its own maximum.
            DonneeSaisieQte o = (DonneeSaisieQte)GetChampDeReference(Selected);
            int Qte = Convert.ToInt32(Items[Selected].data[7].donnee);
            QteAll(Qte);
        }

        private void _QteIdTaille_Click(object sender, EventArgs e)
        {
            // Same store, all sizes: the row's No_Magasin is passed as the store filter.
            DonneeSaisieQte o = (DonneeSaisieQte)GetChampDeReference(Selected);
            int Qte = Convert.ToInt32(Items[Selected].data[7].donnee);
            QteTaille(Qte, o.No_Magasin);
        }

        private void _QteIdMag_Click(object sender, EventArgs e)
        {
            // Same size in all stores: the row's No_LibTaille is the size filter.
            DonneeSaisieQte o = (DonneeSaisieQte)GetChampDeReference(Selected);
            int Qte = Convert.ToInt32(Items[Selected].data[7].donnee);
            QteMagasin(Qte, o.No_LibTaille);
        }

        private void MBrowse_Popup2(object sender, EventArgs e)
        {
            // Resets the three items to positions 0, 1 and 2 each time the menu opens.
            _ApplicationSaisie.Index = 0;
            _AutoSaisie.Index = 1;
            _Sep.Index = 2;
            // Bulk actions copy from the selected row, so the submenu is enabled only when
            // SelectValide returns true.
            _ApplicationSaisie.Enabled = SelectValide();
        }

        private void _AutoSaisie_Popup(object sender, EventArgs e)
        {
            // Syncs the check marks with the flags, which the click handlers below flip.
            _SaisieAutoQteMax.Checked = _AutoQteMax;
            _SaisieAutoTaille.Checked = _AutoTaille;
            _SaisieAutoMag.Checked = _AutoMag;
        }

        void _SaisieAutoQteMax_Click(object sender, EventArgs e)
        {
            _AutoQteMax = !_AutoQteMax;
        }

        void _QteMax_Click(object sender, EventArgs e)
        {
            _ForceMax();
        }

        void _SaisieAutoTaille_Click(object sender, EventArgs e)
        {
            _AutoTaille = !_AutoTaille;
        }

        void _SaisieAutoMag_Click(object sender, EventArgs e)
        {
            _AutoMag = !_AutoMag;
        }

        void _PvIdAll_Click(object sender, EventArgs e)
        {
            DonneeSaisieQte o = (DonneeSaisieQte)GetChampDeReference(Selected);
            // Column 5 holds {NewPv, symbol}; element 0 is the amount copied to every row.
            decimal Pv = Convert.ToDecimal(((object[])Items[Selected].data[5].donnee)[0]);
            PvAll(Pv);
        }

        void _PvIdTaille_Click(object sender, EventArgs e)
        {
            DonneeSaisieQte o = (DonneeSaisieQte)GetChampDeReference(Selected);
            decimal Pv = Convert.ToDecimal(((object[])Items[Selected].data[5].donnee)[0]);
            PvTaille(Pv, o.No_Magasin);
        }

        void _PvIdMag_Click(object sender, EventArgs e)
        {
            DonneeSaisieQte o = (DonneeSaisieQte)GetChampDeReference(Selected);
            decimal Pv = Convert.ToDecimal(((object[])Items[Selected].data[5].donnee)[0]);
            PvMagasin(Pv, o.No_LibTaille);
        }

       

		/// <summary>
		/// Applies one validated cell edit to the row's entry. The entry is looked up by key or
		/// created unsaved, and it is stored only if the edit changed something, so merely leaving
		/// a cell does not fill the dictionary.
		/// </summary>
		private void BrowseSaisieQte_ValideChampSaisie(object sender, EventArgsEdit e)
		{
            bool bNeuf = false;
            bool bModif = false;
            bool Calcul = false;
            DonneeSaisieQte DonneeDansListe = (DonneeSaisieQte)GetChampDeReference(e.Ligne);
            String Index = String.Format("{0}-{1}-{2}", DonneeDansListe.No_Magasin, _QteLot, DonneeDansListe.No_LibTaille);
            DonneeSaisieLot OldSaisie = null;
            if (_DicSaisieLot.ContainsKey(Index))
            {
                OldSaisie = _DicSaisieLot[Index];
            }
            else
            {
                OldSaisie = newSaisieLot(DonneeDansListe);
                bNeuf = true;
            }
			BListViewItem ItemList = Items[e.Ligne];
			// Percentage edit: NewPv = PV × (1 − P100), rounded. For example, a PV of 100 and a
			// P100 of 0.2 give 80, which is written to column 5.
			if (e.ControlSaisie is RenraLix.AvRControlP100)
			{
				decimal NewP100 = Convert.ToDecimal(e.ControlSaisie.Donnee);
				if (NewP100 != OldSaisie.P100)
				{
					OldSaisie.P100 = NewP100;
                    OldSaisie.NewPv = Arrondi.Round( CalculQtePV(DonneeDansListe) * (1 - NewP100), Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                    ItemList.data[5].donnee = new object[] { OldSaisie.NewPv, DonneeDansListe.Symbole };
                    bModif = true;
                    Calcul = true;
                }
			}
            else if (e.ControlSaisie is RenraLix.AvRControlMonetaire)
            {
                // Amount edit: P100 is recomputed as 1 − NewPv / PV, so 75 against a PV of 100
                // gives 0.25. A zero PV yields 0 instead of dividing by zero.
                decimal NewPv = Convert.ToDecimal(((object[])e.ControlSaisie.Donnee)[0]);
                if (NewPv != OldSaisie.NewPv)
                {
                    OldSaisie.NewPv = NewPv;
                    decimal Pv = CalculQtePV(DonneeDansListe);
                    if (Pv != 0)
                    {
                        OldSaisie.P100 = 1 - NewPv / Pv;
                    }
                    else
                    {
                        OldSaisie.P100 = 0;
                    }
                    ItemList.data[4].donnee = OldSaisie.P100;
                    bModif = true;
                    Calcul = true;
                }
            }
			else if (e.ControlSaisie is RenraLix.AvRControlNumerique)
			{
				// Quantity edit: the ceiling is the lot count from stock plus the entry's existing
				// Qte, or 0 when no lot size is set. For example, with 3 lots from stock and a Qte
				// of 2, typing 8 becomes 5 and the control is reset to 5.
				int NewQte = Convert.ToInt32(e.ControlSaisie.Donnee);
                int Qte = 0;
                if (_QteLot != 0)
                {
                    Qte = CalculQteStock(DonneeDansListe) + OldSaisie.Qte;
                }
                if (NewQte > Qte)
                {
                    NewQte = Qte;
                    e.ControlSaisie.Donnee = Qte;
                }
                if (OldSaisie.NewQte != NewQte)
                {
                    OldSaisie.NewQte = NewQte;
                    ItemList.data[7].donnee = NewQte;
                    bModif = true;
                }
			}
            // A new entry joins the dictionary only when this edit changed it.
            if (bNeuf && bModif)
            {
                _DicSaisieLot.Add(Index, OldSaisie);
            }
            if (bModif)
            {
                _Modification = true;
            }
            // Only price edits propagate. With both auto flags the price goes to every row;
            // otherwise it goes to the same size in all stores, or to all sizes of the same store.
            if (Calcul)
            {
                if (_AutoMag && _AutoTaille)
                {
                    PvAll(OldSaisie.NewPv);
                }
                else if (_AutoMag)
                {
                    PvMagasin(OldSaisie.NewPv, DonneeDansListe.No_LibTaille);
                }
                else if (_AutoTaille)
                {
                    PvTaille(OldSaisie.NewPv, DonneeDansListe.No_Magasin);
                }
            }
            
		}
        /// <summary>
        /// Creates an entry carrying the key fields and the current No_Tarification; the caller
        /// decides whether to add it to the dictionary.
        /// </summary>
        private DonneeSaisieLot newSaisieLot(DonneeSaisieQte DonneeDansListe)
        {
            return new DonneeSaisieLot()
            {
                QteLot = _QteLot,
                No_Magasin = DonneeDansListe.No_Magasin,
                No_LibTaille = DonneeDansListe.No_LibTaille,
                No_Tarification = _No_Tarification
            };
        }

        /// <summary>
        /// Called for each row when the list is built. It fills every column from the row data and
        /// its saved entry, or from a blank entry that is not stored.
        /// </summary>
        private void BrowseSaisieQte_AppelLigneParLigne(List<DonneeSaisieQte> Liste, DonneeSaisieQte DonneeDansListe, BListViewItem Ligne)
		{
            String Index = String.Format("{0}-{1}-{2}", DonneeDansListe.No_Magasin, _QteLot, DonneeDansListe.No_LibTaille);
            DonneeSaisieLot ChampSaisie = null;
            if (_DicSaisieLot.ContainsKey(Index))
            {
                ChampSaisie = _DicSaisieLot[Index];
            }
            else
            {
                ChampSaisie = new DonneeSaisieLot();
            }
            Ligne.data[0].donnee = new object[] { DonneeDansListe.Code_Magasin, DonneeDansListe.NomMagasin, DonneeDansListe.Ville, DonneeDansListe.Societe }; //Magasin
            Ligne.data[1].donnee = new object[] { DonneeDansListe.Postaille, DonneeDansListe.Taille }; //Postaille
            Ligne.data[2].donnee = new object[] { CalculQtePamp(DonneeDansListe), DonneeDansListe.Symbole }; //PA NET
            decimal Pv = CalculQtePV(DonneeDansListe);
            Ligne.data[3].donnee = new object[] { Pv, DonneeDansListe.Symbole }; //PV
            // Shown percentage: 0 when there is no new price, the saved P100 if it is non-zero,
            // otherwise a value derived from NewPv and PV that guards against a zero PV.
            if (ChampSaisie.NewPv == 0)
            {
                Ligne.data[4].donnee = 0;
            }
            else if (ChampSaisie.P100 != 0)
            {
                Ligne.data[4].donnee = ChampSaisie.P100;
            }
            else if (Pv != 0)
            {
                Ligne.data[4].donnee = 1 - ChampSaisie.NewPv / Pv; //%
            }
            else
            {
                Ligne.data[4].donnee = 0; //%
            }
            Ligne.data[5].donnee = new object[] { ChampSaisie.NewPv, DonneeDansListe.Symbole }; //Nouveau PV 
            // Column 6 is the maximum lot quantity, the same ceiling used when a quantity is
            // typed.
            if (_QteLot != 0)
            {
                Ligne.data[6].donnee = CalculQteStock(DonneeDansListe) + ChampSaisie.Qte; //Qte lot
            }
            else
            {
                Ligne.data[6].donnee = 0; //Qte lot
            }
            Ligne.data[7].donnee = ChampSaisie.NewQte;
            // The cell after the last visible column carries the row's source object.
            Ligne.data[Columns.Count].donnee = DonneeDansListe;
		}

        /// <summary>
        /// Wrappers over ChangePv; an empty string disables that filter.
        /// </summary>
        private void PvAll(decimal Pv)
        {
            ChangePv(Pv, "", "");
        }
        private void PvMagasin(decimal Pv, String No_LibTaille)
        {
            ChangePv(Pv, "", No_LibTaille);
        }
        private void PvTaille(decimal Pv, String No_Magasin)
        {
            ChangePv(Pv, No_Magasin, "");
        }

        /// <summary>
        /// Sets the new price on every row matching the non-empty filters, recomputing P100 and
        /// columns 4 and 5 only where the price differs. A missing entry is created and kept only
        /// if its NewPv ends up non-zero. Invalidate repaints the grid once at the end.
        /// </summary>
        private void ChangePv(decimal Pv, String No_Magasin, String No_LibTaille)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                bool bNew = false;
                DonneeSaisieQte o = (DonneeSaisieQte)GetChampDeReference(i);
                if (No_Magasin != "" && No_Magasin != o.No_Magasin) continue;
                if (No_LibTaille != "" && No_LibTaille != o.No_LibTaille) continue;
                String Index = String.Format("{0}-{1}-{2}", o.No_Magasin, _QteLot, o.No_LibTaille);
                DonneeSaisieLot ChampSaisie = null;
                if (_DicSaisieLot.ContainsKey(Index))
                {
                    ChampSaisie = _DicSaisieLot[Index];
                }
                else
                {
                    ChampSaisie = newSaisieLot(o);
                    bNew = true;
                }
                if (Pv != ChampSaisie.NewPv)
                {
                    ChampSaisie.NewPv = Pv;
                    decimal Pvtemp = CalculQtePV(o);
                    if (Pvtemp != 0)
                    {
                        ChampSaisie.P100 = 1 - Pv / Pvtemp;
                    }
                    else
                    {
                        ChampSaisie.P100 = 0;
                    }
                    Items[i].data[4].donnee = ChampSaisie.P100;
                    Items[i].data[5].donnee = new object[] { ChampSaisie.NewPv, o.Symbole };
                    _Modification = true;
                }
                if (ChampSaisie.NewPv != 0)
                {
                    if (bNew)
                    {
                        _DicSaisieLot.Add(Index, ChampSaisie);
                    }
                }
            }
            Invalidate();
        }

        /// <summary>
        /// Sets every row's new quantity to its ceiling (lot count from stock plus the saved Qte),
        /// and keeps new entries only when that ceiling is non-zero.
        /// </summary>
        private void _ForceMax()
        {
            for (int i = 0; i < Items.Count; i++)
            {
                bool bNew = false;
                DonneeSaisieQte o = (DonneeSaisieQte)GetChampDeReference(i);
                String Index = String.Format("{0}-{1}-{2}", o.No_Magasin, _QteLot, o.No_LibTaille);
                DonneeSaisieLot ChampSaisie = null;
                if (_DicSaisieLot.ContainsKey(Index))
                {
                    ChampSaisie = _DicSaisieLot[Index];
                }
                else
                {
                    ChampSaisie = newSaisieLot(o);
                    bNew = true;
                }
                int Qte = CalculQteStock(o) + ChampSaisie.Qte;
                if (ChampSaisie.NewQte != Qte)
                {
                    ChampSaisie.NewQte = Qte;
                    Items[i].data[7].donnee = ChampSaisie.NewQte;
                    _Modification = true;
                }
                if (ChampSaisie.NewQte != 0)
                {
                    if (bNew)
                    {
                        _DicSaisieLot.Add(Index, ChampSaisie);
                    }
                }
            }
            Invalidate();
        }

        /// <summary>
        /// After the list is rebuilt, fills in maximum quantities when the auto option is on.
        /// </summary>
        private void BrowseSaisieQte_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            if (_AutoQteMax)
            {
                _ForceMax();
            }
        }
        #region "Qte"
        private void QteAll(int Qte)
        {
            ChangeQte(Qte, "", "");
        }
        private void QteMagasin(int Qte, String No_LibTaille)
        {
            ChangeQte(Qte, "", No_LibTaille);
        }
        private void QteTaille(int Qte, String No_Magasin)
        {
            ChangeQte(Qte, No_Magasin, "");
        }

        /// <summary>
        /// Works like ChangePv for quantities: each matching row gets Qte capped at its own
        /// ceiling, so one click can give different values per row. For example, 10 becomes 4 where
        /// only 4 lots are available.
        /// </summary>
        private void ChangeQte(int Qte, String No_Magasin, String No_LibTaille)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                bool bNew = false;
                DonneeSaisieQte o = (DonneeSaisieQte)GetChampDeReference(i);
                if (No_Magasin != "" && No_Magasin != o.No_Magasin) continue;
                if (No_LibTaille != "" && No_LibTaille != o.No_LibTaille) continue;
                String Index = String.Format("{0}-{1}-{2}", o.No_Magasin, _QteLot, o.No_LibTaille);
                DonneeSaisieLot ChampSaisie = null;
                if (_DicSaisieLot.ContainsKey(Index))
                {
                    ChampSaisie = _DicSaisieLot[Index];
                }
                else
                {
                    ChampSaisie = newSaisieLot(o);
                    bNew = true;
                }
                int iQte = Qte;
                int QteDuJour = CalculQteStock(o) + ChampSaisie.Qte;
                if (iQte > QteDuJour)
                {
                    iQte = QteDuJour;
                }
                if (ChampSaisie.NewQte != iQte)
                {
                    ChampSaisie.NewQte = iQte;
                    Items[i].data[7].donnee = ChampSaisie.NewQte;
                    _Modification = true;
                }
                if (ChampSaisie.NewQte != 0)
                {
                    if (bNew)
                    {
                        _DicSaisieLot.Add(Index, ChampSaisie);
                    }
                }
            }
            Invalidate();
        }
        #endregion
        #region "Calcul Qte"
        /// <summary>
        /// Counts the whole lots the stock allows. In quantitatif mode it is the first article's
        /// stock divided by the lot size (integer division, 0 if the lot size is 0). Otherwise it
        /// is the minimum of Stock / Qte over articles with non-zero Qte, so stock 10 per 2 and
        /// stock 9 per 3 give min(5, 3) = 3. With no such article the int.MaxValue sentinel remains
        /// and 0 is returned.
        /// </summary>
        private int CalculQteStock(DonneeSaisieQte DonneeDansListe)
        {
            if (_Quantitatif)
            {
                if (_QteLot != 0)
                {
                    return DonneeDansListe.DonneeArticle[0].Stock / _QteLot;
                }
            }
            else
            {
                int iQte = int.MaxValue;
                for (int i = 0; i < DonneeDansListe.DonneeArticle.Count; i++)
                {
                    if (DonneeDansListe.DonneeArticle[i].Qte != 0)
                    {
                        int Temp = DonneeDansListe.DonneeArticle[i].Stock / DonneeDansListe.DonneeArticle[i].Qte;
                        if (iQte > Temp)
                        {
                            iQte = Temp;
                        }
                    }
                }
                if (iQte != int.MaxValue)
                {
                    return iQte;
                }
            }
            return 0;
        }
        /// <summary>
        /// Lot sale price: the first article's Pv × lot size in quantitatif mode, otherwise the sum
        /// of Pv × Qte, e.g. 5 × 2 + 10 × 1 = 20. It is the base for every percentage.
        /// </summary>
        private decimal CalculQtePV(DonneeSaisieQte DonneeDansListe)
        {
            if (_Quantitatif)
            {
                if (_QteLot != 0)
                {
                    return DonneeDansListe.DonneeArticle[0].Pv * _QteLot;
                }
            }
            else
            {
                decimal Pv = 0;
                for (int i = 0; i < DonneeDansListe.DonneeArticle.Count; i++)
                {
                    Pv += DonneeDansListe.DonneeArticle[i].Pv * DonneeDansListe.DonneeArticle[i].Qte;
                }
                return Pv;
            }
            return 0;
        }
        /// <summary>
        /// Same rule applied to Pamp; it feeds the net purchase column.
        /// </summary>
        private decimal CalculQtePamp(DonneeSaisieQte DonneeDansListe)
        {
            if (_Quantitatif)
            {
                if (_QteLot != 0)
                {
                    return DonneeDansListe.DonneeArticle[0].Pamp * _QteLot;
                }
            }
            else
            {
                decimal Pamp = 0;
                for (int i = 0; i < DonneeDansListe.DonneeArticle.Count; i++)
                {
                    Pamp += DonneeDansListe.DonneeArticle[i].Pamp * DonneeDansListe.DonneeArticle[i].Qte;
                }
                return Pamp;
            }
            return 0;
        }
        /// <summary>
        /// Same rule applied to Pa.
        /// </summary>
        private decimal CalculQtePa(DonneeSaisieQte DonneeDansListe)
        {
            if (_Quantitatif)
            {
                if (_QteLot != 0)
                {
                    return DonneeDansListe.DonneeArticle[0].Pa * _QteLot;
                }
            }
            else
            {
                decimal Pa = 0;
                for (int i = 0; i < DonneeDansListe.DonneeArticle.Count; i++)
                {
                    Pa += DonneeDansListe.DonneeArticle[i].Pa * DonneeDansListe.DonneeArticle[i].Qte;
                }
                return Pa;
            }
            return 0;
        }
        /// <summary>
        /// Same rule applied to Pa_HC.
        /// </summary>
        private decimal CalculQtePa_HC(DonneeSaisieQte DonneeDansListe)
        {
            if (_Quantitatif)
            {
                if (_QteLot != 0)
                {
                    return DonneeDansListe.DonneeArticle[0].Pa_HC * _QteLot;
                }
            }
            else
            {
                decimal Pa = 0;
                for (int i = 0; i < DonneeDansListe.DonneeArticle.Count; i++)
                {
                    Pa += DonneeDansListe.DonneeArticle[i].Pa_HC * DonneeDansListe.DonneeArticle[i].Qte;
                }
                return Pa;
            }
            return 0;
        }


        /// <summary>
        /// The static forms take lot size and mode as arguments, so the lot cost can be computed
        /// without a grid instance; they follow the same rule as the instance versions.
        /// </summary>
        public static decimal CalculQtePa_HC(DonneeSaisieQte DonneeDansListe, int QteLot, bool Quantitatif)
        {
            if (Quantitatif)
            {
                if (QteLot != 0)
                {
                    return DonneeDansListe.DonneeArticle[0].Pa_HC * QteLot;
                }
            }
            else
            {
                decimal Pa = 0;
                for (int i = 0; i < DonneeDansListe.DonneeArticle.Count; i++)
                {
                    Pa += DonneeDansListe.DonneeArticle[i].Pa_HC * DonneeDansListe.DonneeArticle[i].Qte;
                }
                return Pa;
            }
            return 0;
        }

        public static decimal CalculQtePamp(DonneeSaisieQte DonneeDansListe, int QteLot, bool Quantitatif)
        {
            if (Quantitatif)
            {
                if (QteLot != 0)
                {
                    return DonneeDansListe.DonneeArticle[0].Pamp * QteLot;
                }
            }
            else
            {
                decimal Pamp = 0;
                for (int i = 0; i < DonneeDansListe.DonneeArticle.Count; i++)
                {
                    Pamp += DonneeDansListe.DonneeArticle[i].Pamp * DonneeDansListe.DonneeArticle[i].Qte;
                }
                return Pamp;
            }
            return 0;
        }
        #endregion

        /// <summary>
        /// Changing it after entries exist changes the key under which rows look them up.
        /// </summary>
        public int QteLot
        {
            get { return _QteLot; }
            set { _QteLot = value; }
        }

        /// <summary>
        /// Copied into each newly created entry; existing entries keep the value they were created
        /// with.
        /// </summary>
        public string No_Tarification
        {
            get { return _No_Tarification; }
            set { _No_Tarification = value; }
        }
    }
}

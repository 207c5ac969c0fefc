namespace Clients.Carte
{
	public partial class ParamTypeCarteModif : TemplateRecord.RecordTClassWrite
	{
		private void _ControlAffichage()
		{
			if (vCheckCodage.Checked) vEncodage.Enabled = true;
			else vEncodage.Enabled = false;

			switch ((GestionBase.Carte.Validite)avValidite.SelectedItem)
			{
				case GestionBase.Carte.Validite.Fix:
					vFix.Visible = true;
					vNbj.Visible = false;
					vNumericNbj.Visible = false;
					vScriptDate.Visible = true;
					vCheckAutoChange.Enabled = true;
				break;

				case GestionBase.Carte.Validite.RelativeCreation:
					vCheckAutoChange.Enabled = true;
					vFix.Visible = false;
					vNbj.Visible = true;
					vNumericNbj.Visible = true;
					vScriptDate.Visible = false;
				break;

				case GestionBase.Carte.Validite.RelativeVente:
					vCheckAutoChange.Checked = true;
					vCheckAutoChange.Enabled = false;
					vFix.Visible = false;
					vNbj.Visible = true;
					vNumericNbj.Visible = true;
					vScriptDate.Visible = false;
				break;

				default:
					vCheckAutoChange.Checked = false;
					vCheckAutoChange.Enabled = false;
					vFix.Visible = false;
					vNbj.Visible = false;
					vNumericNbj.Visible = false;
					vScriptDate.Visible = false;
				break;
			}

			if (vCheckFiltre.Checked)
			{
				filters.Enabled = true;
				vCheckArtErr.Enabled = true;
			}
			else
			{
				filters.Enabled = false;
				vCheckArtErr.Enabled = false;
			}

			switch ((GestionBase.Carte.TypeCarte)avTypeCarte.SelectedItem)
			{
				case GestionBase.Carte.TypeCarte.CarteFidelite:
					if (vTabTypeCarte.TabPages.IndexOf(vRemise) >= 0) vTabTypeCarte.TabPages.Remove(vRemise);
					if (vTabTypeCarte.TabPages.IndexOf(vPoint) >= 0) vTabTypeCarte.TabPages.Remove(vPoint);
					if (vTabTypeCarte.TabPages.IndexOf(vFidelite) < 0) vTabTypeCarte.TabPages.Add(vFidelite);


					switch ((GestionBase.Carte.Declancheur)avFideliteDeclancheur.SelectedItem)
					{
						case GestionBase.Carte.Declancheur.MontantCumule:
						case GestionBase.Carte.Declancheur.MontantDebit:
							bFideliteSeuil.Text = LoadResources.LoadPack.Translate("Montant");
							bFideliteSeuil.FormatChamp = Listes.ColumnCasing.Upper;
							ListeFideliteSeuil.Invalidate();
							vFideliteRepate.Enabled = true;
							vFidelitePaliers.Enabled = true;
							ListeFideliteSeuil.Enabled = true;
							vFideliteAvantage.Enabled = true;
							break;
						case GestionBase.Carte.Declancheur.ArticleCumule:
						case GestionBase.Carte.Declancheur.ArticleDebit:
							bFideliteSeuil.Text = LoadResources.LoadPack.Translate("Nombre d'articles");
							bFideliteSeuil.FormatChamp = Listes.ColumnCasing.Lower;
							ListeFideliteSeuil.Invalidate();
							vFideliteRepate.Enabled = true;
							vFidelitePaliers.Enabled = true;
							ListeFideliteSeuil.Enabled = true;
							vFideliteAvantage.Enabled = true;
							break;
						case GestionBase.Carte.Declancheur.Passage:
							bFideliteSeuil.Text = LoadResources.LoadPack.Translate("Nombre de passages");
							bFideliteSeuil.FormatChamp = Listes.ColumnCasing.Lower;
							ListeFideliteSeuil.Invalidate();
							vFideliteRepate.Enabled = true;
							vFidelitePaliers.Enabled = true;
							ListeFideliteSeuil.Enabled = true;
							vFideliteAvantage.Enabled = true;
							break;
						default:
							vFideliteRepate.Enabled = false;
							vFidelitePaliers.Enabled = false;
							ListeFideliteSeuil.Enabled = false;
							vFideliteAvantage.Enabled = false;
							bFideliteSeuil.Text = "";
							break;

					}

					switch ((GestionBase.Carte.Declancheur)avFideliteDeclancheur.SelectedItem)
					{
						case GestionBase.Carte.Declancheur.Passage:
						case GestionBase.Carte.Declancheur.GestionExterieur:
							vCheckCompteur.Enabled = true;
							break;
						default:
							vCheckCompteur.Enabled = false;
							vCheckCompteur.Checked = false;
							break;
					}

					if (vFideliteCadeaux.Checked)
					{
						if (vFideliteTabAvantage.TabPages.IndexOf(vFideliteTabCadeaux) < 0) vFideliteTabAvantage.TabPages.Add(vFideliteTabCadeaux);
					}

					else if (vFideliteTabAvantage.TabPages.IndexOf(vFideliteTabCadeaux) >= 0) vFideliteTabAvantage.TabPages.Remove(vFideliteTabCadeaux);

					switch ((GestionBase.Carte.Avantage)avFideliteAvantage.SelectedItem)
					{
						case GestionBase.Carte.Avantage.PourcentageTotal:
						case GestionBase.Carte.Avantage.PourcentageDebit:
							{
								if (vFideliteTabAvantage.TabPages.IndexOf(vFideliteTabMessage) >= 0) vFideliteTabAvantage.TabPages.Remove(vFideliteTabMessage);
								if (vFideliteTabAvantage.TabPages.IndexOf(vFideliteTabMontanFix) >= 0) vFideliteTabAvantage.TabPages.Remove(vFideliteTabMontanFix);
								if (vFideliteTabAvantage.TabPages.IndexOf(vFideliteTabP100) < 0) vFideliteTabAvantage.TabPages.Add(vFideliteTabP100);
								if (vFideliteTabAvantage.TabPages.IndexOf(vFideliteTabSArticle) >= 0) vFideliteTabAvantage.TabPages.Remove(vFideliteTabSArticle);
								if (vTabTypeCarte.TabPages.IndexOf(vTArrondi) < 0) vTabTypeCarte.TabPages.Add(vTArrondi);
							}
							break;
						case GestionBase.Carte.Avantage.Montant:
							if (vFideliteTabAvantage.TabPages.IndexOf(vFideliteTabMessage) >= 0) vFideliteTabAvantage.TabPages.Remove(vFideliteTabMessage);
							if (vFideliteTabAvantage.TabPages.IndexOf(vFideliteTabMontanFix) < 0) vFideliteTabAvantage.TabPages.Add(vFideliteTabMontanFix);
							if (vFideliteTabAvantage.TabPages.IndexOf(vFideliteTabP100) >= 0) vFideliteTabAvantage.TabPages.Remove(vFideliteTabP100);
							if (vFideliteTabAvantage.TabPages.IndexOf(vFideliteTabSArticle) >= 0) vFideliteTabAvantage.TabPages.Remove(vFideliteTabSArticle);
							if (vTabTypeCarte.TabPages.IndexOf(vTArrondi) >= 0) vTabTypeCarte.TabPages.Remove(vTArrondi);
							break;

						case GestionBase.Carte.Avantage.SelonArticle:
							if (vFideliteTabAvantage.TabPages.IndexOf(vFideliteTabMessage) >= 0) vFideliteTabAvantage.TabPages.Remove(vFideliteTabMessage);
							if (vFideliteTabAvantage.TabPages.IndexOf(vFideliteTabMontanFix) >= 0) vFideliteTabAvantage.TabPages.Remove(vFideliteTabMontanFix);
							if (vFideliteTabAvantage.TabPages.IndexOf(vFideliteTabP100) >= 0) vFideliteTabAvantage.TabPages.Remove(vFideliteTabP100);
							if (vFideliteTabAvantage.TabPages.IndexOf(vFideliteTabSArticle) < 0) vFideliteTabAvantage.TabPages.Add(vFideliteTabSArticle);
							if (vTabTypeCarte.TabPages.IndexOf(vTArrondi) >= 0) vTabTypeCarte.TabPages.Remove(vTArrondi);
							break;

						case GestionBase.Carte.Avantage.TypeMessage:
							if (vFideliteTabAvantage.TabPages.IndexOf(vFideliteTabMessage) < 0) vFideliteTabAvantage.TabPages.Add(vFideliteTabMessage);
							if (vFideliteTabAvantage.TabPages.IndexOf(vFideliteTabMontanFix) >= 0) vFideliteTabAvantage.TabPages.Remove(vFideliteTabMontanFix);
							if (vFideliteTabAvantage.TabPages.IndexOf(vFideliteTabP100) >= 0) vFideliteTabAvantage.TabPages.Remove(vFideliteTabP100);
							if (vFideliteTabAvantage.TabPages.IndexOf(vFideliteTabSArticle) >= 0) vFideliteTabAvantage.TabPages.Remove(vFideliteTabSArticle);
							if (vTabTypeCarte.TabPages.IndexOf(vTArrondi) >= 0) vTabTypeCarte.TabPages.Remove(vTArrondi);
							break;

						default:
							if (vFideliteTabAvantage.TabPages.IndexOf(vFideliteTabMessage) >= 0) vFideliteTabAvantage.TabPages.Remove(vFideliteTabMessage);
							if (vFideliteTabAvantage.TabPages.IndexOf(vFideliteTabMontanFix) >= 0) vFideliteTabAvantage.TabPages.Remove(vFideliteTabMontanFix);
							if (vFideliteTabAvantage.TabPages.IndexOf(vFideliteTabP100) >= 0) vFideliteTabAvantage.TabPages.Remove(vFideliteTabP100);
							if (vFideliteTabAvantage.TabPages.IndexOf(vFideliteTabSArticle) >= 0) vFideliteTabAvantage.TabPages.Remove(vFideliteTabSArticle);
							if (vTabTypeCarte.TabPages.IndexOf(vTArrondi) >= 0) vTabTypeCarte.TabPages.Remove(vTArrondi);
							break;
					}

					break;

				case GestionBase.Carte.TypeCarte.CartePoint:
					
					if (vTabTypeCarte.TabPages.IndexOf(vRemise) >= 0) vTabTypeCarte.TabPages.Remove(vRemise);
					if (vTabTypeCarte.TabPages.IndexOf(vPoint) < 0) vTabTypeCarte.TabPages.Add(vPoint);
					if (vTabTypeCarte.TabPages.IndexOf(vFidelite) >= 0) vTabTypeCarte.TabPages.Remove(vFidelite);
					if (vTabTypeCarte.TabPages.IndexOf(vTArrondi) >= 0) vTabTypeCarte.TabPages.Remove(vTArrondi);

					switch ((GestionBase.Carte.Declancheur)avPointDeclancheur.SelectedItem)
					{
						case GestionBase.Carte.Declancheur.MontantCumule:
						case GestionBase.Carte.Declancheur.MontantDebit:
							bPointSeuil.Text = LoadResources.LoadPack.Translate("Montant");
							bPointSeuil.FormatChamp = Listes.ColumnCasing.Upper;
							ListePointSeuil.Invalidate();
							vPointRepate.Enabled = true;
							vPointPaliers.Enabled = true;
							ListePointSeuil.Enabled = true;
							vFideliteAvantage.Enabled = true;
							vPointAvantage.Enabled = true;
							break;
						case GestionBase.Carte.Declancheur.ArticleCumule:
						case GestionBase.Carte.Declancheur.ArticleDebit:
							bPointSeuil.Text = LoadResources.LoadPack.Translate("Nombre d'articles");
							bPointSeuil.FormatChamp = Listes.ColumnCasing.Lower;
							ListePointSeuil.Invalidate();
							vPointRepate.Enabled = true;
							vPointPaliers.Enabled = true;
							ListePointSeuil.Enabled = true;
							vFideliteAvantage.Enabled = true;
							vPointAvantage.Enabled = true;
							break;
						case GestionBase.Carte.Declancheur.Passage:
							bPointSeuil.Text = LoadResources.LoadPack.Translate("Nombre de passages");
							bPointSeuil.FormatChamp = Listes.ColumnCasing.Lower;
							ListePointSeuil.Invalidate();
							vPointRepate.Enabled = true;
							vPointPaliers.Enabled = true;
							ListePointSeuil.Enabled = true;
							vFideliteAvantage.Enabled = true;
							vPointAvantage.Enabled = true;
							break;
						default:
							vPointRepate.Enabled = false;
							vPointPaliers.Enabled = false;
							ListePointSeuil.Enabled = false;
							vFideliteAvantage.Enabled = false;
							bPointSeuil.Text = "";
							vPointAvantage.Enabled = false;
							break;

					}

					if (vPointCadeaux.Checked)
					{
						if (vPointTabAvantage.TabPages.IndexOf(vPointTabCadeaux) < 0) vPointTabAvantage.TabPages.Add(vPointTabCadeaux);
					}

					else if (vPointTabAvantage.TabPages.IndexOf(vPointTabCadeaux) >= 0) vPointTabAvantage.TabPages.Remove(vPointTabCadeaux);
					

					if (vPointMontant.Checked)
					{
						if (vPointTabAvantage.TabPages.IndexOf(vPointTabMontant) < 0) vPointTabAvantage.TabPages.Add(vPointTabMontant);
					}

					else if (vPointTabAvantage.TabPages.IndexOf(vPointTabMontant) >= 0) vPointTabAvantage.TabPages.Remove(vPointTabMontant);


					if (vPointPourcentage.Checked)
					{
						if (vPointTabAvantage.TabPages.IndexOf(vPointTabPourcentage) < 0) vPointTabAvantage.TabPages.Add(vPointTabPourcentage);
					}

					else if (vPointTabAvantage.TabPages.IndexOf(vPointTabPourcentage) >= 0) vPointTabAvantage.TabPages.Remove(vPointTabPourcentage);
					

					break;

				case GestionBase.Carte.TypeCarte.CarteRemise:

					if (vTabTypeCarte.TabPages.IndexOf(vRemise) < 0) vTabTypeCarte.TabPages.Add(vRemise);
					if (vTabTypeCarte.TabPages.IndexOf(vPoint) >= 0) vTabTypeCarte.TabPages.Remove(vPoint);
					if (vTabTypeCarte.TabPages.IndexOf(vFidelite) >= 0) vTabTypeCarte.TabPages.Remove(vFidelite);
					if (vTabTypeCarte.TabPages.IndexOf(vTArrondi) < 0) vTabTypeCarte.TabPages.Add(vTArrondi);


				break;

				default:
					if (vTabTypeCarte.TabPages.IndexOf(vRemise) >= 0) vTabTypeCarte.TabPages.Remove(vRemise);
					if (vTabTypeCarte.TabPages.IndexOf(vPoint) >= 0) vTabTypeCarte.TabPages.Remove(vPoint);
					if (vTabTypeCarte.TabPages.IndexOf(vFidelite) >= 0) vTabTypeCarte.TabPages.Remove(vFidelite);
					if (vTabTypeCarte.TabPages.IndexOf(vTArrondi) >= 0) vTabTypeCarte.TabPages.Remove(vTArrondi);
					break;
			}

			if (_Reference == "") vSModele.Enabled = false;
			else vSModele.Enabled = true;

		}
		private void _DataChanged(object sender, System.EventArgs e)
		{

			_ControlAffichage();
		}
		private void avTypeCarte_DataChanged(object sender, System.EventArgs e)
		{
			switch ((GestionBase.Carte.TypeCarte)avTypeCarte.SelectedItem)
			{
				case GestionBase.Carte.TypeCarte.CarteFidelite:
					if (_OptionCarteSelect.ActionCarte != (GestionBase.Carte.TypeCarte)avTypeCarte.SelectedItem)
					{
						_OptionCarteSelect = new GestionBase.Carte.TFidelite();
						_Selecteurs.Clear();
					}
					break;

				case GestionBase.Carte.TypeCarte.CartePoint:
					if (_OptionCarteSelect.ActionCarte != (GestionBase.Carte.TypeCarte)avTypeCarte.SelectedItem)
					{
						_OptionCarteSelect = new GestionBase.Carte.TPoint();
						_Selecteurs.Clear();
					}
					break;
				case GestionBase.Carte.TypeCarte.CarteRemise:
					if (_OptionCarteSelect.ActionCarte != (GestionBase.Carte.TypeCarte)avTypeCarte.SelectedItem)
					{
						_OptionCarteSelect = new GestionBase.Carte.TRemise();
						_Selecteurs.Clear();
					}
					break;
				default:
					_OptionCarteSelect = new GestionBase.Carte.TOptionCarte();
					_Selecteurs.Clear();
					break;
			}

			_Affecte();
			_ControlAffichage();
		}

		private void vFidelitePaliers_DataChanged(object sender, System.EventArgs e)
		{
			_Controle_listeFidelite(ListeFideliteSeuil);
			_Controle_listeFidelite(ListeFideliteCadeaux);
			_Controle_listeFidelite(ListFidelitePourcentage);
			_Controle_listeFidelite(ListFideliteMontant);
		}

		private void vPointPaliers_DataChanged(object sender, System.EventArgs e)
		{
			_Controle_listePoint(ListePointSeuil);
			_Controle_listePoint(ListPointMontant);
			_Controle_listePoint(ListPointPourcentage);
		}

		private void TWListeFideliteCadeaux_EventCreation(object sender, Listes.BrowseEventDataArgs e)
		{
			e.BrowseContext = new object[] { TWListeFideliteCadeaux.ClassWrites, RepCommon.TypeSelecteur.Cadeaux };
		}

		private void TWListeFideliteArticle_EventCreation(object sender, Listes.BrowseEventDataArgs e)
		{
			e.BrowseContext = new object[] { TWListeFideliteArticle.ClassWrites, RepCommon.TypeSelecteur.ArticleFix };
		}

		private void TWListePointCadeaux_EventCreation(object sender, Listes.BrowseEventDataArgs e)
		{
			e.BrowseContext = new object[] { TWListePointCadeaux.ClassWrites, RepCommon.TypeSelecteur.Cadeaux };
		}

		private void avMultiMagasin_BrowseGenerated(object sender, System.EventArgs e)
		{
			if (IsInCreation)
			{
				avMultiMagasin.SelectTousMagasin();
			}
			else
			{
				var listMags = new System.Collections.Generic.List<string>();
				foreach (GestionBase.ClassWrite.TCarteMagasin carteMag in _TypeCarte.CarteMagasins)
					listMags.Add(carteMag.No_Magasin);

				avMultiMagasin.LoadListMags(listMags);
			}
			vLibelle.Focus();
		}

		private void vSModele_Click(object sender, System.EventArgs e)
		{
			SaisieModeleCarte fsaisie = new SaisieModeleCarte();
			fsaisie.No_Ent = _TypeCarte.No_Interne;
			fsaisie.ShowOwned(this.FindForm());
		}

		private void vAddPoint_Click(object sender, System.EventArgs e)
		{
			ListPointMontant.AnnuleSaisie();
			ListPointMontant.Items.Add(new Listes.BListViewItem(new object[] { 0, 0 }));
			ListPointMontant.Focus();
			ListPointMontant.Selected = ListPointMontant.Items.Count - 1;
			ListPointMontant.EditCase(ListPointMontant.Items.Count - 1, 0);
		}
	}
}

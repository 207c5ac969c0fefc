/*
 * Event handlers for the card-type editor: disposal, removing and adding rows in two editable
 * point lists, keeping linked checkboxes in step, and a duplicate-article check on selector lists.
 * The check builds one UNION query from the selectors whose Quarantaine is 0 and runs it through
 * an SQLReader. The row callback flags a repeated article number. The completion callback stores
 * that flag per selector collection in _dicErreurSelecteur, recomputes _ErreurCoherence and calls
 * CheckData. _dicReaderSelecteur links each running reader back to the collection it checks.
 */
using System;
using System.Windows.Forms;
using VReport;
using ObnoTor.VirtualForms;
using ObnoTor;
using RenraLix;
using TemplateRecord;



namespace Clients.Carte
{
	public partial class ParamTypeCarteModif : TemplateRecord.RecordTClassWrite
	{
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// clique sur icone Suppression "unique"
		/// </summary>
		void vSuppPoint_Click(object sender, System.EventArgs e)
		{
			// Removes the selected row. If rows remain and the old index now points past the end,
			// the last row is selected instead: with 3 rows and row 2 removed, Selected 2 becomes
			// 1. Editing then opens on the last row's first column, whichever row is selected.
			if (this.ListPointMontant.SelectValide())
			{
				// Supprimer la ligne
				this.ListPointMontant.Items.Remove(this.ListPointMontant.Items[this.ListPointMontant.Selected]);

				// Il reste des lignes
				if (this.ListPointMontant.Items.Count > 0)
				{
					// Sélectionner la ligne
					if (!this.ListPointMontant.SelectValide()) this.ListPointMontant.Selected = this.ListPointMontant.Items.Count - 1;

					// Se mettre en édition
					this.ListPointMontant.Focus();
					this.ListPointMontant.EditCase(this.ListPointMontant.Items.Count - 1, 0);
				}
			}
		}



		/// <summary>
		/// clique sur icone Ajout Ligne
		/// </summary>
		void vAddPointP_Click(object sender, System.EventArgs e)
		{
			// AnnuleSaisie is called before the list changes. A row of two zeros is then appended,
			// selected as the last index and opened for editing in column 0.
			this.ListPointPourcentage.AnnuleSaisie();
			this.ListPointPourcentage.Items.Add(new Listes.BListViewItem(new object[] { 0, 0 }));
			this.ListPointPourcentage.Focus();

            this.ListPointPourcentage.Selected = this.ListPointPourcentage.Items.Count - 1;
            this.ListPointPourcentage.EditCase(this.ListPointPourcentage.Items.Count - 1, 0);

		}



		/// <summary>
		/// clique sur icone Suppression
		/// </summary>
		void vSuppPointP_Click(object sender, System.EventArgs e)
		{
			// Same removal and reselection rule as vSuppPoint_Click, applied to the percentage
			// list.
			if (this.ListPointPourcentage.SelectValide())
			{
				// Supprimer la ligne
				this.ListPointPourcentage.Items.Remove(this.ListPointPourcentage.Items[this.ListPointPourcentage.Selected]);

				// Il reste des lignes
				if (this.ListPointPourcentage.Items.Count > 0)
				{
					// Sélectionner la ligne
					if (!this.ListPointPourcentage.SelectValide()) this.ListPointPourcentage.Selected = this.ListPointPourcentage.Items.Count - 1;

					// Se mettre en édition
					this.ListPointPourcentage.Focus();
					this.ListPointPourcentage.EditCase(this.ListPointPourcentage.Items.Count - 1, 0);
				}
			}
		}





		/// <summary>
		/// Reads column 0, the article number, from each row. The first repeat sets
		/// ContextReturnData to true and stops reading; reaching the end sets it to false. UNION
		/// merges identical rows, and the second column holds the selector index, so a repeat means
		/// two selectors match the same article. For example, rows (A,1), (B,1), (A,2) give true at
		/// the third row.
		/// </summary>
		private void reader_DatasTraitment(LienSGBDM.SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
		{
            System.Collections.Generic.Dictionary<string, bool> _dicListeArticle = new System.Collections.Generic.Dictionary<string, bool>();
			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();

				string strNoArticle = SqlDataResult.DataReader.GetString(0);
				if (_dicListeArticle.ContainsKey(strNoArticle))
				{
					Reader.ContextReturnData = true;
					return;
				}
				_dicListeArticle.Add(strNoArticle,true);
			}
			
			Reader.ContextReturnData = false;
		}


		/// <summary>
		/// Closes each non-null hot spot in _ListeErreur that is still open. The list itself keeps
		/// its entries.
		/// </summary>
		void _SuppErreur()
		{
			// Supprimer l'erreur du dernier 
			foreach (VCtrlHotSpot CtrlError in _ListeErreur)
			{
				if (CtrlError != null && !CtrlError.Closed)
				{
					CtrlError.Close();
				}
			}
		}



		/// <summary>
		/// Après création
		/// </summary>
		void TWListeFideliteCadeaux_EventApresCreation(object sender, Listes.EventRecord e)
		{
			// Whenever the window of the created edit control reports ApresParentReactive, the
			// gift selectors are checked again.
			e.CtrlModif.GetWindow().ApresParentReactive += new EventHandler(ParamTypeCarteModif_ApresParentReactive2);
		}
		void ParamTypeCarteModif_ApresParentReactive2(object sender, EventArgs e)
		{
			_RechercheSelecteur(TWListeFideliteCadeaux.ClassWrites as GestionBase.ClassWrite.TSelecteurs);
		}

		/// <summary>
		/// Recherche si le selecteur ne contient pas 2 fois le même article
		/// </summary>
		/// <param name="Selecteurs"></param>
		void _RechercheSelecteur(GestionBase.ClassWrite.TSelecteurs Selecteurs)
		{
			// In design mode no query is built or run.
			if (Parametre.Params.DesignMode) return;

			string Requete = "";
			ExtractionWindow.FrontEndFilterComponent fFrontEnd = new ExtractionWindow.FrontEndFilterComponent();
			fFrontEnd.FilterQuery(string.Format("SELECT a.no_article, {0}, a.no_critmod, a.no_libtaille"
					+ " FROM article AS a"
					+ " LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod)"
					+ " LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille)"
					+ " LEFT JOIN modele AS m ON(m.no_modele = c.no_modele)", 0));

			// indexSel counts every selector from 1, quarantined ones included. It becomes the
			// constant second column, so selectors 1 and 3 yield rows tagged 1 and 3.
			int indexSel = 0;
			foreach (GestionBase.ClassWrite.TSelecteur Selecteur in Selecteurs)
			{
				indexSel++;

				if (Selecteur.Quarantaine == 0)
				{

					// Construire la requête
					fFrontEnd.XMLFilter = Selecteur.ParamSelecteur;
					string strWhere = fFrontEnd.SQLFilter;
					string requete = "";
					// An empty filter adds no WHERE clause, so that selector matches every
					// article.
					if (strWhere != "")
					{
						requete = string.Format("{0} WHERE {1}", string.Format("SELECT a.no_article, {0}, a.no_critmod, a.no_libtaille"
					+ " FROM article AS a"
					+ " LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod)"
					+ " LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille)"
					+ " LEFT JOIN modele AS m ON(m.no_modele = c.no_modele)", indexSel), strWhere);
					}
					else
					{
						requete = string.Format("SELECT a.no_article, {0}, a.no_critmod, a.no_libtaille"
					+ " FROM article AS a"
					+ " LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod)"
					+ " LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille)"
					+ " LEFT JOIN modele AS m ON(m.no_modele = c.no_modele)", indexSel);
					}

					if (Requete == "") Requete = requete;
					else Requete += " UNION " + requete;

					// Contrôle de cohérence
					if (Selecteur.Donnee == 0)
					{
						// Aucun article n'est défini
						_dicErreurSelecteur[Selecteurs] = true;
						_ErreurCoherence = true;
						CheckData();

						return;
					}
				}
			}

			// If no selector was eligible, no reader starts and the previous error state stays.
			if (Requete != "")
			{
				LienSGBDM.SQLReader Reader = new LienSGBDM.SQLReader(Requete);
				Reader.DatasTraitment += new LienSGBDM.SQLReader.DataTraitmentEventHandler(reader_DatasTraitment);
				Reader.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(reader_TraitmentComplete);
				// The mapping is stored before BeginExecute so the completion handler can find the
				// collection.
				_dicReaderSelecteur[Reader] = Selecteurs;
				Reader.BeginExecute(this.FindForm());
			}
		}

		/// <summary>
		/// Maps each running reader to the selector collection it checks. Its entry is removed on
		/// completion.
		/// </summary>
		private System.Collections.Generic.Dictionary<object, GestionBase.ClassWrite.TSelecteurs> _dicReaderSelecteur = new System.Collections.Generic.Dictionary<object, GestionBase.ClassWrite.TSelecteurs>();
		/// <summary>
		/// Holds the last result per selector collection. _ErreurCoherence is true while any entry
		/// is true.
		/// </summary>
		private System.Collections.Generic.Dictionary<object, bool> _dicErreurSelecteur = new System.Collections.Generic.Dictionary<object, bool>();

		void reader_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			GestionBase.ClassWrite.TSelecteurs Selecteurs;
			// When Error is set, only the mapping is removed: no flag changes and CheckData is not
			// called. Example: Cadeaux is true and Article now completes false, so the flag stays
			// true.
			bool bConnu = _dicReaderSelecteur.TryGetValue(Source, out Selecteurs);
			if (bConnu) _dicReaderSelecteur.Remove(Source);
			if (Error == null)
			{
				bool bErreur = (bool)((TemplateObjet.ProgressTraitment)Source).ContextReturnData;
				if (bConnu)
				{
					_dicErreurSelecteur[Selecteurs] = bErreur;
					_ErreurCoherence = _dicErreurSelecteur.ContainsValue(true);
				}
				else _ErreurCoherence = bErreur;
				CheckData();
			}
		}
		void TWListeFideliteArticle_EventApresValidation(object sender, EventArgs e)
		{
			_RechercheSelecteur(TWListeFideliteArticle.ClassWrites as GestionBase.ClassWrite.TSelecteurs);
		}

		void TWListeFideliteCadeaux_EventApresValidation(object sender, EventArgs e)
		{
			_RechercheSelecteur(TWListeFideliteCadeaux.ClassWrites as GestionBase.ClassWrite.TSelecteurs);
		}

		void TWListePointCadeaux_EventApresValidation(object sender, EventArgs e)
		{
			_RechercheSelecteur(TWListePointCadeaux.ClassWrites as GestionBase.ClassWrite.TSelecteurs);
		}

		void vFideliteRepate_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unchecking repeat also clears the strict counter, and checking the counter sets
			// repeat, so the counter is never left on without repeat.
			if (vCheckCompteur.Checked == true && vFideliteRepate.Checked == false)
			{
				vCheckCompteur.Checked = false;
			}
		}

		void vCheckCompteur_CheckedChanged(object sender, System.EventArgs e)
		{
			if (vCheckCompteur.Checked) vFideliteRepate.Checked = true;
		}

		void vEnChequeCadeaux_CheckedChanged(object sender, System.EventArgs e)
		{
			// Mirrors the two gift-cheque boxes. The inequality test stops the recursion: setting
			// the other box fires its handler, which then finds both boxes equal.
			if (this.vEnChequeCadeaux.Checked != this.vEnChequeCadeauxP.Checked)
			{
				this.vEnChequeCadeauxP.Checked = this.vEnChequeCadeaux.Checked;
			}
		}

		void vEnChequeCadeauxP_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.vEnChequeCadeaux.Checked != this.vEnChequeCadeauxP.Checked)
			{
				this.vEnChequeCadeaux.Checked = this.vEnChequeCadeauxP.Checked;
			}
		}
	}
}

/*
 * Copies a card type's options between the edit form's controls and the option object held in
 * _OptionCarteSelect. _Affecte fills the controls from that object, and Implementation writes the
 * controls back into the same object. Implementation then stores the label, the option serialized
 * to XML, the selector links and the store links on the card type record. Both methods first
 * handle the fields every option has, then branch on whether the option is a TRemise, TFidelite or
 * TPoint. The two _Controle helpers pad or trim tier lists to the tier-count spinners, and
 * InstructionDelete supplies the delete instruction.
 */
#region using

using System;


using System.Windows.Forms;

using System.Drawing;

using Parametrage.Controls;

using Templates;
using TemplateRecord;
using GestionBase.ClassWrite;

using Listes;
using MelnoBex;
using TemplateObjet;

#endregion

namespace Clients.Carte
{
    public partial class ParamTypeCarteModif : RecordTClassWrite
    {
        #region membres

        #region controle du template

        /// <summary>
        /// Does nothing when no option is selected, so the controls keep their previous values.
        /// Each tier-count spinner is set before its lists are filled, because
        /// _Controle_listeFidelite and _Controle_listePoint read the spinner to pad or trim the
        /// rows.
        /// </summary>
        private void _Affecte()
        {

            if (_OptionCarteSelect == null)
                return;
            // The selector lists are refilled below, so errors found in their former contents go.
            _dicErreurSelecteur.Clear();

            var _option = _OptionCarteSelect;

            avTypeCarte.SelectedItem = _option.ActionCarte;
            // The checkbox is the inverse of EncodageDefaut: it is checked when the default
            // encoding is not used. Implementation inverts it back when saving.
            vCheckCodage.Checked = !_option.EncodageDefaut;
            vEncodage.Text = _option.FormatCode;
            vCheckAutoEdite.Checked = _option.AutoEditeEtiq;
            avValidite.SelectedItem = _option.Validite;
            vNumericNbj.ValueInt = _option.NbJour;
            vScriptDate.Text = _option.ScriptDate;
            vMessageFin.Text = _option.MessageFin;
            vCheckFiltre.Checked = _option.Filtre;
            extractComponent1.XMLFilter = _option.DonneeFiltre ;
            vCheckSansSolde.Checked = _option.SansSolde;
            vCheckSansRemise.Checked = _option.SansRemise;
            vCheckCadeuxSup.Checked = _option.GenerationBon;
            vCheckArtErr.Checked = _option.ArtErr;
            vCheckAutoChange.Checked = _option.AutoModifValidite;
            // Implementation takes the same lock on controlArrondi1 when it reads Arrondi, so this
            // write and that read do not overlap.
            lock (controlArrondi1)
            {
                controlArrondi1.Arrondi = _option.Arrondi;
            }

            //Remise
            if (_option is GestionBase.Carte.TRemise)
            {
                vNumericRemise.Value = (_option as GestionBase.Carte.TRemise).PourcentageDefaut;
                vCheckForcedef.Checked = (_option as GestionBase.Carte.TRemise).ForcerPourcentageDefaut;
            }
            //Fidelite
            else if (_option is GestionBase.Carte.TFidelite)
            {
                var option = _option as GestionBase.Carte.TFidelite;

                avFideliteDeclancheur.SelectedItem = option.Declancheur;
                vFideliteRepate.Checked = option.Repeat;
                // This must stay ahead of the list loading below, since the fidelity list controls
                // size themselves from vFidelitePaliers.
                vFidelitePaliers.ValueInt = option.NbPalier;
                vCheckCompteur.Checked = option.CompteurStrict;
                vCheckResetFidelite.Checked = option.Reset;
                //Mise a jour de la liste
                ListeFideliteSeuil.Items.Clear();
                // Each row holds its 1-based position and one tier value, and Implementation reads
                // the value back from column 1. Example: three stored tiers with NbPalier 5 gives
                // rows 1 to 3, and _Controle_listeFidelite then adds rows 4 and 5 with value 0.
                // With NbPalier 2, row 3 is removed instead.
                for (int i = 0; i < option.Paliers.Count; i++)
                    ListeFideliteSeuil.Items.Add(new BListViewItem(i + 1, option.Paliers[i]));
                 _Controle_listeFidelite(ListeFideliteSeuil);

                vFideliteCadeaux.Checked = option.Cadeau;
                avFideliteAvantage.SelectedItem = option.Avantage;
                
                //Mise à jour de la liste
                ListeFideliteCadeaux.Items.Clear();
                for (int i = 0; i < option.PointCadeaux.Count; i++)
                    ListeFideliteCadeaux.Items.Add(new BListViewItem(i + 1, option.PointCadeaux[i]));
                _Controle_listeFidelite(ListeFideliteCadeaux);
                // The gift selector list is filled from _Selecteurs.CloneCadeaux and regenerated.
                // On save, its ClassWrites go to _type.Selecteurs.Implementation together with the
                // article list.
                TWListeFideliteCadeaux.ClassWrites = _Selecteurs.CloneCadeaux();
                TWListeFideliteCadeaux.GeneListeNonThread();

                //Pourcentage
                ListFidelitePourcentage.Items.Clear();
                for (int i = 0; i < option.ListPourcentage.Count; i++)
                    ListFidelitePourcentage.Items.Add(new BListViewItem(i + 1, option.ListPourcentage[i]));
                _Controle_listeFidelite(ListFidelitePourcentage);

                //Montant
                ListFideliteMontant.Items.Clear();
                for (int i = 0; i < option.ListMontant.Count; i++)
                    ListFideliteMontant.Items.Add(new BListViewItem(i + 1, option.ListMontant[i]));
                _Controle_listeFidelite(ListFideliteMontant);

                vMessageTicket.Text = option.MessageTicket;
                TWListeFideliteArticle.ClassWrites = _Selecteurs.CloneArticle();
                TWListeFideliteArticle.GeneListeNonThread();

                //Cheque:
                switch (option.Avantage)
                {
                    // One Cheque flag is shown in one of two checkboxes, chosen by the advantage.
                    // Montant uses vEnChequeMontant, both percentage kinds use vEnChequeP100, and
                    // any other advantage clears both. Implementation applies the same mapping in
                    // reverse.
                    case GestionBase.Carte.Avantage.Montant:
                        vEnChequeMontant.Checked = option.Cheque;
                        vEnChequeP100.Checked = false;
                        break;
                    case GestionBase.Carte.Avantage.PourcentageTotal:
                    case GestionBase.Carte.Avantage.PourcentageDebit:
                        vEnChequeMontant.Checked = false;
                        vEnChequeP100.Checked = option.Cheque;
                        break;
                    default:
                        vEnChequeMontant.Checked = false;
                        vEnChequeP100.Checked = false;
                        break;
                }
            }
            //Point:
            else if (_option is GestionBase.Carte.TPoint)
            {

                var _optionPoint = _option as GestionBase.Carte.TPoint;

                //Declancheur:
                avPointDeclancheur.SelectedItem = _optionPoint.Declancheur;
                vPointRepate.Checked = _optionPoint.Repeat;
                // Set before the tier list is loaded, because _Controle_listePoint compares the
                // row count with vPointPaliers.
                vPointPaliers.ValueInt = _optionPoint.NbPalier;
                vNCreationCarte.ValueInt = _optionPoint.PointDefaut ;

                vCheckResetPoint.Checked = _optionPoint.Reset;
                vCheckResetPointPoint.Checked = _optionPoint.ResetPoint;

                //Seuils
                ListePointSeuil.Items.Clear();
                // Point tiers are pairs. Each row holds its position followed by Paliers[i][0] and
                // Paliers[i][1], and these are read back on save from columns 1 and 2.
                for (int i = 0; i < _optionPoint.Paliers.Count; i++)
                    ListePointSeuil.Items.Add(new BListViewItem(
                        i + 1,
                        _optionPoint.Paliers[i][0],
                        _optionPoint.Paliers[i][1]));
                _Controle_listePoint(ListePointSeuil);

                //Avantages:
                vPointCadeaux.Checked = _optionPoint.Cadeau;
                vPointMontant.Checked = _optionPoint.Montant;
                vPointPourcentage.Checked = _optionPoint.Pourcentage;

                // Both checkboxes show the same Cheque flag. On save they are combined with OR, so
                // checking either one sets Cheque.
                vEnChequeCadeaux.Checked = _optionPoint.Cheque;
                vEnChequeCadeauxP.Checked = _optionPoint.Cheque;
                
                //Mise à jour de la liste des cadeaux:
                TWListePointCadeaux.ClassWrites = _Selecteurs.CloneCadeaux();
                TWListePointCadeaux.GeneListeNonThread();

                //Mise à jour de la liste Montant: 
                ListPointMontant.Items.Clear();
                // Unlike the tier rows, amount and percentage rows carry no position column: the
                // pair sits in columns 0 and 1. These lists are not padded or trimmed to the tier
                // count.
                for (int i = 0; i < _optionPoint.ListMontant.Count; i++)
                    ListPointMontant.Items.Add(new BListViewItem(
                        _optionPoint.ListMontant[i][0],
                        _optionPoint.ListMontant[i][1]));

                //Mise à jour de la liste Pourcentage :
                ListPointPourcentage.Items.Clear();
                for (int i = 0; i < _optionPoint.ListPourcentage.Count; i++)
                    ListPointPourcentage.Items.Add(new BListViewItem(
                        _optionPoint.ListPourcentage[i][0],
                        _optionPoint.ListPourcentage[i][1]));
            }
        }

        /// <summary>
        /// Controle le nombre d'item à crée dans l'objet listeFidelite
        /// </summary>
        /// <param name="liste"></param>
        private void _Controle_listeFidelite(BListView liste)
        {
            // Removes rows from the end while there are too many, or appends rows numbered Count+1
            // with value 0 until the count matches. Example: with 2 rows and a spinner at 4, rows
            // 3 and 4 are added with value 0. Existing values are kept either way.
            if (liste.Items.Count > vFidelitePaliers.ValueInt)
            {
                while (liste.Items.Count > vFidelitePaliers.ValueInt)
                    liste.Items.RemoveAt(liste.Items.Count - 1);
            }
            else
                if (liste.Items.Count < vFidelitePaliers.ValueInt)
                    while (liste.Items.Count < vFidelitePaliers.ValueInt)
                        liste.Items.Add(new BListViewItem(liste.Items.Count + 1, 0));
        }

        /// <summary>
        /// Controle le nombre d'item à crée dans l'objet listePointr
        /// </summary>
        /// <param name="liste"></param>
        private void _Controle_listePoint(BListView liste)
        {
            // Same sizing rule as _Controle_listeFidelite, but it follows vPointPaliers, and new
            // rows carry two zero values for the pair columns.
            if (liste.Items.Count > vPointPaliers.ValueInt)
            {
                while (liste.Items.Count > vPointPaliers.ValueInt)
                    liste.Items.RemoveAt(liste.Items.Count - 1);
            }
            else
                if (liste.Items.Count < vPointPaliers.ValueInt)
                    while (liste.Items.Count < vPointPaliers.ValueInt)
                        liste.Items.Add(new BListViewItem(liste.Items.Count + 1, 0, 0));
        }
        #endregion

        #endregion
        #region implementation

        /// <summary>
        /// Changes _OptionCarteSelect in place, field by field, before serializing it, so an
        /// exception partway through leaves that object partly updated. The cast of TModule to
        /// TTypeCarte throws InvalidCastException for any other record type.
        /// </summary>
        protected override void Implementation(TClassWrite TModule)
        {
            var _type = (TTypeCarte)TModule;
            var _option = _OptionCarteSelect;

            //general:
            _option.ActionCarte =(GestionBase.Carte.TypeCarte) avTypeCarte.SelectedItem;
            // Reverses the inversion applied in _Affecte: checked means the default encoding is
            // not used.
            _option.EncodageDefaut = !vCheckCodage.Checked;
            _option.FormatCode = vEncodage.Text;
            _option.AutoEditeEtiq = vCheckAutoEdite.Checked;
            _option.Validite = (GestionBase.Carte.Validite)avValidite.SelectedItem;
            _option.NbJour = vNumericNbj.ValueInt;
            _option.ScriptDate = vScriptDate.Text;
            _option.MessageFin = vMessageFin.Text;
            _option.Filtre =  vCheckFiltre.Checked;
            _option.DonneeFiltre = extractComponent1.XMLFilter;
            _option.SansSolde = vCheckSansSolde.Checked;
            _option.SansRemise = vCheckSansRemise.Checked;
            _option.GenerationBon = vCheckCadeuxSup.Checked;
            _option.ArtErr = vCheckArtErr.Checked;
            _option.AutoModifValidite = vCheckAutoChange.Checked;
            lock (controlArrondi1)
            {
                _option.Arrondi = controlArrondi1.Arrondi;
            }

            //cas d'une remise:
            if (_option is GestionBase.Carte.TRemise)
            {
                (_option as GestionBase.Carte.TRemise).PourcentageDefaut = vNumericRemise.Value;
                (_option as GestionBase.Carte.TRemise).ForcerPourcentageDefaut = vCheckForcedef.Checked;
            }
            //cas d'une fidelite:
            else if (_option is GestionBase.Carte.TFidelite)
            {
                var option = _option as GestionBase.Carte.TFidelite;

                option.Declancheur = (GestionBase.Carte.Declancheur) avFideliteDeclancheur.SelectedItem;
                option.Repeat = vFideliteRepate.Checked;
                option.NbPalier = vFidelitePaliers.ValueInt;
                option.CompteurStrict = vCheckCompteur.Checked;
                option.Reset = vCheckResetFidelite.Checked;

                // Each tier list is rebuilt from every row's column 1. Convert.ToDecimal throws on
                // a cell it cannot convert. Because the list is already cleared at that point, a
                // failure leaves it incomplete.
                option.Paliers.Clear();
                for (int i = 0; i < ListeFideliteSeuil.Items.Count; i++)
                    option.Paliers.Add(Convert.ToDecimal(ListeFideliteSeuil.Items[i].data[1].donnee));

                option.Cadeau = vFideliteCadeaux.Checked;
                option.Avantage = (GestionBase.Carte.Avantage)avFideliteAvantage.SelectedItem;

                option.PointCadeaux.Clear();
                for (int i = 0; i < ListeFideliteCadeaux.Items.Count; i++)
                    option.PointCadeaux.Add(Convert.ToDecimal(ListeFideliteCadeaux.Items[i].data[1].donnee));


                option.ListPourcentage.Clear();
                for (int i = 0; i < ListFidelitePourcentage.Items.Count; i++)
                    option.ListPourcentage.Add(Convert.ToDecimal(ListFidelitePourcentage.Items[i].data[1].donnee));

                option.ListMontant.Clear();
                for (int i = 0; i < ListFideliteMontant.Items.Count; i++)
                    option.ListMontant.Add(Convert.ToDecimal(ListFideliteMontant.Items[i].data[1].donnee));

                option.MessageTicket = vMessageTicket.Text;

                // The fidelity branch saves both the gift and article selector lists. The point
                // branch passes only its gift list.
                _type.Selecteurs.Implementation(TWListeFideliteCadeaux.ClassWrites, TWListeFideliteArticle.ClassWrites);
                // Mirror of the display switch. For an advantage that is neither Montant nor a
                // percentage kind, Cheque is forced to false whatever the checkboxes show.
                switch (option.Avantage)
                {
                    case GestionBase.Carte.Avantage.Montant:
                        option.Cheque = vEnChequeMontant.Checked;
                        break;
                    case GestionBase.Carte.Avantage.PourcentageTotal:
                    case GestionBase.Carte.Avantage.PourcentageDebit:
                        option.Cheque = vEnChequeP100.Checked;
                        break;
                    default:
                        option.Cheque = false;
                        break;
                }

            
            }
            //cas d'un Point
            else if (_option is GestionBase.Carte.TPoint)
            {
                var option = _option as GestionBase.Carte.TPoint;


                option.Declancheur = (GestionBase.Carte.Declancheur) avPointDeclancheur.SelectedItem;
                option.Repeat = vPointRepate.Checked;
                option.NbPalier = vPointPaliers.ValueInt;
                option.PointDefaut = vNCreationCarte.ValueInt;

                option.Reset = vCheckResetPoint.Checked;
                option.ResetPoint = vCheckResetPointPoint.Checked;

                //Liste palier Montant:
                option.Paliers.Clear();
                for (int i = 0; i < ListePointSeuil.Items.Count; i++)
                {
                    // Each point tier becomes a two-element list holding the first and second
                    // values from columns 1 and 2, matching the Paliers[i][0] and Paliers[i][1]
                    // layout that _Affecte reads.
                    var _item = new System.Collections.Generic.List<decimal>();
                    _item.Add(Convert.ToDecimal(ListePointSeuil.Items[i].data[1].donnee));
                    _item.Add(Convert.ToDecimal(ListePointSeuil.Items[i].data[2].donnee));
                    option.Paliers.Add(_item);
                }

                option.Cadeau = vPointCadeaux.Checked;
                option.Montant = vPointMontant.Checked;
                option.Pourcentage = vPointPourcentage.Checked;

                // True if either of the two checkboxes bound to the same flag in _Affecte is
                // checked.
                option.Cheque = vEnChequeCadeaux.Checked || vEnChequeCadeauxP.Checked;

                option.ListMontant.Clear();
                for (int i = 0; i < ListPointMontant.Items.Count; i++)
                {
                    var _item = new System.Collections.Generic.List<decimal>();
                    // Amount and percentage pairs are read from columns 0 and 1, because these
                    // rows have no position column.
                    _item.Add(Convert.ToDecimal(ListPointMontant.Items[i].data[0].donnee));
                    _item.Add(Convert.ToDecimal(ListPointMontant.Items[i].data[1].donnee));
                    option.ListMontant.Add(_item);
                }

                option.ListPourcentage.Clear();
                for (int i = 0; i < ListPointPourcentage.Items.Count; i++)
                {
                    var _item = new System.Collections.Generic.List<decimal>();
                    _item.Add(Convert.ToDecimal(ListPointPourcentage.Items[i].data[0].donnee));
                    _item.Add(Convert.ToDecimal(ListPointPourcentage.Items[i].data[1].donnee));
                    option.ListPourcentage.Add(_item);
                }

                _type.Selecteurs.Implementation(TWListePointCadeaux.ClassWrites);
            }
            

            _type.Libelle = vLibelle.Text;
            // Must come after every option field has been written, since the XML is taken from the
            // option's state at this point. ParamObject therefore holds the whole option,
            // including the subtype fields.
            _type.ParamObject = new GestionBase.Carte.SerialiseurOption(_option).ToXml();


            // Every selector currently held by _type.Selecteurs is stamped with this card type's
            // No_Interne, including in the remise case, where no selector list was passed in.
            string typeCarte = TModule.No_Interne;

            foreach (GestionBase.ClassWrite.TSelecteur s in _type.Selecteurs)
            {
                s.No_TypeCarte = typeCarte;
            }

            // Store links are rebuilt from scratch: one TCarteMagasin per store number returned by
            // avMultiMagasin.GetListMags, so stores no longer selected lose their link.
            _type.CarteMagasins.Clear();

            foreach (var mag in avMultiMagasin.GetListMags())
            {
                var cm = new GestionBase.ClassWrite.TCarteMagasin();
                cm.No_Magasin = mag;
                cm.No_TypeCarte = typeCarte;
                _type.CarteMagasins.Add(cm);
            }

        }


        #endregion
        #region suppression
        protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
        {
            // Passes the reference and quarantine value unchanged to GestionBase.Delete.TypeCarte
            // and returns its instruction.
            return GestionBase.Delete.TypeCarte(reference, Quarantaine);
        }
        #endregion
    }
}

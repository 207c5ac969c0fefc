/*
 * Lets the user spend a loyalty card's points on fixed-amount or percentage vouchers and on gift
 * articles, recording each choice in _Apres, a clone of the dictionary passed in through Avant.
 * Load reads _Carte and _Apres, so Carte and Avant must be set before the form is shown; N_Point
 * and No_Magasin are read later too. Load totals the points already spent, builds the amount rows
 * from the card's TPoint option, and drops voucher entries that match no row. Gift rows come from
 * a SQL query built in TWListePointCadeaux_AppelTraitement and turned into list items by
 * reader_DatasTraitment. Both edit handlers recompute the spent total from _Apres and reject any
 * quantity that would go over the available points, and a barcode lookup selects the matching gift
 * row.
 */
#region Using Directives





using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


using GestionBase.ClassWrite;
using GestionBase.Carte;

using Filters;

using ExtractionWindow;

using RepCommon;

using MelnoBex;
using MelnoBex.Templates;

using GestionBase;
using ObnoTor;

using TemplateObjet;
using TemplateObjet.API;
using LoadResources;
using Listes;
using LienSGBDM;
using DesignProgress;
using quaveZa;
using RepGestionSQL;
using Parametre;
using static LectureCodeBarres.QueVeuxTu;
using RenraLix;
using TInfoCadeaux = GestionBase.ClassWrite.TLigVte.TInfoCadeaux;

#endregion
// ReSharper disable RedundantNameQualifier

namespace Ventes.GestionVente
{
    public partial class GestionPoint : VForm
    {
        /// <summary>
        /// Card whose points are spent; Load and both edit handlers dereference it, so it must be
        /// assigned before the form loads.
        /// </summary>
        LCarte _Carte;
        /// <summary>
        /// Mirrors the "create and print a gift voucher" check box; nothing else in this class
        /// reads it.
        /// </summary>
        public bool EnChequeCadeaux { get { return vCheckBox11.Checked; } set { vCheckBox11.Checked = value; } }
        /// <summary>
        /// Extra points added to the card's own balance; everywhere in this class the available
        /// total is _Carte.N_Point + _N_Point.
        /// </summary>
        int _N_Point;
        Dictionary<string, TInfoCadeaux> _Avant;
        /// <summary>
        /// Setting Avant also replaces _Apres with a StaticClone of the same dictionary, so all
        /// edits go to Apres and Avant keeps the caller's dictionary; if Avant is never set, _Apres
        /// stays null and Load fails when it iterates it.
        /// </summary>
        public Dictionary<string, TInfoCadeaux> Avant
        {
            get { return _Avant; }
            set
            {
                _Avant = value;
                _Apres = (Dictionary<string, TInfoCadeaux>)TemplateObjet.AutoObject.StaticClone(value);
            }
        }
        /// <summary>
        /// Working entries: vouchers are keyed by their amount's ToString and have an empty
        /// No_Article, gifts are keyed by article number.
        /// </summary>
        Dictionary<string, TInfoCadeaux> _Apres;
        public Dictionary<string, TInfoCadeaux> Apres { get { return _Apres; } }
        /// <summary>
        /// Store number placed in the gift query's WHERE clause; a null value is treated as empty
        /// when the query is built.
        /// </summary>
        string _No_Magasin = "";
        public string No_Magasin { get { return _No_Magasin; } set { _No_Magasin = value; } }
        public int N_Point { get { return _N_Point; } set { _N_Point = value; } }
        /// <summary>
        /// Assigning a card removes the gift tab unless the card type has a non-quarantined Cadeaux
        /// selector and its option, cast to TPoint, has Cadeau set; the cast throws if the option
        /// is another type, and no code here adds the tab back.
        /// </summary>
        public LCarte Carte
        {
            get { return _Carte; }
            set
            {
                lock (this)
                {
                    _Carte = value;
                    int NbSelecteur = 0;
                    foreach (TSelecteur x in _Carte.TypeCarte.Selecteurs)
                    {
                        if ((x.Quarantaine == 0) && (x.Type == TypeSelecteur.Cadeaux))
                        {
                            NbSelecteur++;
                            // Only the existence of one such selector matters, so the loop stops
                            // at the first and NbSelecteur ends as 0 or 1.
                            break;
                        }
                    }
                    if ((NbSelecteur == 0) || !((TPoint)_Carte.TypeCarte.OptionCarte).Cadeau)
                    {
                        vTabControl1.TabPages.Remove(vTabPage2);
                    }
                }
            }
        }

        /// <summary>
        /// Points currently spent across all of _Apres, shown in vLabel2; set in Load and
        /// recomputed after each accepted edit.
        /// </summary>
        int _PointDepencer;
        /// <summary>
        /// Sale total that each percentage option is applied to in Load.
        /// </summary>
        readonly decimal _Total;

        public GestionPoint(decimal Total)
        {
            InitializeComponent();
            // Starts as Cancel so that any close other than through vValiditer_Click reports
            // Cancel to the caller.
            DialogResult = DialogResult.Cancel;
            TWListePointCadeaux.AppelTraitement += TWListePointCadeaux_AppelTraitement;
            TWListePointCadeaux.ControlSaisies.Add(new AvRControlNumerique());
            ListPointMontant.ControlSaisies.Add(new AvRControlNumerique());
            _Total = Total;
        }

        /// <summary>
        /// Builds one SELECT per non-quarantined Cadeaux selector, each returning that selector's
        /// Donnee as the points column and limited to the store, joins them with UNION and hands
        /// the rows to reader_DatasTraitment with Items as context; with no such selector the query
        /// stays empty and nothing is read.
        /// </summary>
        private void TWListePointCadeaux_AppelTraitement(Traitment Source, ProgressStats Stats, ref BListViewItem IndexDeSelection, BListViewItemCollection Items)
        {
            lock (this)
            {
                TOptionCarte TypeOption = _Carte.TypeCarte.OptionCarte;
                string Requete = "";
                // Doubles single quotes so the store number can sit inside a quoted SQL literal.
                string No_MagasinSQL = (_No_Magasin ?? "").Replace("'", "''");
                ExtractionWindow.FrontEndFilterComponent Filtre = new ExtractionWindow.FrontEndFilterComponent();
                // The filter component gets the same joined column set as the final queries before
                // each selector's XMLFilter is converted through SQLFilter.
                Filtre.FilterQuery("SELECT m.code_modele, m.libelle, c.libelle, n1.libelle, n2.libelle, n3.libelle, n3.libelle, lt.libelle, a.no_article, 0, a.no_critmod, a.no_libtaille  FROM article AS a LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod) LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) LEFT JOIN niveau1 AS n1 ON (c.no_niveau1 = n1.no_niveau1) LEFT JOIN niveau2 AS n2 ON (c.no_niveau2 = n2.no_niveau2) LEFT JOIN niveau3 AS n3 ON (c.no_niveau3 = n3.no_niveau3) LEFT JOIN niveau4 AS n4 ON (c.no_niveau4 = n4.no_niveau4)");
                foreach (TSelecteur x in _Carte.TypeCarte.Selecteurs)
                {
                    if ((x.Quarantaine == 0) && (x.Type == TypeSelecteur.Cadeaux))
                    {
                        Filtre.XMLFilter = x.ParamSelecteur;
                        string FilterSQL = Filtre.SQLFilter;
                        string Requete2 = "";
                        // An empty filter means the selector covers every article of the store.
                        if (FilterSQL != "")
                        {
                            Requete2 = "SELECT m.code_modele, m.libelle, c.libelle, n1.libelle, n2.libelle, n3.libelle, n3.libelle, lt.libelle, a.no_article, " + x.Donnee + ", a.no_critmod, a.no_libtaille  FROM article AS a LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod) LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) LEFT JOIN niveau1 AS n1 ON (c.no_niveau1 = n1.no_niveau1) LEFT JOIN niveau2 AS n2 ON (c.no_niveau2 = n2.no_niveau2) LEFT JOIN niveau3 AS n3 ON (c.no_niveau3 = n3.no_niveau3) LEFT JOIN niveau4 AS n4 ON (c.no_niveau4 = n4.no_niveau4)" + " WHERE " + FilterSQL+ " AND a.no_magasin = '" + No_MagasinSQL + "'";
                        }
                        else
                        {
                            Requete2 = "SELECT m.code_modele, m.libelle, c.libelle, n1.libelle, n2.libelle, n3.libelle, n3.libelle, lt.libelle, a.no_article, " + x.Donnee + ", a.no_critmod, a.no_libtaille  FROM article AS a LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod) LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) LEFT JOIN niveau1 AS n1 ON (c.no_niveau1 = n1.no_niveau1) LEFT JOIN niveau2 AS n2 ON (c.no_niveau2 = n2.no_niveau2) LEFT JOIN niveau3 AS n3 ON (c.no_niveau3 = n3.no_niveau3) LEFT JOIN niveau4 AS n4 ON (c.no_niveau4 = n4.no_niveau4)" + " WHERE  a.no_magasin = '" + No_MagasinSQL + "'";
                        }
                        // With two selectors whose Donnee are 50 and 80, the result is "SELECT ...
                        // 50 ... UNION SELECT ... 80 ...", so an article matched by both appears
                        // twice, once per points value.
                        if (Requete == "")
                        {
                            Requete = Requete2;
                        }
                        else
                        {
                            Requete = Requete + " UNION " + Requete2;
                        }
                    }
                }
                if (Requete != "")
                {
                    SQLReader reader = new SQLReader(Requete);
                    reader.DatasTraitment += reader_DatasTraitment;
                    // Items is wrapped in an object array and comes back through
                    // Reader.ContextDatas in reader_DatasTraitment.
                    reader.Execute(Source, new object[] { Items });
                }
            }
        }
        private void vCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Sets OK explicitly because the constructor forced Cancel.
        /// </summary>
        private void vValiditer_Click(object sender, EventArgs e)
        {

            DialogResult = DialogResult.OK;
            Close();
        }
        private void GestionPoint_Load(object sender, EventArgs e)
        {
            // Shows the available total, for example 120 on the card plus 30 in N_Point gives 150.
            vLabel1.Text = LoadPack.StringFormat("Nombre de points sur la carte : {0}", _Carte.N_Point + _N_Point);
            // A montant of 0 is passed only for the out total, which sums Qte * Point over every
            // entry, vouchers and gifts alike.
            _RechercheParMontant(0, out _PointDepencer);
            AffichePointDepencer();
            // TypeOption is used without a null check, so the card's option must be a TPoint here.
            TPoint TypeOption = _Carte.TypeCarte.OptionCarte as TPoint;
            ListPointMontant.Items.Clear();
            // Temp starts with every entry; each entry matched by a listed amount or percentage is
            // removed, leaving those no row offers.
            List<TInfoCadeaux> Temp = new List<TInfoCadeaux>();
            foreach (TInfoCadeaux Info in _Apres.Values)
            {
                Temp.Add(Info);
            }
            if (TypeOption.Montant)
            {
                // Each ListMontant pair is (amount, points); the quantity comes from the _Apres
                // entry keyed by the amount's ToString, or 0 when there is none.
                for (int i = 0; i < TypeOption.ListMontant.Count; i++)
                {
                    int Qte = 0;
                    if (_Apres.ContainsKey(TypeOption.ListMontant[i][0].ToString()))
                    {
                        Qte = _Apres[TypeOption.ListMontant[i][0].ToString()].Qte;
                        Temp.Remove(_Apres[TypeOption.ListMontant[i][0].ToString()]);
                    }
                    ListPointMontant.Items.Add(new BListViewItem(TypeOption.ListMontant[i][0], TypeOption.ListMontant[i][1], Qte));
                }
            }
            if (TypeOption.Pourcentage)
            {
                for (int i = 0; i < TypeOption.ListPourcentage.Count; i++)
                {
                    var puissance = (decimal)Math.Pow(10, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                    // Rounds up to the configured decimals: rate 0.05 on a total of 123.45 with
                    // two decimals gives 6.1725 * 100 = 617.25, ceiling 618, so 6.18.
                    decimal pourcent = (Math.Ceiling(TypeOption.ListPourcentage[i][0] * _Total * puissance)) / puissance;
                    int Qte = 0;
                    // The key is the ToString of this rounded decimal, so it only matches an entry
                    // stored under the same string, as ListPointMontant_ValideChampSaisie writes
                    // with montant.ToString().
                    if (_Apres.ContainsKey(pourcent.ToString()))
                    {
                        Qte = _Apres[pourcent.ToString()].Qte;
                        Temp.Remove(_Apres[pourcent.ToString()]);
                    }
                    ListPointMontant.Items.Add(new BListViewItem(pourcent, TypeOption.ListPourcentage[i][1], Qte));
                }
            }
            //si on retire des cadeaux ou des remises de la liste, on les retire aussi
            foreach (TInfoCadeaux Info in Temp)
            {
                // Only voucher entries with an empty No_Article are dropped; leftover gift entries
                // stay in _Apres.
                if (Info.No_Article == "")
                {
                    if (_Apres.ContainsKey(Info.Montant.ToString()))
                    {
                        _Apres.Remove(Info.Montant.ToString());
                    }
                }
            }
            TWListePointCadeaux.GeneListeNonThread();


        }
        private void AffichePointDepencer()
        {
            vLabel2.Text = LoadPack.StringFormat("Nombre de points dépensés : {0}", _PointDepencer);
        }

        /// <summary>
        /// Turns each result row into a six-cell gift item: label, points, quantity, article
        /// number, critmod number and size number.
        /// </summary>
        private void reader_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            // Recovers the Items collection passed as the first context element in
            // TWListePointCadeaux_AppelTraitement.
            BListViewItemCollection Items = (BListViewItemCollection)((Reader.ContextDatas as object[])[0]);
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                BListViewItem Nouv = new BListViewItem(6);
                List<string> LibArticle = new List<string>();
                // Each flag set in TypeAffichageVte adds one part of the label, always in this
                // order: model code, model label, criteria, criterion label, size.
                if ((quaveZa.ParamVente.OptionVente.TypeAffichageVte & TypeAffichageVte.Modele) != 0) { LibArticle.Add(SqlDataResult.DataReader.GetString(0).ToUpper()); } //code modele1
                if ((quaveZa.ParamVente.OptionVente.TypeAffichageVte & TypeAffichageVte.LibModele) != 0)
                {
                    LibArticle.Add(SqlDataResult.DataReader.GetString(1).Style()); //lib modele
                }
                if ((quaveZa.ParamVente.OptionVente.TypeAffichageVte & TypeAffichageVte.Critere) != 0)
                {
                    LibArticle.Add(FormatString.SansChaineVide(new string[] { SqlDataResult.DataReader.GetString(3).Style(), SqlDataResult.DataReader.GetString(4).Style(), SqlDataResult.DataReader.GetString(5).Style(), SqlDataResult.DataReader.GetString(6).Style() }));
                }
                if ((quaveZa.ParamVente.OptionVente.TypeAffichageVte & TypeAffichageVte.LibCritere) != 0) { LibArticle.Add(SqlDataResult.DataReader.GetString(2).Style()); }//libcritère
                if ((quaveZa.ParamVente.OptionVente.TypeAffichageVte & TypeAffichageVte.Taille) != 0) { LibArticle.Add("(" + SqlDataResult.DataReader.GetString(7).ToUpper() + ")"); } //lib taille
                Nouv.data[0].donnee = FormatString.SansChaineVide(LibArticle);
                // Column 9 holds the selector's Donnee as text; it is parsed as a decimal and
                // truncated, so 12.9 becomes 12 points.
                Nouv.data[1].donnee = Convert.ToInt32(Math.Truncate(StringSQL.SQLToDecimal(SqlDataResult.DataReader.GetString(9))));
                string key = SqlDataResult.DataReader.GetString(8);
                Nouv.data[3].donnee = key;
                // The quantity shown is the one already chosen for this article in _Apres, 0
                // otherwise.
                if (_Apres.ContainsKey(key))
                {
                    Nouv.data[2].donnee = _Apres[key].Qte;
                } else
                {
                    Nouv.data[2].donnee = 0;
                }
                // Cells 4 and 5 let IndexReference find this row from a scanned article.
                Nouv.data[4].donnee = SqlDataResult.DataReader.GetString(10);
                Nouv.data[5].donnee = SqlDataResult.DataReader.GetString(11);
                Items.Add(Nouv);
                
            }


        }
        private void TWListePointCadeaux_ValideEdit(object sender, EventArgsEdit e)
        {
            // The change is applied only when the second entry control accepts its value;
            // otherwise nothing is updated.
            if (TWListePointCadeaux.ControlSaisies[1].OnValidating())
            {
                int Qte = Convert.ToInt32(TWListePointCadeaux.ControlSaisies[1].Donnee);
                int Point = Convert.ToInt32(TWListePointCadeaux.Items[e.Ligne].data[1].donnee);
                string No_Article = Convert.ToString(TWListePointCadeaux.Items[e.Ligne].data[3].donnee);
                int TotalPoint;
                // TotalPoint comes back as the sum over all of _Apres, including this article's
                // existing entry if there is one.
                TInfoCadeaux Liste = _RechercheParArticle(No_Article, out TotalPoint);
                if (Liste != null)
                {
                    if (Liste.Point != Point)
                    {
                        Liste.Point = Point;
                    }
                    // Removes the existing entry's share so the check below counts this article
                    // only once, at its new quantity.
                    TotalPoint -= Liste.Point * Liste.Qte;
                }
                // Rejects going over the available points: with 100 available, 40 spent elsewhere
                // and 25 points per article, quantity 3 gives 115 and is refused, quantity 2 gives
                // 90 and is accepted.
                if ((TotalPoint + Point * Qte) > (_Carte.N_Point + _N_Point))
                {
                    // Puts the previous quantity from cell 2 back into the editor before rejecting
                    // the edit.
                    TWListePointCadeaux.ControlSaisies[1].Donnee = Convert.ToDecimal(TWListePointCadeaux.Items[e.Ligne].data[2].donnee);
                    e.Valide = false;
                    return;
                }
                if (Qte != 0)
                {
                    if (Liste == null)
                    {
                        Liste = new TInfoCadeaux();
                        Liste.No_Article = No_Article;
                        Liste.Point = Point;
                        Liste.Qte = Qte;
                        _Apres.Add(No_Article, Liste);
                    }
                    Liste.Qte = Qte;
                }
                else
                {
                    // A quantity of 0 removes the article's entry from _Apres instead of storing
                    // it with 0.
                    if (Liste != null)
                    {
                        _Apres.Remove(Liste.No_Article);
                        Liste = null;
                    }
                }
                if (Liste != null)
                {
                    // The new spent total is the other entries plus this entry's Point * Qte, or
                    // just the others once it has been removed.
                    _PointDepencer = TotalPoint + Liste.Point * Liste.Qte;
                }
                else
                {
                    _PointDepencer = TotalPoint;
                }
                AffichePointDepencer();
            }
        }
        /// <summary>
        /// Returns the last voucher entry whose Montant equals montant, or null, and always sums
        /// Qte * Point over every entry in _Apres.
        /// </summary>
        private TInfoCadeaux _RechercheParMontant(decimal montant, out int TotalPoint)
        {
            TInfoCadeaux Liste = null;
            TotalPoint = 0;
            foreach (TInfoCadeaux Info in _Apres.Values)
            {
                if ((montant == Info.Montant) && (Info.No_Article == ""))
                {
                    Liste = Info;
                }
                TotalPoint += Info.Qte * Info.Point;
            }
            return Liste;
        }
        /// <summary>
        /// Same search by article number; the out total again covers every entry, not only the one
        /// found.
        /// </summary>
        private TInfoCadeaux _RechercheParArticle(string No_Article, out int TotalPoint)
        {
            TInfoCadeaux Liste = null;
            TotalPoint = 0;
            foreach (TInfoCadeaux Info in _Apres.Values)
            {
                if (Info.No_Article == No_Article)
                {
                    Liste = Info;

                }
                TotalPoint += Info.Qte * Info.Point;
            }
            return Liste;
        }

        private void controlCode1_EvRechercheTerminee(object sender, LectureCodeBarres.EventArgsSelect e)
        {
            RetourArticle Source = (RetourArticle)e.Parametre;
            // The scanned article is matched on its critmod and size numbers, not on its article
            // number.
            int Pos = IndexReference(Source.No_CritMod, Source.No_LibTaille);
            if (Pos < 0)
            {
                // A scan matching no gift row clears the selection and leaves focus where it was.
                TWListePointCadeaux.Selected = -1;
                return;
            }
            TWListePointCadeaux.Selected = Pos;
            TWListePointCadeaux.Focus();
        }

        #region référence 

        /// <summary>
        /// Linear scan returning the first gift row whose cells 4 and 5 equal both values, or -1.
        /// </summary>
        public int IndexReference(string No_Critmod, string No_LibTaille)
        {

            for (int i = 0; i < TWListePointCadeaux.Items.Count; i++)
            {
                if ((No_Critmod == (string)TWListePointCadeaux.Items[i].data[4].donnee) && (No_LibTaille == (string)TWListePointCadeaux.Items[i].data[5].donnee))
                {
                    return i; //On pointe sur la même référence qui est requise.
                }
            }
            return -1;
        }
        #endregion


        /// <summary>
        /// Applies the same points check and update rules as TWListePointCadeaux_ValideEdit, but
        /// keys entries by amount and converts the entry value without calling OnValidating first.
        /// </summary>
        private void ListPointMontant_ValideChampSaisie(object sender, EventArgsEdit e)
        {
            int Qte = Convert.ToInt32(ListPointMontant.ControlSaisies[1].Donnee);
            int Point = Convert.ToInt32(ListPointMontant.Items[e.Ligne].data[1].donnee);
            decimal montant = Convert.ToDecimal(ListPointMontant.Items[e.Ligne].data[0].donnee);
            int TotalPoint;
            TInfoCadeaux Liste = _RechercheParMontant(montant, out TotalPoint);
            if (Liste != null)
            {
                if (Liste.Point != Point)
                {
                    Liste.Point = Point;
                }
                TotalPoint -= Liste.Point * Liste.Qte;
            }
            // Same limit as for gifts: the spent total after the change may not exceed
            // _Carte.N_Point + _N_Point.
            if ((TotalPoint + Point * Qte) > (_Carte.N_Point + _N_Point))
            {
                ListPointMontant.ControlSaisies[1].Donnee = Convert.ToDecimal(ListPointMontant.Items[e.Ligne].data[2].donnee);
                e.Valide = false;
                return;
            }
            if (Qte != 0)
            {
                if (Liste == null)
                {
                    Liste = new TInfoCadeaux();
                    Liste.Montant = montant;
                    Liste.Point = Point;
                    Liste.Qte = Qte;
                    // Stored under montant.ToString(), the key Load rebuilds from the amount and
                    // percentage rows to find the quantity again.
                    _Apres.Add(montant.ToString(), Liste);
                }
                Liste.Qte = Qte;
            }
            else
            {
                if (Liste != null)
                {
                    _Apres.Remove(Liste.Montant.ToString());
                    Liste = null;
                }
            }
            if (Liste != null)
            {
                _PointDepencer = TotalPoint + Liste.Point * Liste.Qte;
            }
            else
            {
                _PointDepencer = TotalPoint;
            }
            AffichePointDepencer();
        }
    }
}

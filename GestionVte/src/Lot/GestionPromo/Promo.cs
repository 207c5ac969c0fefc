/*
 * Finds and applies automatic promotions on a sale line. Load reads the promotion groups active on
 * the sale date in the store. Each group has units with a required quantity and an XML filter, and
 * each unit is filled with the critmod numbers and, for groups allowing sub-family sales, the
 * sub-family numbers its filter selects. SetDebit names the sale line. ValidePromo then groups the
 * line's details by critmod or sub-family, keeps groups whose units can all be filled, and
 * searches recursively for the combination with the largest bonus. It writes the result onto each
 * detail or into an automatic-discount payment.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Filters;
using RepCommon;

using RepGestionSQL;

using TemplateObjet;
using TemplateObjet.ParamsControl;

using GestionBase.ClassWrite;

using PARAMS = TemplateObjet.ParamsControl.ParamsValues;
using Parametre;
using quaveZa;

namespace GestionVte.Lot.GestionPromo
{
  /// <summary>
  /// Classe de gestion des promotions sur les tarifs
  /// </summary>
  public class Promo
  {
    #region Variables

    /// <summary>
    /// Variable de classe pour les créneaux des prix du promo
    /// </summary>
    private readonly DateTime _DateVte;
    private readonly string _No_Magasin;

    /// <summary>
    /// Null until SetDebit; Recolte and ValidePromo do nothing while it is null.
    /// </summary>
    private TLigVte _LigVte = null;

    /// <summary>
    /// Payment template, cloned when ValidePromo has to add an automatic-discount payment.
    /// </summary>
    private readonly TReglement _RemiseAuto;
    private readonly string _XMLFilterSession = "";

    /// <summary>
    /// Keyed by no_promogroup; replaced as a whole at the end of Load.
    /// </summary>
    private Dictionary<string, PromoGroup> _PromoGroups = new Dictionary<string, PromoGroup>();
    /// <summary>
    /// Keyed by "A" plus a critmod or "F" plus a sub-family number; cleared by SetDebit and
    /// ValidePromo and filled by Recolte.
    /// </summary>
    private Dictionary<string, GroupVente> _GroupVentes = new Dictionary<string, GroupVente>();

    /// <summary>
    /// Base queries with no WHERE clause, so a unit's SQL filter can be appended as " WHERE ..." in
    /// Loader_DatasTraitment.
    /// </summary>
    private readonly string _QueryArticle = "";
    private readonly string _QueryRFS = "";

    #endregion

    #region Constructeurs
    /// <summary>
    /// Constructeur
    /// </summary>
    /// <param name="DateVte">Date de la vente</param>
    /// <param name="No_Magasin">Magasin de la vente</param>
    /// <param name="RemiseAuto">Type de reglement pour la remise auto</param>
    /// <param name="XMLFilter">XMLFilter session</param>
    public Promo(DateTime DateVte, string No_Magasin, TReglement RemiseAuto, string XMLFilter)
    {
      _DateVte = DateVte;
      _XMLFilterSession = XMLFilter;
      _No_Magasin = No_Magasin;
      _RemiseAuto = RemiseAuto;

      // Both base queries return a single column, which the modele and sub-family handlers read as
      // a string at index 0.
      StringBuilder Query = new StringBuilder();

      Query.Append(@"SELECT ");
      Query.Append(@"no_critmod ");
      Query.Append(@"FROM critmod AS c ");
      Query.Append(@"LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) ");

      _QueryArticle = Query.ToString();

      StringBuilder Query2 = new StringBuilder();

      Query2.Append(@"SELECT ");
      Query2.Append(@"no_sous_famille ");
      Query2.Append(@"FROM sous_famille AS sf ");

      _QueryRFS = Query2.ToString();
    }

    #endregion

    #region Write

    /// <summary>
    /// Construit les groups de promo
    /// </summary>
    /// <param name="Traitment">Traitment cancelable</param>
    /// <param name="Pool">Pool pour les requetes</param>
    /// <param name="Params">Params pour les critères</param>
    public void Load(ProgressTraitment Traitment, ISqlConnectionsPool Pool, PARAMS Params)
    {
      StringBuilder Query = new StringBuilder();

      Query.Append(@"SELECT  ");
      // Loader_DatasTraitment reads these columns by position, from 0 (no_promogroup) to 8
      // (isnonlimite), so this order must not change.
      Query.Append(@"pg.no_promogroup, pg.pourcentage, pg.libelle, pg.vterfs, pg.solde, pu.no_promounite, pu.qte, pu.filtrexml,pg.isnonlimite ");
      Query.Append(@"FROM promounite AS pu ");
      Query.Append(@"LEFT JOIN promogroup AS pg ON(pu.no_promogroup = pg.no_promogroup) ");
      Query.Append(@"LEFT JOIN lotplan AS lp ON(lp.no_lotplan = pg.no_lotplan) ");
      Query.Append(@"LEFT JOIN lotplanmagasin AS lpm ON(lp.no_lotplan = lpm.no_lotplan) ");
      // A plan is active when it has no start date or starts on or before the sale date, and has
      // no end date or ends on or after it; it must also be linked to the store.
      Query.AppendFormat(@"WHERE (lp.datedebut IS NULL OR lp.datedebut <= '{0}') AND (lp.datefin IS NULL OR lp.datefin >= '{0}') AND lpm.no_magasin = '{1}' ", StringSQL.FormatSQLDate(_DateVte), (_No_Magasin ?? "").Replace("'", "''"));

        // The session filter is derived from this query text, and its SQL, when non-empty, narrows
        // the result with an extra AND clause.
        FilterComponent Filter = new UserFilterComponent(Pool, Params, _XMLFilterSession, Query.ToString());

        Filter.FilterQuery(Query.ToString());

        String FilterString = Filter.SQLFilter;

        if (FilterString != "")
        {
          Query.AppendFormat("AND {0} ", FilterString);
        }

      // These filters are prepared against the base queries without a unit's XML; they travel as
      // reader context so the handler can set each unit's XML on them.
      FilterComponent FilterModele = new UserFilterComponent(Pool, Params, _XMLFilterSession);
      FilterModele.FilterQuery(_QueryArticle);

      FilterComponent FilterRFS = new UserFilterComponent(Pool, Params, _XMLFilterSession);
      FilterRFS.FilterQuery(_QueryRFS);


      SQLDirectReader Loader = new SQLDirectReader(Pool, Query.ToString());
      Loader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(Loader_DatasTraitment);

      // The argument order fixes the context: the handler reads FilterModele at index 0 and
      // FilterRFS at index 1.
      Loader.Execute(Traitment, FilterModele, FilterRFS);


      Dictionary<string, PromoGroup> Grps = (Dictionary<string, PromoGroup>)Loader.ContextReturnData;

      foreach (PromoGroup PromoGroup in Grps.Values)
      {
        foreach (PromoUnite PromoUnite in PromoGroup.PromoUnites)
        {
          // Each unit gets its own reader, and the unit is the context that the handler reads back
          // at index 0.
          SQLDirectReader LoaderModeles = new SQLDirectReader(Pool, PromoUnite.RequeteArticle);
          LoaderModeles.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(LoaderModele_DatasTraitment);

          LoaderModeles.Execute(PromoUnite);

          // RequeteRFS is only set for groups allowing sub-family sales, so this query runs under
          // the same condition.
          if (PromoGroup.VteRFS)
          {
            SQLDirectReader LoaderRFS = new SQLDirectReader(Pool, PromoUnite.RequeteRFS);
            LoaderRFS.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(LoaderRFS_DatasTraitment);

            LoaderRFS.Execute(PromoUnite);
          }
        }
      }

      // The new groups replace the old ones in a single assignment, only after every unit has been
      // filled.
      lock (this)
      {
        {
          _PromoGroups = Grps;
        }
      }
    }

    private void LoaderRFS_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
    {
      // Adds every sub-family number returned to the unit given as context, calling CancelCheck
      // before each row.
      PromoUnite PromoUnite = (PromoUnite)(((Object[])Reader.ContextDatas))[0];

      while (SqlDataResult.DataReader.Read())
      {
        Reader.CancelCheck();

        PromoUnite.AddSousFamille(SqlDataResult.DataReader.GetString(0));
      }
    }

    private void LoaderModele_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
    {
      // Same pattern as the sub-family handler, adding critmod numbers through AddModeles.
      PromoUnite PromoUnite = (PromoUnite)(((Object[])Reader.ContextDatas))[0];

      while (SqlDataResult.DataReader.Read())
      {
        Reader.CancelCheck();

        PromoUnite.AddModeles(SqlDataResult.DataReader.GetString(0));
      }
    }

    private void Loader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
    {
      FilterComponent FilterModele = (FilterComponent)(((Object[])Reader.ContextDatas))[0];
      FilterComponent FilterRFS = (FilterComponent)(((Object[])Reader.ContextDatas))[1];

      Dictionary<string, PromoGroup> Grps = new Dictionary<string, PromoGroup>();

      while (SqlDataResult.DataReader.Read())
      {
        Reader.CancelCheck();

        String No_PromoGroup = SqlDataResult.DataReader.GetString(0);
        PromoGroup PromoGroup;

        // Each row is one unit. The group's fields come from the first row with a given
        // no_promogroup; later rows with that number only add units to it.
        if (!Grps.ContainsKey(No_PromoGroup))
        {
          PromoGroup = new PromoGroup();

          PromoGroup.Pourcentage = SqlDataResult.DataReader.GetDecimal(1);
          PromoGroup.Libelle = SqlDataResult.DataReader.GetString(2);
          PromoGroup.VteRFS = SqlDataResult.DataReader.GetBoolean(3);
          PromoGroup.Solde = SqlDataResult.DataReader.GetBoolean(4);
          PromoGroup.IsNonLimite = SqlDataResult.DataReader.GetBoolean(8);

          Grps.Add(No_PromoGroup, PromoGroup);
        }

        PromoUnite PromoUnite = new PromoUnite(Grps[No_PromoGroup]);

        PromoUnite.No_PromoUnite = SqlDataResult.DataReader.GetString(5);
        PromoUnite.Qte = SqlDataResult.DataReader.GetInt32(6);

        // One filter object is reused for every row. Setting the unit's XML and then reading
        // SQLFilter gives that unit's SQL, and an empty result leaves the article query
        // unfiltered.
        FilterModele.XMLFilter = SqlDataResult.DataReader.GetString(7);

        if (FilterModele.SQLFilter == "")
        {
          PromoUnite.RequeteArticle = _QueryArticle;
        }
        else
        {
          PromoUnite.RequeteArticle = string.Format(@"{0} WHERE {1}", _QueryArticle, FilterModele.SQLFilter);
        }

        if (Grps[No_PromoGroup].VteRFS)
        {
          // For sub-family groups the same XML goes through FilterRFS to build the unit's
          // sub-family query.
          FilterRFS.XMLFilter = SqlDataResult.DataReader.GetString(7);

          if (FilterRFS.SQLFilter == "")
          {
            PromoUnite.RequeteRFS = _QueryRFS;
          }
          else
          {
            PromoUnite.RequeteRFS = string.Format(@"{0} WHERE {1}", _QueryRFS, FilterRFS.SQLFilter);
          }
        }

        Grps[No_PromoGroup].PromoUnites.Add(PromoUnite);
      }

      Reader.ContextReturnData = Grps;
    }

    #endregion

    #region Methodes

    /// <summary>
    /// recolte les articles pour les promos
    /// </summary>
    internal void Recolte()
    {
      if (_LigVte == null)
        return;

      // Each non-quarantined detail is keyed by "F" plus its sub-family for a sub-family sale, or
      // by "A" plus its critmod otherwise. Details with a null, empty or "%nil%" critmod are left
      // out.
      foreach (TDetVte DetVte in _LigVte.DetVtes)
      {
        if (DetVte.Quarantaine == TypeQuarantaine.Enable)
          continue;

        String CodeGrp = "";

        if (DetVte.IsVteRFS)
        {
          CodeGrp = "F" + DetVte.No_Sous_Famille;
        }
        else
        {
          if (DetVte.No_Critmod == "%nil%" || DetVte.No_Critmod == "" || DetVte.No_Critmod == null)
            continue;

          CodeGrp = "A" + DetVte.No_Critmod;
        }

        // A known key reuses the units matched by the first detail with that key, so only that
        // detail triggers the scan. A key that matched nothing creates no entry, so later details
        // with it scan again.
        if (_GroupVentes.ContainsKey(CodeGrp))
        {
          _GroupVentes[CodeGrp].AddDetVte(DetVte);
        }
        else
        {
          foreach (PromoGroup PromoGroup in _PromoGroups.Values)
          {
            // Details already on sale or promotion only join groups that allow Solde, and
            // sub-family sales only join groups that allow VteRFS.
            if (DetVte.IsSoldeOrPromo && !PromoGroup.Solde)
              continue;

            if (DetVte.IsVteRFS && !PromoGroup.VteRFS)
              continue;

            foreach (PromoUnite PromoUnite in PromoGroup.PromoUnites)
            {
              Boolean Exist = false;

              if (DetVte.IsVteRFS)
              {
                Exist = PromoUnite.ExisteRFS(DetVte.No_Sous_Famille);
              }
              else
              {
                if (DetVte.No_Critmod == "%nil%" || DetVte.No_Critmod == "" || DetVte.No_Critmod == null)
                  continue;

                Exist = PromoUnite.ExisteModele(DetVte.No_Critmod);
              }


              if (Exist)
              {
                // The entry is created on the first matching unit. Each further match adds its
                // unit and passes the detail to AddDetVte again.
                if (!_GroupVentes.ContainsKey(CodeGrp))
                {
                  _GroupVentes.Add(CodeGrp, new GroupVente(CodeGrp));
                }

                _GroupVentes[CodeGrp].PromoUnites.Add(PromoUnite);

                _GroupVentes[CodeGrp].AddDetVte(DetVte);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Defini la ligne de ventes à traiter
    /// </summary>
    /// <param name="LigVte">Ligvente à traiter</param>
    public void SetDebit(TLigVte LigVte)
    {
      // Clearing here keeps groups from the previous line out of the new line's results.
      _GroupVentes.Clear();
      _LigVte = LigVte;
    }

    /// <summary>
    /// Retourne la liste des promos
    /// </summary>
    /// <returns></returns>
    internal List<PromoEncours> PromoValide()
    {
      Dictionary<string, GroupVente> Dic = _GroupVentes;

      Dictionary<PromoGroup, Dictionary<PromoUnite, PossibiliteGroup>> Possibles = new Dictionary<PromoGroup, Dictionary<PromoUnite, PossibiliteGroup>>();

      // Details added to an existing sale group in Recolte skipped the Solde and VteRFS checks,
      // and one sale group can hold units of several promotion groups. The checks are therefore
      // repeated here for each promotion group.
      foreach (GroupVente Vente in Dic.Values)
      {
        foreach (PromoUnite PromoUnite in Vente.PromoUnites)
        {
          PromoGroup Grp = PromoUnite.Parent;

          foreach (TDetVte DetVente in Vente.DetVtes.Keys)
          {
            if (DetVente.Quarantaine == TypeQuarantaine.Enable)
              continue;

            if (DetVente.IsSoldeOrPromo && !Grp.Solde)
              continue;

            if (DetVente.IsVteRFS && !Grp.VteRFS)
              continue;

            if (!Possibles.ContainsKey(Grp))
            {
              Possibles.Add(Grp, new Dictionary<PromoUnite, PossibiliteGroup>());
            }

            if (!Possibles[Grp].ContainsKey(PromoUnite))
            {
              PossibiliteGroup PossibiliteGroup = new PossibiliteGroup(PromoUnite);

              Possibles[Grp].Add(PromoUnite, PossibiliteGroup);
            }

            Possibles[Grp][PromoUnite].AddDetVte(DetVente);
          }
        }
      }

      Dictionary<PromoGroup, Dictionary<PromoUnite, PossibiliteGroup>> PossiblesTriers = new Dictionary<PromoGroup, Dictionary<PromoUnite, PossibiliteGroup>>();
      {
        List<PromoGroup> Lister = new List<PromoGroup>();

        foreach (KeyValuePair<PromoGroup, Dictionary<PromoUnite, PossibiliteGroup>> LesPossbile in Possibles)
        {
          // A group is dropped when any unit has no candidates, or when the non-quarantined
          // quantities of a unit's candidates total less than its Qte. For example, Qte 3 with
          // candidates of quantity 1 and 1 totals 2 and drops the group. A Qte of zero or less
          // also drops it.
          if (LesPossbile.Key.PromoUnites.Count != LesPossbile.Value.Count)
          {
            Lister.Add(LesPossbile.Key);
          }
          else
          {
            foreach (PromoUnite PromoUnite in LesPossbile.Key.PromoUnites)
            {
              if (!LesPossbile.Value.ContainsKey(PromoUnite))
              {
                Lister.Add(LesPossbile.Key);
                break;
              }

              if (!LesPossbile.Value[PromoUnite].Trier)
              {
                // Sorting by descending PV lets _MaxGroup take the dearest details first; Trier
                // marks the list as already sorted.
                LesPossbile.Value[PromoUnite].Indices.Sort(_SortIndice);
                LesPossbile.Value[PromoUnite].Trier = true;
              }

              int Qte = 0;
              foreach (PossibiliteGroup.Indice Indice in LesPossbile.Value[PromoUnite].Indices)
              {
                if (Indice.DetVte.Quarantaine != TypeQuarantaine.Enable)
                {
                  Qte += Indice.Qte;
                }
              }

              if (Qte < PromoUnite.Qte || PromoUnite.Qte <= 0)
              {
                Lister.Add(LesPossbile.Key);
                break;
              }
            }
          }
        }

        // Removal waits until after the loop because a dictionary cannot change while it is being
        // enumerated.
        foreach (PromoGroup Grp in Lister)
        {
          Possibles.Remove(Grp);
        }

        Dictionary<PossibiliteGroup.Key, Boolean> DejaUtiliser = new Dictionary<PossibiliteGroup.Key, bool>();

        decimal Bonus = 0;

        // The search starts with no detail used and a zero bonus; a null result means no group
        // could be filled.
        return _Max(Possibles, DejaUtiliser, null, ref Bonus);
      }
    }

    /// <summary>
    /// Recherche le max comme dans la prog dyna
    /// </summary>
    /// <param name="DicPossible">Dictionnaire des possible</param>
    /// <param name="DejaUtiliser">La liste des indices déjà utilisé</param>
    /// <returns>La liste des indices à utilisé en fonction du meilleur cumul de promo</returns>
    private List<PromoEncours> _Max(Dictionary<PromoGroup, Dictionary<PromoUnite, PossibiliteGroup>> DicPossible, Dictionary<PossibiliteGroup.Key, Boolean> DejaUtiliser, List<PromoEncours> PromoEncourss, ref decimal Bonus)
    {
      // PasDeParite becomes true only when some group improves Max. If none does, the method
      // returns null and leaves Bonus unchanged.
      bool PasDeParite = false;

      decimal Max = 0;
      List<PromoEncours> Meilleur = PromoEncourss;

      foreach (KeyValuePair<PromoGroup, Dictionary<PromoUnite, PossibiliteGroup>> Enregistrement in DicPossible)
      {

        // _MaxGroup tries to fill the group from details not in DejaUtiliser; null means it cannot
        // be filled from what is left.
        PromoEncours Encours = _MaxGroup(Enregistrement, DejaUtiliser);

        if (Encours != null)
        {
          // Deja is a new dictionary copied from DejaUtiliser and given to AddDeja, so whatever
          // this branch adds stays out of the caller's set and out of sibling branches.
          Dictionary<PossibiliteGroup.Key, Boolean> Deja = new Dictionary<PossibiliteGroup.Key, Boolean>();

          foreach (PossibiliteGroup.Key Key in DejaUtiliser.Keys)
          {
            Deja.Add(Key, true);
          }

          Encours.AddDeja(Deja);

          decimal Max2 = Encours.Bonus;

          List<PromoEncours> Promo2 = null;


          if (PromoEncourss != null)
          {
            // Promo2 copies the chain built so far before this group is appended, so each sibling
            // group starts from the caller's chain.
            Promo2 = new List<PromoEncours>();

            foreach (PromoEncours Test in PromoEncourss)
            {
              Promo2.Add(Test);
            }
          }
          else
          {
            Promo2 = new List<PromoEncours>();
          }

          Promo2.Add(Encours);


          if (Max < (Max2 + Bonus))
          {
            PasDeParite = true;

            Meilleur = Promo2;

            Max = Max2 + Bonus;

          }

          // On success, the recursive call overwrites Max2 with its best total, which already
          // includes this group's bonus; that total plus the incoming Bonus is compared again. At
          // the top level with Bonus 0: if this group gives 10, Max becomes 10, and if the call
          // then sets Max2 to 16 and returns a list, 16 > 10 and that longer list becomes
          // Meilleur.
          Promo2 = _Max(DicPossible, Deja, Promo2, ref Max2);


          if (Max < (Max2 + Bonus) && Promo2 != null)
          {
            Meilleur = Promo2;

            Max = Max2 + Bonus;
          }
        }
      }

      if (!PasDeParite)
      {
        return null;
      }

      // The caller receives the best total through Bonus.
      Bonus = Max;

      return Meilleur;
    }




    /// <summary>
    /// Retourne la liste des indices utilisé pour avoir le meilleur grp en mode non récurcif
    /// </summary>
    /// <param name="Enregistrement">Une possibilité de promo</param>
    /// <param name="DejaUtiliser">Deja utilisé</param>
    /// <returns>La liste des indices sinon null</returns>
    private PromoEncours _MaxGroup(KeyValuePair<PromoGroup, Dictionary<PromoUnite, PossibiliteGroup>> Enregistrement, Dictionary<PossibiliteGroup.Key, Boolean> DejaUtiliser)
    {
      PromoGroup PromoGroup = Enregistrement.Key;

      PromoEncours Encours = new PromoEncours(PromoGroup);

      foreach (PromoUnite PromoUnite in PromoGroup.PromoUnites)
      {
        List<PossibiliteGroup.Indice> ListIndice = new List<PossibiliteGroup.Indice>();

        // Every unit has an entry here, because PromoValide drops groups with a missing unit.
        PossibiliteGroup PossibiliteGroup = Enregistrement.Value[PromoUnite];

        int Count = 0;

        // Candidates arrive sorted by descending PV. Quarantined ones are skipped, the first with
        // Qte zero or less ends the walk, and those already used by another promotion are passed
        // over.
        foreach (PossibiliteGroup.Indice Indice in PossibiliteGroup.Indices)
        {
          if (Indice.DetVte.Quarantaine == TypeQuarantaine.Enable)
            continue;

          if (Indice.Qte <= 0)
            break;

          if (!DejaUtiliser.ContainsKey(Indice.Key))
          {
            // The list only ever grows by one here, because Count never exceeds its size.
            if (ListIndice.Count <= Count)
              ListIndice.Add(new PossibiliteGroup.Indice());

            ListIndice[Count] = Indice;

            ++Count;

            // A limited group takes exactly Qte free details, the dearest ones: with Qte 2 and
            // free candidates at 30, 20 and 10, it keeps 30 and 20. A non-limited group keeps
            // every free candidate.
            if (!PromoUnite.Parent.IsNonLimite)
            {
              if (Count == PromoUnite.Qte)
              {
                break;
              }
            }

          }
        }

        // A limited unit needs exactly Qte details and a non-limited one at least Qte. Any unit
        // that falls short makes the whole group return null.
        if (!PromoUnite.Parent.IsNonLimite)
        {
          if (Count != PromoUnite.Qte)
          {
            return null;
          }
        }
        else
        {
          if (Count < PromoUnite.Qte)
          {
            return null;
          }
        }     
        Encours.AddIndice(ListIndice.ToArray());
      }


      return Encours;
    }

    /// <summary>
    /// Tri la liste d'indice par prix de vente de facon décroissant.
    /// </summary>
    /// <param name="X">Un indice</param>
    /// <param name="Y">Un indice</param>
    /// <returns></returns>
    private int _SortIndice(PossibiliteGroup.Indice X, PossibiliteGroup.Indice Y)
    {
      // Negating CompareTo reverses the order: PV 10 against 30 gives a negative comparison, the
      // result is positive, and 30 sorts first.
      return -X.PV.CompareTo(Y.PV);
    }

    /// <summary>
    /// Valide les promo sur la vente
    /// </summary>
    public void ValidePromo()
    {
      // SetDebit must be called first; without a line nothing happens.
      if (_LigVte == null)
        return;

      // The line's automatic discounts are reset before the groups are rebuilt and the promotions
      // searched again.
      _LigVte.ResetRemiseAuto();

      _GroupVentes.Clear();

      Recolte();

      List<PromoEncours> Promos = PromoValide();

      TModReg RemiseAuto = _LigVte.ModRegs.RechercherRemise(ComportementReglement.RemiseAuto);


      if (RemiseAuto != null)
      {
        // With the Promotion option on, discounts go onto the details. An existing
        // automatic-discount payment is then removed unless it is quarantined; it is also removed
        // when no promotion applies. Otherwise it is taken out of quarantine and reused.
        if (Promos == null || Promos.Count == 0 || ParamVente.OptionVente.Promotion)
        {
          if (RemiseAuto.Quarantaine != TypeQuarantaine.Enable)
          {
            _LigVte.SuppressionReglement(RemiseAuto);
          }
        }
        else
        {
          RemiseAuto.Quarantaine = TypeQuarantaine.Disable;
        }
      }
      else
      {
        // A new payment is created from a clone of the template only when the option is off and
        // some promotion applies, and it is tied to the line by its internal number.
        if (!ParamVente.OptionVente.Promotion && Promos != null && Promos.Count > 0)
        {
          RemiseAuto = new TModReg();

          RemiseAuto.SetReglement((TReglement)_RemiseAuto.Clone());
          RemiseAuto.No_LigVte = _LigVte.No_Interne;
          _LigVte.ModRegs.Add(RemiseAuto);
        }
      }

      // With no promotion found, the payment has already been handled above, so nothing else
      // changes.
      if (Promos == null)
        return;

      if (!ParamVente.OptionVente.Promotion)
      {
        if (RemiseAuto != null)
        {
          _CalculRemiseAuto(RemiseAuto, Promos);
        }
      }
      else
      {
        _RepartitionPromo(Promos);
      }
    }

    /// <summary>
    /// Repartit les promos.
    /// </summary>
    /// <param name="Promos">Les promos a appliquer</param>
    private void _RepartitionPromo(List<PromoEncours> Promos)
    {
      foreach (PromoEncours Promo in Promos)
      {
        foreach (PossibiliteGroup.Indice Indice in Promo.Indices)
        {
          // Each selected detail gains its PV times the group's Pourcentage, rounded to
          // TailleDecimal places; PV 25 with Pourcentage 0.2 adds 5.
          Indice.DetVte.RemiseAuto += Math.Round(Indice.PV * Promo.PromoGroup.Pourcentage, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
        }
      }

      _LigVte.Promo = true;
    }

    /// <summary>
    /// Affecte la valeur de la remise au tarif par rapport aux promos associé.
    /// </summary>
    /// <param name="Remise">Le reglement de remise a affecter</param>
    /// <param name="Promos">Les promos associé</param>
    private void _CalculRemiseAuto(TModReg Remise, List<PromoEncours> Promos)
    {
      decimal Tot = 0;

      foreach (PromoEncours Promo in Promos)
      {
        // The payment amount is the sum of the chosen promotions' bonuses, rounded once at the
        // end. The per-detail shares are added without rounding.
        Tot += Promo.Bonus;

        foreach (PossibiliteGroup.Indice Indice in Promo.Indices)
        {
          Indice.DetVte.RemiseAuto += Indice.PV * Promo.PromoGroup.Pourcentage;
        }
      }

      // A zero total removes the payment rather than keeping it with no amount.
      if (Tot != 0)
      {
        Remise.Rg = Math.Round(Tot, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
      }
      else
      {
        _LigVte.SuppressionReglement(Remise);
      }
    }

    #endregion
  }
}

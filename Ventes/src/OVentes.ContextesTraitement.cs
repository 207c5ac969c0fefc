/*
 * Holds the nested context objects that `OVentes` hands to background `Traitment` jobs, so that a
 * worker method and its completion method can share data. Each worker runs on the job with
 * progress stats and reads the database through `SQLDirectReader` callbacks, calling `CancelCheck`
 * on every row. Results are left either in the object's own fields or in the job's context return
 * data. The matching completion method acts on them only when `Error` is null, by showing
 * messages, adding a sale or payment line, or refreshing the owner's lists and display.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DesignProgress;
using TemplateObjet;
using static LectureCodeBarres.QueVeuxTu;
using GestionBase.ClassWrite;
using RepCommon;
using Browse;
using JaldaNex;
using Ventes.GestionVente;
using RepGestionSQL;
using LienSGBDM;
using LoadResources;
using ExtractionWindow;
using RepGestionBase.Utilitaire.MessageLog;

namespace Ventes
{
  #region Classe OVente
  /// <summary>
  /// Classe spécifique Ventes
  /// </summary>
  public partial class OVentes
  {

    #region Members

    #region DemandeAvancement

    private sealed partial class RechercheDebitsAttente
    {
      /// <summary>
      /// Demande d'avancement
      /// </summary>
      /// <param name="Source">Traitement</param>
      /// <param name="Stats">Progression du traitement</param>
      public void DemandeAvancement(Traitment Source, ProgressStats Stats)
      {
        // Holds an optional till-range condition that is appended to both count queries and to the
        // line query. It stays an empty string when all tills are selected.
        string Select = "";

        if (!ParameCaisse.AllCaisse)
        {
          // The bounds are written into the SQL as quoted values. Example: `CaisseDeb` 1 and
          // `CaisseFin` 3 give ` AND e.caisse >= '1' AND e.caisse <= '3'`.
          Select = string.Format(
            " AND e.caisse >= '{0}' AND e.caisse <= '{1}'", ParameCaisse.CaisseDeb, ParameCaisse.CaisseFin);
        }

        //Verification si lesdonnées sont présentes

        string sqlcount = string.Format("SELECT count(*) FROM entvte AS e WHERE e.date_vte >= '{0}' AND e.date_vte <= '{1}'{3} AND e.no_magasin IN ({2})", StringSQL.FormatSQLDate(ParameCaisse.DateDeb), StringSQL.FormatSQLDate(ParameCaisse.DateFin), StringSQL.GenerationIN(ParameCaisse.ListMagasin), Select);

        // The first count covers sale headers in the date range, shop list and till range, with no
        // user filter applied. Its value goes to the `controle` field.
        SQLDirectReader SqlreadCount = new SQLDirectReader(SGBDM.ListeConnexions, sqlcount);
        SqlreadCount.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
          // `count(*)` returns a single row, so the loop stores one value. `CancelCheck` lets the
          // job stop between rows.
          while (SqlDataResult.DataReader.Read())
          {
            Reader.CancelCheck();
            controle = SqlDataResult.DataReader.GetInt64(0);

          }
        };
        SqlreadCount.Execute(Source);

        // The front-end filter component derives an extra condition from the count query. When
        // that condition is not empty, it is ANDed onto the same query, and the second count is
        // stored in `count`. Comparing `count` with `controle` shows whether the filter hid any
        // rows.
        FrontEndFilterComponent Filtre = new FrontEndFilterComponent();
        Filtre.FilterQuery(sqlcount);
        string Requete = Filtre.SQLFilter;

        if (Requete != "")
        {
          sqlcount = sqlcount + " AND " + Requete;
        }

        SQLDirectReader Sqlread = new SQLDirectReader(SGBDM.ListeConnexions, sqlcount);
        Sqlread.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
          while (SqlDataResult.DataReader.Read())
          {
            Reader.CancelCheck();
            count = SqlDataResult.DataReader.GetInt64(0);

          }
        };
        Sqlread.Execute(Source);

        // Sale lines are searched only when data exists and the filtered count equals the
        // unfiltered one. Example: `controle` 12 and `count` 12 go on to the line query.
        // `controle` 12 and `count` 9 skip it, and `FinDemandeAvancement` then shows the
        // insufficient-rights message.
        if (count > 0 && controle == count)
        {
          // Lines are kept when bit 1 of their flag is set (`l.flag & 1 = 1`). They are collected
          // as the debits awaiting closure that the completion step reports. The `{3}` placeholder
          // reuses the till-range condition.
          sqlcount = string.Format("SELECT l.no_ligvte, e.caisse, e.no_magasin, e.date_vte, m.code_magasin, m.no_pays FROM ligvte AS l LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) WHERE e.date_vte >= '{0}' AND e.date_vte <= '{1}'{3} AND e.no_magasin IN ({2}) AND l.flag & {4} = {4}", StringSQL.FormatSQLDate(ParameCaisse.DateDeb), StringSQL.FormatSQLDate(ParameCaisse.DateFin), StringSQL.GenerationIN(ParameCaisse.ListMagasin), Select, 1);

          //Verification des débits  en attente

          SQLDirectReader SqlreadAttente = new SQLDirectReader(SGBDM.ListeConnexions, sqlcount);
          SqlreadAttente.DatasTraitment +=
            delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
              while (SqlDataResult.DataReader.Read())
              {
                Reader.CancelCheck();
                // Each row becomes an `InfoDebit`. The typed getters follow the column order of
                // the SELECT list, so the list and these reads must change together.
                InfoDebit info = new InfoDebit();
                info.No_LigVte = SqlDataResult.DataReader.GetString(0);
                info.Caisse = SqlDataResult.DataReader.GetInt32(1);
                info.No_Magasin = SqlDataResult.DataReader.GetString(2);
                info.Date_Vte = SqlDataResult.DataReader.GetDateTime(3);
                info.Code_Magasin = SqlDataResult.DataReader.GetInt32(4);
                info.No_Pays = SqlDataResult.DataReader.GetString(5);
                listdebitAttente.Add(info);
              }
            };
          // `listdebitAttente` is filled only in this branch. When the counts differ or are zero,
          // it keeps whatever it held before.
          SqlreadAttente.Execute(Source);
        }

      }
      /// <summary>
      /// Fin de la demande d'avancement
      /// </summary>
      /// <param name="Source"></param>
      /// <param name="Error"></param>
      /// <param name="ExceptionHandled"></param>
      public void FinDemandeAvancement(Traitment Source, Exception Error, ref bool ExceptionHandled)
      {
        if (Error == null)
        {
          // The checks run in this order: no data, then filtered rows, then pending debits. Only
          // when all three pass does control reach the continuation handler.
          if (count == 0)
          {
            MessageBox.Show(Control.FindForm(), LoadPack.Translate("Aucune donnée de disponible!"), LoadPack.Translate("Aucune donnée"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          }

          else if (controle != count)
          {
            MessageBox.Show(Control.FindForm(), LoadPack.Translate("Droit utilisateur insuffisant!"), LoadPack.Translate("Aucune donnée"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          }
          else if (listdebitAttente.Count > 0)
          {
            // The default button is No. Answering No returns without calling
            // `CompleteEventHandler`, so the requested operation does not continue.
            if (MessageBox.Show(Control.FindForm(), LoadPack.Translate("Votre demande ne peut aboutir tant que des débits sont en attente de clôture. Voulez-vous les annuler et continuer"), LoadPack.Translate("Débit non clôturé"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
              return;
            }

            // The login message takes the till code from the current token and the shop code of
            // the current service. It goes with the rights request.
            MsgLogin info = new MsgLogin();
            info.Caisse = SGBDM.Replicateur.CurrentToken.CodeCaisse;
            info.CodeMagasin = SGBDM.Magasins.GetByNo(SGBDM.Replicateur.CurrentService.NoMagasin).CodeMagasin;
            info.Date = DateTime.Now;
            info.Nofication = true;

            // Asks for the sales-modification right. The callback receives an object array holding
            // the parameters, control, continuation handler, pending list and login info, in that
            // order. `_ApresValisationAnnulation` must read the array in the same order.
            LanveTo.VBVerrou.Autorisation(CSTRights.Modif_Ventes, CSTRights.Question_Ventes, Control.FindForm(), info, new TemplateDelegateP<object>(OVentes._ApresValisationAnnulation), new object[] { ParameCaisse, Control, CompleteEventHandler, listdebitAttente, info });
          }

          else
          {
            // This is the only branch that continues directly. The handler may be null, in which
            // case nothing more happens.
            if (CompleteEventHandler != null)
            {
              CompleteEventHandler(Source, Error, ref ExceptionHandled);
            }
          }
        }
      }
    }

    #endregion


    #region MiseAJourAprèsChoixCouleur

    /// <summary>
    /// Carries the quantity, optional price and tag of an article being added, together with the
    /// owning `OVentes`. `MiseAJourAprèsChoixCouleur` then uses them when the background step
    /// finishes.
    /// </summary>
    private sealed class AjoutArticleCouleur
    {
      public int qte;
      /// <summary>
      /// A negative value means no price override. See the `pv &gt;= 0` test below.
      /// </summary>
      public decimal pv;
      /// <summary>
      /// Optional card information: a `RechercheCodeMontant` or a `RechercheCode`. Any other type
      /// is ignored.
      /// </summary>
      public object pTag;
      public OVentes Owner;

      /// <summary>
      /// Mise à jour de la colonne
      /// </summary>
      /// <param name="Source"></param>
      /// <param name="Error"></param>
      /// <param name="ExceptionHandled"></param>
      public void MiseAJourAprèsChoixCouleur(Traitment Source, Exception Error, ref bool ExceptionHandled)
      {
        if (Error == null)
        {
          BrowseClassWrites Select = Owner._FenetreVente.ListDetvte;

          TDetVte det = new TDetVte();

          // The job's return data is expected to be an array: [0] `TarificationArticle`, [1]
          // `LCritmod`, [2] code string, [3] `TAction`.
          object[] param = (object[])Source.ContextReturnDatas;
          TAction Action = (TAction)param[3];

          TarificationArticle _Article = (TarificationArticle)param[0];
          LCritmod _Critmod = (LCritmod)param[1];

          det.SetArticle(_Article);
          det.SetCritmod(_Critmod);
          det.No_LigVte = Owner._DebitEncours.No_Interne;

          // Taxes come from the model's tax group when the `LCritmod` was read, and from the
          // sale's default tax otherwise.
          LTaxes taxes = null;
          if (_Critmod.ReadOk())
          {
            taxes = _Critmod.Modele.Groupe_Taxe.Taxes;
          }
          else
          {
            taxes = Owner.InfoVente.TaxeDefaut.Taxes;
          }

          // The line starts at the tariff price with Normal status. A readable sale entry with a
          // readable sale price then sets `PVS` and switches the status to Promo or Solde.
          det.PV = _Article.Prix_Tarification.PV;
          det.Statut = StatutVte.Normal;
          det.Defectueux = false;

          if (_Article.EntSol.ReadOk() && _Article.EntSol.Prix_Solde.ReadOk())
          {
            det.PVS = _Article.EntSol.Prix_Solde.PVS;
            if (_Article.EntSol.Promotion)
            {
              det.Statut = StatutVte.Promo;
            }

            else
            {
              det.Statut = StatutVte.Solde;
            }
          }

          det.SetVendeur(Owner.InfoVente.Vendeur);
          det.QT_Vte = qte;
          det.TypeVente = TTypeVente.Normal;
          det.Code = (string)param[2];

          det.No_LigVte = Owner._DebitEncours.No_Interne;
          det.SetTaxes(taxes);

          // Zero or more overrides the tariff price and recomputes the line total. Example: `pv`
          // 12.50 with `qte` 2 gives `PV` 12.50 and `PVT` 25.00.
          if (pv >= 0)
          {
            det.PV = pv;
            det.PVT = pv * qte;
          }

          Select.SelectReference = det;

          // Set when focus is sent to a cell for more input. At the end it chooses between
          // `_AddAfficheur` (false) and `_AddTotal` (true).
          bool noQte = false;

          Select.ActiveFocus = false;

          // Return, defect and markdown actions force the quantity to -1. Manual markdowns also
          // mark the line defective and focus the discount column. `Defectueux` and `Retour` only
          // change the quantity and the defect flag.
          switch (Action)
          {
            case TAction.SoldeManuelPositif:
              det.QT_Vte = -1;
              det.Statut = StatutVte.Solde;
              det.Defectueux = true;
              Select.ColSelect = Owner._FenetreVente.RemSolde.PosIndex;
              Select.ActiveFocus = true;
              noQte = true;
              break;

            case TAction.SoldeManuelNegatif:
              det.QT_Vte = -1;
              det.Statut = StatutVte.Promo;
              det.Defectueux = true;
              Select.ColSelect = Owner._FenetreVente.RemSolde.PosIndex;
              Select.ActiveFocus = true;
              noQte = true;
              break;

            case TAction.Defectueux:
              det.QT_Vte = -1;
              det.Defectueux = true;
              break;

            default:
              // A second switch on the same `Action` value. Actions that neither switch lists
              // leave `det` as built above.
              switch (Action)
              {
                case TAction.VenteNegative:
                  det.QT_Vte = -1;
                  det.Statut = StatutVte.Solde;
                  Select.ColSelect = Owner._FenetreVente.RemSolde.PosIndex;
                  Select.ActiveFocus = true;
                  noQte = true;
                  break;

                case TAction.SoldeNégatif:
                  det.QT_Vte = -1;
                  det.Statut = StatutVte.Promo;
                  Select.ColSelect = Owner._FenetreVente.RemSolde.PosIndex;
                  Select.ActiveFocus = true;
                  noQte = true;
                  break;

                case TAction.Retour:
                  det.QT_Vte = -1;
                  break;

                case TAction.Solde:
                  Select.ColSelect = Owner._FenetreVente.RemSolde.PosIndex;
                  Select.ActiveFocus = true;
                  noQte = true;
                  det.Statut = StatutVte.Solde;
                  break;

                case TAction.Promo:
                  Select.ColSelect = Owner._FenetreVente.RemSolde.PosIndex;
                  Select.ActiveFocus = true;
                  noQte = true;
                  det.Statut = StatutVte.Promo;
                  break;

                // A positive sale keeps its quantity and focuses the quantity column instead of
                // the discount column.
                case TAction.VentePositive:
                  Select.ColSelect = Owner._FenetreVente.Qte.PosIndex;
                  Select.ActiveFocus = true;
                  noQte = true;
                  break;
              }
              break;
          }

          // Called for every action, after the quantity and status are final.
          MessageDefectueux.Appel(((TDetVte)det), Owner._FenetreVente.GetForm());

          string no_carte_pay = "";
          string no_membre = "";
          string type_prepay = "";
          string no_cp_param = "";
          if (pTag != null)
          {
            // A card with an amount sets the line from that amount: `PV` takes the absolute value,
            // `PVT` keeps the sign and the quantity becomes 1. Example: `Montant` -20 gives `PV`
            // 20, `PVT` -20 and `QT_Vte` 1.
            if (pTag is RechercheCodeMontant)
            {
              RechercheCodeMontant rechmontant = pTag as RechercheCodeMontant;
              no_carte_pay = rechmontant.RCode;
              det.PV = Math.Abs(rechmontant.Montant);
              det.QT_Vte = 1;
              det.PVT = rechmontant.Montant;
              type_prepay = rechmontant.No_CP_Carte;
              no_membre = rechmontant.No_Membre;
              no_cp_param = rechmontant.No_CP_Param;
            }
            else if (pTag is GestionVteBis.Cartepaiement.RechercheCode)
            {
              no_carte_pay = (pTag as GestionVteBis.Cartepaiement.RechercheCode).RCode;
              det.QT_Vte = 1;
              no_cp_param = (pTag as GestionVteBis.Cartepaiement.RechercheCode).No_CP_Param;
            }
          }

          // A member number from the card tag takes priority. Only when it is empty is the current
          // sale's member used, and only if that member was read.
          if (no_membre == "" && Owner.InfoVente.Membre != null && Owner.InfoVente.Membre.ReadOk())
          {
            no_membre = Owner.InfoVente.Membre.No_Interne;
          }

          bool isPrepayee = false;
          OptionCP option_cp;

          // When `Identif` returns true for a line that is not prepaid, the line is not added.
          // Alt+A is sent to the active window, and the method returns before promotions and
          // totals are updated.
          if (Owner._CartePrePayee.Identif(det, ref isPrepayee, out option_cp, Owner._FenetreVente.GetForm(), Owner.InfoVente.Date_Vte,
            no_membre, no_carte_pay, type_prepay, no_cp_param, det.PVT) && isPrepayee == false)
          {
            SendKeys.Send("%a");

            return;
          }
          Owner._DebitEncours.DetVtes.Add(det);

          // A zero price sends focus to the unit price column of the new line so the user can type
          // a price.
          if (det.PV == 0)
          {
            Owner._FenetreVente.ControlRecherche.Focus();

            Owner._FenetreVente.ListDetvte.ActiveFocus = true;
            Owner._FenetreVente.ListDetvte.SelectReference = det;
            Owner._FenetreVente.ListDetvte.ColSelect = Owner._FenetreVente.PVU.PosIndex;
          }

          // After the line is added, promotions, card amounts and the debit display are refreshed
          // in this order.
          Owner._Promo.ValidePromo();

          Owner._CalCulCarte();
          Owner.AfficheDebit(Owner._DebitEncours);

          if (noQte == false)
          {
            Owner._AddAfficheur(det);
          }

          else
          {
            Owner._AddTotal();
          }
        }
      }
    }

    #endregion

    #region DemandeInfoIdentificationCarte

    /// <summary>
    /// Shared context: the owning sale and the internal card result whose value drives the size
    /// lookup.
    /// </summary>
    private sealed class CarteInterneContexte
    {
      public OVentes Owner;
      public RetourCarteInterne CarteInterne;
    }

    private sealed class IdentificationCarte
    {
      public CarteInterneContexte Contexte;
      public string no_critmod;

      /// <summary>
      /// identification de la carte pour récupere le bon critmod
      /// </summary>
      /// <param name="Source"></param>
      /// <param name="Stats"></param>
      public void DemandeInfoIdentificationCarte(Traitment Source, ProgressStats Stats)
      {
        // Lists every article size for the shop and model with its default-tariff price and the
        // highest code of type 0, ordered by size order. Because `c.type = 0` is in the WHERE
        // clause, sizes without such a code drop out of the left joins.
        StringBuilder builder = new StringBuilder();

        builder.Append("SELECT ");
        builder.Append("a.no_libtaille, pt.pv, MAX(c.code) ");
        builder.Append("FROM article AS a ");
        builder.AppendFormat("LEFT JOIN prix_tarification AS pt ON(pt.no_article = a.no_article AND pt.no_tarification = '{0}') ", Parametre.CurrentUser.Params.Comportement.TarificationDefaut);
        builder.Append("LEFT JOIN libtaille AS lt ON(lt.no_libtaille = a.no_libtaille) ");
        builder.Append("LEFT JOIN critcode AS cc ON(cc.no_libtaille = a.no_libtaille AND cc.no_critmod = a.no_critmod) ");
        builder.Append("LEFT JOIN code AS c ON(cc.no_code = c.no_code) ");
        builder.AppendFormat("WHERE a.no_magasin = '{0}' AND a.no_critmod = '{1}' AND c.type = 0 ", Contexte.Owner.InfoVente.No_Magasin, no_critmod);
        builder.Append("GROUP BY a.no_libtaille, pt.pv, lt.ordre ");
        builder.Append("ORDER BY lt.ordre ");

        SQLDirectReader reader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, builder.ToString());

        reader.DatasTraitment +=delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
          {
            string taille = "";
            string code = "";

            while (SqlDataResult.DataReader.Read())
            {
              Reader.CancelCheck();

              // The first row is the fallback. A later row whose price equals the card value
              // replaces it and ends the loop. Example: sizes A (10), B (20) and C (50) with a
              // card value of 20 give B, while a value of 30 keeps A.
              if (taille == "")
              {
                taille = SqlDataResult.DataReader.GetString(0);
                code = SqlDataResult.DataReader.GetString(2);
              }

              if (SqlDataResult.DataReader.GetDecimal(1) == Contexte.CarteInterne.Valeur)
              {
                taille = SqlDataResult.DataReader.GetString(0);
                code = SqlDataResult.DataReader.GetString(2);
                break;
              }
            }

            // The result is [0] size and [1] code. Both stay empty when the query returns no rows.
            Reader.ContextReturnData = new object[] { taille, code };
          };

        reader.Execute(Source);
        // Hands the reader's result array to the job. `FinDemandeInfoIdentificationCarte` reads it
        // back from `Source.ContextReturnDatas`.
        Source.ContextReturnData = reader.ContextReturnData;

      }

      /// <summary>
      /// Identification de la carte
      /// </summary>
      /// <param name="Source"></param>
      /// <param name="Error"></param>
      /// <param name="ExceptionHandled"></param>
      public void FinDemandeInfoIdentificationCarte(Traitment Source, Exception Error, ref bool ExceptionHandled)
      {
        if (Error == null)
        {
          string no_libtaille = (string)((object[])Source.ContextReturnDatas)[0];
          string code = (string)((object[])Source.ContextReturnDatas)[1];

          // An empty size means no article matched, and nothing is added.
          if (no_libtaille != "")
          {
            // The card's value, code and parameters go to `AddArticle` as a `RechercheCodeMontant`
            // tag, with `TAction.CarteInterne` and a quantity of 1.
            RechercheCodeMontant param = new RechercheCodeMontant();

            param.Montant = Contexte.CarteInterne.Valeur;
            param.No_CritMod = no_critmod;
            param.RCode = Contexte.CarteInterne.Code;
            param.No_CP_Carte = Contexte.CarteInterne.No_CP_Carte;
            param.No_Membre = Contexte.CarteInterne.No_Membre;
            param.No_CP_Param = Contexte.CarteInterne.No_CP_Param;

            Contexte.Owner.AddArticle(no_critmod, no_libtaille, code, TAction.CarteInterne, 1, -1, param, 1, TypeQuarantaine.Disable);
          }
        }
      }
    }

    #endregion

    #region DemandeListeControleCarte

    private sealed class ListeCritContexte
    {
      public string listeCrit;
    }

    /// <summary>
    /// Gathers the codes used for a card check. `listecode` comes from `querie`. `listSA` maps
    /// codes to a `TypeSA` built from the card type's selectors and amounts. All fields must be set
    /// before the job starts, because the callbacks fill the existing collections.
    /// </summary>
    private sealed class ControleCarte
    {
      public ListeCritContexte listeCritContexte;
      public string querie;
      public Dictionary<string, TypeSA> listSA;
      public List<string> listecode;
      public LCarte Carte;
      public string no_magasin;
      public string no_tarification;
      public OVentes Owner;

      /// <summary>
      /// Contrôle Carte
      /// </summary>
      /// <param name="Source"></param>
      /// <param name="Stats"></param>
      public void DemandeListeControleCarte(Traitment Source, ProgressStats Stats)
      {
        // Created without a query. `RawTraitement` runs each nested reader on the same connection,
        // `Reader.SQLConnection`.
        SQLDirectReader reader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);

        reader.RawTraitement += delegate(SQLDirectReader Reader)
        {
          SQLDirectReader read = new SQLDirectReader(Reader.SQLConnection, querie);

          read.DatasTraitment += delegate(SQLDirectReader iReader, SQLReaderResult SqlDataResult)
          {
            while (SqlDataResult.DataReader.Read())
            {
              iReader.CancelCheck();
              // Leading zeros are trimmed before spaces. Example: "00123 " becomes "123". The
              // `listSA` keys are normalised the same way so that both collections can be matched.
              listecode.Add(SqlDataResult.DataReader.GetString(0).TrimStart(new Char[] { '0' }).Trim());
            }
          };
          read.Execute(Reader);

          // Selector and amount lookups run only for loyalty cards whose benefit depends on the
          // article. Other cards get only `listecode`.
          if (Carte.TypeCarte.OptionCarte.ActionCarte == GestionBase.Carte.TypeCarte.CarteFidelite)
          {

            GestionBase.Carte.TFidelite fidelite = (GestionBase.Carte.TFidelite)Carte.TypeCarte.OptionCarte;

            //Recherche dans code
            if (fidelite.Avantage == GestionBase.Carte.Avantage.SelonArticle)
            {


              if (Carte.TypeCarte.Selecteurs.Count != 0)
              {

                FrontEndFilterComponent filtre = new FrontEndFilterComponent();
                // Template placeholders: {0} is the model list, {1} is a constant returned as the
                // second column, and {2} is the filter condition.
                string recherche =
                    "SELECT co.code, {1} FROM code AS co LEFT JOIN critcode AS cc ON(co.no_code = cc.no_code) LEFT JOIN critmod AS c ON(c.no_critmod = cc.no_critmod) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) WHERE cc.no_critmod IN ({0}) AND {2}";

                // Formatted with an empty condition only to give the filter component a base query
                // to work from.
                string sql = string.Format(recherche, listeCritContexte.listeCrit, 0, "");

                filtre.FilterQuery(sql);
                string requete = "";

                // `i` is incremented for every selector, including `Aucun` ones, so the stored
                // type is the selector's position in `Selecteurs`. Example: selectors [Aucun, X]
                // give type 1 to codes found by X.
                int i = 0;

                foreach (GestionBase.ClassWrite.TSelecteur selecteur in Carte.TypeCarte.Selecteurs)
                {
                  if (selecteur.Type != RepCommon.TypeSelecteur.Aucun)
                  {
                    filtre.XMLFilter = selecteur.ParamSelecteur;

                    string myfiltre = filtre.SQLFilter;

                    if (myfiltre != "")
                    {
                      if (requete != "")
                      {
                        // Each selector that yields a non-empty filter adds one SELECT, joined to
                        // the others by UNION.
                        requete += " UNION ";
                      }

                      requete += string.Format(recherche, listeCritContexte.listeCrit, i, myfiltre);
                    }
                  }

                  i++;
                }

                SQLDirectReader msqlin = new SQLDirectReader(Reader.SQLConnection, requete);
                msqlin.DatasTraitment += delegate(SQLDirectReader iReaderSA, SQLReaderResult SqlDataResult)
                {
                  while (SqlDataResult.DataReader.Read())
                  {
                    iReaderSA.CancelCheck();

                    TypeSA meleDim = new TypeSA();
                    meleDim.type = SqlDataResult.DataReader.GetInt32(1);

                    string codeSA = SqlDataResult.DataReader.GetString(0).TrimStart(new Char[] { '0' }).Trim();

                    // A code already in the map is overwritten, so the last row read for a code
                    // decides its type.
                    if (!listSA.ContainsKey(codeSA))
                    {
                      listSA.Add(codeSA, meleDim);
                    }

                    else
                    {
                      listSA[codeSA] = meleDim;
                    }
                  }

                };

                msqlin.Execute(Reader);
              }


              // Reads per-card-type amounts for this shop, tariff and card type. It runs after the
              // selector query, so an amount replaces any selector entry for the same code.
              SQLDirectReader msqlinSAAC = new SQLDirectReader(Reader.SQLConnection, string.Format("SELECT co.code, ct.montant FROM code AS co LEFT JOIN critcode AS cc ON(co.no_code = cc.no_code) LEFT JOIN critmod AS c ON(c.no_critmod = cc.no_critmod) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) LEFT JOIN article AS a ON(cc.no_critmod = a.no_critmod AND cc.no_libtaille = a.no_libtaille) LEFT JOIN critmodtypecarte AS ct ON(a.no_article = ct.no_article) WHERE cc.no_critmod IN ({0}) AND a.no_magasin = '{1}' AND ct.no_tarification = '{2}' AND no_typecarte = '{3}'", listeCritContexte.listeCrit, this.no_magasin, this.no_tarification, Carte.TypeCarte.No_Interne));

              msqlinSAAC.DatasTraitment += delegate(SQLDirectReader iReaderSA, SQLReaderResult SqlDataResult)
              {
                while (SqlDataResult.DataReader.Read())
                {
                  iReaderSA.CancelCheck();
                  if (!SqlDataResult.DataReader.IsDBNull(1))
                  {
                    TypeSA meleDim = new TypeSA();
                    // Type -1 marks an entry whose `Donnee` holds an amount. Null and zero amounts
                    // are skipped.
                    meleDim.type = -1;
                    meleDim.Donnee = SqlDataResult.DataReader.GetDecimal(1);

                    if (meleDim.Donnee != 0)
                    {
                      string codeSA = SqlDataResult.DataReader.GetString(0).TrimStart(new Char[] { '0' }).Trim();

                      if (!listSA.ContainsKey(codeSA))
                      {
                        listSA.Add(codeSA, meleDim);
                      }

                      else
                      {
                        listSA[codeSA] = meleDim;
                      }
                    }
                  }
                }
              };
              msqlinSAAC.Execute(Reader);
            }
          }
        };

        reader.Execute(Source);
        Source.ContextReturnData = reader.ContextReturnData;

      }

      /// <summary>
      /// Fin demande sur la liste de controle Carte
      /// </summary>
      /// <param name="Source"></param>
      /// <param name="Error"></param>
      /// <param name="ExceptionHandled"></param>
      public void FinDemandeListeControleCarte(Traitment Source, Exception Error, ref bool ExceptionHandled)
      {
        if (Error == null)
        {
          // Passes the code list and the selector map, with null for the sub-family list, then
          // refreshes the HTML information.
          Owner._ListeControleCarte(listecode, null, listSA);
          Owner.InformationHtml();
        }
      }
    }

    #endregion

    #region DemandeModification

    private sealed class ModificationCarte
    {
      public ListeCritContexte listeCritContexte;
      public string querie;
      public List<string> listeSFam;
      public OVentes Owner;

      /// <summary>
      /// Modification des couts
      /// </summary>
      /// <param name="Source"></param>
      /// <param name="Stats"></param>
      public void DemandeModification(Traitment Source, ProgressStats Stats)
      {
        SQLDirectReader reader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, querie);
        // The job's context data is passed on to the reader.
        reader.ContextData = Source.ContextData;

        reader.DatasTraitment += delegate(SQLDirectReader iReader, SQLReaderResult SqlDataResult)
        {
          // The list is recreated inside the callback. If the callback never runs, `listeSFam`
          // keeps its previous value.
          listeSFam = new List<string>();
          while (SqlDataResult.DataReader.Read())
          {
            iReader.CancelCheck();
            // Values are normalised like the card codes: leading zeros trimmed, then spaces.
            listeSFam.Add(SqlDataResult.DataReader.GetString(0).TrimStart(new Char[] { '0' }).Trim());
          }
        };

        reader.Execute(Source);
      }

      /// <summary>
      /// Fin demande de modification
      /// </summary>
      /// <param name="Source"></param>
      /// <param name="Error"></param>
      /// <param name="ExceptionHandled"></param>
      public void FinDemandeModification(Traitment Source, Exception Error, ref bool ExceptionHandled)
      {
        if (Error == null)
        {
          // Only the sub-family list is passed, with null for the other two arguments.
          Owner._ListeControleCarte(null, listeSFam, null);
          Owner.InformationHtml();
        }
      }
    }

    #endregion

    #region LigneVente

    private sealed partial class LigneVenteContexte
    {
      public TLigVte ligvte;
      public OVentes Owner;
      public long Demande;
      public Control Control;
    }

    #endregion

    #endregion
  }

  #endregion
}

/*
 * Lets the user pick one cash-register utility and a search range (start and end date, shops, and
 * either all registers or a register range), checks that input, then runs the chosen action. Eight
 * of the actions first go through OVentes.VerifieEtCloture, and its completion callback does the
 * actual work: Z printing, model edition, report previews, analysis windows or return labels.
 * DebutTicket and Maj start their own Traitment directly. Background procs get their inputs from
 * ContextData or ContextDatas arrays, so the element order built here must match the casts in each
 * proc. Per-user options are copied into the controls after the XML settings are read and copied
 * back before they are saved.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LanveTo;
using ObnoTor;
using RenraLix;
using CronDesigner;
using CronDesigner.LocalControls;
using DesignProgress;
using EditionsSpec.Brouillard;
using EditionsSpec.Etiquettes;
using EditionsSpec.FeuilleJournee;
using Filters;
using ImpressionDirect;
using LienSGBDM;
using LienSGBDM.Impressions;
using LienSGBDM.UIs;
using Listes;
using LoadResources;
using LogApplicatif;
using Parametre;
using Port;
using RepClient;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionSQL;
using TemplateObjet;
using TemplateRecord;
using MelnoBex;
using MelnoBex.Templates;
using VReport;
using VReport.Etiquette;
using RepMessaging = RepClient.RepMessaging;

#endregion Usings

// Namespace for statistic and caisses utilities editions.
namespace Ventes.Statistiques
{
  /// <summary>
  /// Statistics and utilities interface
  /// </summary>
  public class Utilitaires : VForm
  {
    #region Designer attributes
    /// <summary>
    /// Container for designer components, disposed in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private VButtonTemplate vAnnuler;
    private VButtonTemplate vOk;
    private AvMultiMag avMagasin;
    private AvDate avDateFin;
    private AvDate avDateDeb;
    /// <summary>
    /// Start and end of the register range, bound to the caisse column of entvte through
    /// fileEntvte; Control accepts 0 to 9999 with end not below start.
    /// </summary>
    private SchemaNumericUpDown vCaisseDeb;
    private SchemaNumericUpDown vCaisseFin;
    private VLabel vLabel4;
    private VLabel vLabel3;
    private VLabel vLabel2;
    private VLabel vLabel1;
    private FileSchema fileEntvte;
    /// <summary>
    /// When checked, the register range is disabled and Control skips its checks.
    /// </summary>
    private VCheckBox vAllCaisse;
    /// <summary>
    /// Lists ListAction values; its SelectedItem drives validation, the option panel, the dispatch
    /// in vOk_Click and the work done in the completion callback.
    /// </summary>
    private AvListEnum avAction;
    private VLabel vLabel5;
    private VGroupBox vGroupBox1;
    private VTabControl vTabControl1;
    private VTabPage vTabPage1;
    private VSplitContainer vSplitContainer1;
    private VExplainations vExplainations1;
    private VPanel vPanel1;
    /// <summary>
    /// Holds the Maj correction options, shown only for that action.
    /// </summary>
    private ControlCorrection controlCorrection1;
    private BrouillardCaisseParam brouillardCaisseParam1;
    /// <summary>
    /// Z options, passed to PrintZ as elements 6 and 7 of the Z context array.
    /// </summary>
    private VCheckBox vBanque;
    private EtiqSelecteur etiqSelecteur1;
    private BlockEditionModele blockEditionModele1;
    private VCheckBox vBon;
    #endregion Designer attributes

    #region Private attributes
    /// <summary>
    /// Shops list
    /// </summary>
    private List<string> _ListeMagasin = new List<string>();

    /// <summary>
    /// Given to the base form as ParamUser; Utilitaires_ApresLectureXml replaces it with the loaded
    /// ParamUser, so the instance set here is only the starting object.
    /// </summary>
    private Options _Param = new Options();
    #endregion Private attributes

    #region Constructor
    /// <summary>
    /// Class constructor
    /// </summary>
    public Utilitaires()
    {
      InitializeComponent();
      // Overrides the false value set by InitializeComponent.
      etiqSelecteur1.ToutesEtiquettes = true;
      var listRemove = new List<object>();
      // Without the EditZ right, Brouillard and FeuilleJournee are collected and handed to
      // avAction.IFilter.
      if (!SGBDM.Replicateur.CurrentRights.ContainsAtLeastOne(new[] { JaldaNex.CSTRights.EditZ }))
      {
        listRemove.Add(ListAction.Brouillard);
        listRemove.Add(ListAction.FeuilleJournee);
      }
      avAction.IFilter(listRemove.ToArray());
      // Both bounds start at 0 and vAllCaisse starts checked, so the range stays disabled until
      // the user unchecks it.
      vCaisseDeb.ValueInt = 0;
      vCaisseFin.ValueInt = 0;
      vAllCaisse.Checked = true;

      // DefautParamUser is a fresh Options, so its defaults are false, false and ZA4 plus Details.
      ParamUser = _Param;
      DefautParamUser = new Options();
      List<object> list = new List<object>();
      // Each ListAction whose TagDroit rights are all held by the current user is collected and
      // passed to avAction.Filter.
      foreach (ListAction a in Enum.GetValues(typeof(ListAction)))
      {
        if (SGBDM.Replicateur.CurrentRights.ContainsAll(TagDroit.Return(a)))
        {
          list.Add(a);
        }
      }
      avAction.Filter(list.ToArray());
    }
    #endregion Constructor

    #region Event Handling
    /// <summary>
    /// Produced when the cancelation button is clicked.
    /// </summary>
    private void vAnnuler_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Produced when check status is changed on vAllCaisse checkbox control
    /// </summary>
    private void vAllCaisse_CheckedChanged(object sender, EventArgs e)
    {
      // The range controls are enabled exactly when vAllCaisse is unchecked.
      if (vAllCaisse.Checked)
      {
        vCaisseDeb.Enabled = false;
        vCaisseFin.Enabled = false;
      }
      else
      {
        vCaisseDeb.Enabled = true;
        vCaisseFin.Enabled = true;
      }
    }

    /// <summary>
    /// Produced when the validation button is clicked
    /// </summary>
    private void vOk_Click(object sender, EventArgs e)
    {
      // Control returns true when a check failed, so invalid input stops here; the faulty controls
      // have already been flagged.
      if (Control())
      {
        return;
      }

      // This range object goes to VerifieEtCloture for most actions and, for Maj, is serialised by
      // Maj_TraitmentProc.
      ParameCaisse parame = new ParameCaisse
      {
        DateDeb = avDateDeb.Date,
        DateFin = avDateFin.Date,
        ListMagasin = avMagasin.GetListMags(),
        CaisseDeb = vCaisseDeb.ValueInt,
        CaisseFin = vCaisseFin.ValueInt,
        AllCaisse = vAllCaisse.Checked
      };

      // The cast assumes SelectedItem holds a ListAction.
      switch ((ListAction)avAction.SelectedItem)
      {
        case ListAction.Z:
        case ListAction.Brouillard:
        case ListAction.CA:
        case ListAction.CAGeneral:
        case ListAction.CAHoraire:
        case ListAction.EditModele:
        case ListAction.FeuilleJournee:
        case ListAction.EtiquetteRetour:
          // These eight actions share one path: VerifieEtCloture runs first, then
          // verifdebitEnAttente_TraitmentComplete does the per-action work.
          OVentes.VerifieEtCloture(this, parame, verifdebitEnAttente_TraitmentComplete);
          break;
        case ListAction.DebutTicket:
          // Runs PortTiroir.DebutTicket in the background under Owner, then closes this form if no
          // error occurred.
          Traitment debutTicket = new Traitment();
          debutTicket.TraitmentProc += debutTicket_TraitmentProc;
          debutTicket.TraitmentComplete += close_TraitmentComplete;
          debutTicket.BeginExecute(Owner);
          break;
        case ListAction.Maj:
          Traitment t = new Traitment();
          t.TraitmentProc += Maj_TraitmentProc;
          t.TraitmentComplete += Maj_TraitmentComplete;
          // Correction details are copied only when an automatic option is chosen; with Aucun,
          // these ParameCaisse members keep whatever values the object starts with.
          if (controlCorrection1.OptionAuto != ParameCaisse.TOptionAuto.Aucun)
          {
            parame.OptionAuto = controlCorrection1.OptionAuto;
            if (controlCorrection1.CheckRFS)
            {
              parame.No_SousFamille = controlCorrection1.No_Sous_Famille;
            }
            else
            {
              // With the sub-family box unchecked, an empty string is sent instead of the
              // control's value.
              parame.No_SousFamille = "";
            }

            List<int> listMag = new List<int>();
            // Only shops ticked in the correction control are sent, by code.
            foreach (AvMagOrdre.DonneeMag m in controlCorrection1.ListMagasin)
            {
              if (m.Check)
              {
                listMag.Add(m.Code_Magasin);
              }
            }
            parame.ListMagasinTra = listMag;
            parame.Retour = controlCorrection1.CheckRetour;
            parame.Lot = controlCorrection1.CheckLot;
          }
          // Cloture is copied whatever OptionAuto is.
          parame.Cloture = controlCorrection1.CheckCloture;
          if (parame.Cloture)
          {
            // The default button is No; answering No leaves the switch before BeginExecute, so
            // nothing is sent and the form stays open.
            if (MessageBox.Show(LoadPack.Translate("Votre ou vos journées de ventes vont être cloturées.\nVoulez-vous continuer?"), LoadPack.Translate("Attention"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
              break;
            }
          }
          // ContextData must be set before BeginExecute, because Maj_TraitmentProc reads it.
          t.ContextData = parame;
          t.BeginExecute(this);
          break;
      }
    }

    /// <summary>
    /// Test if a ticket is on paying
    /// </summary>
    private void verifdebitEnAttente_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
    {
      // On error nothing is done here and ExceptionHandled is left unchanged.
      if (Error == null)
      {
        // ContextDatas is an object array whose first element is cast back to ParameCaisse; only
        // the three analysis windows use it.
        ParameCaisse caisse = (ParameCaisse)((object[])Source.ContextDatas)[0];
        // The action is read again from the list at completion time, not from the traitment.
        switch ((ListAction)avAction.SelectedItem)
        {
          case ListAction.EditModele:
            // Modele edit action
            Traitment edittModele = new Traitment();
            // Thirteen elements whose order em_TraitmentProc relies on: 0–5 range, 6 EditLibelle,
            // 7 FiltreH, 8–9 hours as DateTime, 10 FiltreD, 11–12 debit bounds as long.
            edittModele.ContextData = new object[]
            {
              avDateDeb.Date, avDateFin.Date, avMagasin.GetListMags(), vAllCaisse.Checked, vCaisseDeb.ValueInt, vCaisseFin.ValueInt,
              blockEditionModele1.EditLibelle, blockEditionModele1.FiltreH, blockEditionModele1.HeureDeb, blockEditionModele1.HeureFin,
              blockEditionModele1.FiltreD, blockEditionModele1.DebitDeb, blockEditionModele1.DebitFin
            };
            edittModele.TraitmentProc += em_TraitmentProc;
            edittModele.TraitmentComplete += close_TraitmentComplete;
            edittModele.BeginExecute(Owner);
            break;
          case ListAction.Z:
            // Cloture Z action
            Traitment Z = new Traitment();
            // Eight elements read by tz_TraitmentProc: 0–5 range, 6 bank remittance, 7 vouchers.
            Z.ContextData = new object[]
            {
              avDateDeb.Date, avDateFin.Date, avMagasin.GetListMags(), vAllCaisse.Checked, vCaisseDeb.ValueInt, vCaisseFin.ValueInt,
              vBanque.Checked, vBon.Checked
            };
            Z.TraitmentProc += tz_TraitmentProc;
            Z.TraitmentComplete += close_TraitmentComplete;
            Z.BeginExecute(Owner);
            break;
          case ListAction.Brouillard:
            // Brouillard caisse action
            BrouillardCaisse brouillard = new BrouillardCaisse(Parametre.CurrentUser.Params);
            brouillard.BrouillardOptions = this.brouillardCaisseParam1.Options;
            brouillard.Filters = FilterComponent.CreateForEntvte(LienSGBDM.SGBDM.ListeConnexions, Parametre.CurrentUser.Params, avDateDeb.Date, avDateFin.Date, vAllCaisse.Checked,
                                                         vCaisseDeb.ValueInt, vCaisseFin.ValueInt, avMagasin.GetListMags());
            VReporter.BuildAndPreview(this, brouillard, LoadPack.CurrentCulture);
            break;
          case ListAction.FeuilleJournee:
            // Feuille de journée
            FeuilleJournee feuilleJournee = new FeuilleJournee(Parametre.CurrentUser.Params);
            feuilleJournee.Filter = FilterComponent.CreateForEntvte(LienSGBDM.SGBDM.ListeConnexions, Parametre.CurrentUser.Params, avDateDeb.Date, avDateFin.Date, vAllCaisse.Checked,
                                                                    vCaisseDeb.ValueInt, vCaisseFin.ValueInt, avMagasin.GetListMags());
            VReporter.BuildAndPreview(this, feuilleJournee, LoadPack.CurrentCulture);
            break;
          case ListAction.EtiquetteRetour:
            // If the label selector rejects its input, nothing is printed.
            if (!etiqSelecteur1.Check())
            {
              break;
            }
            Traitment printEtqRetour = new Traitment(LoadPack.Translate("Chargement du format des étiquettes en cours..."));
            printEtqRetour.TraitmentComplete += loadEtiquetteEnRetour_TraitmentComplete;
            printEtqRetour.TraitmentProc += loadEtiquetteEnRetour_TraitmentProc;
            // The two extra arguments come back as ContextDatas[0] (all-labels flag) and
            // ContextDatas[1] (the special label number) in loadEtiquetteEnRetour_TraitmentProc.
            printEtqRetour.BeginExecute(this, etiqSelecteur1.ToutesEtiquettes, etiqSelecteur1.NoEtiquetteSpecial);
            break;
          case ListAction.CA:
            // The analysis windows get the ParameCaisse and are shown owned by this form, which
            // stays open.
            AnalyseRFS analyseRfs = new AnalyseRFS(caisse);
            analyseRfs.ShowOwned(this);
            break;
          case ListAction.CAGeneral:
            AnalyseGeneral analyseGeneral = new AnalyseGeneral(caisse);
            analyseGeneral.ShowOwned(this);
            break;
          case ListAction.CAHoraire:
            AnalyseCaTrancheHoraire analyseCaHoraire = new AnalyseCaTrancheHoraire(caisse);
            analyseCaHoraire.ShowOwned(this);
            break;
        }
      }
    }

    /// <summary>
    /// Load articles
    /// </summary>
    private void loadEtiquetteEnRetour_TraitmentProc(Traitment Source, ProgressStats Stats)
    {
      // Maps each label number to its returned article numbers, one entry per unit returned.
      var artByEtq = new Dictionary<string, List<string>>();
      FilterComponent filter = FilterComponent.CreateForEntvte(LienSGBDM.SGBDM.ListeConnexions, Parametre.CurrentUser.Params, avDateDeb.Date, avDateFin.Date, vAllCaisse.Checked,
                                                                       vCaisseDeb.ValueInt, vCaisseFin.ValueInt, avMagasin.GetListMags());

      // Only article lines with a negative quantity are read; each such line gives its own row,
      // even when label, article and quantity are identical.
      string sql = "SELECT m.no_etiquette, d.no_article, d.qt_vte " +
                      @"FROM detvte AS d " +
                        @"LEFT JOIN ligvte AS l ON (l.no_ligvte = d.no_ligvte) " +
                        @"LEFT JOIN entvte AS e ON (e.no_entvte = l.no_entvte) " +
                        @"LEFT JOIN critmod AS c ON (c.no_critmod = d.no_critmod) " +
                        @"LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) " +
                    @"WHERE d.no_article IS NOT NULL " +
                      @"AND d.qt_vte < 0";
      // When not all labels are wanted, only the selected label is read; single quotes are doubled
      // to keep the SQL string literal intact.
      if (!(bool)((object[])Source.ContextDatas)[0])
      {
        sql += " AND m.no_etiquette = '" + Convert.ToString(((object[])Source.ContextDatas)[1]).Replace("'", "''") + "'";
      }
      // FilterQuery is given the query built so far; a non-empty SQLFilter is then appended in
      // parentheses with AND.
      filter.FilterQuery(sql);
      if (filter.SQLFilter != "")
      {
        sql += " AND (" + filter.SQLFilter + ")";
      }
      SQLDirectReader query = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, sql);
      query.DatasTraitment += (Reader, SqlDataResult) =>
        {
          // CancelCheck runs for each row, so a cancel takes effect during the read.
          while (SqlDataResult.DataReader.Read())
          {
            Reader.CancelCheck();
            string etiq = SqlDataResult.DataReader.GetString(0);
            string noArt = SqlDataResult.DataReader.GetString(1);
            if (!artByEtq.ContainsKey(etiq))
            {
              artByEtq.Add(etiq, new List<string>());
            }
            // The absolute quantity sets the repeat count: a row with qt_vte -3 for article A
            // under label L adds A three times to L's list.
            for (int i = 0; i < Math.Abs(SqlDataResult.DataReader.GetInt32(2)); i++)
            {
              artByEtq[etiq].Add(noArt);
            }
          }
        };
      query.Execute(Source);
      // The completion handler reads this dictionary back.
      Source.ContextReturnData = artByEtq;
    }

    /// <summary>
    /// Load etiquette in retour
    /// </summary>
    private void loadEtiquetteEnRetour_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
    {
      if (Error == null)
      {
        // The filter is rebuilt from the controls' current values and set against entvte, to be
        // narrowed per label further down.
        var filter = FilterComponent.CreateForEntvte(LienSGBDM.SGBDM.ListeConnexions, Parametre.CurrentUser.Params, avDateDeb.Date, avDateFin.Date, vAllCaisse.Checked,
                                                                                 vCaisseDeb.ValueInt, vCaisseFin.ValueInt, avMagasin.GetListMags());
        filter.FilterQuery("FROM entvte");
        Dictionary<string, List<string>> artByEtq =
          (Dictionary<string, List<string>>)((ProgressTraitment)Source).ContextReturnData;

        // On the Eltron path, a port type of Aucun shows a warning and stops before anything
        // prints.
        if (ParamIDirect.OptionIDirect.EltronBon)
        {
          if (ParamIDirect.OptionIDirect.PortEltron.TypeDePort == TypeDePort.Aucun)
          {
            MessageBox.Show(this.FindForm(), LoadPack.Translate("Aucun port d'imprimante de paramétré"), LoadPack.Translate("Erreur de paramétrage"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
          }
          // One print Traitment is started per label without waiting for the others; option is
          // declared inside the loop, so each lambda captures its own.
          foreach (KeyValuePair<string, List<string>> etqArt in artByEtq)
          {
            OptionBons option = new OptionBons();
            option.Ligne = etqArt.Value;
            List<SortEtiquettesStock> listSort = new List<SortEtiquettesStock>();
            foreach (object o in etiqSelecteur1.SortEtiquettes)
            {
              listSort.Add((SortEtiquettesStock)o);
            }
            option.SortEtiquettesStock = listSort.ToArray();
            option.TypeBon = TypeBon.Article;
            option.No_Etiquette = etqArt.Key;
            option.Intercalaire = false;
            // Qte is 1 while Ligne already repeats each article once per unit returned.
            option.Qte = 1;
            Traitment print = new Traitment();
            print.TraitmentProc += (Source2, Stats) =>
            {
              ParamIDirect.OptionIDirect.PortEltron.PrintEtiquetteBon(option, Source2);
            };
            print.BeginExecute(FindForm());
          }
        }
        else
        {
          // Label definitions are loaded for every label first; then each label gets its own sheet
          // and preview.
          List<object[]> prints = new List<object[]>();
          foreach (KeyValuePair<string, List<string>> etqArt in artByEtq)
          {
            Etiquettes etq = PlancheEtiquettes.LoadEtiquettes(Source, LienSGBDM.SGBDM.ListeConnexions, etqArt.Key, false);
            prints.Add(new object[] { etqArt.Key, etqArt.Value.ToArray(), etq.Normal });
          }
          foreach (object[] def in prints)
          {
            // The same filter object is narrowed again for each label before its XMLFilter is
            // read.
            PlancheEtiquettes.RestrictFilterToArticles(filter, (string[])def[1]);
            string xmlFilter = filter.XMLFilter;
            var printEtq = PlancheEtiquettes.GetPlancheFromRetours(Parametre.CurrentUser.Params, LienSGBDM.SGBDM.ListeConnexions, (Etiquette)def[2], (string)def[0], xmlFilter);
            List<SortEtiquettesStock> listSort = new List<SortEtiquettesStock>();
            foreach (object o in etiqSelecteur1.SortEtiquettes)
            {
              listSort.Add((SortEtiquettesStock)o);
            }
            printEtq.ConfigurationTravail.SortingStock = listSort.ToArray();
            // Line and column offsets and sheet options come from the selector, so every sheet
            // uses the same settings.
            printEtq.ConfigurationTravail.DecalageLine = etiqSelecteur1.NbLignesASauter;
            printEtq.ConfigurationTravail.DecalageColumn = etiqSelecteur1.NbColonnesASauter;
            printEtq.ConfigurationTravail.CalculOptions = etiqSelecteur1.PlancheOptions;
            printEtq.SetName(LoadPack.Translate("Etiquettes des articles en retours"));
            VReporter.BuildAndPreview(this, printEtq, LoadPack.CurrentCulture);
          }
        }
      }
    }

    /// <summary>
    /// Produced when update succeeds
    /// </summary>
    private void Maj_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
    {
      if (Error == null)
      {
        // The server answer is shown through ListeLog; this form is not closed after Maj.
        RepMessage msg = (RepMessage)Source.ContextReturnData;
        ListeLog log = new ListeLog();
        log.ControlErreur(msg, this, false);
      }
    }

    /// <summary>
    /// Database update traitment
    /// </summary>
    private void Maj_TraitmentProc(Traitment Source, ProgressStats Stats)
    {
      // Sends a MAJVTE query carrying the ParameCaisse XML; any answer code other than 250 is
      // thrown as RepException, so the completion handler receives it as Error.
      NetworkLayer.Comm.VNWPacket query = NetworkLayer.Comm.VNWPacket.BuildQuery("MAJVTE", ((ParameCaisse)Source.ContextData).ToXml());
      RepMessage message = SGBDM.Replicateur.Send(Source, query);
      if ((int)message.AnswerCode != 250)
      {
        throw new RepException(message);
      }
      else
      {
        Source.ContextReturnData = message;
      }
    }

    /// <summary>
    /// Spawn cash drawer kickcing thread
    /// </summary>
    private void debutTicket_TraitmentProc(Traitment Source, ProgressStats Stats)
    {
      // Runs on the traitment and receives it as Source.
      ParamIDirect.OptionIDirect.PortTiroir.DebutTicket(Source);
    }

    /// <summary>
    /// Produced after a traitment, closes the form
    /// </summary>
    private void close_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
    {
      if (Error == null)
      {
        // The form is killed only when the traitment ended without error.
        Kill();
      }
    }

    /// <summary>
    /// Validation of datas
    /// </summary>
    private bool Control()
    {
      // Every check runs even after a failure and flags its control, so all faults show at once;
      // the result is inverted at the end, and true means invalid.
      bool isOk = true;

      if (!vAllCaisse.Checked)
      {
        if (vCaisseDeb.ValueInt < 0 || vCaisseDeb.ValueInt > 9999)
        {
          new VCtrlHotSpot(vCaisseDeb, 150994945);
          isOk = false;
        }
        if (vCaisseFin.ValueInt < 0 || vCaisseFin.ValueInt > 9999)
        {
          new VCtrlHotSpot(vCaisseFin, 150994945);
          isOk = false;
        }
        // For example, start 5 and end 3 flags both controls.
        if (vCaisseFin.ValueInt < vCaisseDeb.ValueInt)
        {
          new VCtrlHotSpot(vCaisseDeb, 150994945);
          new VCtrlHotSpot(vCaisseFin, 150994945);
          isOk = false;
        }
      }

      // Dates on or before 1 January 1800 are rejected; this string reads the same in day-first
      // and month-first cultures.
      if (avDateDeb.Date <= Convert.ToDateTime("01/01/1800"))
      {
        new VCtrlHotSpot(avDateDeb, 150994945);
        isOk = false;
      }
      if (avDateFin.Date <= Convert.ToDateTime("01/01/1800"))
      {
        new VCtrlHotSpot(avDateFin, 150994945);
        isOk = false;
      }
      if (avDateFin.Date < avDateDeb.Date)
      {
        new VCtrlHotSpot(avDateDeb, 150994945);
        new VCtrlHotSpot(avDateFin, 150994945);
        isOk = false;
      }
      switch ((ListAction)avAction.SelectedItem)
      {
        // Maj and EtiquetteRetour call ControlSaisie with false, all other actions with true; a
        // true result counts as a failure.
        case ListAction.Maj:
          if (avMagasin.ControlSaisie(false))
          {
            isOk = false;
          }
          break;
        case ListAction.EtiquetteRetour:
          if (avMagasin.ControlSaisie(false))
          {
            isOk = false;
          }
          // All labels cannot be combined with Eltron printing.
          if (etiqSelecteur1.ToutesEtiquettes && ParamIDirect.OptionIDirect.EltronBon)
          {
            new VCtrlHotSpot(etiqSelecteur1, 150995025);
            isOk = false;
          }
          break;
        default:
          if (avMagasin.ControlSaisie(true))
          {
            isOk = false;
          }
          break;
      }
      // A second pass adds checks on the action's own panel; a true return from Check or
      // CheckValidate means invalid.
      switch ((ListAction)avAction.SelectedItem)
      {
        case ListAction.Maj:
          if (controlCorrection1.CheckValidate())
          {
            isOk = false;
          }
          break;
        case ListAction.EditModele:
          if (blockEditionModele1.Check())
          {
            isOk = false;
          }
          break;
      }

      return !isOk;
    }

    /// <summary>
    /// End of day traitment
    /// </summary>
    private void tz_TraitmentProc(Traitment Source, ProgressStats Stats)
    {
      object[] param = (object[])Source.ContextData;
      // The casts must match the order built for the Z action in
      // verifdebitEnAttente_TraitmentComplete.
      ParamIDirect.OptionIDirect.PortTicket.PrintZ((DateTime)param[0], (DateTime)param[1], (List<string>)param[2],
                        (bool)param[3], (int)param[4], (int)param[5], (bool)param[6], (bool)param[7], Source);
    }

    /// <summary>
    /// Edit model printing traitment
    /// </summary>
    private void em_TraitmentProc(Traitment Source, ProgressStats Stats)
    {
      object[] param = (object[])Source.ContextData;
      // Elements 8–9 must be DateTime and 11–12 long, or the unboxing throws.
      ParamIDirect.OptionIDirect.PortTicket.EditionDesVente((DateTime)param[0], (DateTime)param[1], (List<string>)param[2],
                                        (bool)param[3], (int)param[4], (int)param[5],
                                        (bool)param[6], (bool)param[7], (DateTime)param[8], (DateTime)param[9], (bool)param[10],
                                        (long)param[11], (long)param[12], Source);
    }

    /// <summary>
    /// Sets the search criteria to one day, shop and cash register
    /// </summary>
    public void DataContextChange(DateTime date, string no_magasin, int caisse)
    {
      // Narrows the range to one day, shop and register; unchecking vAllCaisse fires its handler,
      // which enables the range controls.
      vCaisseDeb.ValueInt = caisse;
      vCaisseFin.ValueInt = caisse;
      // The stored shop is applied later, when avMagasin raises BrowseGenerated.
      _ListeMagasin.Clear();
      _ListeMagasin.Add(no_magasin);
      avDateDeb.Date = date;
      avDateFin.Date = date;
      vAllCaisse.Checked = false;
    }

    /// <summary>
    /// Produced when mag's list is generated
    /// </summary>
    private void avMagasin_BrowseGenerated(object sender, EventArgs e)
    {
      // A shop list set by DataContextChange takes priority; otherwise every shop is selected.
      if (_ListeMagasin.Count != 0)
      {
        avMagasin.LoadListMags(_ListeMagasin);
        return;
      }
      avMagasin.SelectTousMagasin();
    }

    /// <summary>
    /// Produced when the list is refreshed
    /// </summary>
    private void avAction_SelectedIndexChanged(object sender, EventArgs e)
    {
      OptionsPlus();
    }

    /// <summary>
    /// Display asked actions
    /// </summary>
    private void OptionsPlus()
    {
      try
      {
        // Every panel child is hidden, then only those of the selected action are shown;
        // ResumeLayout sits in finally so layout resumes even if a step throws.
        SuspendLayout();
        foreach (Control ctrl in this.vPanel1.Controls)
        {
          ctrl.Visible = false;
        }
        switch ((ListAction)avAction.SelectedItem)
        {
          case ListAction.Z:
            vBanque.Visible = true;
            vBon.Visible = true;
            break;
          case ListAction.Brouillard:
            brouillardCaisseParam1.Visible = true;
            break;
          case ListAction.Maj:
            controlCorrection1.Visible = true;
            // For Maj, the dock is adjusted to the panel's current height straight away.
            _ControleParam();
            break;
          case ListAction.EditModele:
            this.blockEditionModele1.Visible = true;
            break;
          case ListAction.EtiquetteRetour:
            this.etiqSelecteur1.Visible = true;
            break;
        }
      }
      finally
      {
        ResumeLayout();
      }
    }

    /// <summary>
    /// Load config
    /// </summary>
    private void Utilitaires_ApresLectureXml(object sender, EventArgs e)
    {
      // Curent user
      this._Param = (Options)ParamUser;
      // These controls are loaded from the options object that was just read.
      this.vBanque.Checked = _Param.RemiseBanque;
      this.vBon.Checked = _Param.Bons;
      this.brouillardCaisseParam1.Options = _Param.Brouillard;

      ParamXml.UtilisateurParam user = Parametre.CurrentUser.ConfortParams;
      RepMessaging.RepConnectedUser b = SGBDM.Replicateur.CurrentUser;
      // Correction settings are restored only when a user is connected whose profile is not
      // Central, Console or Consultation.
      if (b != null && b.ProfilToken != JaldaNex.TokenKind.Central
           && b.ProfilToken != JaldaNex.TokenKind.Console
           && b.ProfilToken != JaldaNex.TokenKind.Consultation)
      {
        controlCorrection1.OptionAuto = (ParameCaisse.TOptionAuto)user.GetParam(this.NomDeSauveGarde, "ParameCaisse.TOptionAuto", ParameCaisse.TOptionAuto.Transfert);
        this.controlCorrection1.No_Sous_Famille = (string)user.GetParam(this.NomDeSauveGarde, "No_Sous_Famille", "");
        this.controlCorrection1.CheckRFS = (bool)user.GetParam(this.NomDeSauveGarde, "CheckRFS", false);
        this.controlCorrection1.CheckRetour = (bool)user.GetParam(this.NomDeSauveGarde, "CheckRetour", false);
        this.controlCorrection1.CheckLot = (bool)user.GetParam(this.NomDeSauveGarde, "CheckLot", false);
        this.controlCorrection1.CheckCloture = (bool)user.GetParam(this.NomDeSauveGarde, "CheckCloture", false);

        string mag = (string)user.GetParam(this.NomDeSauveGarde, "ListMagasin", "");
        blockEditionModele1.EditLibelle = (bool)user.GetParam(this.NomDeSauveGarde, "EditLiBelle", false);
        // An unreadable saved shop list is ignored, leaving the control's list unchanged.
        try
        {
          if (mag != "")
          {
            this.controlCorrection1.ListMagasin = SauveList.LoadFromXML(mag).List;
          }
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Write config
    /// </summary>
    private void Utilitaires_AvantSauvegardXml(object sender, EventArgs e)
    {
      // Curent user
      this._Param.RemiseBanque = this.vBanque.Checked;
      // Mirrors Utilitaires_ApresLectureXml: the same profile test decides whether correction
      // settings are saved.
      this._Param.Bons = this.vBon.Checked;
      this._Param.Brouillard = brouillardCaisseParam1.Options;

      ParamXml.UtilisateurParam user = Parametre.CurrentUser.ConfortParams;
      RepMessaging.RepConnectedUser b = SGBDM.Replicateur.CurrentUser;
      if (b != null && b.ProfilToken != JaldaNex.TokenKind.Central
      && b.ProfilToken != JaldaNex.TokenKind.Console
      && b.ProfilToken != JaldaNex.TokenKind.Consultation)
      {
        user.SetParam(this.NomDeSauveGarde, "ParameCaisse.TOptionAuto", this.controlCorrection1.OptionAuto);
        user.SetParam(this.NomDeSauveGarde, "No_Sous_Famille", this.controlCorrection1.No_Sous_Famille);
        user.SetParam(this.NomDeSauveGarde, "CheckRFS", this.controlCorrection1.CheckRFS);
        user.SetParam(this.NomDeSauveGarde, "CheckRetour", this.controlCorrection1.CheckRetour);
        user.SetParam(this.NomDeSauveGarde, "CheckLot", this.controlCorrection1.CheckLot);
        user.SetParam(this.NomDeSauveGarde, "CheckCloture", this.controlCorrection1.CheckCloture);

        user.SetParam(this.NomDeSauveGarde, "Taille", this.controlCorrection1.ListMagasin.Count);

        SauveList liste = new SauveList();
        liste.List = this.controlCorrection1.ListMagasin;
        user.SetParam(this.NomDeSauveGarde, "ListMagasin", liste.ToXml());

        user.SetParam(this.NomDeSauveGarde, "EditLiBelle", blockEditionModele1.EditLibelle);
      }
    }

    /// <summary>
    /// Closing form control
    /// </summary>
    private void Utilitaires_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Gives the correction control its own close handling.
      this.controlCorrection1.CloseCheck();
    }

    /// <summary>
    /// Resizing control panel1 traitment
    /// </summary>
    private void vPanel1_Resize(object sender, EventArgs e)
    {
      // Keeps the Maj panel's dock suited to the new height.
      _ControleParam();
    }

    #endregion Event Handling

    #region Traitment
    /// <summary>
    /// Test the position
    /// </summary>
    private void _ControleParam()
    {
      switch ((ListAction)avAction.SelectedItem)
      {
        case ListAction.Maj:
          {
            // Below the control's minimum height (220 in the designer), it is docked to the top so
            // the auto-scrolling panel scrolls; otherwise it fills the panel. Dock is set only
            // when it differs.
            if (vPanel1.Height < controlCorrection1.MinimumSize.Height)
            {
              if (controlCorrection1.Dock != DockStyle.Top)
              {
                controlCorrection1.Dock = DockStyle.Top;
              }
            }
            else if (controlCorrection1.Dock != DockStyle.Fill)
            {
              controlCorrection1.Dock = DockStyle.Fill;
            }
          }
          break;
      }
    }
    #endregion Traitment

    /// <summary>
    /// Clean
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Disposes designer components before the base form.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Designer
    /// <summary>
    /// Builds the form's controls
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      ORecherche oRecherche1 = new ORecherche();
      ORecherche oRecherche2 = new ORecherche();
      ORecherche oRecherche3 = new ORecherche();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Utilitaires));
      this.vAnnuler = new VButtonTemplate();
      this.vOk = new VButtonTemplate();
      this.vAllCaisse = new VCheckBox();
      this.vLabel4 = new VLabel();
      this.vLabel3 = new VLabel();
      this.vLabel2 = new VLabel();
      this.vLabel1 = new VLabel();
      this.vCaisseDeb = new SchemaNumericUpDown();
      this.fileEntvte = new FileSchema(this.components);
      this.vCaisseFin = new SchemaNumericUpDown();
      this.avMagasin = new AvMultiMag();
      this.avDateFin = new AvDate();
      this.avDateDeb = new AvDate();
      this.vGroupBox1 = new VGroupBox();
      this.vLabel5 = new VLabel();
      this.vTabControl1 = new VTabControl();
      this.vTabPage1 = new VTabPage();
      this.vSplitContainer1 = new VSplitContainer();
      this.avAction = new AvListEnum();
      this.vPanel1 = new VPanel();
      this.vBon = new VCheckBox();
      this.vBanque = new VCheckBox();
      this.controlCorrection1 = new ControlCorrection();
      this.brouillardCaisseParam1 = new BrouillardCaisseParam();
      this.etiqSelecteur1 = new EtiqSelecteur();
      this.blockEditionModele1 = new BlockEditionModele();
      this.vExplainations1 = new VExplainations();
      this.vGroupBox1.SuspendLayout();
      this.vTabControl1.SuspendLayout();
      this.vTabPage1.SuspendLayout();
      this.vSplitContainer1.Panel1.SuspendLayout();
      this.vSplitContainer1.Panel2.SuspendLayout();
      this.vSplitContainer1.SuspendLayout();
      this.vPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // vAnnuler
      // 
      this.vAnnuler.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.vAnnuler.ButtonTemplate = VButtonTemplateType.Cancel;
      this.vAnnuler.DialogResult = DialogResult.Cancel;
      this.vAnnuler.IconSize = 32;
      this.vAnnuler.Image = null;
      this.vAnnuler.ImageAlign = ContentAlignment.MiddleLeft;
      this.vAnnuler.ImageFromIconPack = "Annuler";
      this.vAnnuler.Location = new Point(517, 571);
      this.vAnnuler.MultiLineLabel = true;
      this.vAnnuler.Name = "vAnnuler";
      this.vAnnuler.Size = new Size(75, 23);
      this.vAnnuler.TabIndex = 3;
      this.vAnnuler.Text = "&Annuler";
      this.vToolTip.SetToolTip(this.vAnnuler, "Annule la modification des données et revient aux valeurs précédentes");
      this.vAnnuler.UseVisualStyleBackColor = true;
      this.vAnnuler.Click += new EventHandler(this.vAnnuler_Click);
      // 
      // vOk
      // 
      this.vOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.vOk.ButtonTemplate = VButtonTemplateType.OK;
      this.vOk.DialogResult = DialogResult.OK;
      this.vOk.IconSize = 32;
      this.vOk.Image = null;
      this.vOk.ImageAlign = ContentAlignment.MiddleLeft;
      this.vOk.ImageFromIconPack = "Ok";
      this.vOk.Location = new Point(436, 571);
      this.vOk.MultiLineLabel = true;
      this.vOk.Name = "vOk";
      this.vOk.Size = new Size(75, 23);
      this.vOk.TabIndex = 2;
      this.vOk.Text = "&Valider";
      this.vToolTip.SetToolTip(this.vOk, "Valide les modifications et ferme la fenêtre");
      this.vOk.UseVisualStyleBackColor = true;
      this.vOk.Click += new EventHandler(this.vOk_Click);
      // 
      // vAllCaisse
      // 
      this.vAllCaisse.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.vAllCaisse.BackColor = Color.Transparent;
      this.vAllCaisse.ImageFromIconPack = null;
      this.vAllCaisse.Location = new Point(6, 174);
      this.vAllCaisse.Name = "vAllCaisse";
      this.vAllCaisse.Size = new Size(206, 17);
      this.vAllCaisse.TabIndex = 5;
      this.vAllCaisse.Text = "&Sélectionner toutes les caisses";
      this.vToolTip.SetToolTip(this.vAllCaisse, "");
      this.vAllCaisse.UseVisualStyleBackColor = true;
      this.vAllCaisse.CheckedChanged += new EventHandler(this.vAllCaisse_CheckedChanged);
      // 
      // vLabel4
      // 
      this.vLabel4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.vLabel4.BackColor = Color.Transparent;
      this.vLabel4.ForeColor = SystemColors.WindowText;
      this.vLabel4.Location = new Point(239, 171);
      this.vLabel4.Name = "vLabel4";
      this.vLabel4.Size = new Size(100, 20);
      this.vLabel4.TabIndex = 6;
      this.vLabel4.Text = "Caisse de début";
      this.vLabel4.TextAlign = ContentAlignment.MiddleLeft;
      this.vToolTip.SetToolTip(this.vLabel4, "");
      // 
      // vLabel3
      // 
      this.vLabel3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.vLabel3.BackColor = Color.Transparent;
      this.vLabel3.ForeColor = SystemColors.WindowText;
      this.vLabel3.Location = new Point(411, 171);
      this.vLabel3.Name = "vLabel3";
      this.vLabel3.Size = new Size(81, 20);
      this.vLabel3.TabIndex = 8;
      this.vLabel3.Text = "Caisse de fin";
      this.vLabel3.TextAlign = ContentAlignment.MiddleLeft;
      this.vToolTip.SetToolTip(this.vLabel3, "");
      // 
      // vLabel2
      // 
      this.vLabel2.BackColor = Color.Transparent;
      this.vLabel2.ForeColor = SystemColors.WindowText;
      this.vLabel2.Location = new Point(3, 16);
      this.vLabel2.Name = "vLabel2";
      this.vLabel2.Size = new Size(84, 20);
      this.vLabel2.TabIndex = 0;
      this.vLabel2.Text = "&Date de début";
      this.vLabel2.TextAlign = ContentAlignment.MiddleLeft;
      this.vToolTip.SetToolTip(this.vLabel2, "");
      // 
      // vLabel1
      // 
      this.vLabel1.BackColor = Color.Transparent;
      this.vLabel1.ForeColor = SystemColors.WindowText;
      this.vLabel1.Location = new Point(218, 16);
      this.vLabel1.Name = "vLabel1";
      this.vLabel1.Size = new Size(64, 20);
      this.vLabel1.TabIndex = 2;
      this.vLabel1.Text = "Date de fin";
      this.vLabel1.TextAlign = ContentAlignment.MiddleLeft;
      this.vToolTip.SetToolTip(this.vLabel1, "");
      // 
      // vCaisseDeb
      // 
      this.vCaisseDeb.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.vCaisseDeb.BackColor = SystemColors.Window;
      this.vCaisseDeb.Champs = "caisse";
      this.vCaisseDeb.FileSchema = this.fileEntvte;
      this.vCaisseDeb.ForeColor = SystemColors.WindowText;
      this.vCaisseDeb.Location = new Point(345, 171);
      this.vCaisseDeb.Name = "vCaisseDeb";
      this.vCaisseDeb.Size = new Size(60, 20);
      this.vCaisseDeb.TabIndex = 7;
      this.vToolTip.SetToolTip(this.vCaisseDeb, "");
      // 
      // fileEntvte
      // 
      this.fileEntvte.Table = "entvte";
      // 
      // vCaisseFin
      // 
      this.vCaisseFin.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.vCaisseFin.BackColor = SystemColors.Window;
      this.vCaisseFin.Champs = "caisse";
      this.vCaisseFin.FileSchema = this.fileEntvte;
      this.vCaisseFin.ForeColor = SystemColors.WindowText;
      this.vCaisseFin.Location = new Point(498, 171);
      this.vCaisseFin.Name = "vCaisseFin";
      this.vCaisseFin.Size = new Size(63, 20);
      this.vCaisseFin.TabIndex = 9;
      this.vToolTip.SetToolTip(this.vCaisseFin, "");
      // 
      // avMagasin
      // 
      this.avMagasin.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.avMagasin.BackColor = SystemColors.Control;
      this.avMagasin.Location = new Point(6, 43);
      this.avMagasin.Name = "avMagasin";
      this.avMagasin.Size = new Size(555, 122);
      this.avMagasin.TabIndex = 4;
      this.vToolTip.SetToolTip(this.avMagasin, "");
      this.avMagasin.BrowseGenerated += new EventHandler(this.avMagasin_BrowseGenerated);
      // 
      // avDateFin
      // 
      this.avDateFin.BackColor = SystemColors.Control;
      this.avDateFin.DateMin = this.avDateDeb;
      this.avDateFin.Location = new Point(288, 16);
      this.avDateFin.Name = "avDateFin";
      this.avDateFin.Size = new Size(101, 21);
      this.avDateFin.TabIndex = 3;
      this.vToolTip.SetToolTip(this.avDateFin, "");
      // 
      // avDateDeb
      // 
      this.avDateDeb.BackColor = SystemColors.Control;
      this.avDateDeb.DateMin = null;
      this.avDateDeb.Location = new Point(93, 16);
      this.avDateDeb.Name = "avDateDeb";
      this.avDateDeb.Size = new Size(101, 21);
      this.avDateDeb.TabIndex = 1;
      this.vToolTip.SetToolTip(this.avDateDeb, "");
      // 
      // vGroupBox1
      // 
      this.vGroupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.vGroupBox1.BackColor = Color.Transparent;
      this.vGroupBox1.Controls.Add(this.vAllCaisse);
      this.vGroupBox1.Controls.Add(this.vLabel4);
      this.vGroupBox1.Controls.Add(this.vLabel3);
      this.vGroupBox1.Controls.Add(this.vLabel2);
      this.vGroupBox1.Controls.Add(this.vLabel1);
      this.vGroupBox1.Controls.Add(this.vCaisseDeb);
      this.vGroupBox1.Controls.Add(this.vCaisseFin);
      this.vGroupBox1.Controls.Add(this.avMagasin);
      this.vGroupBox1.Controls.Add(this.avDateFin);
      this.vGroupBox1.Controls.Add(this.avDateDeb);
      this.vGroupBox1.Location = new Point(0, 143);
      this.vGroupBox1.Name = "vGroupBox1";
      this.vGroupBox1.Size = new Size(567, 197);
      this.vGroupBox1.TabIndex = 2;
      this.vGroupBox1.TabStop = false;
      this.vGroupBox1.Text = "Critères de recherche";
      this.vToolTip.SetToolTip(this.vGroupBox1, "");
      // 
      // vLabel5
      // 
      this.vLabel5.AutoSize = true;
      this.vLabel5.BackColor = Color.Transparent;
      this.vLabel5.ForeColor = SystemColors.WindowText;
      this.vLabel5.Location = new Point(5, 7);
      this.vLabel5.Name = "vLabel5";
      this.vLabel5.Size = new Size(140, 13);
      this.vLabel5.TabIndex = 0;
      this.vLabel5.Text = "Choisissez ici votre &utilitaire :";
      this.vToolTip.SetToolTip(this.vLabel5, "");
      // 
      // vTabControl1
      // 
      this.vTabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.vTabControl1.Controls.Add(this.vTabPage1);
      this.vTabControl1.Location = new Point(12, 12);
      this.vTabControl1.Name = "vTabControl1";
      this.vTabControl1.SelectedIndex = 0;
      this.vTabControl1.Size = new Size(581, 552);
      this.vTabControl1.TabIndex = 0;
      this.vTabControl1.TabStop = false;
      this.vToolTip.SetToolTip(this.vTabControl1, "");
      // 
      // vTabPage1
      // 
      this.vTabPage1.Controls.Add(this.vSplitContainer1);
      this.vTabPage1.Location = new Point(4, 22);
      this.vTabPage1.Name = "vTabPage1";
      this.vTabPage1.Padding = new Padding(3);
      this.vTabPage1.Size = new Size(573, 526);
      this.vTabPage1.TabIndex = 0;
      this.vTabPage1.Text = "Utilitaire et plage de données";
      this.vToolTip.SetToolTip(this.vTabPage1, "");
      this.vTabPage1.UseVisualStyleBackColor = true;
      // 
      // vSplitContainer1
      // 
      this.vSplitContainer1.Action = false;
      this.vSplitContainer1.Dock = DockStyle.Fill;
      this.vSplitContainer1.Location = new Point(3, 3);
      this.vSplitContainer1.Name = "vSplitContainer1";
      this.vSplitContainer1.Orientation = Orientation.Horizontal;
      // 
      // vSplitContainer1.Panel1
      // 
      this.vSplitContainer1.Panel1.BackColor = Color.Transparent;
      this.vSplitContainer1.Panel1.Controls.Add(this.vGroupBox1);
      this.vSplitContainer1.Panel1.Controls.Add(this.avAction);
      this.vSplitContainer1.Panel1.Controls.Add(this.vLabel5);
      this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
      this.vSplitContainer1.Panel1MinSize = 250;
      // 
      // vSplitContainer1.Panel2
      // 
      this.vSplitContainer1.Panel2.BackColor = Color.Transparent;
      this.vSplitContainer1.Panel2.Controls.Add(this.vPanel1);
      this.vSplitContainer1.Panel2.Controls.Add(this.vExplainations1);
      this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
      this.vSplitContainer1.SavOrientation = false;
      this.vSplitContainer1.Size = new Size(567, 520);
      this.vSplitContainer1.SplitterDistance = 343;
      this.vSplitContainer1.TabIndex = 0;
      this.vSplitContainer1.TabStop = false;
      this.vToolTip.SetToolTip(this.vSplitContainer1, "");
      // 
      // avAction
      // 
      this.avAction.AllowDrop = true;
      this.avAction.BackColor_ligne1 = Color.FromArgb(220, 232, 255);
      this.avAction.BackColor_ligne2 = SystemColors.Window;
      oRecherche1.OrdreCroissant = true;
      oRecherche2.ColonneRecherche = null;
      oRecherche2.OrdreCroissant = true;
      oRecherche3.ColonneRecherche = null;
      oRecherche3.OrdreCroissant = true;
      this.avAction.ColonnesRecherche.Add(oRecherche1);
      this.avAction.ColonnesRecherche.Add(oRecherche2);
      this.avAction.ColonnesRecherche.Add(oRecherche3);
      this.avAction.ColorDisable = SystemColors.GrayText;
      this.avAction.ColorFondTotal = SystemColors.Window;
      this.avAction.ColorGrille = Color.LightGray;
      this.avAction.ColorPreSelectFond = Color.FromArgb(231, 237, 245);
      this.avAction.ColorSelectContour = SystemColors.Highlight;
      this.avAction.ColorSelectFond = Color.FromArgb(185, 203, 231);
      this.avAction.ColorTotal = SystemColors.WindowText;
      this.avAction.ColumnMove = false;
      this.avAction.DoubleClic = this.vOk;
      this.avAction.Enumeration = "Ventes.Statistiques.ListAction";
      this.avAction.ForeColor_ligne1 = SystemColors.WindowText;
      this.avAction.ForeColor_ligne2 = SystemColors.WindowText;
      this.avAction.GrillVertical = false;
      this.avAction.HeaderCliquable = false;
      this.avAction.HeaderVisible = false;
      this.avAction.Location = new Point(176, 7);
      this.avAction.Name = "avAction";
      this.avAction.SelectedItem = ListAction.Z;
      this.avAction.Size = new Size(385, 130);
      this.avAction.TabIndex = 1;
      this.avAction.TailleHeader = 20;
      this.avAction.Tailleligne = 18;
      this.avAction.TailleSupHeader = 20;
      this.vToolTip.SetToolTip(this.avAction, "");
      this.avAction.TreeColumn = null;
      this.avAction.SelectedIndexChanged += new BListView.PSelectedIndexChanged(this.avAction_SelectedIndexChanged);
      // 
      // vPanel1
      // 
      this.vPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.vPanel1.AutoScroll = true;
      this.vPanel1.BackColor = SystemColors.Control;
      this.vPanel1.Controls.Add(this.vBon);
      this.vPanel1.Controls.Add(this.vBanque);
      this.vPanel1.Controls.Add(this.controlCorrection1);
      this.vPanel1.Controls.Add(this.brouillardCaisseParam1);
      this.vPanel1.Controls.Add(this.etiqSelecteur1);
      this.vPanel1.Controls.Add(this.blockEditionModele1);
      this.vPanel1.Location = new Point(0, 39);
      this.vPanel1.Margin = new Padding(10);
      this.vPanel1.Name = "vPanel1";
      this.vPanel1.Size = new Size(567, 137);
      this.vPanel1.TabIndex = 6;
      this.vToolTip.SetToolTip(this.vPanel1, "");
      this.vPanel1.Resize += new EventHandler(this.vPanel1_Resize);
      // 
      // vBon
      // 
      this.vBon.BackColor = Color.Transparent;
      this.vBon.Dock = DockStyle.Top;
      this.vBon.ImageFromIconPack = null;
      this.vBon.Location = new Point(0, 561);
      this.vBon.Name = "vBon";
      this.vBon.Padding = new Padding(4, 0, 0, 0);
      this.vBon.Size = new Size(550, 24);
      this.vBon.TabIndex = 4;
      this.vBon.Text = "Avoir, Acompte et Arrhes émis";
      this.vToolTip.SetToolTip(this.vBon, "Editer la remise en banque chèques et cartes");
      this.vBon.UseVisualStyleBackColor = true;
      // 
      // vBanque
      // 
      this.vBanque.BackColor = Color.Transparent;
      this.vBanque.Dock = DockStyle.Top;
      this.vBanque.ImageFromIconPack = null;
      this.vBanque.Location = new Point(0, 537);
      this.vBanque.Name = "vBanque";
      this.vBanque.Padding = new Padding(4, 0, 0, 0);
      this.vBanque.Size = new Size(550, 24);
      this.vBanque.TabIndex = 0;
      this.vBanque.Text = "Remise en banque";
      this.vToolTip.SetToolTip(this.vBanque, "Editer la remise en banque chèques et cartes");
      this.vBanque.UseVisualStyleBackColor = true;
      // 
      // controlCorrection1
      // 
      this.controlCorrection1.BackColor = SystemColors.Control;
      this.controlCorrection1.Dock = DockStyle.Top;
      this.controlCorrection1.Location = new Point(0, 317);
      this.controlCorrection1.MinimumSize = new Size(0, 220);
      this.controlCorrection1.Name = "controlCorrection1";
      this.controlCorrection1.Size = new Size(550, 220);
      this.controlCorrection1.TabIndex = 2;
      this.vToolTip.SetToolTip(this.controlCorrection1, "");
      // 
      // brouillardCaisseParam1
      // 
      this.brouillardCaisseParam1.BackColor = SystemColors.Control;
      this.brouillardCaisseParam1.Dock = DockStyle.Top;
      this.brouillardCaisseParam1.Location = new Point(0, 153);
      this.brouillardCaisseParam1.MinimumSize = new Size(397, 164);
      this.brouillardCaisseParam1.Name = "brouillardCaisseParam1";
      this.brouillardCaisseParam1.Options = CronArgsBrouillard.BrouillardOptions.Details;
      this.brouillardCaisseParam1.Padding = new Padding(4, 0, 4, 0);
      this.brouillardCaisseParam1.Size = new Size(550, 164);
      this.brouillardCaisseParam1.TabIndex = 1;
      this.vToolTip.SetToolTip(this.brouillardCaisseParam1, "");
      // 
      // etiqSelecteur1
      // 
      this.etiqSelecteur1.Dock = DockStyle.Top;
      this.etiqSelecteur1.Location = new Point(0, 585);
      this.etiqSelecteur1.MinimumSize = new Size(333, 338);
      this.etiqSelecteur1.Name = "etiqSelecteur1";
      this.etiqSelecteur1.NbColonnesASauter = 0;
      this.etiqSelecteur1.NbLignesASauter = 0;
      this.etiqSelecteur1.NoEtiquetteSpecial = "";
      this.etiqSelecteur1.Size = new Size(550, 338);
      this.etiqSelecteur1.SortEtiquettes = new object[0];
      this.etiqSelecteur1.TabIndex = 1;
      this.vToolTip.SetToolTip(this.etiqSelecteur1, "");
      this.etiqSelecteur1.ToutesEtiquettes = false;
      this.etiqSelecteur1.Visible = false;
      // 
      // blockEditionModele1
      // 
      this.blockEditionModele1.BackColor = SystemColors.Control;
      this.blockEditionModele1.Dock = DockStyle.Top;
      this.blockEditionModele1.EditLibelle = false;
      this.blockEditionModele1.Location = new Point(0, 0);
      this.blockEditionModele1.MinimumSize = new Size(394, 153);
      this.blockEditionModele1.Name = "blockEditionModele1";
      this.blockEditionModele1.Size = new Size(550, 153);
      this.blockEditionModele1.TabIndex = 3;
      this.vToolTip.SetToolTip(this.blockEditionModele1, "");
      // 
      // vExplainations1
      // 
      this.vExplainations1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.vExplainations1.BackColor = Color.Transparent;
      this.vExplainations1.ColorFix = true;
      this.vExplainations1.ForeColor = SystemColors.Highlight;
      this.vExplainations1.Image = null;
      this.vExplainations1.ImageAlign = ContentAlignment.TopLeft;
      this.vExplainations1.Location = new Point(0, 0);
      this.vExplainations1.Name = "vExplainations1";
      this.vExplainations1.Size = new Size(567, 39);
      this.vExplainations1.TabIndex = 0;
      this.vExplainations1.Text = resources.GetString("vExplainations1.Text");
      this.vExplainations1.TextAlign = ContentAlignment.MiddleLeft;
      this.vToolTip.SetToolTip(this.vExplainations1, "");
      // 
      // Utilitaires
      // 
      this.AcceptButton = this.vOk;
      this.AutoScaleMode = AutoScaleMode.None;
      this.CancelButton = this.vAnnuler;
      this.ClientSize = new Size(612, 606);
      this.Controls.Add(this.vTabControl1);
      this.Controls.Add(this.vOk);
      this.Controls.Add(this.vAnnuler);
      this.MinimumSize = new Size(620, 500);
      this.Name = "Utilitaires";
      this.Text = "Statistiques et utilitaires de caisses";
      this.vToolTip.SetToolTip(this, "");
      this.FormClosed += new FormClosedEventHandler(this.Utilitaires_FormClosed);
      this.ApresLectureXml += new EventHandler(this.Utilitaires_ApresLectureXml);
      this.AvantSauvegardXml += new EventHandler(this.Utilitaires_AvantSauvegardXml);
      this.vGroupBox1.ResumeLayout(false);
      this.vTabControl1.ResumeLayout(false);
      this.vTabPage1.ResumeLayout(false);
      this.vSplitContainer1.Panel1.ResumeLayout(false);
      this.vSplitContainer1.Panel1.PerformLayout();
      this.vSplitContainer1.Panel2.ResumeLayout(false);
      this.vSplitContainer1.ResumeLayout(false);
      this.vPanel1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion Designer

    /// <summary>
    /// Options de l'utilisateur
    /// </summary>
    private class Options
    {
      /// <summary>
      /// False by default; copied to and from vBanque.
      /// </summary>
      public bool RemiseBanque;
      public bool Bons;
      /// <summary>
      /// Default brouillard options, used by new instances such as DefautParamUser.
      /// </summary>
      public CronArgsBrouillard.BrouillardOptions Brouillard = CronArgsBrouillard.BrouillardOptions.ZA4 | CronArgsBrouillard.BrouillardOptions.Details;
    }

    /// <summary>
    /// Sauvegarde d'objets
    /// </summary>
    public class SauveList : SerializableXml<SauveList>
    {
      /// <summary>
      /// Shop entries of the correction control, serialised to XML under the ListMagasin setting.
      /// </summary>
      public List<AvMagOrdre.DonneeMag> List;
    }
  }
}

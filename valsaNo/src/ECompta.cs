/*
 * Runs a scheduled accounting export. Run writes to a temporary file, optionally starting with a
 * header row chosen by the output format. It then runs one exporter per configured journal, each
 * built on a shared Data object that carries the writer, the connection and the settings. The file
 * is emailed as an attachment with a translated HTML body. Every key left in Data.DicEnt then
 * becomes an update that sets the compta field, sent through SendToReplicateur. The temporary file
 * is deleted in every case, and any exception is reported through OutArgs instead of being thrown.
 * CronArgsCompta holds the XML-serializable settings that drive all of this.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using TemplateObjet;
using RepCommon;
using RepGestionBase.Replication;
using RepGestionBase;
using RepGestionBase.Utilitaire.TacheCron;
using NetworkLayer;
using NetworkLayer.Comm;
using System.Data;
using NetworkLayer.Utilitaires;
using LoadResources;

namespace valsaNo
{
  public class TacheCompta : CronTacheWithArgs<CronArgsCompta>
  {
    protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTacheRunOutArgs OutArgs)
    {
      // IsError is set true only in the outer catch, so a failure while writing, mailing or
      // replicating ends there, with the full exception text as the message.
      OutArgs.IsError = false;
      try
      {
        string Filename = ((VNWDaemon)Environment.Daemon).GetNewTmpFilename();
        try
        {
          StreamWriter Flux = null;
          // The UTF8 setting chooses between UTF-8 and the system default encoding. The false
          // argument overwrites any existing file instead of appending.
          if (_Configuration.UTF8)
            Flux = new StreamWriter(Filename, false, Encoding.UTF8);
          else
            Flux = new StreamWriter(Filename, false, Encoding.Default);
          // One Data instance is shared by every journal exporter, and its DicEnt is read after
          // they finish to decide which entries get flagged.
          Data Data = new Data();
          Data.CronArgsCompta = _Configuration;
          Data.CronTraitment = CronTraitment;
          Data.Flux = Flux;
          Data.SqlConnection = SqlConnection;
          Data.UserParam = Environment.UserParams;
          try
          {
            // The switch has no default, so formats other than Normal and EBP get no header even
            // when Entete is set.
            if (Data.CronArgsCompta.Entete)
            {
              switch (Data.CronArgsCompta.Format)
              {
                case FormatCompta.Normal:
                  Data.Flux.WriteLine(Data.GetTextASCII(LoadResources.LoadPack.Translate("Journal;Date;Jour;npiece;Libellé;Compte;Crédit;Débit;Info1;Info2;Info3")));
                  break;
                case FormatCompta.EBP:
                  Data.Flux.WriteLine(Data.GetTextASCII(LoadResources.LoadPack.Translate("Compteur ligne,Date,Journal,Compte,,Libellé,\"\",Montant,Sens,,Monnaies")));
                  break;
              }
            }
            ExportJournal JCompta = null;
            // Journals are exported in the order they appear in ListJournaux, and each one gets a
            // new exporter instance.
            foreach (JournauxCompta JC in _Configuration.ListJournaux)
            {
              switch (JC)
              {
                case JournauxCompta.Vente:
                  JCompta = new JVenteClient(Data);
                  break;
                case JournauxCompta.Frais:
                  JCompta = new JFrais(Data);
                  break;
                case JournauxCompta.Reglement:
                  JCompta = new JReglementClient(Data);
                  break;
                case JournauxCompta.Facture:
                  JCompta = new JFacture(Data);
                  break;
                case JournauxCompta.VenteSimple:
                  JCompta = new JVenteSimple(Data);
                  break;
                case JournauxCompta.Espece:
                  JCompta = new JEspece(Data);
                  break;
              }
              JCompta.Traitement();
            }
          }
          finally
          {
            // Closing here flushes the writer before the file is attached and releases it so the
            // outer File.Delete can remove it.
            Flux.Close();
          }
          StringBuilder SBBody = new StringBuilder();
          SBBody.AppendLine("<p class=\"hello\">");
          SBBody.AppendLine(LoadResources.LoadPack.Translate("Bonjour,"));
          SBBody.AppendLine("</p>");
          SBBody.AppendLine("<p>");
          SBBody.AppendLine(LoadResources.LoadPack.StringFormat("Vous recevez ce message car vous êtes marqué comme étant le destinataire d'une tâche automatisée {0} consistant à produire un export de données de comptabilité.", LoadResources.LoadPack.ProductName));
          SBBody.AppendLine("</p>");
          SBBody.AppendLine("<p>");
          SBBody.AppendLine(LoadResources.LoadPack.Translate("Cette exportation étant terminée, vous en trouverez, jointe à ce message électronique, une copie au format CSV."));
          SBBody.AppendLine("</p>");
          SBBody.AppendLine("<p class=\"sign\">");
          SBBody.AppendLine(LoadResources.LoadPack.Translate("Le robot de tâches automatisées."));
          SBBody.AppendLine("</p>");

          // An empty configured subject falls back to a translated default.
          string Subject = _Configuration.EmailSubject;
          if (Subject == "")
            Subject = LoadResources.LoadPack.Translate("Exportation de données de comptabilité terminée");
          // The attachment is renamed to Compta- plus a yyyyMMdd-HHmmss timestamp and the
          // configured Extension, so the temporary name is not what the recipient sees.
          SendFiles(CronTraitment, SqlConnection, _Configuration.URL, _Configuration.EmailAddress, NoProfil, "", Subject, SBBody.ToString(), new string[] { Filename }, new string[] { String.Format("Compta-{0:yyyyMMdd-HHmmss}.{1}", DateTime.Now, Data.CronArgsCompta.Extension) }, false, false);

          Instructions Instructions = new Instructions();
          foreach (string S in Data.DicEnt.Keys)
          {
            // Keys are split on '-'. The first part picks the table: "l" gives entmvt, "v" gives
            // entvte, and any other prefix leaves Table empty. Only the second part is passed on,
            // so a key such as "v-a-b" passes just "a".
            string[] Decompose = S.Split('-');
            string Table = "";
            switch (Decompose[0])
            {
              case "l":
                Table = "entmvt";
                break;
              case "v":
                Table = "entvte";
                break;
            }
            Instructions.Add(new InstructionUpdate(Table, new Field[] { new Field("compta", true) }, Decompose[1]));
          }
          // Flags are written only after SendFiles returns, so if sending throws, no entry is
          // marked.
          SendToReplicateur(CronTraitment, Instructions, SqlConnection);
        }
        finally
        {
          File.Delete(Filename);
        }
      }
      catch (Exception ex)
      {
        OutArgs.IsError = true;
        OutArgs.Message = ex.ToString();
      }
    }

    /// <summary>
    /// Wraps the instruction set in one Operation and runs it with the task environment and the
    /// given connection, returning that result.
    /// </summary>
    public NoReturns SendToReplicateur(ProgressTraitment Source, Instructions Instructions, IDbConnection SqlConnection)
    {
      Operation operation = new Operation();
      operation.Instructions.Add(Instructions);
      return operation.TraitementOperation(Source, Environment, SqlConnection);
    }
  }

  public class CronArgsCompta : SerializableXml<CronArgsCompta>
  {
    /// <summary>
    /// The default pattern for FormatDate is year-month-day.
    /// </summary>
    public static string DateDefaut()
    {
      return "yyyy-MM-dd";
    }

    public VNWURL URL = new VNWURL();
    public int NbJours = 10;
    /// <summary>
    /// Both dates default to the moment the settings object is created.
    /// </summary>
    public DateTime DateDeb = DateTime.Now;
    public DateTime DateFin = DateTime.Now;
    public List<string> ListeMagasin = new List<string>();
    public List<JournauxCompta> ListJournaux = new List<JournauxCompta>();
    public string EmailAddress = "";
    public string EmailSubject = "";
    public bool ForceExport;
    public string FormatDate = DateDefaut();
    public bool Entete = true;
    public string Monnaies = "E";
    public string Decimal = ".";
    public bool UTF8;
    public string Extension = "csv";
    public string ScriptLibelleVte = "<Magasin>, <Caisse>, <Debit>";
    public string ScriptLibelleBon = "<Magasin>, <Collection> et <Bon>";
    public bool IncludeFCJRegl;
    public bool RemiseReg;
    public FormatCompta Format;
    public bool EntVte;
  }
}

/*
 * Writes a link row between a client order and a sale line, then reserves stock from that line
 * against the order. It reads the sale details that still have unreserved quantity, then the open
 * details of the order when the order's quarantaine is 0. It pairs them by no_critmod and
 * no_libtaille and builds paired UPDATE statements. It runs those updates, then sets the order
 * state to finished or partly sent depending on whether any quantity remains open. Every query
 * reuses one command on _Operation._SqlConnection, and messages go to a LogWriter created on first
 * use.
 */
using System;
using System.Collections.Generic;
using System.Data;

using logger;

using RepCommon;

using RepGestionBase.Utilitaire;

namespace RepGestionBase.Replication
{
  public class InstMajCdeCli:InstInsLien, InstLog
  {
    /// <summary>
    /// Kept out of serialization; the log helpers below create the writer lazily when it is still
    /// null.
    /// </summary>
    [NonSerialized]
    [System.Xml.Serialization.XmlIgnore]
    private LogWriter _LogWriter;
    [System.Xml.Serialization.XmlIgnore]
    public LogWriter LogWriter
    {
      get { return _LogWriter; }
      set { _LogWriter=value; }
    }

    public InstMajCdeCli()
    {
    }

    public InstMajCdeCli(string No_Interne, string No_LigVte) : base("ligvtecdecli", new Field("no_si_entcdecli", No_Interne), new Field("no_ligvte", No_LigVte))
    {
    }

    private void _LogWarning(string msg)
    {
      if(_LogWriter==null) _LogWriter=new LogWriter();
      _LogWriter.Add(msg, Typeligne.Warning);
    }

    private void _LogErreur(string msg)
    {
      if(_LogWriter==null) _LogWriter=new LogWriter();
      _LogWriter.Add(msg, Typeligne.Erreur);
    }

    private void _LogInformation(string msg)
    {
      if(_LogWriter==null) _LogWriter=new LogWriter();
      _LogWriter.Add(msg, Typeligne.Information);
    }

    /// <summary>
    /// Doubles single quotes so the value can sit inside a quoted SQL literal; null passes through
    /// as null.
    /// </summary>
    private static string _SqlText(string Value)
    {
      return Value==null ? null : Value.Replace("'", "''");
    }

    protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
    {
      base._WriteSql(Operation, Version, NoReturns);
      _ChangeNumeroKey();

      string No_LigVte=Fields.ValeurChamp("no_ligvte");
      string No_Entcdecli=Fields.ValeurChamp("no_si_entcdecli");

      List<_detvte> Lst=new List<_detvte>();
      // Only sale details with an article, a positive sold quantity and qteres below qt_vte are
      // read, so the first column is always a positive quantity still free to reserve.
      string Cmd=string.Format("SELECT d.qt_vte - d.qteres, d.no_detvte, d.no_critmod, a.no_libtaille FROM detvte AS d LEFT JOIN article AS a ON(d.no_article = a.no_article) WHERE d.no_article IS NOT null AND d.no_ligvte = '{0}' AND qt_vte > 0 AND d.qteres < d.qt_vte", _SqlText(No_LigVte));

      var CoFirst=_Operation._SqlConnection.CreateCommand();
      CoFirst.CommandText=Cmd;
      using(var R=new RepGestionSQL.TextDataReader(CoFirst.ExecuteReader()))
      {
        try
        {
          while(R.Read())
          {
            _detvte New=new _detvte();
            New.Qte=R.GetInt32(0);
            New.No_Detvte=R.GetString(1);
            New.No_CritMod=R.GetString(2);
            New.No_LibTaille=R.GetString(3);

            Lst.Add(New);
          }
        }
        catch(Exception ex)
        {
          throw new UEG_Exception(ex, ErreurREP.ERR_SQL, Cmd);
        }
      }

      // The order side is read only when at least one sale detail has free quantity.
      if(Lst.Count>0)
      {
        Cmd=string.Format("SELECT d.qte_cde-d.qte_exp-d.qte_annul, d.no_si_detcdecli, l.no_critmod, a.no_libtaille FROM si_detcdecli AS d LEFT JOIN si_ligcdecli AS l ON(d.no_si_ligcdecli = l.no_si_ligcdecli) LEFT JOIN article AS a ON(d.no_article = a.no_article) LEFT JOIN si_entcdecli AS e ON(l.no_si_entcdecli = e.no_si_entcdecli) WHERE l.no_si_entcdecli = '{0}' AND d.qte_cde-d.qte_exp-d.qte_annul > 0 AND e.quarantaine = 0", _SqlText(No_Entcdecli));
        List<string> Lstcmd=new List<string>();

        CoFirst.CommandText=Cmd;
        using(var R=new RepGestionSQL.TextDataReader(CoFirst.ExecuteReader()))
        {
          try
          {
            while(R.Read())
            {
              int QteRestante=R.GetInt32(0);
              string CrtMod=R.GetString(2);
              string LibTaille=R.GetString(3);

              // One order detail can draw from several sale details until its quantity runs out;
              // QteRestante is reduced by each reservation, so later sale details are offered only what
              // remains on the order.
              foreach(_detvte item in Lst)
              {
                if(QteRestante>0 && item.Qte>0 && item.No_CritMod==CrtMod && item.No_LibTaille==LibTaille)
                {
                  // Each reservation takes the smaller of the two quantities. For example, if 5
                  // remain on the order and matching sale details hold 3 and 4, the first gives 3
                  // (remaining 2) and the second gives 2, leaving it with 2.
                  int QteReservee=QteRestante;
                  if(QteReservee>item.Qte) QteReservee=item.Qte;
                  // Each reservation adds the same quantity to the sale detail's qteres and to the
                  // order detail's qte_exp, so both sides stay in step.
                  Lstcmd.Add(string.Format("UPDATE detvte SET qteres = qteres + {0} WHERE no_detvte = '{1}'", QteReservee, _SqlText(item.No_Detvte)));
                  Lstcmd.Add(string.Format("UPDATE si_detcdecli SET qte_exp = qte_exp + {0} WHERE no_si_detcdecli = '{1}'", QteReservee, _SqlText(R.GetString(1))));
                  item.Qte-=QteReservee;
                  QteRestante-=QteReservee;
                }
              }
            }
          }
          catch(Exception ex)
          {
            throw new UEG_Exception(ex, ErreurREP.ERR_SQL, Cmd);
          }

        }

        // The updates are gathered while the reader is open and run only after it is disposed, on
        // the same command object.
        if(Lstcmd.Count>0)
        {
          foreach(string cm in Lstcmd)
          {
            CoFirst.CommandText=cm;
            // Any update that touches no row throws NoUpdate and stops the remaining statements.
            if(CoFirst.ExecuteNonQuery()<1) throw new UEG_Exception(RepGestionSQL.CodeErreurSQL.NoUpdate, cm);
          }

          // COALESCE makes the sum 0 when no order detail has an open quantity, which selects the
          // finished state below.
          string Req=string.Format("SELECT COALESCE(SUM(d.qte_cde-d.qte_exp-d.qte_annul), 0) FROM si_detcdecli AS d LEFT JOIN si_ligcdecli AS l ON(d.no_si_ligcdecli = l.no_si_ligcdecli) WHERE l.no_si_entcdecli = '{0}' AND d.qte_cde-d.qte_exp-d.qte_annul > 0 ", _SqlText(No_Entcdecli));

          CoFirst.CommandText=Req;
          try
          {
            string msg="", comm="UPDATE si_entcdecli SET etat = {1} WHERE no_si_entcdecli = '{0}'";

            // A sum of 0 means every order detail is fully sent or cancelled, so the order becomes
            // Finie; otherwise it becomes PartiellementEnvoyee.
            if(Convert.ToInt64(CoFirst.ExecuteScalar())<=0)
            {
              comm=string.Format(comm, _SqlText(No_Entcdecli), (int)CdeClientState.Finie);
              msg=string.Format("Validation complète de la réservation {0}", ProcedureFormatage.PCode(_Operation._Environment.UserParams, No_Entcdecli));
            }
            else
            {
              comm=string.Format(comm, _SqlText(No_Entcdecli), (int)CdeClientState.PartiellementEnvoyee);
              msg=string.Format("Validation partiel de la réservation {0}", ProcedureFormatage.PCode(_Operation._Environment.UserParams, No_Entcdecli));
            }

            CoFirst.CommandText=comm;
            if(CoFirst.ExecuteNonQuery()<1) throw new UEG_Exception(RepGestionSQL.CodeErreurSQL.NoUpdate, comm);

            _LogInformation(msg);

          }
          catch(Exception ex)
          {
            // Failures in this block, including the NoUpdate thrown just above, are rethrown with
            // the sum query's text.
            throw new UEG_Exception(ex, ErreurREP.ERR_SQL, Req);
          }
        }
      }

      // Reached only when no step threw; it runs even when nothing was reserved.
      TypeInstruction=TypeInstruction.Replicateur;
    }

    /// <summary>
    /// Mutable holder for one sale detail; Qte is decreased during matching so a detail is never
    /// reserved beyond its free quantity.
    /// </summary>
    private class _detvte
    {
      public int Qte=0;
      public string No_Detvte="";
      public string No_CritMod="";
      public string No_LibTaille="";
    }
  }
}

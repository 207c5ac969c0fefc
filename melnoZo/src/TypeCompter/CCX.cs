/*
 * Reads a counter over an RS232 serial line with short text commands. Each command is framed as
 * '>' + command + checksum + CR, and a valid answer is a line starting with 'A'. Lecture asks for
 * the total count, walks the stored records one at a time, reads the current record last, saves
 * everything through Enregistre, and sends _Reset only when the summed counts match the device
 * total. MiseAlHeure then compares the device clock with the current minute and rewrites the clock
 * when they differ. Every exchange is tried up to three times, swallowing timeouts and
 * invalid-operation errors and checking for cancellation after each try.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RepGestionBase;
using Port;
using System.Data;
using RepGestionBase.Utilitaire;
using RepGestionBase.Replication;
using melnoZo.GestionCompter;
using System.Threading;
using RepGestionSQL;
using RepCommon;
using TemplateObjet;
using TemplateObjet.API;
using LoadResources;
using System.IO.Ports;
using logger;

namespace melnoZo.TypeCompter
{
    public class CCX : ACompterDirect
    {
        /// <summary>
        /// Same object as _Port, kept typed so that reads can reach its SerialPort.
        /// </summary>
        private RS232 _RS232;

        private readonly string _GetHeure = "01T";
        private readonly string _SetHeure = "01H{0:00}{1:00}{2:00}{3:00}{4:00}";
        private readonly string _TotalPassage = "01W";
        private readonly string _LigneSuivante = "01VP";
        private readonly string _FinDeLecture = "01VA";
        private readonly string _HeureEnCours = "01VQ";
        private readonly string _TouteLesHeure = "01VR";
        private readonly string _Reset = "01Y";

        public CCX(OptionCompter OptionCompter, ProgressTraitment ProgressTraitment, RepEnvironment RepEnvironment, IDbConnection SqlConnection)
            : base(OptionCompter, ProgressTraitment, RepEnvironment, SqlConnection)
        {
            // Only an RS232 port is accepted; any other port type throws at construction.
            if (!(_Port is RS232)) throw new UEG_Exception(150995013);
            _RS232 = _Port as RS232;
            // 1 is the default of the port; Mono's SerialPort does not implement the property (it throws).
            try { _RS232.SerialPort.ReceivedBytesThreshold = 1; } catch (NotImplementedException) { }
            // Each read waits up to 2000 ms before raising the TimeoutException that the retry
            // loops catch.
            _RS232.SerialPort.ReadTimeout = 2000;
        }

        /// <summary>
        /// Fields come from fixed offsets in the decoded line: year at 5 (plus 2000), month at 8,
        /// day at 11, hour at 14, minute at 17, then four characters per sensor from 20, so sensor
        /// 1 reads characters 24 to 27.
        /// </summary>
        protected override DonneeCompter DecoderDonnee(int IdCapteur, string DonneeReception, ref int Cpt)
        {
            DonneeCompter Donnee = new DonneeCompter();
            Donnee.IdMachine = _OptionCompter.IdMachine;
            Donnee.Mo_Magasin = _OptionCompter.No_Magasin;
            Donnee.IdCapteur = IdCapteur;
            Donnee.Date = new DateTime(2000 + UtilPlus.ToStringHexa(DonneeReception.Substring(5, 2)), UtilPlus.ToStringHexa(DonneeReception.Substring(8, 2)), UtilPlus.ToStringHexa(DonneeReception.Substring(11, 2)));
            Donnee.Heure = new DateTime(Donnee.Date.Year, Donnee.Date.Month, Donnee.Date.Day, UtilPlus.ToStringHexa(DonneeReception.Substring(14, 2)), UtilPlus.ToStringHexa(DonneeReception.Substring(17, 2)), 0);
            Donnee.Passage = UtilPlus.ToStringHexa(DonneeReception.Substring(20 + IdCapteur * 4, 4));
            // A zero count yields null, so that sensor is added neither to the list nor to the
            // total.
            if (Donnee.Passage == 0) return null;
            // The running total gets the raw count, before direction is applied, so that it can be
            // compared with GetPassage.
            Cpt += Donnee.Passage;
            Donnee.Sens = _OptionCompter.OptionsCapteurs[IdCapteur].Sens;

            if (Donnee.Passage != 0)
            {
                // Bidirectional sensors halve the count with a minimum of 1, e.g. 7 gives 3 and 1
                // gives 1; entries stay positive and exits become negative.
                switch (Donnee.Sens)
                {
                    case TSens.Bidirectionnel:
                        Donnee.Passage = Math.Abs(Donnee.Passage / 2);
                        if (Donnee.Passage == 0) Donnee.Passage++;
                        break;
                    case TSens.Enter:
                        Donnee.Passage = Math.Abs(Donnee.Passage);
                        break;
                    case TSens.Sortie:
                        Donnee.Passage = -Math.Abs(Donnee.Passage);
                        break;
                }
            }
            return Donnee;
        }
        /// <summary>
        /// Runs only when GetPassage reports a non-zero total; three failed attempts also give 0
        /// and so skip everything.
        /// </summary>
        protected override void Lecture()
        {
            int passactuel = 0;
            int totalpassage = 0;
            bool Succes = true;
            bool fin = false;

            int passage = GetPassage();
            Message(string.Format("Nb passage {0}", passage));
            List<DonneeCompter> ListDonnee = new List<DonneeCompter>();
            List<DonneeCompter> ListCompte = new List<DonneeCompter>();

            if (passage != 0)
            {

                int i = 0;
                // Up to three full passes; when one record fails, the pass restarts from
                // _TouteLesHeure with cleared lists and totals.
                while (i < 3)
                {
                    ListDonnee.Clear();
                    ListCompte.Clear();
                    totalpassage = 0;
                    fin = false;
                    Succes = true;
                    passactuel = 0;
                    i++;
                    Message(string.Format("Debut {0}", i));
                    _SetCommande(_TouteLesHeure);
                    while (!fin)
                    {
                        fin = false;
                        // Fin becomes true when the device answers 'A' with nothing else, which
                        // ends the pass.
                        Succes = GetDonnee(ref fin, passactuel, ListDonnee, false, ref totalpassage);
                        if (!Succes) break;
                        if (!fin)
                        {
                            // Sent after each record that returned data, before the next
                            // _LigneSuivante request.
                            _SetCommande(_FinDeLecture);
                            // Logs only for the first ten records.
                            if (passactuel < 10) Message("fin");
                        }
                        passactuel++;
                        ListCompte.AddRange(ListDonnee);
                        ListDonnee.Clear();
                    }
                    if (Succes) break;
                }

                //Sauvegarde le dernier
                passactuel--;
                // This final read of the current record runs after the loop whether or not a pass
                // succeeded, and its counts are added to the same total.
                fin = false;
                Succes = GetDonnee(ref fin, passactuel, ListDonnee, true,ref totalpassage);
                if (!fin) _SetCommande(_FinDeLecture);
                ListCompte.AddRange(ListDonnee);
                bool AlarmeClear = true;
                if (ListDonnee.Count > 0)
                {
                    // A first current reading whose Heure minus now is at most 15 minutes clears
                    // AlarmeClear, which blocks the reset below.
                    if ((ListDonnee[0].Heure - DateTime.Now).TotalMinutes <= 15)
                    {
                        AlarmeClear = false;
                    }
                }
                ListDonnee.Clear();


                Message(string.Format("Liste {0}", ListCompte.Count));
                if (ListCompte.Count > 0) Enregistre(ListCompte);
                ListCompte.Clear();

                ListDonnee.Clear();

                // The device is reset only when the summed raw counts equal its reported total and
                // AlarmeClear stayed true, so a partial read never triggers the reset.
                if (passage == totalpassage && passage != 0)
                {
                    //On vide
                    if (AlarmeClear == true) _SetCommande(_Reset);
                }
            }
        }

        protected override void MiseAlHeure()
        {
            // GetHeure returns DateTime.MinValue after three failed tries, which never equals the
            // current minute, so the clock is then rewritten.
            DateTime HeureCpt = GetHeure();
            DateTime HeureMinute = DateTime.Now;
            HeureMinute = new DateTime(HeureMinute.Year, HeureMinute.Month, HeureMinute.Day, HeureMinute.Hour, HeureMinute.Minute, 0);
            if (HeureCpt != HeureMinute)
            {
                SetHeure(DateTime.Now);
            }
        }

        /// <summary>
        /// Requests the next record, or the current one when Dernier is set, and appends the
        /// decoded sensor readings to List. Returns true when there is data or at the end marker,
        /// and false when a field cannot be decoded or all three tries fail.
        /// </summary>
        private bool GetDonnee(ref bool Fin, int Cpt, List<DonneeCompter> List, bool Dernier, ref int CptPassage)
        {
            int j;

            int i = 0;
            while (i < 3)
            {
                i++;
                try
                {

                    if (Dernier)
                    {
                        _Port.Write(_FormatCommande(_HeureEnCours));
                    }
                    else
                    {
                        _Port.Write(_FormatCommande(_LigneSuivante));
                    }
                    Thread.Sleep(100);
                    // Reads up to byte 13, the carriage return.
                    List<byte> reponse = UtilPlus.ReadTo(_RS232.SerialPort, 13);


                    // Replies that do not start with 'A' are retried after a short pause.
                    if (reponse.Count == 0 || reponse[0] != 'A') { Thread.Sleep(10); continue; }
                    reponse.RemoveAt(0);

                    if (reponse.Count == 0) { Fin = true; return true; }
                    else Fin = false;

                    // Once the 'A' is removed, the reply must pass CheckSum8 and hold 22 + 4 bytes
                    // per sensor, e.g. 30 for two sensors; its last two bytes are then dropped,
                    // leaving the 28 characters that DecoderDonnee indexes.
                    if (!UtilPlus.CheckSum8(reponse) || reponse.Count != (22 + _OptionCompter.NbCapteur * 4)) { Thread.Sleep(10); continue; }
                    reponse.RemoveAt(reponse.Count - 1);
                    reponse.RemoveAt(reponse.Count - 1); //CR Ajouté par la méthode

                    string Reception = ConvertChaine(reponse);

                    int nbcompter;
                    try
                    {
                        // A first field that cannot be decoded fails the record without another
                        // try.
                        nbcompter = UtilPlus.ToStringHexa(Reception.Substring(0, 4));
                        if (Cpt < 10) Message(string.Format("Erreur compteur {0}", nbcompter));
                    }
                    catch
                    {
                        return false;
                    }
                    for (j = 0; j < _OptionCompter.NbCapteur; j++)
                    {
                        try
                        {
                            DonneeCompter D = DecoderDonnee(j, Reception, ref CptPassage);
                            if (D != null)
                            {
                                List.Add(D);
                            }
                        }
                        catch
                        {
                            // A decoding error in one sensor fails the whole record; readings
                            // already added for earlier sensors stay in List.
                            return false;
                        }
                    }
                    return true;
                }
                catch (TimeoutException)
                {
                }
                catch (InvalidOperationException)
                {
                }
                catch (ThreadAbortException)
                {
                    throw;
                }
                finally
                {
                    // Lets the user cancel between tries.
                    _ProgressTraitment.CancelCheck();
                }
            }
            return false;
        }

        /// <summary>
        /// Expects a 6-byte reply after 'A'; its remaining four characters are decoded into the
        /// total, and 0 is returned after three failures.
        /// </summary>
        private int GetPassage()
        {
            int i = 0;
            while (i < 3)
            {
                i++;
                try
                {
                    _Port.Write(_FormatCommande(_TotalPassage));
                    Thread.Sleep(100);
                    List<byte> reponse = UtilPlus.ReadTo(_RS232.SerialPort, 13);

                    if (reponse.Count == 0 || reponse[0] != 'A') { Thread.Sleep(10); continue; }
                    reponse.RemoveAt(0);

                    if (!UtilPlus.CheckSum8(reponse) || reponse.Count != 6) { Thread.Sleep(10); continue; }
                    reponse.RemoveAt(reponse.Count - 1);
                    reponse.RemoveAt(reponse.Count - 1); //CR Ajouté par la méthode

                    try
                    {
                        return UtilPlus.ToStringHexa(ConvertChaine(reponse));
                    }
                    catch
                    {
                        continue;
                    }
                }
                catch (TimeoutException)
                {
                }
                catch (InvalidOperationException)
                {
                }
                catch (ThreadAbortException)
                {
                    throw;
                }
                finally
                {
                    _ProgressTraitment.CancelCheck();
                }
            }
            return 0;
        }

        /// <summary>
        /// Expects a 12-byte reply whose ten characters are read as decimal pairs: hour, minute,
        /// day, month, then year plus 2000, with seconds set to zero.
        /// </summary>
        private DateTime GetHeure()
        {
            int i = 0;
            while (i < 3)
            {
                i++;
                try
                {
                    _Port.Write(_FormatCommande(_GetHeure));
                    Thread.Sleep(100);
                    List<byte> reponse = UtilPlus.ReadTo(_RS232.SerialPort, 13);

                    if (reponse.Count == 0 || reponse[0] != 'A') { Thread.Sleep(10); continue; }
                    reponse.RemoveAt(0);

                    if (!UtilPlus.CheckSum8(reponse) || reponse.Count != 12) { Thread.Sleep(10); continue; }
                    reponse.RemoveAt(reponse.Count - 1);
                    reponse.RemoveAt(reponse.Count - 1); //CR Ajouté par la méthode

                    string Rep = ConvertChaine(reponse);

                    try
                    {
                        DateTime E = new DateTime(Convert.ToInt32(Rep.Substring(8, 2)) + 2000, Convert.ToInt32(Rep.Substring(6, 2)), Convert.ToInt32(Rep.Substring(4, 2)), Convert.ToInt32(Rep.Substring(0, 2)), Convert.ToInt32(Rep.Substring(2, 2)), 0);
                        return E;
                    }
                    catch
                    {
                        continue;
                    }
                }
                catch (TimeoutException)
                {
                }
                catch (InvalidOperationException)
                {
                }
                catch (ThreadAbortException)
                {
                    throw;
                }
                finally
                {
                    _ProgressTraitment.CancelCheck();
                }
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Fields go in the order hour, minute, day, month, year modulo 1000, each printed with at
        /// least two digits.
        /// </summary>
        private void SetHeure(DateTime Heure)
        {
            _SetCommande(string.Format(_SetHeure, Heure.Hour, Heure.Minute, Heure.Day, Heure.Month, Heure.Year % 1000));
        }

        /// <summary>
        /// Sends a command and accepts any reply starting with 'A'; neither checksum nor content is
        /// checked, and after three failures it returns without reporting.
        /// </summary>
        private void _SetCommande(string Commande)
        {
            int i = 0;
            while (i < 3)
            {
                i++;
                try
                {
                    _Port.Write(_FormatCommande(Commande));
                    Thread.Sleep(100);
                    List<byte> reponse = UtilPlus.ReadTo(_RS232.SerialPort, 13);
                    if (reponse.Count == 0 || reponse[0] != 'A') { Thread.Sleep(10); continue; }
                    break;
                }
                catch (TimeoutException)
                {
                }
                catch (InvalidOperationException)
                {
                }
                catch (ThreadAbortException)
                {
                    throw;
                }
                finally
                {
                    _ProgressTraitment.CancelCheck();
                }
            }
        }

        /// <summary>
        /// Frames a command as '&gt;' + command + the two-character form of its CheckSum8 +
        /// carriage return.
        /// </summary>
        private string _FormatCommande(string Commande)
        {
            return ">" + Commande + UtilPlus.ToHexa2(UtilPlus.CheckSum8(Commande)) + '\r';
        }

        /// <summary>
        /// Decodes the bytes as ASCII and builds the string one character at a time.
        /// </summary>
        public static string ConvertChaine(List<byte> ListeB)
        {
            System.Text.ASCIIEncoding convertisseur = new System.Text.ASCIIEncoding();
            char[] ListeC = convertisseur.GetChars(ListeB.ToArray());
            string retour = "";
            foreach (char C in ListeC)
            {
                retour += C;
            }
            return retour;
        }
    }
}

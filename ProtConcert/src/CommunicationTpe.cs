/*
 * Runs one payment request with a card terminal over an IPort. Run shows a waiting form and starts
 * a worker thread. The worker builds a framed request (STX, fields, ETX, LRC char) and drives
 * _Communication step by step: an ENQ/ACK handshake, the frame, EOT, and then the terminal's own
 * ENQ, reply frame and EOT. The decoded reply, or any failure routed through Erreur, is raised as
 * EvReponceTPE, marshalled to the owner form when one was given. The _Sortie flag, shared by the
 * UI and worker threads, stops the exchange. _Mutex serialises Run, the worker body and event
 * dispatch.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO.Ports;
using LoadResources;
using System.Windows.Forms;
using Port;

namespace ProtConcert
{
	/// <summary>
	/// Phase of the exchange: Run sets TPV while the request is sent, _Communication sets Attente
	/// after EOT while the terminal works, and TPE while a reply frame is read.
	/// </summary>
	public enum TypeCom
	{
		TPV,
		Attente,
		TPE
	}

	/// <summary>
	/// Control bytes of the link: a frame runs from STX to ETX and is followed by one LRC byte,
	/// while ENQ, ACK, NAC and EOT drive the handshake.
	/// </summary>
	public enum Code : byte
	{
        STX = 0x02,
        ETX = 0x03,
        EOT = 0x04,
        ENQ = 0x05,
        ACK = 0x06,
        NAC = 0x15, //21
	}

    /// <summary>
    /// Values 48 to 56 are the char codes of '0' to '8', so the status digit of a reply casts
    /// directly, e.g. '4' (52) gives Transaction_refusee; Indefinie means nothing has been decoded
    /// yet.
    /// </summary>
    public enum StatTpe
    {
        Indefinie = -1,
        Transaction_acceptee = 48,
        Transaction_autorisee = 49,
        Appel_telephonique = 50,
        Transaction_forcee = 51,
        Transaction_refusee = 52,
        Carte_interdite = 53,
        Abandon_de_l_operation = 54,
        Transaction_non_aboutie = 55,
        Operation_impossible = 56
    }

    /// <summary>
    /// Class défini la communication avec un TPE
    /// </summary>
    public class CommunicationTpe
    {
        internal TypeCom _Typecom;
		/// <summary>
		/// Failures allowed per step before _Erreur stops retrying and reports through Erreur.
		/// </summary>
		const int _MaxTentative = 3;
		private FormTpe _Fenetre;

        /// <summary>
        /// Request frame built by the worker thread, the formatted text plus one trailing LRC char;
        /// kept so _Erreur can resend it unchanged.
        /// </summary>
        private char[] _TChar;
		/// <summary>
		/// Retry counter shared by _Erreur and the timeout catch; reset to zero each time a step
		/// succeeds.
		/// </summary>
		private int _Tentative;
		private byte _LCR;
		private Form _FromInvoke;
		/// <summary>
		/// Text describing the current step, updated by Run and _Communication.
		/// </summary>
		internal string _Action = "";
		/// <summary>
		/// Last frame received from the terminal, from STX through ETX; decoded only when EOT
		/// arrives.
		/// </summary>
		private string _Buffer = "";

		private StatTpe _CodeTpe = StatTpe.Indefinie;
		private string _MessageTpe = "";

        /// <summary>
        /// Défini un delegate chargé de la gestion du retour de la communication avec le TPE 
        /// </summary>
        public delegate void PEventTpe(object sender, EventArgsTPE e);

        /// <summary>
        /// Evénement sur le retour de l'interrogation du TPE 
        /// </summary>
        public event PEventTpe EvReponceTPE;

        /// <summary>
        /// A Mutex is re-entrant on the thread that owns it, so raising the event synchronously
        /// from the worker, which already holds it, does not block.
        /// </summary>
        private Mutex _Mutex = new Mutex();

        /// <summary>
        /// Crée une référence sur la communication avec le TPE
        /// </summary>
		public CommunicationTpe(IPort IPort, Form FromInvoke)
		{
			// FromInvoke may be null; results are then raised on the worker thread instead of
			// being queued to a form.
			_Port = IPort;
			_FromInvoke = FromInvoke;
		}

		private void _SerialPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
		{
			Erreur(
				LoadPack.StringFormat("Erreur sur le TPE\n{0}",
					e.EventType.ToString()));
		}

        private IPort _Port;
		private Thread _Thread;

        private void Timeout(int value)
        {
            _Port.Timeout(value);
        }

		/// <summary>
		/// Counts a failure and, below the limit, retries by state: 1 resends ENQ, 2 waits 700 then
		/// resends the whole frame, 3 sends NAC so the terminal repeats its frame. At the third
		/// failure it reports through Erreur instead, which also sets _Sortie.
		/// </summary>
		private void _Erreur(int Quefaire)
		{
			_Tentative++;
			if (_Tentative >= _MaxTentative)
			{
				Erreur(
					LoadPack.Translate("Trop d'erreur sur la ligne"));
				return;
			}
			switch (Quefaire)
			{
				case 1:
					if (_Sortie) return;
					_Port.Write((byte)Code.ENQ);
					Thread.Sleep(1);
					return;
				case 2:
					Thread.Sleep(700);
					if (_Sortie) return;
					_Port.Write(_TChar);
					return;
				case 3:
					Timeout(0x15e);
					if (_Sortie) return;
					_Port.Write((byte)Code.NAC);
					Thread.Sleep(1);
					return;
				default:
					return;
			}
		}

		/// <summary>
		/// Stop flag shared by the UI and worker threads; checked before each write so Avorte or an
		/// error ends the exchange at the next step.
		/// </summary>
		private bool _Sortie;

		/// <summary>
		/// One step of the link state machine. Quefaire is both input and output and is advanced
		/// only when the expected byte arrives, so the caller loops until it reaches 4. States: 0
		/// sends ENQ, 1 awaits ACK then sends the frame, 2 awaits ACK then sends EOT, 3 serves the
		/// terminal's messages.
		/// </summary>
		private void _Communication(ref int Quefaire)
		{
			try
			{
				switch (Quefaire)
				{
					case 0:
						Timeout(350);
						_Tentative = 0;
						Quefaire++;
						if (_Sortie) return;
						_Port.Write((byte)Code.ENQ);
						break;
					case 1:
						if (_Sortie) return;
						byte bret = _Port.ReadByte();
						if (bret == (byte)Code.ACK)
						{
							Thread.Sleep(105);
							Timeout(350);
							_Tentative = 0;
							Quefaire++;
							if (_Sortie) return;
							_Port.Write(_TChar);
						}
						else
						{
							_Erreur(Quefaire);
							if (_Sortie) return;
						}
						break;

					case 2:
						if (_Sortie) return;
						byte ret = _Port.ReadByte();
						if (ret == (byte)Code.ACK)
						{
							Thread.Sleep(105);
							Timeout(350);
							_Tentative = 0;
							Quefaire++;
							_Typecom = TypeCom.Attente;
							_Action = LoadPack.Translate("En Attente du TPE");
							if (_Sortie) return;
							_Port.Write((byte)Code.EOT);
						}
						else
						{
							_Erreur(Quefaire);
							if (_Sortie) return;
						}
						break;
					// State 3 runs once per incoming message: ENQ is acknowledged, a frame is
					// checked and acknowledged, and only EOT moves on to state 4.
					case 3:
						byte b = 0;
						int i = 0;
						// Short reads let _Sortie be checked between them; after 1200 timed-out
						// reads at Timeout(250) the exception is rethrown.
						while (true)
						{
							try
							{
								i++;
								Timeout(250);
								if (_Sortie) return;
								b = _Port.ReadByte();
								break;
							}
							catch (TimeoutException e)
							{
								if (i >= 1200)
									throw e;
							}
						}
						if (b == (byte)Code.ENQ)
						{
							Timeout(350);
							_Tentative = 0;
							if (_Sortie)
								return;
							_Port.Write((byte)Code.ACK);
						}
						else if (b == (byte)Code.STX)
						{
							// The buffer starts with STX so that CalculLRC, which skips index 0,
							// covers exactly the chars after STX through ETX.
							_Buffer = ((char)Code.STX).ToString();
							Timeout(2500);
							_Typecom = TypeCom.TPE;
							_Action = LoadPack.Translate("Réception du TPE");
							_Buffer += ReadTo((int)Code.ETX);
							_Buffer += (char)Code.ETX;
							// A mismatched LRC goes to _Erreur(3), which sends NAC.
							_LCR = CalculLRC(_Buffer);
							byte bc = _Port.ReadByte();
							if (bc == _LCR)
							{
								_Tentative = 0;
								if (_Sortie)
									return;
								_Port.Write((byte)Code.ACK);
							}
							else
							{
								_Erreur(Quefaire);
								if (_Sortie)
									return;
							}
						}
						else if (b == (byte)Code.EOT)
						{
							Quefaire++;
							// Char 3 holds the status digit, cast by char code to StatTpe. Chars 4
							// to 11 hold the amount in hundredths, e.g. "00001250" gives 12.50. A
							// buffer shorter than 12 chars throws here and the general catch
							// reports it.
							_CodeTpe = (StatTpe)Convert.ToInt32(_Buffer[3]);
							switch (_Buffer[3])
							{
								case '0':
									// transaction accepttée
									_MessageTpe =
										LoadPack.StringFormat("Transaction acceptée : {0:n}", Convert.ToDecimal(_Buffer.Substring(4, 8)) / 100);
									break;
								case '1':
									// transaction autorisée
									_MessageTpe =
										LoadPack.StringFormat("Transaction autorisée : {0:n}", Convert.ToDecimal(_Buffer.Substring(4, 8)) / 100);
									break;
								case '2':
									//Appel téléphonique
									_MessageTpe =
										LoadPack.StringFormat("Appel téléphonique : {0:n}", Convert.ToDecimal(_Buffer.Substring(4, 8)) / 100);
									break;
								case '3':
									//Transaction forcée
									_MessageTpe =
										LoadPack.StringFormat("Transaction forcée : {0:n}", Convert.ToDecimal(_Buffer.Substring(4, 8)) / 100);
									break;
								case '4':
									//Transaction refusée
									_MessageTpe =
										LoadPack.StringFormat("Transaction refusée : {0:n}", Convert.ToDecimal(_Buffer.Substring(4, 8)) / 100);
									break;
								case '5':
									//Carte interdite
									_MessageTpe =
										LoadPack.StringFormat("Carte interdite : {0:n}", Convert.ToDecimal(_Buffer.Substring(4, 8)) / 100);
									break;
								case '6':
									//Abandon de l'opération
									_MessageTpe =
										LoadPack.StringFormat("Abandon de l''opération : {0:n}", Convert.ToDecimal(_Buffer.Substring(4, 8)) / 100);
									break;
								case '7':
									//Transaction non aboutie
									_MessageTpe =
										LoadPack.StringFormat("Transaction non aboutie : {0:n}", Convert.ToDecimal(_Buffer.Substring(4, 8)) / 100);
									break;
								case '8':
									//Opération impossible
									_MessageTpe =
										LoadPack.StringFormat("Opération impossible : {0:n}", Convert.ToDecimal(_Buffer.Substring(4, 8)) / 100);
									break;
							}
							OnEvReponceTPE(_CodeTpe, _MessageTpe);
							// Setting _Sortie ends the worker loop; Quefaire is now 4 as well.
							_Sortie = true;
							if (_Sortie) return;
						}
						else
						{
							_Erreur(Quefaire);
							if (_Sortie) return;
						}
						break;
				}
			}
            catch (InvalidOperationException e)
            {
                Erreur(
                    LoadPack.StringFormat("Erreur sur le TPE\n{0}", e.Message));
            }
            catch (ThreadAbortException)
            { }
			catch (TimeoutException e)
			{
				// A timeout leaves Quefaire unchanged, so the caller retries the same step; the
				// error is reported once _Tentative reaches 4.
				_Tentative++;
				if (_Tentative >= 4)
				{
					Erreur(
						LoadPack.StringFormat("Erreur sur le TPE\n{0}", e.Message));
				}
			}
			catch (Exception e)
			{
				Erreur(
					LoadPack.StringFormat("Erreur sur le TPE\n{0}", e.Message));
			}
		}

		/// <summary>
		/// Resets the result and opens the waiting form owned by the caller's form. It then asks
		/// any running exchange to stop through Avorte and starts a worker with cashier, amount and
		/// currency code. Run returns at once; the result arrives through EvReponceTPE.
		/// </summary>
		public void Run(decimal Montant, int Caisse, int CodeMonnaies)
		{
            _Mutex.WaitOne();
            try
            {
                _MessageTpe = "";
                _CodeTpe = StatTpe.Indefinie;
                _Typecom = TypeCom.TPV;
                _Action = LoadPack.StringFormat("Demande de payement de : {0:n}", Montant);
                _Fenetre = new FormTpe();
                _Fenetre._CommunicationTpe = this;
                _Fenetre.SauvePos = false;
                SendKeys.Flush();
                _Fenetre.ShowOwned(_FromInvoke);
                Avorte();

                _Thread = new System.Threading.Thread(_ParameterizedThreadStart);
                _Thread.Start(new object[] { Caisse, Montant, CodeMonnaies });
            }
            catch (Exception e)
            {
                Erreur(
                    LoadPack.StringFormat("Erreur sur le TPE\n{0}", e.Message));
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
		}

        /// <summary>
        /// XOR of every char after index 0, cut to a byte; e.g. STX 'A' 'B' ETX gives
        /// 0x41^0x42^0x03 = 0x00.
        /// </summary>
        private byte CalculLRC(string Donnee)
        {
            int item = 0;
            for (int i = 1; i < Donnee.Length; i++)
                item ^= (byte)Donnee[i];
            return (byte)item;
        }

        /// <summary>
        /// Common failure path: reports Transaction_non_aboutie with msg and sets _Sortie so the
        /// worker stops.
        /// </summary>
        internal void Erreur(string msg)
        {
            _CodeTpe = StatTpe.Transaction_non_aboutie;
            _MessageTpe = msg;
            OnEvReponceTPE(_CodeTpe, _MessageTpe);
            _Sortie = true;
        }

        /// <summary>
        /// Stores the result, then calls the handlers directly when there is no form, or queues
        /// them on the form's thread with BeginInvoke so the worker does not wait for them.
        /// </summary>
        internal void OnEvReponceTPE(StatTpe CodeTpe, string MessageTpe)
        {
            _CodeTpe = CodeTpe;
            _MessageTpe = MessageTpe;
            if (EvReponceTPE != null)
            {
				if (_FromInvoke == null)
				{
					_EvReponceTPE(this, new EventArgsTPE(_CodeTpe, _MessageTpe));
				}
				else
				{
                    _FromInvoke.BeginInvoke(new PEventTpe(_EvReponceTPE), new object[] { this, new EventArgsTPE(_CodeTpe, _MessageTpe) });
				}
            }
        }

        /// <summary>
        /// Runs the subscribers while holding _Mutex, so they wait while Run or a worker holds it.
        /// </summary>
        private void _EvReponceTPE(object sender, EventArgsTPE e)
        {
            _Mutex.WaitOne();
            try
            {
                if (EvReponceTPE != null)
                {
                    EvReponceTPE(sender, e);
                }
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Reads byte by byte until the terminator, which is consumed but not returned, widening
        /// each byte to a char. Any exception from ReadByte propagates to the caller.
        /// </summary>
        private string ReadTo(int Char)
        {
            List<byte> bl = new List<byte>();
            byte b = 0;
            do
            {
                b = _Port.ReadByte();
                if (b != Char)
                {
                    bl.Add(b);
                }
            } while (b != Char);
            string bret = "";
            foreach (byte b2 in bl)
            {
                bret += (char)b2;
            }

            return bret;
        }

        /// <summary>
        /// Avorte la communication avec le TPE
        /// </summary>
        public void Avorte()
        {
            if (_Thread != null)
            {
                ThreadState hhh = _Thread.ThreadState;
                if (hhh == ThreadState.Running || hhh == ThreadState.Suspended || hhh == ThreadState.WaitSleepJoin || hhh == ThreadState.SuspendRequested)
                {
                    _Sortie = true;
                    _Thread = null;
                }
            }
        }

        /// <summary>
        /// Retourne l'état de la ligne de communication avec le TPE
        /// </summary>
        /// <returns></returns>
        public bool IsOpen()
        {
            return _Port.IsOpen;
        }

		/// <summary>
		/// Worker body: takes _Mutex, builds the request frame, then calls _Communication from
		/// state 0 until state 4 or _Sortie. The port is closed afterwards on every path.
		/// </summary>
		private void _ParameterizedThreadStart(object obj)
		{
			object[] tobject = (object[])obj;
            _Mutex.WaitOne();
            try 
            {
                _Sortie = false;
                _Buffer = "";
                int i = (int)tobject[0];
                decimal decimal1 = (decimal)tobject[1];
                int p = (int)tobject[2];
                _Port.Open();

                try
                {
                    if (_Sortie)
                        return;
                    // Fields: STX, cashier as 2 digits, amount in hundredths as 8 digits, the
                    // fixed 100, the currency code, space padding and ETX. E.g. cashier 3 and
                    // 12.50 give "03" "00001250" "100" followed by the code; the LRC char is then
                    // appended.
                    string s =
                        string.Format("{3}{0:d2}{1:d8}100{2}          {4}", i,
                            ((int)(decimal1 * 100)), p, ((char)Code.STX),
                            ((char)Code.ETX));
                    char[] atChar = s.ToCharArray();
                    _TChar = new char[atChar.Length + 1];
                    atChar.CopyTo(_TChar, 0);
                    _TChar[_TChar.Length - 1] = (char)CalculLRC(s);
                    int j = 0;
                    while (j < 4)
                    {
                        _Communication(ref j);
                        if (_Sortie)
                            return;
                    }
                }
                finally
                {
                    _Port.Close();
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

            }
            catch (Exception e)
            {
                // Only exceptions not caught above are reported; timeouts, invalid port operations
                // and aborts end the worker without an event.
                Erreur(e.Message);
            }
            finally
            {
                _Mutex.ReleaseMutex();
                // Closes the waiting form on the UI thread; skipped when no form was given.
                if (_FromInvoke != null)
                    _FromInvoke.Invoke(new ThreadStart(CloseFrom));
            }
        }

		/// <summary>
		/// Closes the waiting form if it still exists; the worker calls it on the UI thread through
		/// Invoke.
		/// </summary>
		public void CloseFrom()
		{
			if ((_Fenetre != null) && (!_Fenetre.IsDisposed))
			{
				_Fenetre.Close();
			}
		}
    }
}

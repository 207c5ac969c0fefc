// Stand-in for a card-payment terminal (TPE) speaking the Concert till-terminal protocol, the
// terminal that 025 ProtConcert's CommunicationTpe drives over its serial line (082 Port's RS232,
// that is System.IO.Ports.SerialPort). No terminal can be had here: it is served on a
// pseudo-terminal (LignePty of stubs/CompteurCCX/CompteurCCX.cs, linked beside this file, with
// its no-op for Mono's DTR/RTS call), whose slave path (NomPort) the TPE port setting names
// (TOptionRS232.PortName), and it answers from the frames it receives.
//
// Exchange (as CommunicationTpe writes and reads it):
//   till ENQ                      -> ACK
//   till STX request ETX LRC      -> ACK, or NAK when the LRC is wrong (or NakAvant is not yet 0)
//   till EOT                      -> the terminal takes the line: ENQ, awaits ACK, then
//                                    STX reply ETX LRC, awaits ACK (a NAK: the reply is sent
//                                    again, 3 times at most), then EOT.
// LRC: XOR of every byte after STX, ETX included. Request: till (2 digits), amount in cents (8),
// "100", currency code (3), ten spaces. Reply: till (2), status digit (Statut, '0' accepted ...
// '8' impossible), amount (8), "1", currency code (3), ten spaces.
// Muet: the terminal answers nothing at all (the till's timeouts).
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace Stubs
{
	public class TerminalConcert : IDisposable
	{
		const byte STX = 0x02, ETX = 0x03, EOT = 0x04, ENQ = 0x05, ACK = 0x06, NAK = 0x15;

		/// <summary>Path of the serial line (the pseudo-terminal's slave), for the port setting.</summary>
		public readonly string NomPort;
		/// <summary>Status digit of the reply.</summary>
		public char Statut = '0';
		/// <summary>Request frames still to be refused with NAK before one is taken.</summary>
		public int NakAvant;
		/// <summary>Answers nothing.</summary>
		public volatile bool Muet;
		/// <summary>The request frames received (text between STX and ETX), refused ones included.</summary>
		public readonly List<string> Demandes = new List<string>();
		/// <summary>The control bytes received (ENQ, ACK, NAK, EOT), in their order.</summary>
		public readonly List<byte> Controles = new List<byte>();

		readonly LignePty _Ligne;
		readonly Thread _Thread;
		volatile bool _Fin;
		string _Derniere;

		public TerminalConcert()
		{
			_Ligne = new LignePty();
			NomPort = _Ligne.NomPort;
			_Thread = new Thread(_Servir) { IsBackground = true, Name = "TerminalConcert" };
			_Thread.Start();
		}

		public void Dispose()
		{
			_Fin = true;
			_Thread.Join(2000);
			_Ligne.Dispose();
		}

		static byte _LRC(string Trame)
		{
			byte Lrc = 0;
			foreach (char C in Trame)
				Lrc ^= (byte)C;
			return Lrc;
		}

		/// <summary>A byte of the till, -1 after Delai ms without one.</summary>
		int _Lire(int Delai)
		{
			DateTime Limite = DateTime.Now.AddMilliseconds(Delai);
			while (!_Fin && DateTime.Now < Limite)
			{
				int Lu = _Ligne.Lire(50);
				if (Lu >= 0)
					return Lu;
			}
			return -1;
		}

		void _Ecrire(params byte[] Octets)
		{
			_Ligne.Ecrire(Octets);
		}

		void _Servir()
		{
			while (!_Fin)
			{
				int Lu = _Ligne.Lire(100);
				if (Lu < 0 || Muet)
					continue;
				if (Lu != STX)
					_Controle(Lu);
				if (Lu == ENQ)
					_Ecrire(ACK);
				else if (Lu == STX)
					_Demande();
				else if (Lu == EOT)
				{
					if (_Derniere != null)
						_Repondre(_Derniere);
					_Derniere = null;
				}
			}
		}

		int _Controle(int Lu)
		{
			if (Lu >= 0)
				lock (Controles)
					Controles.Add((byte)Lu);
			return Lu;
		}

		/// <summary>A request frame, after its STX: taken (ACK) or refused (NAK).</summary>
		void _Demande()
		{
			StringBuilder Texte = new StringBuilder();
			int Lu;
			while ((Lu = _Lire(2000)) >= 0 && Lu != ETX)
				Texte.Append((char)Lu);
			if (Lu < 0)
				return;
			int Lrc = _Lire(2000);
			string Trame = Texte.ToString();
			lock (Demandes)
				Demandes.Add(Trame);
			if (NakAvant > 0 || Lrc != _LRC(Trame + (char)ETX))
			{
				if (NakAvant > 0)
					NakAvant--;
				_Ecrire(NAK);
				return;
			}
			_Derniere = Trame;
			_Ecrire(ACK);
		}

		/// <summary>The terminal's reply to a request taken, once the till has handed it the line.</summary>
		void _Repondre(string Demande)
		{
			string Caisse = Demande.Length >= 2 ? Demande.Substring(0, 2) : "00";
			string Montant = Demande.Length >= 10 ? Demande.Substring(2, 8) : "00000000";
			string Monnaie = Demande.Length >= 16 ? Demande.Substring(13, 3) : "978";
			string Reponse = Caisse + Statut + Montant + "1" + Monnaie + "          ";
			byte[] Trame = Encoding.ASCII.GetBytes((char)STX + Reponse + (char)ETX + (char)_LRC(Reponse + (char)ETX));
			// Some time "for the card", then the terminal asks for the line.
			Thread.Sleep(300);
			_Ecrire(ENQ);
			if (_Controle(_Lire(2000)) != ACK)
				return;
			for (int Essai = 0; Essai < 3; Essai++)
			{
				_Ecrire(Trame);
				int Lu = _Controle(_Lire(2000));
				if (Lu == ACK)
				{
					_Ecrire(EOT);
					return;
				}
				if (Lu != NAK)
					return;
			}
		}
	}
}

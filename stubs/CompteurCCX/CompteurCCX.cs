// Stand-in for the CCX people counter (footfall sensor) that 073 melnoZo's task "Compteurs de
// passages" polls over its serial line (TypeCompter/CCX.cs, through 082 Port's RS232, that is
// System.IO.Ports.SerialPort). No such device can be had here: the counter is served on a
// pseudo-terminal, whose slave path (NomPort) the task's port setting names
// (TOptionRS232.PortName), and it answers the frames it receives as the CCX code reads them.
//
// Mono's SerialPort opens a pseudo-terminal and sets its line (speed, bits, parity) as it does a
// serial port, but then sets the DTR and RTS modem lines through MonoPosixHelper's set_signal
// (ioctl TIOCMGET/TIOCMSET), which a pseudo-terminal refuses (ENOTTY): Open throws. A
// pseudo-terminal has no modem lines; the stand-in maps that one native call to a call that
// succeeds and does nothing (libc abs of the descriptor) in the process that opens the port,
// through Mono's own DLL map (mono_dllmap_insert), before the port is first opened. Every other
// call of the serial port (open, line settings, read, write, close) is Mono's own.
// LignePty (below) holds that line; stubs/TerminalConcert links this file for it.
//
// Frames (as CCX.cs writes and reads them): a command is '>' + text + its 8-bit sum in two
// hexadecimal digits + CR; an answer is 'A' + data + the 8-bit sum of the data in two hexadecimal
// digits + CR ('A' + CR alone when there is no data).
//   01W   total of the counts kept          data: 4 hex digits
//   01VR  start reading the stored hours    (answer 'A')
//   01VP  next stored hour, 'A' alone after the last one
//   01VA  end of one line's reading         (answer 'A')
//   01VQ  the hour in progress, 'A' alone when it has none
//   01Y   clear the counts kept             (answer 'A')
//   01T   clock                             data: HHmmddMMyy (decimal)
//   01H   set the clock, HHmmddMMyy follows (answer 'A')
// An hour's data: counter number (4 hex digits), then year - 2000, month, day, hour, minute (2 hex
// digits each), each field followed by a space, then 4 hex digits per sensor.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Stubs
{
	public class CompteurCCX : IDisposable
	{
		/// <summary>One hour of counts, one per sensor.</summary>
		public class Releve
		{
			public DateTime Heure;
			public int[] Passages;

			public Releve(DateTime Heure, params int[] Passages)
			{
				this.Heure = Heure;
				this.Passages = Passages;
			}
		}

		/// <summary>Path of the serial line (the pseudo-terminal's slave), for the port setting.</summary>
		public readonly string NomPort;
		public int NoCompteur = 1;
		/// <summary>The stored hours, read by 01VR/01VP.</summary>
		public readonly List<Releve> Memoire = new List<Releve>();
		/// <summary>The hour in progress (01VQ), or null.</summary>
		public Releve EnCours;
		/// <summary>The counter's clock (01T, set by 01H).</summary>
		public DateTime Horloge = new DateTime(2001, 1, 1, 0, 0, 0);
		/// <summary>The commands received, without '>' and sum.</summary>
		public readonly List<string> Commandes = new List<string>();

		readonly LignePty _Ligne;
		readonly Thread _Thread;
		volatile bool _Fin;
		int _Lecture;

		public CompteurCCX()
		{
			_Ligne = new LignePty();
			NomPort = _Ligne.NomPort;
			_Thread = new Thread(_Servir) { IsBackground = true, Name = "CompteurCCX" };
			_Thread.Start();
		}

		public void Dispose()
		{
			_Fin = true;
			_Thread.Join(2000);
			_Ligne.Dispose();
		}

		void _Servir()
		{
			StringBuilder Trame = new StringBuilder();
			while (!_Fin)
			{
				int Lu = _Ligne.Lire(100);
				if (Lu < 0)
					continue;
				char C = (char)Lu;
				if (C == '>')
					Trame.Length = 0;
				else if (C == '\r')
				{
					string Reponse = _Repondre(Trame.ToString());
					if (Reponse != null)
						_Ligne.Ecrire(Encoding.ASCII.GetBytes(Reponse));
					Trame.Length = 0;
				}
				else
					Trame.Append(C);
			}
		}

		static string _Somme(string Texte)
		{
			int Somme = 0;
			foreach (char C in Texte)
				Somme += C;
			return (Somme & 0xFF).ToString("X2");
		}

		static string _Trame(string Donnees)
		{
			return "A" + (Donnees == "" ? "" : Donnees + _Somme(Donnees)) + "\r";
		}

		string _Heure(Releve R)
		{
			StringBuilder S = new StringBuilder();
			S.Append(NoCompteur.ToString("X4")).Append(' ');
			foreach (int Champ in new int[] { R.Heure.Year - 2000, R.Heure.Month, R.Heure.Day, R.Heure.Hour, R.Heure.Minute })
				S.Append(Champ.ToString("X2")).Append(' ');
			foreach (int Passage in R.Passages)
				S.Append(Passage.ToString("X4"));
			return S.ToString();
		}

		/// <summary>The answer to a frame; none to a frame whose sum is wrong.</summary>
		string _Repondre(string Trame)
		{
			if (Trame.Length < 3 || _Somme(Trame.Substring(0, Trame.Length - 2)) != Trame.Substring(Trame.Length - 2))
				return null;
			string Commande = Trame.Substring(0, Trame.Length - 2);
			lock (Commandes)
				Commandes.Add(Commande);
			if (Commande == "01W")
			{
				int Total = 0;
				foreach (Releve R in Memoire)
					foreach (int P in R.Passages)
						Total += P;
				if (EnCours != null)
					foreach (int P in EnCours.Passages)
						Total += P;
				return _Trame(Total.ToString("X4"));
			}
			if (Commande == "01VR")
			{
				_Lecture = 0;
				return _Trame("");
			}
			if (Commande == "01VP")
				return _Trame(_Lecture < Memoire.Count ? _Heure(Memoire[_Lecture++]) : "");
			if (Commande == "01VQ")
				return _Trame(EnCours != null ? _Heure(EnCours) : "");
			if (Commande == "01Y")
			{
				Memoire.Clear();
				EnCours = null;
				return _Trame("");
			}
			if (Commande == "01T")
				return _Trame(Horloge.ToString("HHmmddMMyy"));
			if (Commande.StartsWith("01H") && Commande.Length == 13)
			{
				Horloge = new DateTime(2000 + int.Parse(Commande.Substring(11, 2)), int.Parse(Commande.Substring(9, 2)), int.Parse(Commande.Substring(7, 2)),
					int.Parse(Commande.Substring(3, 2)), int.Parse(Commande.Substring(5, 2)), 0);
				return _Trame("");
			}
			// 01VA and any other command: acknowledged.
			return _Trame("");
		}
	}

	/// <summary>
	/// A serial line for a stand-in: a pseudo-terminal whose slave path (NomPort) a port setting
	/// names; the stand-in reads and writes its master side.
	/// </summary>
	public class LignePty : IDisposable
	{
		/// <summary>Path of the serial line (the pseudo-terminal's slave), for the port setting.</summary>
		public readonly string NomPort;

		readonly int _Maitre;
		readonly int _Esclave;
		readonly byte[] _Octet = new byte[1];
		readonly PollFd[] _Attente;

		const int O_RDWR = 2;
		const int O_NOCTTY = 0x100;
		const short POLLIN = 1;

		[StructLayout(LayoutKind.Sequential)]
		struct PollFd
		{
			public int fd;
			public short events;
			public short revents;
		}

		[DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
		[DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
		[DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
		[DllImport("libc", SetLastError = true)] static extern int ptsname_r(int fd, byte[] buf, IntPtr buflen);
		[DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
		[DllImport("libc", SetLastError = true)] static extern int close(int fd);
		[DllImport("libc", SetLastError = true)] static extern IntPtr read(int fd, byte[] buf, IntPtr count);
		[DllImport("libc", SetLastError = true)] static extern IntPtr write(int fd, byte[] buf, IntPtr count);
		[DllImport("libc", SetLastError = true)] static extern int poll([In, Out] PollFd[] fds, uint nfds, int timeout);
		[DllImport("__Internal")] static extern void mono_dllmap_insert(IntPtr assembly, string dll, string func, string tdll, string tfunc);

		static bool _LignesModem;

		/// <summary>
		/// Maps MonoPosixHelper's set_signal (DTR/RTS) to a call that succeeds, once per process;
		/// the library's other functions stay where they are.
		/// </summary>
		static void _SansLignesModem()
		{
			if (_LignesModem)
				return;
			mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", "set_signal", "libc.so.6", "abs");
			mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", null, "libMonoPosixHelper.so", null);
			_LignesModem = true;
		}

		public LignePty()
		{
			_SansLignesModem();
			_Maitre = posix_openpt(O_RDWR | O_NOCTTY);
			if (_Maitre < 0 || grantpt(_Maitre) != 0 || unlockpt(_Maitre) != 0)
				throw new InvalidOperationException("pseudo-terminal: " + Marshal.GetLastWin32Error());
			byte[] Nom = new byte[256];
			if (ptsname_r(_Maitre, Nom, (IntPtr)Nom.Length) != 0)
				throw new InvalidOperationException("ptsname: " + Marshal.GetLastWin32Error());
			NomPort = Encoding.ASCII.GetString(Nom, 0, Array.IndexOf(Nom, (byte)0));
			// The slave stays open here, so the line lives between the openings of the port.
			_Esclave = open(NomPort, O_RDWR | O_NOCTTY);
			_Attente = new PollFd[] { new PollFd { fd = _Maitre, events = POLLIN } };
		}

		/// <summary>One byte received, or -1 when none came within Delai milliseconds.</summary>
		public int Lire(int Delai)
		{
			_Attente[0].revents = 0;
			if (poll(_Attente, 1, Delai) <= 0 || (_Attente[0].revents & POLLIN) == 0)
			{
				if (_Attente[0].revents != 0)
					Thread.Sleep(50);
				return -1;
			}
			if ((long)read(_Maitre, _Octet, (IntPtr)1) != 1)
				return -1;
			return _Octet[0];
		}

		public void Ecrire(byte[] Octets)
		{
			write(_Maitre, Octets, (IntPtr)Octets.Length);
		}

		public void Dispose()
		{
			close(_Esclave);
			close(_Maitre);
		}

		// Added for stubs/PortableInventaire (the handheld answers only at its own speed).
		[DllImport("libc", SetLastError = true)] static extern int tcgetattr(int fd, byte[] termios);
		[DllImport("libc")] static extern uint cfgetospeed(byte[] termios);

		/// <summary>The line's speed as the port last set it (a termios Bnnn constant, e.g. 13 for B9600).</summary>
		public uint Vitesse()
		{
			byte[] Termios = new byte[64];
			tcgetattr(_Maitre, Termios);
			return cfgetospeed(Termios);
		}
	}
}

// Stand-in for the inventory handhelds (Opticon OPL 97xx, PHL 1700/2700, OPH 10xx, CPT 711/720:
// 056 SaisieCodeBarres' TypePortableInv) that 056's download window (Communication/
// ReceptionDonnee) reads over a serial line (System.IO.Ports.SerialPort). No handheld can be had
// here: it is served on a pseudo-terminal (LignePty of stubs/CompteurCCX/CompteurCCX.cs, linked
// beside this file, with its no-op for Mono's DTR/RTS call), and it answers as the handheld of
// the type given, at that type's line speed only (OPL 97xx, PHL 2700, OPH 10xx: 19200 baud;
// PHL 1700: 9600; CPT 711/720: 115200).
//
// The window polls every serial port of the machine (SerialPort.GetPortNames: the /dev/ttyS*,
// /dev/ttyUSB*, /dev/ttyACM* devices). So that it finds the stand-in and touches no real port,
// PortsPrives() gives the calling thread, and the threads it starts from then on (the window's
// download task and its port threads), a /dev of their own (a private mount namespace: needs
// root) where the only serial port, /dev/ttyUSB0, is the stand-in's line; Dispose of what it
// returns gives the thread back the machine's /dev.
//
// Exchange (as ReceptionDonnee writes and reads it, lines end with CR):
//   window READ          -> ACK (only when the line is at the type's speed)
//   handheld frame       -> window ACK, or NAK (then the frame is sent again, 3 times at most)
//     a frame is its number (one byte, 0..9, counting from 0 modulo 10), the text, then the
//     16-bit sum of the preceding bytes, low byte then high byte (a byte 0x0D is sent as 0x0E).
//   handheld OVER        end of the file.
// The file (Lignes): a header ("INV", "TRA", "LIV" or "RF" and the number of lines), the date,
// the document number, the store code, then the items as CODEqQUANTITY (a transfer names its
// stores in a "dNNNcNNN" line).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Stubs
{
	public class PortableInventaire : IDisposable
	{
		/// <summary>Path of the serial line (the pseudo-terminal's slave).</summary>
		public readonly string NomPort;
		/// <summary>The handheld's type, as 056's TypePortableInv numbers it.</summary>
		public readonly int Type;
		/// <summary>The file the handheld holds, one line per frame.</summary>
		public readonly List<string> Lignes = new List<string>();
		/// <summary>Number of frames whose first sending carries a wrong sum (answered NAK).</summary>
		public int SommesFausses;
		/// <summary>What the window sent (READ, ACK, NAK), in order.</summary>
		public readonly List<string> Recu = new List<string>();
		/// <summary>Set once OVER was sent after every frame was acknowledged.</summary>
		public bool Termine;

		readonly LignePty _Ligne;
		readonly Thread _Fil;
		volatile bool _Fin;

		public PortableInventaire(int Type)
		{
			this.Type = Type;
			_Ligne = new LignePty();
			NomPort = _Ligne.NomPort;
			_Fil = new Thread(_Servir);
			_Fil.IsBackground = true;
			_Fil.Start();
		}

		/// <summary>The termios speed of the type (B9600 = 13, B19200 = 14, B115200 = 4098).</summary>
		uint _Vitesse()
		{
			switch (Type)
			{
				case 2: case 4: return 13;
				case 5: case 6: return 4098;
				default: return 14;
			}
		}

		string _LireLigne(int Delai)
		{
			StringBuilder Texte = new StringBuilder();
			for (;;)
			{
				int Octet = _Ligne.Lire(Delai);
				if (Octet < 0)
					return _Fin ? null : (Texte.Length > 0 ? Texte.ToString() : null);
				if (Octet == '\r')
					return Texte.ToString();
				Texte.Append((char)Octet);
			}
		}

		void _Ecrire(string Texte)
		{
			_Ligne.Ecrire(Encoding.ASCII.GetBytes(Texte + "\r"));
		}

		byte[] _Trame(int Numero, string Texte, bool Fausse)
		{
			List<byte> Octets = new List<byte>();
			Octets.Add((byte)Numero);
			Octets.AddRange(Encoding.ASCII.GetBytes(Texte));
			uint Somme = 0;
			foreach (byte b in Octets)
				Somme += b;
			byte Bas = (byte)(Somme & 0xFF), Haut = (byte)((Somme >> 8) & 0xFF);
			if (Bas == 0x0D) Bas++;
			if (Haut == 0x0D) Haut++;
			if (Fausse) Bas ^= 0x01;
			if (Bas == 0x0D) Bas++;
			Octets.Add(Bas);
			Octets.Add(Haut);
			Octets.Add((byte)'\r');
			return Octets.ToArray();
		}

		void _Servir()
		{
			while (!_Fin)
			{
				string Ligne = _LireLigne(200);
				if (Ligne == null)
					continue;
				lock (Recu) Recu.Add(Ligne);
				if (Ligne != "READ" || _Ligne.Vitesse() != _Vitesse())
					continue;
				_Ecrire("ACK");
				int Fausses = SommesFausses;
				for (int i = 0; i < Lignes.Count && !_Fin; i++)
				{
					for (int Essai = 0; Essai < 3; Essai++)
					{
						bool Fausse = Fausses > 0;
						if (Fausse) Fausses--;
						_Ligne.Ecrire(_Trame(i % 10, Lignes[i], Fausse));
						string Reponse = _LireLigne(6000);
						lock (Recu) Recu.Add(Reponse ?? "");
						if (Reponse == "ACK")
							break;
					}
				}
				_Ecrire("OVER");
				Termine = true;
			}
		}

		public void Dispose()
		{
			_Fin = true;
			_Fil.Join(2000);
			_Ligne.Dispose();
		}

		#region /dev of the polling threads
		const int CLONE_NEWNS = 0x00020000;
		const ulong MS_BIND = 4096, MS_REC = 16384, MS_PRIVATE = 1 << 18;
		const int MNT_DETACH = 2;
		[DllImport("libc", SetLastError = true)] static extern int unshare(int flags);
		[DllImport("libc", SetLastError = true)] static extern int mount(string source, string target, string fstype, ulong flags, IntPtr data);
		[DllImport("libc", SetLastError = true)] static extern int umount2(string target, int flags);

		class DevMachine : IDisposable
		{
			public void Dispose()
			{
				// The thread's namespace keeps its private copy; without the /dev above it, it sees
				// the machine's devices again.
				umount2("/dev", MNT_DETACH);
			}
		}

		static void _Monter(string Source, string Cible, ulong Options, string Type)
		{
			if (mount(Source, Cible, Type, Options, IntPtr.Zero) != 0)
				throw new InvalidOperationException("mount " + Cible + ": " + Marshal.GetLastWin32Error());
		}

		/// <summary>
		/// Gives the calling thread (and the threads it starts from now on) a /dev whose only
		/// serial port is /dev/ttyUSB0, the stand-in's line, beside the machine's null, zero,
		/// random, urandom, ptmx, pts and shm.
		/// </summary>
		public IDisposable PortsPrives()
		{
			if (unshare(CLONE_NEWNS) != 0)
				throw new InvalidOperationException("unshare (root needed): " + Marshal.GetLastWin32Error());
			_Monter(null, "/", MS_REC | MS_PRIVATE, null);
			string Dev = Path.Combine(Path.GetTempPath(), "portable-dev-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Dev);
			foreach (string Nom in new[] { "null", "zero", "random", "urandom", "ptmx", "ttyUSB0" })
				File.WriteAllText(Path.Combine(Dev, Nom), "");
			foreach (string Nom in new[] { "pts", "shm" })
				Directory.CreateDirectory(Path.Combine(Dev, Nom));
			foreach (string Nom in new[] { "null", "zero", "random", "urandom", "ptmx", "pts", "shm" })
				if (File.Exists("/dev/" + Nom) || Directory.Exists("/dev/" + Nom))
					_Monter("/dev/" + Nom, Path.Combine(Dev, Nom), MS_BIND | MS_REC, null);
			_Monter(NomPort, Path.Combine(Dev, "ttyUSB0"), MS_BIND, null);
			_Monter(Dev, "/dev", MS_BIND | MS_REC, null);
			return new DevMachine();
		}
		#endregion
	}
}

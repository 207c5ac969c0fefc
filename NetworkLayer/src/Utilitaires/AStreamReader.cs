using System;
using System.Text;
using System.IO;
using System.Collections.Generic;

namespace NetworkLayer.Utilitaires
{
	/// <summary>
	/// Reads a seekable stream line by line, either from the start or from the end, decoding UTF-8
	/// through a 256-byte block buffer. A line ends at CR, LF or CR LF, and the terminator is never
	/// part of the returned line.
	/// </summary>
	public class AStreamReader
	{
		public bool EndOfStream { get { return _EndOfFile; } }
		private bool _EndOfFile = false;
		private const int BuffLength = 256;
		private byte[] _Buffer = new Byte[BuffLength];

		private int _PositionInBuffer = 0;
		private int _BufferValidLen = 0;
		private bool _IgnoreNextLF;
		private Decoder _StringDecoder;
		private bool _Inited;
		private bool _LectureNormale = true;
		private System.IO.Stream _BaseStream;

		public AStreamReader(string Path) : this(new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
		{
		}


		public AStreamReader(System.IO.Stream BaseStream)
		{
			_StringDecoder = UTF8Encoding.UTF8.GetDecoder();
			_BaseStream = BaseStream;
			// Backward reading seeks relative to the current position, so a stream that cannot
			// seek is rejected at construction.
			if (_BaseStream.CanSeek == false)
			{
				throw new ArgumentException("AStreamReader nécessite un flux qui supporte le positionnage...");
			}
		}

		/// <summary>
		/// Renverse le sens de lecture (du début ou de la fin).
		/// Gaffe, cette propriété n'est pas thread-safe !
		/// </summary>
		public void Revert()
		{
			// Dropping the buffer forces the next read to refill it. Call Restart after Revert so
			// the stream position matches the new direction.
			_LectureNormale = !_LectureNormale;
			_BufferValidLen = 0;
			_IgnoreNextLF = false;
		}

		/// <summary>
		/// Revient au début (ou à la fin, Cf Revert) du fichier.
		/// </summary>
		public void Restart()
		{
			if (_LectureNormale)
			{
				_BaseStream.Seek(0, SeekOrigin.Begin);
			}
			else
			{
				_BaseStream.Seek(0, SeekOrigin.End);
			}
			_Inited = true;
			_EndOfFile = false;
			_PositionInBuffer = 0;
			_BufferValidLen = 0;
			_IgnoreNextLF = false;
			_StringDecoder.Reset();
			if (_LectureNormale == false)
			{
				// Going backward, this first call consumes the final line of the file and discards
				// it. When the file ends with a newline, that line is the empty one after it.
				ReadBackward();
			}
		}

		/// <summary>
		/// Renvoi la ligne suivante, "" si Fin de fichier
		/// </summary>
		public string ReadLine()
		{
			if (_Inited == false)
			{
				// The first ReadLine positions the stream lazily, at the start or at the end
				// depending on the current direction.
				Restart();
			}
			if (_LectureNormale)
			{
				return ReadForward();
			}
			else
			{
				return ReadBackward();
			}
		}

		private string ReadBackward()
		{
			List<Byte> PartLine = new List<byte>();
			while (_EndOfFile == false)
			{
				// The buffer is walked from high to low indexes, so this is the last byte of the
				// line part held in this block.
				int LastBuffPos = _PositionInBuffer; // Garde la postion du précédent (début de la partie de la ligne contenue dans ce buffer).

				bool EOL = false;
				while (EOL == false && _PositionInBuffer >= 0 && _BufferValidLen > 0)
				{
					if (_Buffer[_PositionInBuffer] == '\n'
						|| _Buffer[_PositionInBuffer] == '\r')
					{
						EOL = true;
						break;
					}
					_PositionInBuffer--;
				}
				int LastBuffFilled = _PositionInBuffer + 1; // Le curseur est déjà dépassé, il faut remonter d'un cran.
				// The count is inclusive, because the cursor stops on the terminator or at -1.
				// Example: LastBuffPos 9 with an LF at 4 gives LastBuffFilled 5 and FilledLen 5.
				int FilledLen = LastBuffPos - LastBuffFilled + 1;
				if (FilledLen > 0)
				{
					// Blocks arrive in reverse order, so each part is put in front of what is
					// already collected.
					byte[] PartDistQT = new byte[FilledLen];
					Array.Copy(_Buffer, LastBuffFilled, PartDistQT, 0, FilledLen);
					// On stocke la partie en cours (en ajoutant les premiers octets).
					PartLine.InsertRange(0, PartDistQT);
				}

				if (EOL)
				{
					// On a trouvé un LF (ou un CR)
					_PositionInBuffer--;
					if (_PositionInBuffer >= 0)
					{
						// Séquence CR LF : on saute aussi le CR.
						if (_Buffer[_PositionInBuffer] == '\r')
						{
							_PositionInBuffer--;
						}
					}
					else
					{
						// Coupé à cheval sur deux buffers, il faudra ignorer le prochain CR.
						_IgnoreNextLF = true;
					}
					if (PartLine.Count > 0)
					{
						Char[] LineChars = new char[PartLine.Count];
						// The line bytes are decoded only once they are complete, with flush true.
						// A multi-byte character split across two blocks is therefore decoded
						// whole.
						int Extract = _StringDecoder.GetChars(PartLine.ToArray(), 0, PartLine.Count, LineChars, 0, true);
						return new String(LineChars, 0, Extract);
					}
					else
					{
						// Ligne effective !
						return "";
					}
				}
				else
				{
					if (_EndOfFile)
					{
						// Fin de fichier, faut pas insister...
						return "";
					}
					else
					{
						int LastBlockLen = 0;
						// On n'a pas eu de LF dans le bock en cours de lecture, on doit reculer dans le fichier.
						if (_BaseStream.Position >= _Buffer.Length)
						{
							LastBlockLen = _Buffer.Length;
						}
						else
						{
							// Il ne reste plus que la fin du fichier...
							LastBlockLen = (int)_BaseStream.Position;
						}
						// Reculer d'un bloc audela de ce qu'on a déjà lu
						_BaseStream.Seek(-LastBlockLen, SeekOrigin.Current);
						// Lire ce bloc
						_BufferValidLen = _BaseStream.Read(_Buffer, 0, LastBlockLen);
						// Se ramener devant le bloc pour pouvoir le relire.
						_BaseStream.Seek(-LastBlockLen, SeekOrigin.Current);

						// Commencer la lecture de ce nouveau bloc à la fin (on repassera par la méthode, en changeant le paramètre).
						_PositionInBuffer = _BufferValidLen - 1;
						// Si le précédent était "coupé à cheval", on ignore le CR qui précède le LF déjà traité.
						if (_IgnoreNextLF && _PositionInBuffer >= 0 && _Buffer[_PositionInBuffer] == '\r')
						{
							_PositionInBuffer--;
						}
						_IgnoreNextLF = false;

						// An empty block means the start of the file was reached. Any text still
						// collected on this pass is returned as the first line of the file.
						if (LastBlockLen == 0)
						{
							_EndOfFile = true;
						}
					}
				}
			}
			// Début du fichier : on renvoie la partie collectée.
			Char[] FirstChars = new char[PartLine.Count];
			int FirstExtract = _StringDecoder.GetChars(PartLine.ToArray(), 0, PartLine.Count, FirstChars, 0, true);
			return new String(FirstChars, 0, FirstExtract);
		}

		private string ReadForward()
		{
			StringBuilder CurrentBuilder = new StringBuilder();
			// One char per byte is enough, because UTF-8 never yields more chars than bytes.
			char[] CharBuffer = new char[_Buffer.Length];
			while (_EndOfFile == false)
			{
				int LastBuffPos = _PositionInBuffer; // Garde la postion du premier (début de la partie de la ligne contenue dans ce buffer).
				bool EOL = false;
				while (EOL == false && _PositionInBuffer < _BufferValidLen)
				{
					if (_Buffer[_PositionInBuffer] == '\n'
						|| _Buffer[_PositionInBuffer] == '\r')
					{
						EOL = true;
						break;
					}
					_PositionInBuffer++;
				}
				// These bytes exclude the terminator. The decoder keeps its state (flush false),
				// so a character split across blocks comes out whole on the next call.
				int FilledLen = _PositionInBuffer - LastBuffPos;
				if (FilledLen > 0)
				{
					int Extract = _StringDecoder.GetChars(_Buffer, LastBuffPos, FilledLen, CharBuffer, 0, false);
					// On stocke la partie en cours (en ajoutant les premiers octets).
					if (Extract > 0)
					{
						CurrentBuilder.Append(CharBuffer, 0, Extract);
					}
				}

				if (EOL)
				{
					// On a trouvé un CR (ou un LF), il faut avancer...
					// Sauf si on est sur la fin du buffer...
					_PositionInBuffer++;
					if (_PositionInBuffer < _BufferValidLen)
					{
						// Séquence CR LF : on saute aussi le LF.
						if (_Buffer[_PositionInBuffer] == '\n')
						{
							_PositionInBuffer++;
						}
					}
					else
					{
						// On a coupé à cheval sur deux buffers, il faudra ignorer le prochain LF.
						_IgnoreNextLF = true;
					}
					// The string is built and returned as soon as a CR or LF is found; no other
					// byte ends the line.
					return CurrentBuilder.ToString();
				}
				else
				{
					if (_EndOfFile)
					{
						// Fin de fichier, faut pas insister...
						return "";
					}
					else
					{
						_BufferValidLen = _BaseStream.Read(_Buffer, 0, _Buffer.Length);
						_PositionInBuffer = 0;

						// Si le précédent était "coupé à cheval", on ignore le LF restant.
						if (_IgnoreNextLF && _Buffer[0] == '\n')
						{
							_PositionInBuffer++;
						}
						_IgnoreNextLF = false;

						// An empty read marks end of file. Any characters still collected when no
						// terminator follows are discarded, and the call returns "".
						if (_BufferValidLen == 0)
						{
							_EndOfFile = true;
						}
					}
				}
			}
			return "";
		}

		public void Close()
		{
			_BaseStream.Close();
		}
	}
}

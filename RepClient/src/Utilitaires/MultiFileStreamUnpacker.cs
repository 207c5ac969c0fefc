using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using ICSharpCode.SharpZipLib.BZip2;
using ICSharpCode.SharpZipLib.GZip;
using LoadResources;

namespace RepClient.Utilitaires
{
	/// <summary>
	/// Déballage de dossier compressé +  concatenation
	/// </summary>
	public class MultiFileStreamUnpacker : Stream
	{
		public override bool CanRead {
			get { return true; }
		}

		public override bool CanSeek {
			get { return false; }
		}

		public override bool CanWrite {
			get { return false; }
		}

		public override void Flush() {
		}

		public override long Length {
			get { throw new NotImplementedException(); }
		}


		public override long Position {
			get {
				throw new NotImplementedException();
			}
			set {
				throw new NotImplementedException();
			}
		}

		private Stream _InputStream;
		private Stream _ReadStream;
		private long _DataStart;

		private List<long> _FilesSizes;
		/// <summary>
		/// Starts at 1 because the constructor already opens the first entry.
		/// </summary>
		private int _CurrentFile = 1;

		/// <summary>
		/// Layout: the "PMPF@" marker, an Int32 entry count, one Int64 size per entry, then the
		/// entries back to back. The counts use BitConverter, so they follow the machine's byte
		/// order.
		/// </summary>
		public MultiFileStreamUnpacker(Stream StreamToUnpack) {
			_InputStream = StreamToUnpack;
			byte[] marqueur = System.Text.Encoding.ASCII.GetBytes("PMPF@");
			byte[] magic = new byte[marqueur.Length];
			// The return value of Read is ignored, so a short read leaves zeros in the buffer.
			_InputStream.Read(magic, 0, magic.Length);
			if (BufferEquals(magic, marqueur, marqueur.Length)) {  // identifiant
				_FilesSizes = new List<long>();
				magic = new byte[4];	// lecture du compteur de fichier
				_InputStream.Read(magic, 0, magic.Length);
				// A count of zero is refused; a negative count skips the loop and then fails when
				// indexing the first size.
				int cpf = System.BitConverter.ToInt32(magic, 0);
				if (cpf == 0)
					throw new ArgumentException(LoadPack.Translate("Aucun fichier dans l'archive fournie !"));
				for (int i = 0; i < cpf; i++) {	// lecture des fichiers
					magic = new byte[8];
					_InputStream.Read(magic, 0, magic.Length);
					_FilesSizes.Add(System.BitConverter.ToInt64(magic, 0));
				}
				// Position must be supported by the input stream.
				_DataStart = _InputStream.Position;
			} else
				throw new ArgumentException(LoadPack.Translate("Le flux donné n'est pas au format attendu !"));

			// Each entry is read through a window limited to its declared size, and is
			// decompressed when it starts with a known signature.
			_ReadStream = new ReadLimitStream(_InputStream, _FilesSizes[0]);
			Stream UnZipper = GetReadableStreamForArchive(_ReadStream);
			if (UnZipper != null)
				_ReadStream = UnZipper;
		}

		/// <summary>
		/// Vérfie si un buffer à la valeur d'un 2ème au moins pour les "len" premiers caractères
		/// </summary>
		/// <param name="buff1"></param>
		/// <param name="buff2"></param>
		/// <returns></returns>
		private static bool BufferEquals(byte[] buff1, byte[] buff2, int len) {
			if (buff1.Length < len || buff2.Length < len)
				return false;
			for (int i = 0; i < len; i++) {
				if (buff1[i] != buff2[i])
					return false;
			}
			return true;
		}

		/// <summary>
		/// Detection seeks back to where it started, so the stream must be seekable; returns null
		/// when the format is unknown.
		/// </summary>
		public static Stream GetReadableStreamForArchive(Stream UnknownArchiveStream) {
			ArchiveType Type = DetectArchiveFormat(UnknownArchiveStream);
			return GetReadableStreamForArchive(UnknownArchiveStream, Type);
		}

		public static Stream GetReadableStreamForArchive(Stream UnknownArchiveStream, ArchiveType Type) {
			switch (Type) {
				case ArchiveType.Bz2:
					return new BZip2InputStream(UnknownArchiveStream);
				case ArchiveType.Gz:
					return new GZipInputStream(UnknownArchiveStream);
				case ArchiveType.Pmpf:
					// Nested PMPF archives are handled by building another unpacker.
					return new MultiFileStreamUnpacker(UnknownArchiveStream);
				case ArchiveType.Unknown:
					return null;
			}
			return null;
		}

		/// <summary>
		/// Détecte le format d'une archive connue, le flux est remit à son état initial.
		/// </summary>
		/// <param name="UnknownArchiveStream"></param>
		/// <returns></returns>
		public static ArchiveType DetectArchiveFormat(Stream UnknownArchiveStream) {
			// The stream is always restored to its start position, whatever was detected, so the
			// caller can read the data again.
			long Current = UnknownArchiveStream.Position;
			try {
				byte[] e = System.Text.Encoding.ASCII.GetBytes("PMPF@");
				byte[] magic = new byte[e.Length];
				UnknownArchiveStream.Read(magic, 0, magic.Length);
				if (BufferEquals(magic, e, e.Length))
					return ArchiveType.Pmpf;
				// Tested after the PMPF marker; each check compares only its own prefix length.
				if (BufferEquals(magic, new byte[2] { 0x1f, 0x8b }, 2))
					return ArchiveType.Gz;
				if (BufferEquals(magic, new byte[3] { 0x42, 0x5A, 0x68 }, 3))
					return ArchiveType.Bz2;
			} finally {
				UnknownArchiveStream.Seek(Current, SeekOrigin.Begin);
			}

			return ArchiveType.Unknown;
		}

		/// <summary>
		/// Détecte le format à partir de l'extension d'une archive valide.
		/// </summary>
		/// <param name="FileExt"></param>
		/// <returns></returns>
		public static ArchiveType DetectArchiveFormat(string FileExt) {
			switch (FileExt) {
				case ".bz2":
					return ArchiveType.Bz2;
				case ".gz":
					return ArchiveType.Gz;
				case ".pmpf":
					return ArchiveType.Pmpf;
			}
			return ArchiveType.Unknown;
		}

		/// <summary>
		/// Permet de décompresser un fichier PMPF en un flux sur le disque
		/// </summary>
		/// <param name="MultiFilePath"></param>
		/// <param name="OutFile">Si chaine vide, un nouveau fichier sera crée en jouttant .decompressed</param>
		public static void DecompressMultiFileStreamFile(string MultiFilePath, string OutFile) {
			// The format comes from the extension only; a path with no '.' makes Substring throw.
			ArchiveType akind = DetectArchiveFormat(MultiFilePath.Substring(MultiFilePath.LastIndexOf('.')));
			string dst = OutFile;
			if (dst == String.Empty)
				dst = MultiFilePath + ".decompressed";

			using (FileStream mfp = new FileStream(MultiFilePath, FileMode.Open)) {
				// Null comes back for an unknown extension, and the Read below then throws.
				Stream i = MultiFileStreamUnpacker.GetReadableStreamForArchive(mfp, akind);
				using (FileStream dest = File.Create(dst)) {
					int tocopy = 0;
					do {
						byte[] buffer = new byte[32 * 1024];
						tocopy = i.Read(buffer, 0, buffer.Length);
						if (tocopy > 0)
							dest.Write(buffer, 0, tocopy);
					} while (tocopy > 0);
				}
			}
		}

		#region Gestion basse du flux
		public override int Read(byte[] buffer, int offset, int count) {
			int red = _ReadStream.Read(buffer, offset, count);
			// When the current entry is exhausted, this moves on to the next entries until one
			// yields data; the caller's loop picks up the rest.
			while (red == 0 && count > 0 && _CurrentFile < _FilesSizes.Count) {
				_ReadStream = new ReadLimitStream(_InputStream, _FilesSizes[_CurrentFile++]);
				Stream UnZipper = GetReadableStreamForArchive(_ReadStream);
				if (UnZipper != null)
					_ReadStream = UnZipper;
				// The next entry fills the same buffer from its start.
				red = _ReadStream.Read(buffer, offset, count);
			}
			return red;
		}
		public override long Seek(long offset, SeekOrigin origin) {
			throw new NotImplementedException();
		}

		public override void SetLength(long value) {
			throw new NotImplementedException();
		}

		public override void Write(byte[] buffer, int offset, int count) {
			throw new NotImplementedException();
		}
		#endregion
		
	}
}

using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing;
using RepCommon;

namespace VReport.Utilitaires
{
	/// <summary>
	/// Classe de stockage de données dans un fichier temporaire.
	/// </summary>
	public class TmpDataFile : IDisposable
	{
		class TmpDataFileEntry
		{
			public long Offset;
			public Int64 Size;
		}

		public class NotFoundException : Exception
		{
			public string SearchRef;

			public NotFoundException(string Data)
				: base(LoadResources.LoadPack.Translate("L'élement n'a pas été trouvé dans les données temporaires"))
			{
				this.SearchRef = Data;
			}
		}

		private FileStream _DataFile;
		private readonly Dictionary<string, TmpDataFileEntry> _Refs = new Dictionary<string, TmpDataFileEntry>();

		/// <summary>
		/// Instancie un nouvel objet de type TmpDataFile et créé le fichier temporaire.
		/// </summary>
		public TmpDataFile()
		{
			_DataFile = new FileStream(Path.GetTempFileName(), FileMode.Create);
		}

		/// <summary>
		/// The finalizer reuses Dispose so the temporary file is deleted even when Dispose is never
		/// called.
		/// </summary>
		~TmpDataFile()
		{
			this.Dispose();
		}

		public void Dispose()
		{
			lock (_Refs)
			{
				_Refs.Clear();

				if (_DataFile != null)
				{
					String Filename = _DataFile.Name;

					_DataFile.Close();
					_DataFile.Dispose();
					_DataFile = null;

					// The stream is closed before the delete, because the file cannot be deleted
					// while it is still open.
					File.Delete(Filename);
				}
			}
		}

		/// <summary>
		/// Teste l'existence d'une données stockée.
		/// </summary>
		/// <param name="Id">Identifiant de la donnée à tester</param>
		/// <returns>False si la donnée est absente.</returns>
		public bool Exists(string Id)
		{
			return _Refs.ContainsKey(Id);
		}

		/// <summary>
		/// Retourne une valeur stockée dans le fichier.
		/// </summary>
		/// <param name="Id">Identifiant de la donnée</param>
		/// <returns>La donnée stockée</returns>
		/// <exception cref="TmpDataFile.NotFoundException"></exception>
		public byte[] GetValue(string Id)
		{
			// GetValue takes no lock, so it must not run at the same time as StoreValue, which
			// also moves the shared stream position.
			if (!_Refs.ContainsKey(Id))
			{
				throw new NotFoundException(Id);
			}

			TmpDataFileEntry Ref = _Refs[Id];

			_DataFile.Seek(Ref.Offset, SeekOrigin.Begin);
			byte[] Buffer = new byte[Ref.Size];
			// A single Read call is assumed to fill the whole buffer.
			_DataFile.Read(Buffer, 0, Buffer.Length);

			return Buffer;
		}

		/// <summary>
		/// Stocke une valeur dans le fichier.
		/// </summary>
		/// <param name="Id">ID de la donnée</param>
		/// <param name="Value">Donnée à stocker</param>
		public void StoreValue(string Id, byte[] Value)
		{
			// Values are only ever appended, and storing the same Id twice throws from
			// Dictionary.Add after the seek but before anything is written.
			lock (_Refs)
			{
				_DataFile.Seek(0, SeekOrigin.End);

				TmpDataFileEntry Add = new TmpDataFileEntry();
				Add.Offset = _DataFile.Position;
				Add.Size = Value.Length;

				_Refs.Add(Id, Add);

				_DataFile.Write(Value, 0, Value.Length);
			}
		}
	}

	/// <summary>
	/// Classe étendue de TmpDataFile pour le stockage spécialisé de données photographique.
	/// </summary>
	public class TmpPhotosFile : TmpDataFile
	{
		/// <summary>
		/// Création d'une instance de classe TmpPhotosFile.
		/// </summary>
		/// <param name="MaxSize">Taille maximal en octets du jeu de photo</param>
		public TmpPhotosFile(int MaxSize)
		{
			this.MaxSize = MaxSize;
		}
		/// <summary>
		/// Taille maximale au delà de laquelle on ne peut plus stocker de photo.
		/// </summary>
		public readonly int MaxSize;

		/// <summary>
		/// Stocke une photographie lié à un identifiant.
		/// </summary>
		/// <param name="Id">Identifiant qu'aura la photographie</param>
		/// <param name="Photo">Photo encodée en base 64</param>
		public void StoreBased64Photo(string Id, string Photo)
		{
			// The base 64 text is pure ASCII, so one byte is stored per character and GetPhoto
			// decodes it back unchanged.
			StoreValue(Id, System.Text.Encoding.ASCII.GetBytes(Photo));
		}

		/// <summary>
		/// Retourne une photograpie stockée dans le fichier.
		/// </summary>
		/// <param name="Id">Identifiant de la photographie à retrouver</param>
		/// <returns>Une photographie stockée au format System.Drawing.Image</returns>
		public Image GetPhoto(string Id)
		{
			return StringSQL.ImgFromSQL(System.Text.Encoding.ASCII.GetString(GetValue(Id)));
		}
	}
}

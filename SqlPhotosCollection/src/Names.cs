using System;
using logger;

namespace SqlPhotosCollection
{
	/// <summary>
	/// Kinds of refused values (named by CollectionSqlPhotos.CreateNew).
	/// </summary>
	internal enum MessagesErr { RequestEmpty }

	/// <summary>
	/// Refusal of a value given by the user (named by CollectionSqlPhotos.CreateNew).
	/// </summary>
	internal static class Names
	{
		/// <summary>
		/// Throws the plain error (UEG_Exception.Erreurs.erreur) with the message: the collection
		/// is not created.
		/// </summary>
		internal static void THROW(string Value, MessagesErr Erreur, string Message)
		{
			throw new UEG_Exception(UEG_Exception.Erreurs.erreur, Message);
		}
	}
}

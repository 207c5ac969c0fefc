using System;
using System.Xml.Serialization;
using RepClient;
using RepCommon;
using TemplateObjet;

namespace RepGestionBase
{
	public class RepException : Exception
	{
		/// <summary>
		/// Message distant complet au cas ou
		/// </summary>
		public RepMessage DistantMsg;

		/// <summary>
		/// Retourne l'erreur RepGestion sous forme d'un objet .Net, elle est parfois nulle
		/// </summary>
		public RepCommon.RepError RepError;


		/// <summary>
		/// The message passed to Exception is built by Format; the raw reply and any RepError
		/// parsed from it are kept as well. RepError stays null when StrErr is not a RepError
		/// document.
		/// </summary>
		public RepException(RepMessage ErrMsg)
			: base(RepException.Format(ErrMsg))
		{
			// Sauvegarde
			DistantMsg = ErrMsg;

			// Récupération du message d'erreur distant propre au cas ou l'erreur est
			// de type formaté RepError redémarrable.
			try
			{
				RepError = RepCommon.RepError.LoadFromXML(ErrMsg.StrErr);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Tries, in order: the base error text of a parsed RepError when its type is not OK, its
		/// raw text, the plain StrErr when it is not empty, and finally the answer code.
		/// </summary>
		private static string Format(RepMessage Message)
		{
			try
			{
				RepCommon.RepError RepDistantError = RepCommon.RepError.LoadFromXML(Message.StrErr);
				if (RepDistantError != null)
				{
					if (RepDistantError.BaseError)
					{
						if (RepDistantError.BaseTypeError != StringSQL.SqlCommonError.NotSpecified)
						{
							return RepDistantError.BaseStringError;
						}
						return RepDistantError.BaseStringRawError;
					}
					return RepDistantError.BaseStringRawError;
				}
			}
			catch
			{
			}

			if (Message.StrErr != "")
			{
				return Message.StrErr;
			}
			return Message.AnswerCode.ToString();
		}

		public string GetFormated(string StartOfEachLine)
		{
			// Throws when RepError is null, so callers should check it first.
			return RepError.GetFormated(StartOfEachLine);
		}
	}
}

using System;
using NetworkLayer.Comm;
using RepClient.RepMessaging;

namespace RepClient
{
	/// <summary>
	/// Réponse du service de réplication à une requête ("=code - données") : le code de réponse et
	/// le texte des données. Une réponse à plusieurs valeurs les donne une par ligne (les fins de
	/// ligne voyagent échappées dans le paquet), que StringDatas sépare.
	/// </summary>
	public class RepMessage
	{
		public readonly RepProtocol AnswerCode;
		/// <summary>
		/// Données de la réponse : le texte d'erreur en cas d'échec, le résultat sinon.
		/// </summary>
		public readonly string StrErr;

		public RepMessage(RepProtocol AnswerCode, string StrErr)
		{
			this.AnswerCode = AnswerCode;
			this.StrErr = StrErr;
		}

		public RepMessage(VNWPacket Response)
			: this((RepProtocol)Response.iResponse, Response.Data)
		{
		}

		/// <summary>
		/// Les valeurs de la réponse, une par ligne ; une réponse vide donne une seule chaîne vide.
		/// </summary>
		public string[] StringDatas
		{
			get { return StrErr.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None); }
		}
	}
}

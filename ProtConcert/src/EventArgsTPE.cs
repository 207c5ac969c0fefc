using System;

namespace ProtConcert
{
	/// <summary>
	/// Retour de l'interrogation du TPE (CommunicationTpe.EvReponceTPE) : l'état rendu par le
	/// terminal et le message à montrer.
	/// </summary>
	public class EventArgsTPE : EventArgs
	{
		public StatTpe CodeTpe;
		public string MessageTpe;

		public EventArgsTPE(StatTpe CodeTpe, string MessageTpe)
		{
			this.CodeTpe = CodeTpe;
			this.MessageTpe = MessageTpe;
		}
	}
}

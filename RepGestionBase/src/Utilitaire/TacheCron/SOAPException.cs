using System;

namespace RepGestionBase.Utilitaire.TacheCron
{
	/// <summary>
	/// Exception levée lors d'un échange SOAP
	/// </summary>
	public class SOAPException : Exception
	{
		/// <summary>
		/// Constructeur de l'exception
		/// </summary>
		/// <param name="Erreur">Message d'erreur</param>
		public SOAPException(string Erreur)
			: base(Erreur)
		{
		}
	}
}

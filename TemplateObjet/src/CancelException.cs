using System;
using LoadResources;

namespace TemplateObjet
{
	/// <summary>
	/// Description résumée de CancelException.
	/// </summary>
	public class CancelException : Exception
	{
		/// <summary>
		/// Si l'abort viens du programme, ce champs est à true
		/// par exemple l'utilisateur abort en cliquant sur la croix, ou annuler,
		/// le système ne fonctionnera pas si cette exception est à true
		/// </summary>
		public readonly bool SystemAbort;

		public CancelException() : base(LoadPack.Translate("Annulation demandée par l'utilisateur"))
		{
		}

		/// <summary>
		/// Picks the system or user message based on the flag. The parameterless constructor leaves
		/// SystemAbort false.
		/// </summary>
		public CancelException(bool SystemAbort) : base(SystemAbort ? LoadPack.Translate("Annulation demandée par le système") : LoadPack.Translate("Annulation demandée par l'utilisateur"))
		{
			this.SystemAbort		= SystemAbort;
		}
	}
}

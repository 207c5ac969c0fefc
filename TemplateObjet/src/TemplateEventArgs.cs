using System;

namespace TemplateObjet
{
	/// <summary>
	/// Description résumée de GridEventArgs.
	/// </summary>
	public class TemplateEventArgs<T> : EventArgs 
	{
		/// <summary>
		/// Payload carried by the event. It is a public field and defaults to default(T).
		/// </summary>
		public	T		Data;

		public TemplateEventArgs()
		{
		}

		public TemplateEventArgs(T Data)
		{
			this.Data = Data;
		}
	}
}

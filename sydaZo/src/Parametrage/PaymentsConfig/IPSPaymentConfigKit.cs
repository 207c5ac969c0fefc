/*
 * Writes a payment mode's settings into a PushMessage as config elements, each a param_name and
 * param_value pair. CompleteConfig first emits the enable flag, then the rebuild, display order
 * and settlement type entries, then calls the subclass's _CompleteConfig for its extra entries.
 */
using sydaZo.IPSIO;

namespace sydaZo.Parametrage.PaymentsConfig
{
	public abstract class IPSPaymentConfigKit
	{
		public bool Use = false;
		public int OrdreAffichage = 0;
		public string TypeReg = "cc";
		protected readonly string _Tag = "";

		public IPSPaymentConfigKit(string Tag)
		{
			// Example: tag "RESA" becomes "PAYMENT_RESA".
			this._Tag = "PAYMENT_" + Tag;
		}

		protected abstract void _CompleteConfig(PushMessage Message );

		/// <summary>
		/// The name is tag plus "_" plus OptName, e.g. PAYMENT_RESA_S_ORDRE; only the value is
		/// HTML-encoded.
		/// </summary>
		protected void AddConfig(PushMessage Message, string OptName, string Value)
		{
			Message.Append("<config>");
			Message.Append("<param_name>");
			Message.Append(this._Tag + "_");
			Message.Append(OptName);
			Message.Append("</param_name>");
			Message.Append("<param_value>");
			Message.Append(System.Web.HttpUtility.HtmlEncode(Value) );
			Message.Append("</param_value>");
			Message.Append("</config>");
		}

		public void CompleteConfig(PushMessage Message)
		{
			// The first entry uses the bare tag and carries Use as "1" or "0".
			Message.Append("<config>");
			Message.Append("<param_name>");
			Message.Append(this._Tag);
			Message.Append("</param_name>");
			Message.Append("<param_value>");
			Message.Append(this.Use ? "1" : "0");
			Message.Append("</param_value>");
			Message.Append("</config>");
			
			AddConfig(Message, "REBUILD", "1");
			AddConfig(Message, "S_ORDRE", this.OrdreAffichage.ToString());
			AddConfig(Message, "TYPE_REG", this.TypeReg);
			
			this._CompleteConfig(Message);
		}
	}
}

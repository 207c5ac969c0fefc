/*
 * Both parameter methods defer to the base class. The other overrides return fixed values:
 * "Pririfen" as both name and specific need, and a priority of 10000.
 */
using PlugIns;
using TemplateObjet.ParamsControl;
using LectureCodeBarres;
using static PlugIns.Addons.PluginComportement;
namespace Pririfen
{
	/// <summary>
	/// Registers the add-on under the name "Pririfen" with the customer-card and voucher barcode
	/// readers.
	/// </summary>
	public class PluginParametrage : Plugin
	{
		public override void SetParamsList(ParamsSet Params)
		{
			base.SetParamsList(Params);
		}

		public override void ApplyParams(ParamsValues Options)
		{
			base.ApplyParams(Options);
		}

        protected override string GetSpecificsNeed()
        {
            return "Pririfen";
        }

        protected override int GetPriority()
        {
            return 10000;
        }

        protected override string GetName()
		{
			return "Pririfen";
		}

		protected override PluginEntry[] GetEntries()
		{
            // Customer-card handling is listed before voucher handling; each entry is given the
            // handler type, not an instance.
            var entries = new PluginEntry[] 
            {
 				new PluginLectureCode(typeof(PluginCodeClient)),
				new PluginLectureCode(typeof(PluginCodeBon))
           };

			return entries;
		}

		public PluginParametrage()
		{
		}
	}
}

using System;
using System.Linq;
using System.Windows.Forms;
using Plugins.Tests;
using SelectionUniversel.SelectionAction;
using Xunit;
namespace SelectionUniversel.Tests
{
	public class DebugTests : IDisposable
	{
		readonly Poste _P = new Poste(typeof(PluginInfos));
		public void Dispose() { _P.Dispose(); }
		[Fact]
		public void Dbg()
		{
			_P.Connecter(Poste.Droits(JaldaNex.CSTRights.Params_ReadFicheStock));
			var e = _P.Item(typeof(ModeleAction)).PluginEntry;
			Console.WriteLine("control=" + e.Control(PluginManager().Licence, PluginManager().Rights));
			ModeleAction F = new ModeleAction();
			F.RunPlug(e, null);
			Poste.Attendre(() => false, 2000);
			Console.WriteLine("visible=" + F.Visible + " forms=" + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + ":" + f.Visible)));
		}
		static PlugIns.PluginManager PluginManager() { return PlugIns.PluginManager.DefaultManager; }
	}
}

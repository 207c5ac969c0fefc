using System.IO;
using PlugIns;
using TemplateObjet.ParamsControl;
using Xunit;

namespace LienSGBDM.Tests
{
	public class PlugInfosUtilsTests
	{
		/// <summary>
		/// The settings-only plug-in, found by the client's scan of its folder, declares the link's
		/// settings (replication host and port 3000, compression, auto-connect, proxy, number of
		/// SQL links), and the values the user gives reach the replicator and the pool.
		/// </summary>
		[Fact]
		public void LesReglagesDeLaLiaisonSontDeclaresEtAppliques()
		{
			PluginManager Manager = new PluginManager();
			Manager.LookForPlugins(Path.GetDirectoryName(typeof(SGBDM).Assembly.Location), "LienSGBDM.dll", true, null, true);
			ParamsSet Set = new ParamsSet();
			Manager.SetParamsList(Set);
			ParamsValues Valeurs = ParamsValues.CreateFromSet(Set, null, "1");
			Assert.Equal("localhost", Valeurs["ParamsRepLinkHost"]);
			Assert.Equal("3000", Valeurs["ParamsRepLinkPort"]);
			Assert.Equal(false, Valeurs["ParamsRepLinkActivateZip"]);
			Assert.Equal(false, Valeurs["ParamsAutoConnect"]);
			Assert.Equal("", Valeurs["ParamsProxy"]);
			Assert.Equal(4, Valeurs["ParamsRepSQLLinks"]);

			Valeurs["ParamsRepSQLLinks"] = 6;
			Valeurs["ParamsRepAutoReconnectAskPassword"] = false;
			Manager.ApplyOptions(Valeurs);
			Assert.Equal(6, SGBDM.ListeConnexions.MaxConcurrentConnect);
			Assert.True(SGBDM.Replicateur.StorePassword);
		}
	}
}

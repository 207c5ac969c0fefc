using System;
using System.Linq;
using CronDesigner;
using CronDesigner.Tests;
using LanveTo;
using LienSGBDM;
using PlugIns;
using Xunit;

namespace mellaNia.Tests
{
	/// <summary>
	/// The plug-in in the client: found by the scan of its folder, its four cron tasks stand in
	/// the list of tasks of the task record (007 CronTabRecord: the tasks the licence allows)
	/// behind the login when the licence carries the data import option (PluginDataImport), and
	/// are missing from it without that option.
	/// </summary>
	public class ClientTests : IDisposable
	{
		readonly PosteDeTest _Poste = new PosteDeTest();

		public void Dispose()
		{
			_Poste.Dispose();
		}

		static readonly Type[] Taches = { typeof(TacheCron.TacheCronImportation), typeof(TacheCron.TacheCronExportEDI), typeof(TacheCron.TacheCronPhotoParDossier), typeof(TacheCron.TacheCronPhotoReTaille) };

		/// <summary>The tasks of the plug-in that the list of a new task record offers.</summary>
		string[] Offertes()
		{
			using (CronTabRecord Fiche = new CronTabRecord())
			{
				Categoriseur Liste = PosteDeTest.Trouver<Categoriseur>(Fiche, "bListTasks");
				return PluginManager.DefaultManager.CronTasks.Where(t => Taches.Contains(t.CallEntry) && Liste.SelectedEntry(t.GetUniqueIdentifier())).Select(t => t.Name).OrderBy(n => n).ToArray();
			}
		}

		[Fact]
		public void LesTachesSontOffertesAvecLOptionDeLicence()
		{
			Assert.Empty(Offertes());

			SGBDM.Replicateur.CurrentLicence = JaldaNex.JaldaNex.CreateLicenceFromString(JaldaNex.Tests.TestKeys.Licence("T-1", 2, "PluginDataImport", "1"));

			Assert.Equal(new[] { "Exportation EDI", "Importation de photos", "Importations", "Retaillage des photos" }, Offertes());
		}
	}
}

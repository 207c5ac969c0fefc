using System;
using Xunit;

namespace norteRo.Tests
{
	/// <summary>
	/// The cron task "Localisation de villes" (TacheCronCoordonnees, right GeoLocalisation): the
	/// postal codes without coordinates are asked of the geocoding service (its stand-in) and get
	/// the latitude and longitude it answers.
	/// </summary>
	[Collection("serveur")]
	public class CoordonneesTests
	{
		const string Tache = "norteRo|norteRo.GeoLocalisation.TacheCronCoordonnees";

		static void DesCodesPostaux(ServiceStock Service)
		{
			Service.Sql("INSERT INTO pays (no_pays, pays, codeiso) VALUES (1, 'France', 'FR')");
			Service.Sql("INSERT INTO code_postal (no_code_postal, code_poste, ville, no_pays, lat, lng) VALUES " +
				"(1, '75001', 'Paris', 1, NULL, NULL), (2, '69001', 'Lyon', 1, 0, 0), (3, '99999', 'Nulle-Part', 1, NULL, NULL), (4, '13001', 'Marseille', 1, 43.3, 5.4)");
		}

		[Fact]
		public void LesVillesSansCoordonneesSontLocalisees()
		{
			using (ServiceStock Service = new ServiceStock(true))
			{
				DesCodesPostaux(Service);

				Service.Lancer("5", Tache, "");

				Assert.Equal("48.86404930 2.33105260", Convert.ToString(Service.Sql("SELECT lat::text || ' ' || lng::text FROM code_postal WHERE no_code_postal = 1")));
				Assert.Equal("45.76752160 4.83415770", Convert.ToString(Service.Sql("SELECT lat::text || ' ' || lng::text FROM code_postal WHERE no_code_postal = 2")));
				// Not found: left without coordinates; already located: not asked again.
				Assert.Equal("0", Convert.ToString(Service.Sql("SELECT COUNT(*) FROM code_postal WHERE no_code_postal = 3 AND lat IS NOT NULL")));
				Assert.Equal(3, Service.Geocodage.Adresses.Count);
				Assert.Contains("75001 ,Paris France", Service.Geocodage.Adresses);
				// The report of the run, in the application log.
				Assert.Equal(((int)RepGestionBase.Utilitaire.TypeLogApplicatif.LocalisationVilles).ToString(), Convert.ToString(Service.Sql("SELECT type FROM logapplicatif")));
			}
		}

		/// <summary>
		/// A postal code without a country is located too, and does not stop the others.
		/// </summary>
		[Fact]
		public void UnCodePostalSansPaysEstLocalise()
		{
			using (ServiceStock Service = new ServiceStock(true))
			{
				DesCodesPostaux(Service);
				Service.Sql("INSERT INTO code_postal (no_code_postal, code_poste, ville, no_pays, lat, lng) VALUES (5, '33000', 'Bordeaux', NULL, NULL, NULL)");

				Service.Lancer("5", Tache, "");

				Assert.Equal("44.84122500 -0.58003640", Convert.ToString(Service.Sql("SELECT lat::text || ' ' || lng::text FROM code_postal WHERE no_code_postal = 5")));
				Assert.Equal("48.86404930 2.33105260", Convert.ToString(Service.Sql("SELECT lat::text || ' ' || lng::text FROM code_postal WHERE no_code_postal = 1")));
			}
		}

		/// <summary>
		/// Without the right GeoLocalisation the service refuses the task: nothing is asked of the
		/// geocoding service and nothing is written.
		/// </summary>
		[Fact]
		public void SansLeDroitLaTacheEstRefusee()
		{
			using (ServiceStock Service = new ServiceStock(false))
			{
				DesCodesPostaux(Service);

				string Message = Service.Lancer("5", Tache, "");

				// UEG 33554581: the task refused (CronTache.CanExecute).
				Assert.Contains("0x02000095", Message);
				Assert.Empty(Service.Geocodage.Adresses);
				Assert.Equal("0", Convert.ToString(Service.Sql("SELECT COUNT(*) FROM code_postal WHERE no_code_postal = 1 AND lat IS NOT NULL")));
			}
		}
	}
}

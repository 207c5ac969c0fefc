using System;
using RepClient;
using RepClient.RepMessaging;
using Xunit;

namespace quaveZa.Tests
{
	/// <summary>
	/// The cron task "Contrôle des ventes" (TacheCronControleVentes) run on the server as the
	/// task lists launch it (007 CronTab: LAUNCHCRON no_crontab) by the logged-in client.
	/// </summary>
	[Collection("serveur")]
	public class ControleVentesTests : IDisposable
	{
		readonly Poste _Poste = new Poste();

		public void Dispose()
		{
			_Poste.Dispose();
		}

		/// <summary>
		/// Three sales days: only the one still open that carries a check flag is listed in the
		/// HTML message, by date, store (as the user's settings name it) and till; the closed day
		/// and the day without a flag are not.
		/// </summary>
		[Fact]
		public void LeMessageListeLesJourneesOuvertesAControler()
		{
			_Poste.Sql("INSERT INTO societe (no_societe, nom) VALUES (1, 'Société A');"
				+ "INSERT INTO magasin (no_magasin, code_magasin, no_societe, nom, ville) VALUES (1, 12, 1, 'Centre', 'Lyon'), (2, 13, 1, 'Gare', 'Lyon');"
				+ "INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte, findejournee, controle) VALUES "
				+ "(10, 1, 2, '2026-03-02', false, 'X'), (11, 2, 5, '2026-03-03', true, 'X'), (12, 2, 7, '2026-03-04', false, '');"
				+ "INSERT INTO crontab (no_crontab, no_profil, libelle, operation, args, options) VALUES (7, '1', 'Contrôle', 'ralrifen-ChangePrices|quaveZa.TacheCronControleVentes', '" + new CronArgsCV().ToXml().Replace("'", "''") + "', 0)");

			RepMessage Reponse = _Poste.Envoyer("LAUNCHCRON", "7");

			Assert.Equal(RepProtocol.OK, Reponse.AnswerCode);
			string Message = Reponse.StrErr;
			Assert.True(Message.Contains("Voici la liste des journées des ventes à contrôler:"), Message);
			// The store as the user's settings name it: its code by default (TypeMagasin.CodeMag).
			string Ligne = string.Format("{0:d} magasin 12 caisse 2\n", new DateTime(2026, 3, 2));
			Assert.True(Message.Contains(Ligne), Message);
			Assert.DoesNotContain("caisse 5", Message);
			Assert.DoesNotContain("caisse 7", Message);
			Assert.Contains("<p class=\"sign\">", Message);
		}
	}
}

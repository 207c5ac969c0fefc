using System;
using System.IO;
using NetworkLayer.Utilitaires;
using RepCommon;
using RepMetier.Tests;
using Xunit;

namespace valsaNo.Tests
{
	public class TacheComptaTests : IDisposable
	{
		readonly BaseCron _Base = new BaseCron("ecompta", typeof(PlugInfos).Assembly);
		readonly string _Dossier = Path.Combine(Path.GetTempPath(), "ecompta-" + Guid.NewGuid().ToString("N"));

		public TacheComptaTests()
		{
			Directory.CreateDirectory(_Dossier);
			// A till expense of 12.50 paid on debit 5-000005 (81925) of till 3 in store 12, booked in
			// journal "ca" to account 625000; the store's own account is 530000.
			_Base.Sql(@"
INSERT INTO magasin (no_magasin, code_magasin, no_societe, no_monnaies) VALUES (1, 12, 2, 3);
INSERT INTO reglement (no_reglement, type_reg, libelle, flag) VALUES (4, 'FRA', 'Frais divers', " + (int)ComportementReglement.FraisCaisse + @");
INSERT INTO cpt_journal (no_cpt_journal, codejournal, type, caisse, no_magasin) VALUES (5, 'ca', " + (int)JournauxCompta.Frais + @", -1, 1);
INSERT INTO cpt_compte (no_cpt_compte, compte, libelle, lien, no_magasin, no_reglement) VALUES (6, '625000', 'frais de caisse', " + (int)LienCompta.Reglement + @", 1, 4);
INSERT INTO cpt_compte (no_cpt_compte, compte, libelle, no_magasin) VALUES (7, '530000', 'caisse', 1);
INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte, lastmodif, cloture) VALUES (8, 1, 3, '2026-12-01', now(), true);
INSERT INTO ligvte (no_ligvte, no_entvte, n_debit, libelle) VALUES (9, 8, 81925, '');
INSERT INTO modreg (no_modreg, no_ligvte, no_reglement, rg) VALUES (10, 9, 4, 12.50);");
		}

		public void Dispose()
		{
			_Base.Dispose();
			Directory.Delete(_Dossier, true);
		}

		string[] Exporte(FormatCompta Format, bool ForceExport = false)
		{
			foreach (string Ancien in Directory.GetFiles(_Dossier))
				File.Delete(Ancien);
			CronArgsCompta Args = new CronArgsCompta();
			Args.ForceExport = ForceExport;
			Args.DateDeb = Args.DateFin = new DateTime(2026, 12, 1);
			Args.URL = VNWURL.FromString("file:///" + _Dossier);
			Args.ListeMagasin.Add("1");
			Args.ListJournaux.Add(JournauxCompta.Frais);
			Args.Format = Format;
			string Message = _Base.RunTask("ECompta|valsaNo.TacheCompta", Args.ToXml());
			Assert.True(Message == "", Message);
			string[] Fichiers = Directory.GetFiles(_Dossier, "Compta-*.csv");
			Assert.Single(Fichiers);
			return File.ReadAllLines(Fichiers[0]);
		}

		/// <summary>
		/// Normal format: a header and one line per expense, written to the URL's folder; the sale is
		/// then flagged as exported, so the next run skips it unless the export is forced for its
		/// dates.
		/// </summary>
		[Fact]
		public void LesFraisDeCaisseSontExportesPuisMarquesComptabilises()
		{
			string[] Attendu = new[] {
				"Journal;Date;Jour;npiece;Libellé;Compte;Crédit;Débit;Info1;Info2;Info3",
				"CA;2026-12-01;1;;Magasin 12, Caisse 3, Débit 5-000005, Frais de caisse;625000;12.50;0;12;3;5-000005;FRA;Frais divers;530000" };
			Assert.Equal(Attendu, Exporte(FormatCompta.Normal));
			Assert.Equal(true, _Base.Sql("SELECT compta FROM entvte WHERE no_entvte = 8"));

			Assert.Equal(new[] { Attendu[0] }, Exporte(FormatCompta.Normal));
			Assert.Equal(Attendu, Exporte(FormatCompta.Normal, true));
		}

		/// <summary>EBP format: comma separated, numbered lines with the direction letter.</summary>
		[Fact]
		public void LeFormatEBPNumeroteLesLignes()
		{
			Assert.Equal(new[] {
				"Compteur ligne,Date,Journal,Compte,,Libellé,\"\",Montant,Sens,,Monnaies",
				"1,2026-12-01,CA,625000,,\"Magasin 12, Caisse 3, Débit 5-000005, Frais de caisse\",\"\",12.50,C,,E,FRA,Frais divers,530000," }, Exporte(FormatCompta.EBP));
		}
	}
}

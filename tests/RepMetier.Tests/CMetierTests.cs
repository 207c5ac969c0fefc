using System;
using RepGestionBase;
using TemplateObjet;
using Xunit;

namespace RepMetier.Tests
{
	public class CMetierTests
	{
		class Ref_Bon : TRefTable
		{
			public Ref_Bon() : base("bon") { }
		}

		/// <summary>A business object over the bon table, as the parts that use 024 declare theirs.</summary>
		class Bons : CMetier
		{
			public TClassTables Liste { get { return (TClassTables)ClassTables[0]; } }

			protected override TClassTable[] NewClass()
			{
				return new TClassTable[] { new TClassTables(new Ref_Bon()) };
			}
		}

		/// <summary>
		/// A load filtered by a where clause reads only the matching rows; a changed value is saved
		/// through the replicator and only that row changes.
		/// </summary>
		[Fact]
		public void ChargementFiltreEtSauvegardeParLeReplicateur()
		{
			using (BaseCron Base = new BaseCron("repmetier"))
			{
				Base.Sql("INSERT INTO bon (no_bon, no_code, date_emis) VALUES (3, 1, '2020-01-01'), (4, 2, '2020-02-01')");
				ContexteReplicateur Contexte = new ContexteReplicateur(new ProgressTraitment(), Base.Daemon.CreateEnvironment(), Base.SqlConnection);

				Bons Metier = new Bons();
				Metier.Load(Contexte, new ChampWhere("bon", "bon.no_bon = 3"));
				TClassTable Bon = Assert.Single(Metier.Liste);
				Assert.Equal(1L, Convert.ToInt64(Bon["no_code"]));
				Assert.False(Metier.IsModification());

				Bon["no_code"] = 7;
				Assert.True(Metier.IsModification());
				Metier.Sauvegarde(Contexte);

				Assert.Equal("3:7 4:2", Base.Sql("SELECT string_agg(no_bon || ':' || no_code, ' ' ORDER BY no_bon) FROM bon"));
			}
		}

		/// <summary>Bons saved in a transaction, whose first save fails before its commit.</summary>
		class BonsEnTransaction : Bons
		{
			public bool Echec = true;
			public BonsEnTransaction() { TransactionClient = true; }
			public override RepGestionBase.Replication.NoReturns SauvegardeAvantCommit()
			{
				if (Echec) { Echec = false; throw new InvalidOperationException(); }
				return base.SauvegardeAvantCommit();
			}
		}

		/// <summary>
		/// A save in a transaction that fails is rolled back; saving again on the same context
		/// writes the change.
		/// </summary>
		[Fact]
		public void UneSauvegardeAnnuleePeutEtreRefaite()
		{
			using (BaseCron Base = new BaseCron("repmetier"))
			{
				Base.Sql("INSERT INTO bon (no_bon, no_code, date_emis) VALUES (3, 1, '2020-01-01')");
				ContexteReplicateur Contexte = new ContexteReplicateur(new ProgressTraitment(), Base.Daemon.CreateEnvironment(), Base.SqlConnection);
				BonsEnTransaction Metier = new BonsEnTransaction();
				Metier.Load(Contexte, new ChampWhere("bon", "bon.no_bon = 3"));
				Assert.Single(Metier.Liste)["no_code"] = 7;

				Assert.Throws<InvalidOperationException>(() => Metier.Sauvegarde(Contexte));
				Metier.Sauvegarde(Contexte);

				Assert.Equal(7L, Convert.ToInt64(Base.Sql("SELECT no_code FROM bon")));
			}
		}

		/// <summary>Two lists of bons, each saved by its own send to the replicator.</summary>
		class DeuxListes : CMetier
		{
			public TClassTables Liste(int i) { return (TClassTables)ClassTables[i]; }

			protected override TClassTable[] NewClass()
			{
				return new TClassTable[] { new TClassTables(new Ref_Bon()), new TClassTables(new Ref_Bon()) };
			}
		}

		/// <summary>
		/// A save with reload of new rows in two tables gives each new row the number the
		/// replicator created for it.
		/// </summary>
		[Fact]
		public void SauvegardeAvecRechargementNumeroteChaqueTable()
		{
			using (BaseCron Base = new BaseCron("repmetier"))
			{
				ContexteReplicateur Contexte = new ContexteReplicateur(new ProgressTraitment(), Base.Daemon.CreateEnvironment(), Base.SqlConnection);
				DeuxListes Metier = new DeuxListes();
				TClassTable Premier = Metier.Liste(0).AddNewClassTable();
				Premier["no_code"] = 1;
				TClassTable Second = Metier.Liste(1).AddNewClassTable();
				Second["no_code"] = 2;
				Metier.Sauvegarde(Contexte, true);

				Assert.Equal(Base.Sql("SELECT no_bon FROM bon WHERE no_code = 1"), Premier["no_bon"]);
				Assert.Equal(Base.Sql("SELECT no_bon FROM bon WHERE no_code = 2"), Second["no_bon"]);
			}
		}
	}
}

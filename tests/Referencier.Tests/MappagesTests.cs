using System;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using Referencier.TableRef;
using Xunit;

namespace Referencier.Tests
{
	/// <summary>
	/// The reference mappings in the client: "Base de travail|Référencier et importation|Gestion
	/// des mappages...|Mappage ..." open RefCategorie1..4, RefCollection, RefMagasin, RefMarque,
	/// RefRFS and RefSaison; a mapping is entered through the list's form SaisieRef.
	/// </summary>
	public class MappagesTests : IDisposable
	{
		readonly Poste _Poste = new Poste();

		public void Dispose()
		{
			_Poste.Dispose();
		}

		static readonly Type[] Mappages = { typeof(RefCategorie1), typeof(RefCategorie2), typeof(RefCategorie3), typeof(RefCategorie4),
			typeof(RefCollection), typeof(RefMagasin), typeof(RefMarque), typeof(RefRFS), typeof(RefSaison),
			typeof(Parametrages.ListeReferencier), typeof(Importateur.InterfaceImportation), typeof(EDI.ParametrageEDI) };

		/// <summary>
		/// The plug-in's entries are hidden before the login and shown behind it to a profile
		/// holding the mapping right.
		/// </summary>
		[Fact]
		public void LesEntreesDuMenuSuiventLeDroitDesMappages()
		{
			foreach (Type T in Mappages)
				Assert.False(_Poste.Item(T).Visible, T.Name);
			_Poste.Connecter(new Rights(CSTRights.RightReferencierMappageEcritue1));
			foreach (Type T in Mappages)
				Assert.True(_Poste.Item(T).Visible, T.Name);
		}

		/// <summary>
		/// Each mapping window lists its own table: a supplier code of each structure, put in its
		/// ref_ table, is listed by the window its menu item opens.
		/// </summary>
		[Fact]
		public void ChaqueMappageListeSaTable()
		{
			string[] Tables = { "categorie1", "categorie2", "categorie3", "categorie4", "collection", "magasin", "marque", "sous_famille", "saison" };
			for (int i = 0; i < Tables.Length; i++)
				_Poste.Sql(string.Format("INSERT INTO ref_{0} (no_ref_{0}, no_param_referencier, no_{0}, code_{0}) VALUES (1, 1, 1, 'code-{0}')", Tables[i]));
			_Poste.Connecter(new Rights(CSTRights.RightReferencierMappageEcritue1));
			for (int i = 0; i < Tables.Length; i++)
			{
				_Poste.Item(Mappages[i]).PerformClick();
				RefMappage Fenetre = (RefMappage)Poste.Fenetre<Form>(f => f.GetType() == Mappages[i]);
				Browse.Browse Liste = Poste.Champ<Browse.Browse>(Fenetre, "browse");
				Assert.True(Poste.Attendre(() => Liste.Items.Count == 1), Tables[i] + " " + Poste.Journal);
				Assert.Equal("code-" + Tables[i], Poste.Textes(Liste, 2)[0].ToLower());
				Fenetre.Close();
			}
		}

		/// <summary>
		/// "Créer" in "Mappage Catégorie 1" opens SaisieRef; the catalogue, the category and the
		/// supplier's code entered are written to ref_categorie1 (code in lower case) and listed.
		/// </summary>
		[Fact]
		public void UnMappageSaisiEstEnregistre()
		{
			_Poste.Connecter(new Rights(CSTRights.RightReferencierMappageEcritue1));
			_Poste.Item(typeof(RefCategorie1)).PerformClick();
			RefCategorie1 Fenetre = Poste.Fenetre<RefCategorie1>();
			Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
			Poste.Champ<Button>(Fenetre, "vButtonCreate").PerformClick();
			Form Fiche = null;
			Assert.True(Poste.Attendre(() => (Fiche = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f is Listes.IBrowseRecordFormTemplateContainer && f.Visible)) != null), "pas de fiche " + Poste.Journal);
			SaisieRef Saisie = (SaisieRef)((Listes.IBrowseRecordFormTemplateContainer)Fiche).GetContain();
			Poste.Champ<RenraLix.AvRechFile>(Saisie, "avReferencier").Choix = "1";
			Poste.Champ<RenraLix.AvRechFile>(Saisie, "avRecherche").Choix = "2";
			Poste.Champ<Control>(Saisie, "vCode").Text = "JUP";
			Assert.True(Poste.Attendre(() => Poste.Champ<RenraLix.AvRechFile>(Saisie, "avReferencier").Text != "" && Poste.Champ<RenraLix.AvRechFile>(Saisie, "avRecherche").Text != ""), "choix non lus " + Poste.Journal);
			Poste.Champ<Button>(Fiche, "vButtonOk").PerformClick();

			Assert.True(Poste.Attendre(() => Fiche.IsDisposed || !Fiche.Visible), "la fiche reste ouverte " + Poste.Journal);
			Assert.Equal("1 2 jup", Convert.ToString(_Poste.Sql("SELECT no_param_referencier || ' ' || no_categorie1 || ' ' || code_categorie1 FROM ref_categorie1")));
			Browse.Browse Liste = Poste.Champ<Browse.Browse>(Fenetre, "browse");
			Assert.True(Poste.Attendre(() => Poste.Textes(Liste, 2).Select(t => t.ToLower()).Contains("jup")), string.Join(", ", Poste.Textes(Liste, 2)) + Poste.Journal);
		}
	}
}

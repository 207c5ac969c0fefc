using System;
using GestionBase.ClassWrite;
using LienSGBDM.UIs;
using PlugIns;
using RepGestionBase.Replication;
using RepGestionSQL;

namespace TemplateRecord.Tests
{
	/// <summary>
	/// A record window of SQL rows as 004 ParamGroupeTailleModif is: the size group read through
	/// IdTable/SqlSelect, written through 017 GestionBase Add/Update/Delete.Groupe_Taille.
	/// </summary>
	public class GroupeTailleModif : RecordSQLObject
	{
		public readonly SchemaTextBox vTextBoxGT = new SchemaTextBox();

		public GroupeTailleModif()
		{
			vTextBoxGT.Name = "vTextBoxGT";
			Controls.Add(vTextBoxGT);
			IdTable = "no_groupe_taille";
			SqlSelect = "libelle FROM groupe_taille";
		}

		protected override string GetSQLTableName()
		{
			return "groupe_taille";
		}

		protected override void ReceiptSQLData(string[] SqlDatas)
		{
			vTextBoxGT.Text = SqlDatas[0];
		}

		protected override Instruction InstructionAdd()
		{
			return GestionBase.Add.Groupe_Taille(vTextBoxGT.Text);
		}

		protected override Instruction InstructionUpdate(string reference)
		{
			return GestionBase.Update.Groupe_Taille(vTextBoxGT.Text, reference);
		}

		protected override Instruction InstructionDelete(string reference, string Quarantaine)
		{
			return GestionBase.Delete.Groupe_Taille(reference, Quarantaine);
		}
	}

	/// <summary>
	/// The same window with a check that reads its label as a number, as windows with number
	/// fields do: a label that is not a number makes the check throw.
	/// </summary>
	public class GroupeTailleNumerote : GroupeTailleModif
	{
		protected override bool CheckData()
		{
			return int.Parse(vTextBoxGT.Text) > 0;
		}
	}

	/// <summary>
	/// The same window with a tab container, under a name of its own for the add-on tab of the
	/// tests.
	/// </summary>
	public class GroupeTailleAvecOnglet : GroupeTailleModif
	{
		public readonly ObnoTor.FormFlottante.ConteneurTabForm vContainer = new ObnoTor.FormFlottante.ConteneurTabForm();

		public GroupeTailleAvecOnglet()
		{
			vContainer.Name = "vContainer";
			Controls.Add(vContainer);
		}
	}

	/// <summary>
	/// An add-on tab as 064 iCatalog's are (TabFormInstructionsPlugin): on update it adds its own
	/// instruction to those the window sends.
	/// </summary>
	public class OngletTest : TabFormInstructionsPlugin
	{
		public override void OnInstructionsUpdate(object Source, object Reference, Instructions Instrs)
		{
			Instrs.Add(new InstructionInsert("params_base", new Field("params_key", "Onglet"), new Field("params_value", Convert.ToString(Reference))));
		}
	}

	public class PluginOnglet : Plugin
	{
		protected override string GetName() { return "Onglet de test"; }

		protected override PluginEntry[] GetEntries()
		{
			return new PluginEntry[] {
				new PluginWindowsAddonTab(typeof(GroupeTailleAvecOnglet).ToString(), "vContainer", "Onglet", typeof(OngletTest)),
				new PluginWindowsAddonTab(typeof(BanqueAvecOnglet).ToString(), "vContainer", "Onglet", typeof(OngletBanque)) };
		}
	}

	/// <summary>
	/// A record window of a TClassWrite as 004 ParamBanqueModif is: the bank TBanque of 017.
	/// </summary>
	public class BanqueModif : RecordTClassWrite
	{
		public readonly MelnoBex.VTextBox vTextBoxRaisonSociale = new MelnoBex.VTextBox();
		TBanque _Banque;

		public BanqueModif()
		{
			vTextBoxRaisonSociale.Name = "vTextBoxRaisonSociale";
			Controls.Add(vTextBoxRaisonSociale);
		}

		protected override string GetSQLTableName()
		{
			return "banque";
		}

		protected override TClassWrite CreationTClassWrite()
		{
			_Banque = new TBanque();
			return _Banque;
		}

		protected override TClassWrite ModificationTClassWrite(SQLDirectReader LoadingTraitment)
		{
			_Banque = TBanque.CreateBanque(_Reference as string, LoadingTraitment);
			return _Banque;
		}

		protected override void DataLoaded(object LoadedData)
		{
			vTextBoxRaisonSociale.Text = _Banque.Nom;
		}

		protected override void Implementation(TClassWrite TModule)
		{
			((TBanque)TModule).Nom = vTextBoxRaisonSociale.Text;
			// The country the window's chooser gives (004: avPays1.Choix).
			((TBanque)TModule).No_Pays = "1";
		}

		protected override Instruction InstructionDelete(string reference, string Quarantaine)
		{
			return GestionBase.Delete.Banque(reference, Quarantaine);
		}
	}

	/// <summary>
	/// A browse window that deletes size groups (BrowseForm).
	/// </summary>
	public class GroupesTailleBrowse : BrowseForm
	{
		protected override Instruction InstructionDelete(string reference, string Quarantaine)
		{
			return GestionBase.Delete.Groupe_Taille(reference, Quarantaine);
		}
	}

	/// <summary>
	/// The bank window with a tab container, for the add-on tab of the tests.
	/// </summary>
	public class BanqueAvecOnglet : BanqueModif
	{
		public readonly ObnoTor.FormFlottante.ConteneurTabForm vContainer = new ObnoTor.FormFlottante.ConteneurTabForm();

		public BanqueAvecOnglet()
		{
			vContainer.Name = "vContainer";
			Controls.Add(vContainer);
		}
	}

	/// <summary>
	/// An add-on tab of a TClassWrite window as 064 iCatalog's Marque is
	/// (RecordTClassWriteTabFormPlugin): it gives the new bank its town.
	/// </summary>
	public class OngletBanque : RecordTClassWriteTabFormPlugin
	{
		public override void OnNewInitialized(RecordTClassWrite Source, TClassWrite Data)
		{
			((TBanque)Data).Ville = "Brest";
		}
	}

	/// <summary>
	/// A window over several banks at once (RecordTClassWrites): the banks of the list it is
	/// opened on, renamed together.
	/// </summary>
	public class BanquesModif : RecordTClassWrites
	{
		public readonly MelnoBex.VTextBox vTextBoxNom = new MelnoBex.VTextBox();

		public BanquesModif()
		{
			Controls.Add(vTextBoxNom);
		}

		protected override string GetSQLTableName()
		{
			return "banque";
		}

		protected override TClassWrites ModificationTClassWrites(SQLDirectReader LoadingTraitment)
		{
			TClassWrites<TBanque> Banques = new TClassWrites<TBanque>();
			Banques.Traitment = LoadingTraitment;
			Banques.Read("banque.no_banque IN (" + _Reference + ")");
			return Banques;
		}

		protected override void Implementation(TClassWrites TModule)
		{
			foreach (TBanque Banque in (TClassWrites<TBanque>)TModule)
				Banque.Nom = vTextBoxNom.Text;
		}
	}

	/// <summary>
	/// A window that edits a barcode of a list kept in memory, as 034 ModifCodeBarre does for
	/// the codes of a card (RecordMemTClassWrite): nothing is sent, the list gets the code.
	/// </summary>
	public class CodeMemModif : RecordMemTClassWrite
	{
		public readonly MelnoBex.VTextBox vTextBox1 = new MelnoBex.VTextBox();

		public CodeMemModif()
		{
			Controls.Add(vTextBox1);
		}

		protected override string GetSQLTableName()
		{
			return "code";
		}

		protected override TClassWrite CreationTClassWrite()
		{
			TCode Code = new TCode();
			Code.Type = RepCommon.TTypeDeCode.Client;
			return Code;
		}

		protected override TClassWrite ModificationTClassWrite(DesignProgress.Traitment LoadingTraitment)
		{
			return (TCode)_Reference;
		}

		protected override void DataLoaded(object LoadedData)
		{
			vTextBox1.Text = ((TCode)LoadedData).Code;
		}

		protected override void Implementation(TClassWrite TModule)
		{
			((TCode)TModule).Code = vTextBox1.Text;
		}

		public override void SetBrowseContext(object Data)
		{
			_ClassWrites = (TCodes)Data;
		}
	}
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using LienSGBDM;
using RepGestionSQL;
using TemplateObjet;

// The till's own data layer read by the till start (OVentes.InitNewDebit, DebutDeLaVente,
// _Demande): the till, its card settings, the store, the seller's tool, the PC lists. Written
// from those callers; each reads the existing tables with parameterised SQL.
namespace Ventes
{
	/// <summary>
	/// Small parameterised reads on the connection of a running reader (or one of the pool).
	/// </summary>
	internal static class LectureCaisse
	{
		/// <summary>
		/// First row of the query as text (TextDataReader.GetString), or null when there is none.
		/// Values are bound in order to :p0, :p1...
		/// </summary>
		internal static string[] Ligne(SQLDirectReader Reader, string Requete, params object[] Valeurs)
		{
			if (Reader != null && Reader.SQLConnection != null)
			{
				IDbCommand Cmd = Reader.CreateCommand(Requete);
				try { return Ligne(Cmd, Valeurs); }
				finally { Reader.CloseCommand(Cmd); }
			}
			IDbConnection Connexion = SGBDM.ListeConnexions.GetConnection(null);
			try
			{
				IDbCommand Cmd = Connexion.CreateCommand();
				Cmd.CommandText = Requete;
				return Ligne(Cmd, Valeurs);
			}
			finally
			{
				SGBDM.ListeConnexions.Delock(Connexion);
			}
		}

		private static string[] Ligne(IDbCommand Cmd, object[] Valeurs)
		{
			for (int i = 0; i < Valeurs.Length; i++)
			{
				IDbDataParameter Param = Cmd.CreateParameter();
				Param.ParameterName = "p" + i;
				Param.Value = Valeurs[i] ?? DBNull.Value;
				Cmd.Parameters.Add(Param);
			}
			using (IDataReader Reader = new TextDataReader(Cmd.ExecuteReader()))
			{
				if (!Reader.Read()) return null;
				string[] Ligne = new string[Reader.FieldCount];
				for (int i = 0; i < Ligne.Length; i++) Ligne[i] = Reader.GetString(i);
				return Ligne;
			}
		}
	}

	/// <summary>
	/// Layout of a receipt number: the low NbrBitFact bits hold the till (poste), the rest the
	/// sequence (OVentes.ControlNDebit_PressTabKey: 16383 = 2^14 - 1).
	/// </summary>
	public static class Base
	{
		public const int NbrBitFact = 14;
		public const long MultFact = 1L << NbrBitFact;
	}

	/// <summary>
	/// The till of this post (the till number of the post's token) and its calculation profile.
	/// Stands for its number where an int is expected (InfoVente.Caisse).
	/// </summary>
	public class TCaisse
	{
		public int Numero;
		public string No_ProfilCalcul = "";

		public static TCaisse CreateCaisse(SQLDirectReader Reader)
		{
			TCaisse Caisse = new TCaisse();
			if (SGBDM.Replicateur != null && SGBDM.Replicateur.CurrentToken != null)
				Caisse.Numero = SGBDM.Replicateur.CurrentToken.CodeCaisse;
			Caisse.No_ProfilCalcul = Parametre.CurrentUser.Params.No_Profil;
			return Caisse;
		}

		public static implicit operator int(TCaisse Caisse)
		{
			return Caisse == null ? 0 : Caisse.Numero;
		}
	}

	/// <summary>
	/// Loyalty-card settings of the till (default discount, last voucher), kept for the session
	/// per till: no table holds them.
	/// </summary>
	public class TBaseCarte
	{
		private static readonly Dictionary<int, TBaseCarte> _ParCaisse = new Dictionary<int, TBaseCarte>();

		public decimal Remise;
		public object BPConso_MtAttribue;
		public string NDernier_BP;
		public decimal Taxevalcommandeclient;

		private int _Caisse;

		public static TBaseCarte CreateOnCaisse(ProgressTraitment Reader)
		{
			int Caisse = TCaisse.CreateCaisse(Reader as SQLDirectReader);
			lock (_ParCaisse)
			{
				TBaseCarte Base;
				if (!_ParCaisse.TryGetValue(Caisse, out Base))
					Base = new TBaseCarte() { _Caisse = Caisse };
				return (TBaseCarte)Base.MemberwiseClone();
			}
		}

		public void Write(SQLDirectReader Reader)
		{
			lock (_ParCaisse) _ParCaisse[_Caisse] = (TBaseCarte)this.MemberwiseClone();
		}
	}

	/// <summary>
	/// Shop of the till: the store of that code.
	/// </summary>
	public class TBoutique
	{
		public string Code_Boutique;
		public string No_Magasin;
		public string Nom;

		public static TBoutique CreateOnCode_Boutique(string Code_Boutique, SQLDirectReader Reader)
		{
			int Code;
			if (!int.TryParse(Code_Boutique, out Code)) return null;
			string[] Ligne = LectureCaisse.Ligne(Reader, "SELECT no_magasin, nom FROM magasin WHERE code_magasin = :p0 AND COALESCE(quarantaine, 0) = 0", Code);
			if (Ligne == null) return null;
			return new TBoutique() { Code_Boutique = Code_Boutique, No_Magasin = Ligne[0], Nom = Ligne[1] };
		}
	}

	/// <summary>
	/// A store read by its number.
	/// </summary>
	public class TMagasin
	{
		public string No_Magasin;
		public string Code_Magasin;
		public string Nom;
		public string Ville;
		public string RsSociete;
	}

	/// <summary>
	/// The seller as the till shows him: first name, store, letter template of his tickets.
	/// </summary>
	public class TOutilVendeur
	{
		public class TMailLettre
		{
			public string No_MailLettre = "";
		}

		public string Code_Vendeur;
		public string Prenom;
		public string Code_Magasin;
		public string NomCompletDuVendeur;
		public TMailLettre MALettreImpr = new TMailLettre();
	}

	/// <summary>
	/// Store policy of the till (the ParamVente.Politique code).
	/// </summary>
	public class TPolitiqueMagasin
	{
		public string Politique;

		public static TPolitiqueMagasin CreateOnPolitique(string Politique)
		{
			return new TPolitiqueMagasin() { Politique = Politique ?? "" };
		}
	}

	public static class LibEnumCom
	{
		public enum TypeBase
		{
			OutilVendeurs,
			Magasins
		}
	}

	/// <summary>
	/// Reads a record of the till's reference data by its code, on the running reader.
	/// </summary>
	public static class TBase
	{
		public static object CreateOnCode(object Code, LibEnumCom.TypeBase Type, SQLDirectReader Reader)
		{
			string Valeur = Convert.ToString(Code);
			int NumCode;
			switch (Type)
			{
				case LibEnumCom.TypeBase.OutilVendeurs:
					if (!int.TryParse(Valeur, out NumCode)) return null;
					string[] Vendeur = LectureCaisse.Ligne(Reader, "SELECT v.code_vendeur, v.prenom, v.no_magasin FROM vendeur AS v WHERE v.code_vendeur = :p0 AND COALESCE(v.quarantaine, 0) = 0", NumCode);
					if (Vendeur == null) return null;
					// A seller of no store works for the till's store ("Standard").
					return new TOutilVendeur() { Code_Vendeur = Vendeur[0], Prenom = Vendeur[1] ?? "", Code_Magasin = Vendeur[2] ?? "Standard" };
				case LibEnumCom.TypeBase.Magasins:
					// The till's store number (ParamVente.Code_Magasin); none: the store of this post's
					// till token, the store its sale day is made in (AutoVente, ModifVente).
					string[] Magasin = LectureCaisse.Ligne(Reader, "SELECT m.no_magasin, m.code_magasin, m.nom, m.ville, s.nom FROM magasin AS m LEFT JOIN societe AS s ON (s.no_societe = m.no_societe) WHERE m.no_magasin = CAST(:p0 AS bigint)", Valeur == null || Valeur == "" ? SGBDM.Replicateur.CurrentToken.NoMagasin : Valeur);
					if (Magasin == null) return null;
					return new TMagasin() { No_Magasin = Magasin[0], Code_Magasin = Magasin[1], Nom = Magasin[2] ?? "", Ville = Magasin[3] ?? "", RsSociete = Magasin[4] ?? "" };
			}
			return null;
		}
	}

	/// <summary>
	/// TBase on a connection of its own.
	/// </summary>
	public static class TBases
	{
		public static object CreateOnCode(object Code, LibEnumCom.TypeBase Type)
		{
			return TBase.CreateOnCode(Code, Type, null);
		}
	}

	/// <summary>
	/// Information lines shown with a resumed sale (receipt number, seller).
	/// </summary>
	public class FormInfosHolder
	{
		public readonly List<KeyValuePair<string, object>> Infos = new List<KeyValuePair<string, object>>();

		public void AddInfos(string Libelle, object Valeur)
		{
			Infos.Add(new KeyValuePair<string, object>(Libelle, Valeur));
		}

		public override string ToString()
		{
			List<string> Lignes = new List<string>();
			foreach (KeyValuePair<string, object> Info in Infos) Lignes.Add(Info.Key + " : " + Info.Value);
			return string.Join("  ", Lignes.ToArray());
		}
	}

	/// <summary>
	/// Full-screen message of the till: a message box on the sale window.
	/// </summary>
	public static class LibForms
	{
		public static class FormInfos
		{
			public static class FormPleinEcran
			{
				public static void Information_MessageBox(IWin32Window Owner, string Titre, string Texte, int Taille)
				{
					MessageBox.Show(Owner, Texte, Titre, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}
	}
}

namespace RepGestionBase
{
	/// <summary>
	/// A named list of PCs (postes), whose lines give a value per PC (OVentes.DebutDeLaVente: the
	/// sector of the cashier's shop).
	/// </summary>
	public class TListePC
	{
		public string CodeListePC;
		public string NomListePC;

		public static TListePC CreateOnNomListePC(string NomListePC, SQLDirectReader Reader)
		{
			string[] Ligne = Ventes.LectureCaisse.Ligne(Reader, "SELECT no_listepc, nomlistepc FROM listepc WHERE nomlistepc = :p0", NomListePC);
			return Ligne == null ? null : new TListePC() { CodeListePC = Ligne[0], NomListePC = Ligne[1] };
		}
	}

	public class TPC
	{
		public string CodePC;
		public string NomPC;

		public static TPC CreateOnNomPC(string NomPC, SQLDirectReader Reader)
		{
			string[] Ligne = Ventes.LectureCaisse.Ligne(Reader, "SELECT no_pc, nompc FROM pc WHERE lower(nompc) = lower(:p0)", NomPC);
			return Ligne == null ? null : new TPC() { CodePC = Ligne[0], NomPC = Ligne[1] };
		}
	}

	public class TLigPC
	{
		public string Valeur;

		/// <summary>
		/// The value of a list for a PC code (a PC number, or any key the list holds).
		/// </summary>
		public static TLigPC CreateOnCodeListePCCodePC(string CodeListePC, string CodePC, SQLDirectReader Reader)
		{
			string[] Ligne = Ventes.LectureCaisse.Ligne(Reader, "SELECT valeur FROM ligpc WHERE no_listepc = CAST(:p0 AS bigint) AND codepc = :p1", CodeListePC, CodePC);
			return Ligne == null ? null : new TLigPC() { Valeur = Ligne[0] };
		}
	}
}

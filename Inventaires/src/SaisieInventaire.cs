using System;
using System.Collections.Generic;
using System.Data;
using DesignProgress;
using RepCommon;
using RepCommon.Constantes;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire.Inventaires;
using RepGestionSQL;
using SaisieCodeBarres.Inventaire;
using static Inventaires.ListeSaisieDirecte;

namespace Inventaires
{
	/// <summary>
	/// Saisie d'un inventaire : la saisie par codes barres de 056 (SaisieCodeBarres.Inventaire.SaisieInventaire)
	/// ouverte sur l'inventaire choisi dans ListeInventaires, et l'enregistrement des ajustements
	/// (AjustementsAuto). Written here, not in 056: SaveAjustCrit takes 055's SaisieDirecteInfos and
	/// 055 already references 056.
	/// </summary>
	public class SaisieInventaire : SaisieCodeBarres.Inventaire.SaisieInventaire
	{
		/// <summary>Nouvelle saisie par codes barres rattachée à l'inventaire, pour le magasin choisi (AskMagasin)</summary>
		public SaisieInventaire(Inventaire Inventaire, string No_Magasin)
			: base(new DatasInv() { No_Inventaire = Inventaire.NoInvent, Libelle = Inventaire.Name, Date = Inventaire.Date, No_Magasin = No_Magasin })
		{
		}

		/// <summary>
		/// Enregistre les ajustements d'une critmod : un mouvement par magasin (entmulti de
		/// l'ajustement de l'inventaire), une ligne pour la critmod, un détail par article (qt_liv =
		/// QSA - QSOA).
		/// </summary>
		public static void SaveAjustCrit(Traitment Source, Inventaire Inventaire, string NoCritmod, SaisieDirecteInfos[] Saisies)
		{
			Dictionary<string, InstructionInsert> lignes = new Dictionary<string, InstructionInsert>();
			Instructions instructions = new Instructions();
			foreach (SaisieDirecteInfos info in Saisies)
			{
				if (info.QSA == info.QSOA)
					continue;
				if (!lignes.ContainsKey(info.No_Magasin))
				{
					List<Field> champs = new List<Field>();
					champs.Add(new Field("no_magasin", info.No_Magasin));
					champs.Add(new Field("libelle", LoadResources.LoadPack.StringFormat("Ajustement de l'inventaire {0}", Inventaire.Name)));
					champs.Add(new Field("date_ent", Inventaire.Date));
					champs.Add(new Field("flag_type", (int)TypeMvt.AI));
					InstructionInsert entete;
					if (Inventaire.Ajust_NoEntMulti != "")
					{
						champs.Add(new Field("entmulti", Inventaire.Ajust_NoEntMulti));
						entete = new InstructionInsert("entmvt", champs.ToArray());
					}
					else
					{
						entete = new InstructionInsert("entmvt", champs.ToArray(), new AutoMulti("entmulti"));
					}
					InstructionInsert ligne = new InstructionInsert("ligmvt", new Field("no_critmod", NoCritmod));
					entete.Instructions.Add(ligne);
					instructions.Add(entete);
					lignes.Add(info.No_Magasin, ligne);
				}
				lignes[info.No_Magasin].Instructions.Add(new InstructionInsert("detmvt",
					new Field("no_article", info.No_Article),
					new Field("qt_liv", info.QSA - info.QSOA),
					new Field("pa", info.PA),
					new Field("pv", info.PV),
					new Field("taxe1", info.Entete.Taxe1),
					new Field("taxe2", info.Entete.Taxe2)));
			}
			if (instructions.Count == 0)
				return;
			RepClient.RepMessage answer = Envoyer(Source, Inventaire, instructions);
			if (Inventaire.Ajust_NoEntMulti == "")
			{
				// Le premier mouvement d'ajustement devient celui de l'inventaire (invent.no_entmvt, relu par
				// ListeInventaires) ; les suivants prennent son entmulti.
				string noEntMvt = TemplateObjet.SerializableXml<NoReturns>.LoadFromXML(answer.StrErr).ReturnNo_Interne("entmvt");
				Inventaire.Ajust_NoEntMulti = Lire("SELECT entmulti FROM entmvt WHERE no_entmvt = :no", Convert.ToInt64(noEntMvt))[0][0];
				Envoyer(Source, Inventaire, new Instructions() { GestionBase.Update.InventChangeEntMvt(noEntMvt, Inventaire.NoInvent) });
			}
		}

		/// <summary>Ecrit les instructions de l'inventaire (privé ou non)</summary>
		internal static RepClient.RepMessage Envoyer(Traitment Source, Inventaire Inventaire, Instructions Instructions)
		{
			RepJob repJob = new RepJob(Instructions);
			repJob.Priority = RepPriorities.High;
			repJob.JobType = Inventaire.Private ? JobTypes.Private : JobTypes.Standard;
			RepClient.RepMessage answer = LienSGBDM.SGBDM.SendToReplicateur(Source, repJob);
			if (answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
				throw new RepException(answer);
			return answer;
		}

		/// <summary>Lignes (en texte) d'une requête dont la valeur :no est passée en paramètre</summary>
		internal static List<string[]> Lire(string Requete, object No)
		{
			List<string[]> lignes = new List<string[]>();
			SQLDirectReader lecture = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
			lecture.RawTraitement += delegate (SQLDirectReader Reader)
			{
				IDbCommand commande = Reader.CreateCommand(Requete);
				try
				{
					IDbDataParameter parametre = commande.CreateParameter();
					parametre.ParameterName = "no";
					parametre.Value = No;
					commande.Parameters.Add(parametre);
					using (IDataReader lu = commande.ExecuteReader())
						while (lu.Read())
						{
							string[] ligne = new string[lu.FieldCount];
							for (int i = 0; i < ligne.Length; i++)
								ligne[i] = Convert.ToString(lu.GetValue(i));
							lignes.Add(ligne);
						}
				}
				finally
				{
					Reader.CloseCommand(commande);
				}
			};
			lecture.Execute();
			return lignes;
		}
	}

	/// <summary>
	/// Positions des champs de saisie dans BListView.ControlSaisies : 0 est la zone de saisie de
	/// la liste, 1 le champ numérique que ListeSaisieDirecte ajoute.
	/// </summary>
	internal static class TypeSaisieColonne
	{
		public const int Numerique = 1;
	}
}

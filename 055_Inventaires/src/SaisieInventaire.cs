using System;
using System.Collections.Generic;
using DesignProgress;
using RepCommon;
using RepCommon.Constantes;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire.Inventaires;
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
			RepJob repJob = new RepJob(instructions);
			repJob.Priority = RepPriorities.High;
			repJob.JobType = Inventaire.Private ? JobTypes.Private : JobTypes.Standard;
			RepClient.RepMessage answer = LienSGBDM.SGBDM.SendToReplicateur(Source, repJob);
			if (answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
				throw new RepException(answer);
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

using System;
using DesignProgress;
using RepCommon;
using RepGestionSQL;

namespace Ventes
{
	/// <summary>
	/// The global sale of a till day (OVentes.VerifieEtCloture): the first sale of the header of
	/// that till, store and day, or null when there is none.
	/// </summary>
	internal static class LigVte
	{
		internal static object FromEntVte(ParameCaisse ParameCaisse, string No_Caisse, string No_Magasin, DateTime Date, bool DebitEnAttente, SQLDirectReader Reader)
		{
			string[] Ligne = LectureCaisse.Ligne(Reader, "SELECT l.no_ligvte FROM ligvte AS l JOIN entvte AS e ON (e.no_entvte = l.no_entvte) WHERE e.caisse = CAST(:p0 AS integer) AND e.no_magasin = CAST(:p1 AS bigint) AND e.date_vte::date = :p2 ORDER BY l.no_ligvte", No_Caisse, No_Magasin, Date.Date);
			return Ligne == null ? null : Ligne[0];
		}
	}

	/// <summary>
	/// Progress of a till task in its current step (OVentes.VerifieEtCloture).
	/// </summary>
	internal static class TraitmentProgression
	{
		internal static void CreateProgressStats(this Traitment Source, long AFaire, long Fait)
		{
			Source.Stats.ChangeToStep(Math.Max(0, Source.Stats.CurrentStepIndex), AFaire, Fait);
		}

		internal static void CreateProgressStats(this Traitment Source, long Fait, long AFaire, string Libelle)
		{
			Source.Stats.ChangeToStep(Math.Max(0, Source.Stats.CurrentStepIndex), AFaire, Fait);
		}
	}
}

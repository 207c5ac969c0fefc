/*
 * Imports collections into the "collection" table, using code_collection as the code and libelle
 * as the name, and adds an optional start date. For each line, ImportSuite parses the active
 * DateDebutCollection field into a _DateCollection. GenerationField then writes that date as
 * date_debut when one was produced.
 */
using System;
using System.Collections.Generic;

using LoadResources;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using TemplateObjet;
using TemplateObjet.ParamsControl;

using mellaNia.Common;
using mellaNia.Utilitaire;

namespace mellaNia.Importateur
{
	public class ICollection : IBaseGeneral
	{
		public ICollection(IExtracteur IExtracteur, ParamsValues UserParams, OptionImp OptionImp, string No_Param_Referencier)
			: base(IExtracteur, UserParams, OptionImp, No_Param_Referencier) { }

		public override TImp TypeImport { get { return TImp.Collection; } }
		public override string TitreTraitement { get { return LoadPack.Translate("Importation des collections"); } }
		public override string ActionTraitement { get { return LoadPack.Translate("Traitement des collections"); } }
		public override string Table { get { return "collection"; } }
		public override string Nom { get { return "libelle"; } }
		public override string Code { get { return "code_collection"; } }

		private class _DateCollection : _DonneeSup
		{
			public DateTime DateDebut = DateTime.MinValue;
		}
		protected override _DonneeSup ImportSuite(ProgressTraitment Source, int Cpt, string Ligne)
		{
			InfoChamp InfoDate = _InfoImportation[ChampDImportation.DateDebutCollection];
			if (InfoDate.Actif)
			{
				try
				{
					// On a parse failure the error is reported and null is returned, so the row is
					// written without date_debut.
					return new _DateCollection() { DateDebut = DeFormatDate(InfoDate.Champ, OptionImportion.TypeDate) };
				}
				catch
				{
					MessageErr(LoadPack.StringFormat("Erreur de format de date ({0})", InfoDate.Champ));
				}
			}
			return null;
		}

		protected override void GenerationField(_ImportBase ImportBase, Fields Fields)
		{
			if (ImportBase.DonneeSup != null)
			{
				// The cast holds because ImportSuite here returns only a _DateCollection or null.
				_DateCollection DateCollection = (_DateCollection)ImportBase.DonneeSup;
				Fields.Add(new Field("date_debut", DateCollection.DateDebut));
			}
		}
	}
}

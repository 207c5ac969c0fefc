/*
 * Lists the columns of the daily sheet report and adds those that are set to a VReport in a fixed
 * order. As it goes, it numbers each column's data index, giving the column's details element the
 * lower number when one exists.
 */
using LoadResources;

using VReport;
using VReport.Configuration;

namespace EditionsSpec.FeuilleJournee
{
	class FeuilleJourneeColumnsDescriber
	{
		public ColumnParameter	Vendeur;
		public ColumnParameter	Marque;
		public ColumnParameter	Critere;
		public ColumnParameter	Taille;
		public ColumnParameter	RFS;
		public ColumnParameter	Qte;
		public ColumnParameter	PrixTheorique;
		public ColumnParameter	PrixVente;
		public ColumnParameter	RemiseCaisse;
		public ColumnParameter	Ecart;
		public ColumnParameter	NatureVente;
		public ColumnParameter	MontantReglement;

		int _DataIndex = 0;
		/// <summary>
		/// Null columns are skipped without using up an index. Example: with Vendeur and Marque set
		/// and only Vendeur having a details element, that element gets 0, Vendeur gets 1 and
		/// Marque gets 2.
		/// </summary>
		protected void	AddColumn(VReport.VReport Report, ColumnParameter Column)
		{
			if ( Column != null )
			{
				if ( Column.DetailsElement != null )
					Column.DetailsElement.DataIndex = _DataIndex++;
				Column.DataIndex = _DataIndex++;
				Report.ColumnsDesc.Add( Column );
			}
		}
		public virtual void	AddToReport(VReport.VReport Report)
		{
			// Numbering restarts at zero on each call and follows the call order below, where RFS
			// comes before Critere, rather than the order the fields are declared in.
			_DataIndex = 0;

			AddColumn( Report, Vendeur );
			AddColumn( Report, Marque );
			AddColumn( Report, RFS );
			AddColumn( Report, Critere );
			AddColumn( Report, Taille );
			AddColumn( Report, Qte );
			AddColumn( Report, PrixTheorique );
			AddColumn( Report, PrixVente );
			AddColumn( Report, Ecart );
			AddColumn( Report, NatureVente );
			AddColumn( Report, RemiseCaisse );
			AddColumn( Report, MontantReglement );
		}
	}
}

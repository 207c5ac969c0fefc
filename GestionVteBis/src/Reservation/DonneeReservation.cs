/*
 * One grid row for a customer order detail: product labels, quantity, unit price and planned date
 * copied by BrowseReservation, plus references to the source line and detail. DatePre left at
 * DateTime.MinValue is shown as an empty cell.
 */
using System;
using sydaZo.GestionCdes;


namespace GestionVteBis.Reservation
{
	class DonneeReservation
	{
		public string Code_Modele = "";
		public string Niveau1 = "";
		public string Niveau2 = "";
		public string Niveau3 = "";
		public string Niveau4 = "";
		public int Qte = 0;
		public decimal Pv = 0;
		public DetailLigneCommandeClient DetailLigneCommandeClient = null;
		public LigneCommandeClient LigneCommandeClient = null;
		public string Cat1 = "";
		public string Cat2 = "";
		public string Cat3 = "";
		public string Cat4 = "";
		public string Marque = "";
		public string RFS = "";
		public string LibRFS = "";
		public string Collection = "";
		public string Taille = "";
		public DateTime DatePre = DateTime.MinValue;
		public string No_LibTaille = "";
		public string No_CritMod = "";
		public string No_Modele = "";
		public string No_DetRes = "";
	}
}

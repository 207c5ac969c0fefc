/*
 * Bundles the settings of one restocking run (safety stock, method, filter, delivery and reference
 * dates, supplier and store priorities, forced minimums) as public fields on a
 * SerializableXml<ReapproArgs> subtype.
 */
using System;
using System.Xml.Serialization;
using TemplateObjet;
using RepCommon;
using RepGestionBase;

namespace norteRo.StockMini
{
	public class ReapproArgs : SerializableXml<ReapproArgs>
	{
		public ManageReappro.StockSecu StockSecuType;
		public Int32 StockSecuValue;
		public ManageReappro.MethReappro MethodeReappro;
		public String XMLFilter = "";
		public DateTime DatePrevLivraison;

		/// <summary>
		/// Both priority managers are created with the object, so a new instance never holds null
		/// here.
		/// </summary>
		public ManagePrioFourn PrioritesFournisseur = new ManagePrioFourn();
		public ManagePrioMag PrioritesMagasin = new ManagePrioMag();

		public Int32 ForcedStockMini = -1;
		public Boolean ForceStockMiniWhen0;
        public Int32 ForceStockMiniInfA = -1;
		public Int32 TypePriorite;
		public Int32 ModeCalculPrioReappro;
		public Int32 ModeTransfert;
		public DateTime DateRefVte;
		public DateTime DateRefMvt;
		public Boolean DepotSpecial;
		public Boolean Lissage;
	}
}

/*
 * Loads a critmod record together with its LModele and four level objects. CreateOnCritmod
 * attaches the reader, gives the model's tax group a country and sale date, then reads the row
 * whose no_critmod matches, with single quotes doubled so the id stays inside the SQL literal and
 * a null id read as empty.
 */
using RepGestionSQL;
using RepGestionBase.Replication;
using TemplateObjet;
using System;

namespace GestionBase.ClassWrite
{
	using StuctureTable;

	public class LCritmod : ACritmod
	{
		[NonWrited]
		internal LModele _Modele = new LModele();
		[NonWrited]
		internal LNiveau1 _Niveau1 = new LNiveau1();
		[NonWrited]
		internal LNiveau2 _Niveau2 = new LNiveau2();
		[NonWrited]
		internal LNiveau3 _Niveau3 = new LNiveau3();
		[NonWrited]
		internal LNiveau4 _Niveau4 = new LNiveau4();

		public LCritmod()
		{}
		
		public LNiveau1 Niveau1
		{
			get {return _Niveau1;}
		}
		
		public LNiveau2 Niveau2
		{
			get {return _Niveau2;}
		}
		
		public LNiveau3 Niveau3
		{
			get {return _Niveau3;}
		}

		public LNiveau4 Niveau4
		{
			get {return _Niveau4;}
		}

		public LModele Modele
		{
			get {return _Modele;}
		}

		public static LCritmod CreateOnCritmod(string No_Critmod, string No_Pays, DateTime Date_Vte, SQLDirectReader Source)
		{
			LCritmod cm = new LCritmod();
            cm.Traitment = Source;
		    // Set before Read so these references are already in place while the load runs.
		    cm._Modele._Groupe_Taxe.Pays_Ref = No_Pays;
		    cm._Modele._Groupe_Taxe.Date_Ref = Date_Vte;
		    cm.Read(string.Format("critmod.no_critmod = '{0}'", (No_Critmod ?? "").Replace("'", "''")));
			return cm;
		}
	}
}

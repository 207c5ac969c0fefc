/*
 * Defines SCritMod, an ACritmod variant that sets Jointure to "RIGHT" and also carries first and
 * last sale dates, an RArticles list, a TGencods reference and its level, collection and season
 * objects; SCritMods is a plain collection of them. After base construction from a data reader, a
 * null or empty photo sequence is replaced by "%nil%". Its level setters keep each level object's
 * id in step with the critmod's level number.
 */
using RepGestionBase;
using RepGestionSQL;
using RepGestionBase.Replication;
using System.Collections.Generic;
using System.Data;
using TemplateObjet;
using System;
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{
	public class SCritMods : TClassWrites<SCritMod>
	{

	}

	public class SCritMod : ACritmod
	{
		/// <summary>
		/// Starts null until assigned, for example through the Gencods setter.
		/// </summary>
		[NonReaded]
		[NonWrited]
		internal TGencods _Gencods;

		/// <summary>
		/// Sale dates have no public setter; they stay DateTime.MinValue unless the internal field
		/// is filled.
		/// </summary>
		internal DateTime _PerDateVte = DateTime.MinValue;
		internal DateTime _DerDateVte = DateTime.MinValue;
		[NonReaded]
		internal RArticles _Articles = new RArticles();
		[NonWrited]
		internal LNiveau1 _Niveau1 = new LNiveau1();
		[NonWrited]
		internal LNiveau2 _Niveau2 = new LNiveau2();
		[NonWrited]
		internal LNiveau3 _Niveau3 = new LNiveau3();
		[NonWrited]
		internal LNiveau4 _Niveau4 = new LNiveau4();
		[NonWrited]
		internal LCollection _Collection = new LCollection();
		[NonWrited]
		internal LSaison _Saison = new LSaison();

		public SCritMod()
		{
			Jointure = "RIGHT";
		}

		public override void Construction(IDataReader Reader,
			HashTableClone ListeChampRequete, List<ITClassWrites> ListSDs)
		{
			base.Construction(Reader, ListeChampRequete, ListSDs);
			// Restores the same "%nil%" value ACritmod starts with when the read column gave
			// nothing.
			if (_C_No_SequencePhoto == null || _C_No_SequencePhoto == "")
			{
				_C_No_SequencePhoto = "%nil%";
			}
		}

		public DateTime DerDateVte
		{
			get {return _DerDateVte;}
		}

		public DateTime PerDateVte
		{
			get {return _PerDateVte;}
		}
		
		public RArticles Articles
		{
			get{return _Articles;}
		}

		public TGencods Gencods
		{
			get {return _Gencods;}
			set {_Gencods = value;}
		}

		public override string No_Niveau1
		{
			get { return _C_No_Niveau1; }
			set
			{
				// Lower-cases the number and copies it into _Niveau1's id, so setting "N12" stores
				// "n12" in both; the setters for levels 2 to 4 below repeat this. Value must not
				// be null.
				if (_C_No_Niveau1 != value.ToLower())
				{
					_C_No_Niveau1 = value.ToLower();
					_Niveau1._I_No_Niveau1 = _C_No_Niveau1;
					_Modifier = true;
				}
			}
		}

		public override string No_Niveau2
		{
			get { return _C_No_Niveau2; }
			set
			{
				if (_C_No_Niveau2 != value.ToLower())
				{
					_C_No_Niveau2 = value.ToLower();
					_Niveau2._I_No_Niveau2 = _C_No_Niveau2;
					_Modifier = true;
				}
			}
		}

		public override string No_Niveau3
		{
			get { return _C_No_Niveau3; }
			set
			{
				if (_C_No_Niveau3 != value.ToLower())
				{
					_C_No_Niveau3 = value.ToLower();
					_Niveau3._I_No_Niveau3 = _C_No_Niveau3;
					_Modifier = true;
				}
			}
		}

		public override string No_Niveau4
		{
			get { return _C_No_Niveau4; }
			set
			{
				if (_C_No_Niveau4 != value.ToLower())
				{
					_C_No_Niveau4 = value.ToLower();
					_Niveau4._I_No_Niveau4 = _C_No_Niveau4;
					_Modifier = true;
				}
			}
		}

		public LSaison Saison
		{
			get {return _Saison;}
		}

		public LCollection Collection
		{
			get {return _Collection;}
		}
		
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
		
		public void SetNo_Critmod(string No_Critmod)
		{
			_I_No_CritMod = No_Critmod;
		}
	}
}

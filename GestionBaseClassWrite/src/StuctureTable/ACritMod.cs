/*
 * Base for critmod records: holds the model, collection, season, photo sequence, four level
 * numbers, a label, delivery dates, a Pm flag and a quarantine value. Most string setters
 * lower-case their input and set _Modifier only when the lower-cased value differs, so a null
 * value throws. AutoFields trims the field list built by the base class: both delivery-date
 * columns are dropped whenever present, and no_sequencephoto is dropped when SauvePhoto is false.
 * LCritmod and SCritMod derive from it.
 */
using RepGestionBase.Replication;
using TemplateObjet;
using System;

namespace GestionBase.ClassWrite.StuctureTable
{
	using RepCommon;

	public abstract class ACritmod : TClassWrite
	{
		internal string _I_No_CritMod = "";
		internal string _C_No_Modele = "";
		/// <summary>
		/// Optional numbers start as the text "null", not a null reference, and the photo sequence
		/// as "%nil%".
		/// </summary>
		internal string _C_No_Collection = "null"; //Pas obligatoire
		internal string _C_Libelle = "";
		internal string _C_No_Saison = "null"; //Pas obligatoire
		internal string _C_No_SequencePhoto ="%nil%"; //Pas obligatoire
		internal string _C_No_Niveau1 = "null"; //Pas obligatoire
		internal string _C_No_Niveau2 = "null"; //Pas obligatoire
		internal string _C_No_Niveau3 = "null"; //Pas obligatoire
		internal string _C_No_Niveau4 = "null"; //Pas obligatoire
		/// <summary>
		/// Delivery dates have getters only and AutoFields removes their fields, so they are not
		/// written from this class.
		/// </summary>
		internal DateTime _C_Premiere_Date_Liv = DateTime.MinValue; //Pas obligatoire
		internal DateTime _C_Derniere_Date_Liv = DateTime.MinValue; //Pas obligatoire
		internal bool _C_Pm = false;
		internal RepCommon.TypeQuarantaine _C_Quarantaine;
		/// <summary>
		/// Public switch read by AutoFields; set it to false to keep no_sequencephoto out of the
		/// written fields.
		/// </summary>
		public bool SauvePhoto = true;

		public DateTime Premiere_Date_Liv
		{
			get{return _C_Premiere_Date_Liv;}
		}
		public DateTime Derniere_Date_Liv
		{
			get {return _C_Derniere_Date_Liv;}
		}

		public string No_Collection
		{
			get { return _C_No_Collection; }
			set
			{
				if (_C_No_Collection != value.ToLower())
				{
					_C_No_Collection = value.ToLower();
					_Modifier = true;
				}
			}
		}

		public string Libelle
		{
			get { return _C_Libelle; }
			set
			{
				if (_C_Libelle != value.ToLower())
				{
					_C_Libelle = value.ToLower();
					_Modifier = true;
				}
			}
		}

		public bool Pm
		{
			get { return _C_Pm; }
			set
			{
				if (_C_Pm != value)
				{
					_C_Pm = value;
					_Modifier = true;
				}
			}
		}

		public string No_Saison
		{
			get { return _C_No_Saison; }
			set
			{
				if (_C_No_Saison != value.ToLower())
				{
					_C_No_Saison = value.ToLower();
					_Modifier = true;
				}
			}
		}

		public string No_SequencePhoto
		{
			get { return _C_No_SequencePhoto; }
			set
			{
				if (_C_No_SequencePhoto != value.ToLower())
				{
					_C_No_SequencePhoto = value.ToLower();
					_Modifier = true;
				}
			}
		}

		public virtual string No_Niveau1
		{
			get { return _C_No_Niveau1; }
			set
			{
				if (_C_No_Niveau1 != value.ToLower())
				{
					_C_No_Niveau1 = value.ToLower();
					_Modifier = true;
				}
			}
		}

		public virtual string No_Niveau2
		{
			get { return _C_No_Niveau2; }
			set
			{
				if (_C_No_Niveau2 != value.ToLower())
				{
					_C_No_Niveau2 = value.ToLower();
					_Modifier = true;
				}
			}
		}

		public virtual string No_Niveau3
		{
			get { return _C_No_Niveau3; }
			set
			{
				if (_C_No_Niveau3 != value.ToLower())
				{
					_C_No_Niveau3 = value.ToLower();
					_Modifier = true;
				}
			}
		}

		public virtual string No_Niveau4
		{
			get { return _C_No_Niveau4; }
			set
			{
				if (_C_No_Niveau4 != value.ToLower())
				{
					_C_No_Niveau4 = value.ToLower();
					_Modifier = true;
				}
			}
		}

		public TypeQuarantaine Quarantaine
		{
			get { return _C_Quarantaine; }
			set
			{
				if (_C_Quarantaine != value)
				{
					_C_Quarantaine = value;
					_Modifier = true;
				}
			}
		}

		public string No_Critmod
		{
			get {return _I_No_CritMod;}
		}

		/// <summary>
		/// Unlike the other string setters here, No_Modele keeps the value's case.
		/// </summary>
		public string No_Modele
		{
			get { return _C_No_Modele; }
			set
			{
				if (_C_No_Modele != value)
				{
					_C_No_Modele = value;
					_Modifier = true;
				}
			}
		}


		/// <summary>
		/// Sets the id directly without flagging _Modifier; SCritMod.SetNo_Critmod does the same.
		/// </summary>
		public void SetNoInterne(string No_Interne)
		{
			_I_No_CritMod = No_Interne;
		}

		public override void AutoFields(Fields fields)
		{
			// Base call comes first so the field list is filled before columns are removed from
			// it.
			base.AutoFields(fields);
			Field FDerPreDateLiv = fields.ReturnObject("premiere_date_liv");
			Field FPerPreDateLiv = fields.ReturnObject("derniere_date_liv");
			if (FDerPreDateLiv != null)
			{
				fields.Remove(FDerPreDateLiv);
			}
			if (FPerPreDateLiv != null)
			{
				fields.Remove(FPerPreDateLiv);
			}
			if (SauvePhoto == false)
			{
				Field FPhoto = fields.ReturnObject("no_sequencephoto");
				if (FPhoto != null)
				{
					fields.Remove(FPhoto);
				}
			}
		}
	}
}

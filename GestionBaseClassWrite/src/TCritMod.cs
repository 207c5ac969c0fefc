/*
 * Describes one critmod row together with six linked objects that are never written with it: four
 * levels, a collection and a season. Each No_NiveauN setter lower-cases the code and copies it
 * into the key of the matching level object, which keeps the row and its level in step. The
 * collection and season get no such copy here. CreateOnCritmod loads one row by key, after which
 * Construction replaces an empty photo sequence with a marker. ContextPluginsDatas is an in-memory
 * dictionary that is excluded from both reading and writing.
 */
using System;

using Parametre;
using TemplateObjet;
using RepGestionSQL;
using System.Collections.Generic;

namespace GestionBase.ClassWrite
{
	public class TCritMods : TClassWrites<TCritMod>
	{
		public TCritMods () :
            base ()
		{
		}
	}

	public class TCritMod : GestionBase.ClassWrite.StuctureTable.ACritmod
	{
		/// <summary>
		/// Left null until ContextPluginsDatas first asks for it.
		/// </summary>
		[NonWrited][NonReaded]
		internal Dictionary<string, object> _ContextPluginsDatas;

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

        public LSaison Saison
        {
            get { return this._Saison; }
        }

        public LCollection Collection
        {
            get { return this._Collection; }
        }

        public LNiveau1 Niveau1
        {
            get { return this._Niveau1; }
        }

        public LNiveau2 Niveau2
        {
            get { return this._Niveau2; }
        }

        public LNiveau3 Niveau3
        {
            get { return this._Niveau3; }
        }

        public LNiveau4 Niveau4
        {
            get { return this._Niveau4; }
        }

        public override string No_Niveau1
        {
            get { return this._C_No_Niveau1; }
            set
            {
                // The lowered value is compared before assigning, so a stored "ab" and a new "AB"
                // change nothing and leave _Modifier unset. A real change also updates the key of
                // _Niveau1, so the linked level follows the row.
                if (this._C_No_Niveau1 != value.ToLower())
                {
                    this._C_No_Niveau1 = value.ToLower();
                    this._Niveau1._I_No_Niveau1 = _C_No_Niveau1;
                    _Modifier = true;
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as No_Niveau1, mirroring the code into _Niveau2.
        /// </summary>
        public override string No_Niveau2
        {
            get { return this._C_No_Niveau2; }
            set
            {
                if (this._C_No_Niveau2 != value.ToLower())
                {
                    this._C_No_Niveau2 = value.ToLower();
                    this._Niveau2._I_No_Niveau2 = this._C_No_Niveau2;
                    _Modifier = true;
                }
            }
        }

        public override string No_Niveau3
        {
            get { return this._C_No_Niveau3; }
            set
            {
                if (this._C_No_Niveau3 != value.ToLower())
                {
                    this._C_No_Niveau3 = value.ToLower();
                    this._Niveau3._I_No_Niveau3 = this._C_No_Niveau3;
                    _Modifier = true;
                }
            }
        }

        public override string No_Niveau4
        {
            get { return this._C_No_Niveau4; }
            set
            {
                if (this._C_No_Niveau4 != value.ToLower())
                {
                    this._C_No_Niveau4 = value.ToLower();
                    this._Niveau4._I_No_Niveau4 = this._C_No_Niveau4;
                    _Modifier = true;
                }
            }
		}

		public Dictionary<string, object> ContextPluginsDatas
		{
			get {
				if (this._ContextPluginsDatas == null)
					this._ContextPluginsDatas = new Dictionary<string, object>();
				return this._ContextPluginsDatas;
			}
		}

		public override void Construction (System.Data.IDataReader Reader, TemplateObjet.HashTableClone ListeChampRequete, System.Collections.Generic.List<ITClassWrites> ListSDs)
		{
			base.Construction (Reader, ListeChampRequete, ListSDs);

			// Runs after the base has filled the fields. A null or empty sequence becomes "%nil%",
			// which is assigned to the field directly rather than through a setter.
			if (this._C_No_SequencePhoto == null || this._C_No_SequencePhoto == "")
				this._C_No_SequencePhoto = "%nil%";
		}

		public static TCritMod CreateOnCritmod(string No_Critmod, SQLDirectReader Source)
		{
			TCritMod OCritmod = new TCritMod();
			OCritmod.Traitment = Source;
			// Quotes are doubled for the SQL literal, and a null key is read as an empty one.
			OCritmod.Read(string.Format("critmod.no_critmod = '{0}'", (No_Critmod ?? "").Replace("'", "''")));

			return OCritmod;
		}
	}
}

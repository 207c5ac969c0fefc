/*
 * Holds one set of options for XML serialization through SerializableXml: the TypeChAuto and
 * CalculChAuto selectors, a filter flag with its text data, a repeat flag, three flags that start
 * true, a rounding rule, and a list of tiers that each pair a threshold Seuil with a Remise. Every
 * value is a plain field behind a get/set property with no validation. The exception is Paliers,
 * which has no setter, so callers add tiers to the existing list in place.
 */
using System.Collections.Generic;
using RepGestionSQL;
using RepGestionBase.Replication;
using TemplateObjet;
using TemplateObjet.ParamsControl.TypeParametre;

namespace GestionBase.Carte
{
	[System.Serializable]
	public class TOptionChAuto : SerializableXml<TOptionChAuto>
	{
		#region Variables

		private TypeChAuto _TypeChAuto;

		private bool _Filtre;

		private bool _Repeat;
		protected decimal _Version = 1;

		private CalculChAuto _CalculChAuto;

		private string _DonneeFiltre = "";

		/// <summary>
		/// SansRemise, SansFidelite and ArtErr start true, so a new object has them set until a
		/// caller or the loaded data clears them.
		/// </summary>
		private bool _SansRemise = true;

		private bool _SansFidelite = true;

		private bool _ArtErr = true;

		private List<TPaliers> _Paliers = new List<TPaliers>();

		/// <summary>
		/// NbPalier is stored on its own and starts at 1; nothing in this class keeps it equal to
		/// Paliers.Count.
		/// </summary>
		private int _NbPalier = 1;

		/// <summary>
		/// Starts as Arrondi.Empty() rather than null, so Arrondi can be read before one is
		/// assigned.
		/// </summary>
		private Arrondi _Arrondi = Arrondi.Empty();
		#endregion

		#region Constructeur

		public TOptionChAuto()
		{

		}

		#endregion

		#region Attributs
		#region Arrondi

		public Arrondi Arrondi
		{
			get { return _Arrondi; }
			set { _Arrondi = value; }
		}

		#endregion
		#region  Repeat

		public bool Repeat
		{
			get { return _Repeat; }
			set { _Repeat = value; }
		}
		#endregion
		#region  NbPalier

		public int NbPalier
		{
			get { return _NbPalier; }
			set { _NbPalier = value; }
		}
		#endregion
		#region  Paliers

		public List<TPaliers> Paliers
		{
			get { return _Paliers; }
		}

		#endregion
		#region  CalculChAuto

		public CalculChAuto CalculChAuto
		{
			get { return _CalculChAuto; }
			set { _CalculChAuto = value; }
		}

		#endregion
		#region  TypeChauto
		public TypeChAuto TypeChAuto
		{
			get { return _TypeChAuto; }
			set { _TypeChAuto = value; }
		}

		#endregion
		#region  Filtre

		public bool Filtre
		{
			get { return _Filtre; }
			set { _Filtre = value; }
		}
		#endregion
		#region  DonneeFiltre

		public string DonneeFiltre
		{
			get { return _DonneeFiltre; }
			set { _DonneeFiltre = value; }
		}
		#endregion
		#region  SansRemise

		public bool SansRemise
		{
			get { return _SansRemise; }
			set { _SansRemise = value; }
		}
		#endregion
		#region  SansFidelite

		public bool SansFidelite
		{
			get { return _SansFidelite; }
			set { _SansFidelite = value; }
		}
		#endregion
		#region  ArtErr

		public bool ArtErr
		{
			get { return _ArtErr; }
			set { _ArtErr = value; }
		}
		#endregion

		/// <summary>
		/// One tier with public fields; the parameterless constructor leaves Seuil and Remise at 0,
		/// and the other constructor fills both.
		/// </summary>
		public class TPaliers
		{
			public decimal Seuil;
			public decimal Remise;

			public TPaliers()
			{
				
			}
			public TPaliers(decimal Seuil, decimal Remise)
			{
				this.Remise = Remise;
				this.Seuil = Seuil;
			}
		}

		#endregion
	}
}

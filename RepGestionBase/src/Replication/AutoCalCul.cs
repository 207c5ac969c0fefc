using System;
using System.Collections.Generic;

namespace RepGestionBase.Replication
{
	[Serializable]
	public abstract class AutoCalCul
	{
		[NonSerialized]
		[System.Xml.Serialization.XmlIgnore]
		public readonly bool					IsInt64;
		//
		protected MagicNumber					_IdAuto;
		/// <summary>
		/// Nom du champ devant etre calculer
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("ChAuto")]
		public string							ChampAutoCalcul
		{
			get { return _ChampAutoCalcul; }
			set { _ChampAutoCalcul = value; }
		}
		/// <summary>
		/// Liste des requetes de reference permettant de reconstituer l'id dans les assignations multi bases ou multi serveurs
		/// </summary>
		public string[]							SQLReference
		{
			get { return _SQLReference; }
			set { _SQLReference = value; }
		}
		/// <summary>
		/// Retourne l'identifiant de la ressource de calcul sur cette operation afin de découpler les operations associées
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("Id")]
		public uint IdAuto
		{
			get { return _IdAuto.Magic; }
			set { _IdAuto = new MagicNumber(value); }
		}

		protected void SetSQLAutoCalcul(string SQLAutoCalcul, string SqlMainTable)
		{
			_SQLAutoCalcul = SQLAutoCalcul;
			_SQLAutoCalculMainTable = SqlMainTable;
		}

		/// <summary>
		/// Donnée de Calcul
		/// </summary>
		protected internal string				_DonneeCalcul = "";
		/// <summary>
		/// nom du champ en autocalcul
		/// </summary>
		protected string						_ChampAutoCalcul = "";
		/// <summary>
		/// SQL autocalcul
		/// </summary>
		private string							_SQLAutoCalcul = "";
		/// <summary>
		/// Table SQL principale (pour ne pas avoir de probleme de donnée return)
		/// </summary>
		private string							_SQLAutoCalculMainTable = "";
		/// <summary>
		/// Tableau SQL de références (pour les appel multi serveur)
		/// </summary>
		protected string[]						_SQLReference	= new string[0];
		//
		private TLiens							_Liens = new TLiens();
		public TLiens							Liens { get { return _Liens; } }

		/// <summary>
		/// constructrice vide pour la serialisation
		/// </summary>
		public AutoCalCul()
		{
			if(_IdAuto == null)
			{
				_IdAuto	= MagicNumber.CreateMagic();
			}
		}
		/// <summary>
		/// Constructrice qui prend le nom du champ et les champs de référence
		/// </summary>
		public AutoCalCul(string ChampAutoCalcul, int SQLAutoCalcul, params string[] SQLReference):this()
		{
			_ChampAutoCalcul = ChampAutoCalcul;
			_SQLReference	= SQLReference;
		}

		/// <summary>
		/// Constructrice utilisé par les classes descendantes
		/// </summary>
		/// <param name="IsInt64">Calcul en Int64</param>
		protected AutoCalCul(bool IsInt64):this()
		{
			this.IsInt64 = IsInt64;
		}

		protected internal virtual void CalCul(InstructionInsert InstructionInsert, NoReturns NoReturns, Dictionary<uint, NoReturns.IDRetour> DicMagic)
		{
			Field Field = InstructionInsert.Fields.ReturnObject(_ChampAutoCalcul);
			if(Field == null || Field.IsRef())
			{
				uint EntityMagic = 0;
				if(Field != null && Field is MagicField)
				{
					EntityMagic = (Field as MagicField).MagicID;
					if(DicMagic.ContainsKey(EntityMagic))
					{
						_DonneeCalcul = DicMagic[EntityMagic].Valeur;
						InstructionInsert.Fields.Add(new Field(Field.Champ, DicMagic[EntityMagic].Valeur));
						return;
					}
				}
				if(_DonneeCalcul == "")
				{
					_DonneeCalcul = CalculChampAuto(InstructionInsert);
					if(_Liens.Count > 0)
					{
						_IdAffect(InstructionInsert, _DonneeCalcul);
					}
				}
				InstructionInsert.Fields.Add(new Field(_ChampAutoCalcul, _DonneeCalcul));
				if(Field != null && Field is MagicField)
				{
					DicMagic.Add(EntityMagic, new NoReturns.IDRetour(EntityMagic, _DonneeCalcul, IsInt64));
				}
				return;
			}
			if(Field != null && Field is MagicField) 
			{
				uint EntityMagic = (Field as MagicField).MagicID;
				if(!DicMagic.ContainsKey(EntityMagic))
				{
					DicMagic.Add(EntityMagic, new NoReturns.IDRetour(EntityMagic, Field.Value, IsInt64));
				}
				_DonneeCalcul = DicMagic[EntityMagic].Valeur;
			}
		}
		/// <summary>
		/// calcul de l'id a utilisé ou d'autres...
		/// </summary>
		protected virtual string CalculChampAuto(InstructionInsert InstructionInsert)
		{
			string _SQL = "";
			try
			{
				System.Data.IDbCommand Command = InstructionInsert._Operation._SqlConnection.CreateCommand();
				Command.CommandText	= string.Format("LOCK TABLE {0} IN EXCLUSIVE MODE", _SQLAutoCalculMainTable);
				Command.ExecuteNonQuery();
				Command = InstructionInsert._Operation._SqlConnection.CreateCommand();
				if(_SQLReference.Length > 0)
				{
					string[] TValeur = new string[_SQLReference.Length];
					for(int Ind = 0, Fin = _SQLReference.Length; Ind < Fin; Ind++)
					{
						string Valeur = InstructionInsert.Fields.ReturnObject(_SQLReference[Ind]).Value;
						TValeur[Ind] = Valeur == null ? null : Valeur.Replace("'", "''");
					}
					_SQL = string.Format(_SQLAutoCalcul, TValeur);
				}else 
				{
					_SQL = _SQLAutoCalcul;
				}
				Command.CommandText	= _SQL;
				return Convert.ToString(Command.ExecuteScalar());
			}
			catch(Exception e)
			{
				throw new logger.UEG_Exception(e, 0, new object[]{_SQL});
			}
		}
		/// <summary>
		/// Affectation des valeurs multi-base ou multi serveurs
		/// </summary>
		private void _IdAffect(Instruction Instruction, string Donnee)
		{
			if(Instruction._Operation._EspaceOperation._DicAutoID == null)
			{
				Instruction._Operation._EspaceOperation._DicAutoID = new Dictionary<uint,AutoCalCul>();
				_IdRef(Instruction._Operation._EspaceOperation._DicAutoID, Instruction._DernierList());
			}
			foreach(uint ID in Liens)
			{
				try
				{
					Instruction._Operation._EspaceOperation._DicAutoID[ID]._DonneeCalcul = Donnee;
				}catch{}
			}
		}
		/// <summary>
		/// Migration des Ids dans un dictionnaire
		/// </summary>
		private void _IdRef(Dictionary<uint, AutoCalCul> DicAutoID, Instructions Instructions)
		{
			foreach(Instruction Instruction in Instructions)
			{
				if(Instruction is InstructionInsert)
				{
					InstructionInsert _InstructionInsert = Instruction as InstructionInsert;
					foreach(AutoCalCul _Auto in _InstructionInsert.AutoCalCuls)
					{
						if(!DicAutoID.ContainsKey(_Auto._IdAuto.Magic))
						{
							DicAutoID.Add(_Auto._IdAuto.Magic, _Auto);
						}
					}
				}
				_IdRef(DicAutoID, Instruction.Instructions);
			}
		}
	}
}

/*
 * Describes database columns and holds a few integer constants. TClassChampStruct records a
 * column's name, table, key flags, type, size, nullability and read/write mode. Its type is either
 * given directly or mapped from a database type name such as int4 or varchar. Clone rebuilds an
 * equal copy, and ConstEnum only holds constants.
 */
namespace RepCommon
{
	using System;

	public class TClassChampStruct : ICloneable
	{
		public enum TypeDeChamps
		{
			/// <summary>
			/// As the first member, Inconnue is the default, which the string constructor keeps for
			/// unmatched type names.
			/// </summary>
			Inconnue,
			Int,
			Numeric,
			Date,
			Bool,
			String,
			Timestamp,
			Double
		}

		public readonly string Champ = "";
		public readonly string Table = "";
		public readonly bool ClePrimaire;
		public readonly bool UseCleUnique;
		public readonly TypeDeChamps Type;
		public readonly decimal Taille;
		public readonly bool NotNull;
		/// <summary>
		/// The only mutable field; it stays ReadWrite unless the eight-argument constructor sets
		/// it.
		/// </summary>
		public TypeRW TypeChamp = TypeRW.ReadWrite;

		private TClassChampStruct() { }

		/// <summary>
		/// Chains to the seven-argument typed constructor, then replaces the ReadWrite default of
		/// TypeChamp.
		/// </summary>
		public TClassChampStruct(string Champ, string Table, bool ClePrimaire, bool UseCleUnique, TypeDeChamps Type, decimal Taille, bool NotNull, TypeRW TypeChamp)
			: this(Champ, Table, ClePrimaire, UseCleUnique, Type, Taille, NotNull)
		{
			this.TypeChamp = TypeChamp;
		}

		public TClassChampStruct(string Champ, string Table, bool ClePrimaire, bool UseCleUnique, string Type, decimal Taille, bool NotNull)
		{
			this.Champ = Champ;
			this.Table = Table;
			this.ClePrimaire = ClePrimaire;
			this.UseCleUnique = UseCleUnique;
			// ToLower makes matching case-insensitive, so INT4 maps to Int. A name not listed,
			// such as uuid, leaves Type at Inconnue, and a null name throws.
			switch (Type.ToLower())
			{
				case "int8":
				case "int4":
				case "int2":
					this.Type = TypeDeChamps.Int;
					break;
				case "numeric":
					this.Type = TypeDeChamps.Numeric;
					break;
				case "date":
					this.Type = TypeDeChamps.Date;
					break;
				case "timestamp":
					this.Type = TypeDeChamps.Timestamp;
					break;
				case "bool":
					this.Type = TypeDeChamps.Bool;
					break;
				case "double precision":
					this.Type = TypeDeChamps.Double;
					break;
				case "bpchar":
				case "char":
				case "varchar":
				case "text":
					this.Type = TypeDeChamps.String;
					break;
			}
			this.Taille = Taille;
			this.NotNull = NotNull;
		}

		public TClassChampStruct(string Champ, string Table, bool ClePrimaire, bool UseCleUnique, TypeDeChamps Type, decimal Taille, bool NotNull)
		{
			this.Champ = Champ;
			this.Table = Table;
			this.ClePrimaire = ClePrimaire;
			this.UseCleUnique = UseCleUnique;
			this.Type = Type;
			this.Taille = Taille;
			this.NotNull = NotNull;
		}

		/// <summary>
		/// Copies every field, TypeChamp included, through the eight-argument constructor.
		/// </summary>
		public object Clone()
		{
			return new TClassChampStruct(Champ, Table, ClePrimaire, UseCleUnique, Type, Taille, NotNull, TypeChamp);
		}
	}

	public class ConstEnum
	{
		public const int TypeClient = 30;
		public const int TypeCompte = 1;
		public const int TypeMailingMembre = 1;
		public const int CarteDefaut = 1;
		public const int MinCaisse = 0;
		public const int MaxCaisse = 9999;
	}
}

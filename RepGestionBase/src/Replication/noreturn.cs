using System;
using System.Xml.Serialization;

namespace RepGestionBase.Replication
{
	//<summary>
	//NoReturn est un objet concervant entre autre les information sur le nouveau numéro interne d'une
	//instruction insert qui s'est déroulé sur le client. Les instructions update et delete retourne
	//toujours le numéro interne du tupple concerner.
	//<Exemple de NoReturn en retour d'instruction. >
	//<Rs>
	//	<R Tb="Clients" No="16384" Genre="2" />
	//	<R Tb="Operations" No="16384" Genre="2" />
	//	<R Tb="Operations" No="16387" Genre="1" />
	//	<R Tb="Operations" No="16385" Genre="1" />
	//  <R IdIns="109" Tb="Operations" No="16386" Genre="3">
	//    <Rs>
	//      <R Tb="RevenusOperations" No="16424" Genre="2" />
	//      <R Tb="RevenusOperations" No="16422" Genre="3" />
	//      <R Tb="RevenusOperations" No="16423" Genre="1" />
	//    </Rs>
	//  </R>
	//</Rs >
	//</summary>
	[Serializable]
	public class NoReturn
	{
		//<summary>
		//Les différent genre d'instruction qui peut affecter un numéro interne.
		//</summary>
		public enum GenreInstruction
		{
			//Non valide
			Unknown,
			//<summary> Insert </summary>
			Insert,
			//<summary> Delete </summary>
			Delete,
			//<summary> Update </summary>
			Update
		}

		[XmlArrayItem("R")]
		[XmlArray("Rs")]
		public NoReturns NoReturns
		{
			get
			{
				return _NoReturns;
			}
		}
		[XmlAttribute("IdIns")]
		public uint IdIns;
		[XmlAttribute("Tb")]
		public string NomTable = "";
		[XmlAttribute("No")]
		public long No_Interne;
		public object Tag;
		[XmlAttribute("Genre")]
		public GenreInstruction InstrGenre;
		private NoReturns _NoReturns = new NoReturns();

		public NoReturn()
		{

		}

		public NoReturn(Instruction Instr, string NomTable)
		{
			IdIns = Instr.IdInsttruction;
			this.NomTable = NomTable.ToLower();
			if (Instr != null)
			{
				if (Instr is InstructionInsert)
				{
					this.InstrGenre = GenreInstruction.Insert;
				}
				else if (Instr is InstructionUpdate)
				{
					this.InstrGenre = GenreInstruction.Update;
				}
				else if (Instr is InstructionDelete)
				{
					this.InstrGenre = GenreInstruction.Delete;;
				}
			}
		}
	}
}

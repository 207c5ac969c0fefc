/*
 * Insert instruction whose MagicField values are shared across an operation through _DicMagic. A
 * field with an empty value takes the value registered for its MagicID, and a field with a value
 * registers it for later instructions. On the first write the internal number column is filled
 * from _DicMagic or from CalNoInterne, the resolved fields are appended and the row is executed.
 * The type then becomes Replicateur, so later writes take WriteSqlReplicateur.
 */
using RepCommon;
using RepGestionBase.Utilitaire;
using System;
using System.Collections.Generic;
using logger;

namespace RepGestionBase.Replication
{
	[Serializable()]
	public class InsInsertMagic : InstructionInsert
	{
		#region Constructeurs
		public InsInsertMagic()
		{
		}
		public InsInsertMagic(string table, Field[] fields)
			: base(table, fields)
		{
		}
		public InsInsertMagic(string table, Fields fields)
			: base(table, fields)
		{
		}
		public InsInsertMagic(string table, Field[] fields, params AutoCalCul[] AutoCalCul)
			: base(table, fields, AutoCalCul)
		{
		}
		public InsInsertMagic(string table, Fields fields, params AutoCalCul[] AutoCalCul)
			: base(table, fields, AutoCalCul)
		{
		}
		#endregion
		#region Fonctions principales
		protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{
			_InitEnvironement(Operation);

			NoReturn nor = new NoReturn(this, this.Table);
			if (this.TypeInstruction == RepCommon.TypeInstruction.Replicateur)
			{
				WriteSqlReplicateur();
			}
			else
			{
				foreach (AutoCalCul autoCal in _AutoCalCuls)
				{
					// Auto-calculations run before field resolution, so they can read and fill
					// _DicMagic first.
					autoCal.CalCul(this, NoReturns, Operation._EspaceOperation._DicMagic);
				}

				uint id;
				List<Field> fields = new List<Field>();
				bool internalfind = false;
				foreach (Field f in this._Fields)
				{
					if (f is MagicField)
					{
						id = (f as MagicField).MagicID;
						if (f.Value == "")
						{
							if (Operation._EspaceOperation._DicMagic.ContainsKey(id))
							{
								fields.Add(new Field(f.Champ, Operation._EspaceOperation._DicMagic[id].Valeur));
								if (this.ChampInterne() == f.Champ)
								{
									internalfind = true;
								}
							}
							else
							{
								// Only the internal number field may be created here. A new number
								// is computed and registered so that later instructions with the
								// same MagicID reuse it. Example: MagicID 7 with an empty value,
								// absent from _DicMagic and on the internal column, gets
								// CalNoInterne's number, and _DicMagic[7] then holds it.
								if (this.ChampInterne() == f.Champ)
								{
									string interne = this.CalNoInterne().ToString();
									fields.Add(new Field(f.Champ, interne));
									Operation._EspaceOperation._DicMagic.Add(id, new NoReturns.IDRetour(id, interne,true));
									internalfind = true;
								}
								else
								{
									throw new UEG_Exception(0x100009D);
								}
							}
						}
						else
						{
							if (this.ChampInterne() == f.Champ)
							{
								internalfind = true;
							}
							if (!Operation._EspaceOperation._DicMagic.ContainsKey(id))
							{
								Operation._EspaceOperation._DicMagic.Add(id, new NoReturns.IDRetour(id, f.Value,true));
							}
						}
					}
				}
				// Ensures the internal column always gets a value, even when no MagicField named
				// it.
				if (!internalfind)
				{
					string interne = this.CalNoInterne().ToString();
					fields.Add(new Field(this.ChampInterne(), interne));
					
				}
				
				// new fields traitment
				foreach (Field f in fields)
				{
					this._Fields.Add(f);
				}
				
				this._Execute();
			}
			this.TypeInstruction = TypeInstruction.Replicateur;
			NoReturns.Add(nor);
		}
		#endregion
	}
}

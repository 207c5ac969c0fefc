using System;

using TemplateObjet;
using RepCommon;
using RepGestionSQL;

namespace RepGestionBase.Replication
{
	/// <summary>
	/// Permet de créer des instructions de type insert de la base.
	/// </summary>
	public class InstInsNotExist : InstructionInsert
	{
		#region Constructeurs
		/// <summary>
		/// Permet de créer des instructions de type insert de la base
		/// </summary>
		public InstInsNotExist()
		{        }
		/// <summary>
		/// Permet de créer des instructions de type insert de la base
		/// </summary>
		/// <param name="table">Nom de la table</param>
		/// <param name="fields">Paramètres des instructions</param>
		public InstInsNotExist(string table, Field[] fields)
			: base(table, fields)
		{        }
		/// <summary>
		/// Permet de créer des instructions de type insert de la base
		/// </summary>
		/// <param name="table">Nom de la table</param>
		/// <param name="fields">Paramètres des instructions</param>
		public InstInsNotExist(string table, Fields fields)
			: base(table, fields)
		{        }
		/// <summary>
		/// Permet de créer des instructions de type insert de la base
		/// </summary>
		/// <param name="table">Nom de la table</param>
		/// <param name="fields">Paramètres des instructions</param>
		/// <param name="AutoCalCul">Calculs automatiques</param>
		public InstInsNotExist(string table, Field[] fields, params AutoCalCul[] AutoCalCul)
			: base(table, fields, AutoCalCul)
		{        }
		/// <summary>
		/// Permet de créer des instructions de type insert de la base
		/// </summary>
		/// <param name="table">Nom de la table</param>
		/// <param name="fields">Paramètres des instructions</param>
		/// <param name="AutoCalCul">Calculs automatiques</param>
		public InstInsNotExist(string table, Fields fields, params AutoCalCul[] AutoCalCul)
			: base(table, fields, AutoCalCul)
		{        }
		#endregion

		#region Méthodes d'écritures
		/// <summary>
		/// Méthode interne permettant la création des requêtes sql
		/// </summary>
		/// <param name="Operation">Environement d'exécution des requêtes sql</param>
		/// <param name="Version">n° de version</param>
		/// <param name="NoReturns">Liste des retours du no_interne</param>
		protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{
			_InitEnvironement(Operation);

			NoReturn NoInterneLien = new NoReturn(this, _Table);
			if (TypeInstruction == TypeInstruction.Replicateur)
			{
				_ChangeNumeroKey();

				if (!_ExistChampUnique())
				{
					NoInterneLien.No_Interne = Convert.ToInt64(_Fields.ValeurChamp(_ChampInterne));
					_Fields.Add(new Field(ChampInterne(), NoInterneLien.No_Interne.ToString()));
					_ForceNoInterne(NoInterneLien.No_Interne.ToString());
					try
					{
						_Execute();
					}
					catch
					{
						_LogInfos(LoadResources.LoadPack.StringFormat("Erreur de création sans importance numéro {0} de la table {1}", NoInterneLien.No_Interne, _Table));
					}
				}
				else
				{
					string Interne = _ReturnChampUnique();
					string Interne2 = _Fields.ValeurChamp(_ChampInterne);

					if (Interne == "") Interne = Interne2;

					if (Interne != Interne2)
					{
						_GestionMappage(Interne2, Interne);
					}
					NoInterneLien.No_Interne = Convert.ToInt64(Interne);
					_Fields.Add(new Field(ChampInterne(), NoInterneLien.No_Interne.ToString()));
					_ForceNoInterne(NoInterneLien.No_Interne.ToString());
				}
			}
			else
			{
				if (!_ExistChampUnique())
				{
					foreach (AutoCalCul element in _AutoCalCuls)
					{
						element.CalCul(this, NoReturns, Operation._EspaceOperation._DicMagic);
					}

					NoInterneLien.No_Interne = CalNoInterne();

					_Fields.Add(new Field(ChampInterne(), NoInterneLien.No_Interne.ToString()));
					_ForceNoInterne(NoInterneLien.No_Interne.ToString());

					_Execute();
				}
				else
				{
					string Interne = _ReturnChampUnique();
					NoInterneLien.No_Interne = Convert.ToInt64(Interne);
					_Fields.Add(new Field(ChampInterne(), NoInterneLien.No_Interne.ToString()));
					_ForceNoInterne(NoInterneLien.No_Interne.ToString());
				}
			}

			this.TypeInstruction = TypeInstruction.Replicateur;
			if (this.Instructions.Count != 0)
			{

				//Sous instructions
				foreach (Instruction element in Instructions)
				{
					element._WriteSql(Operation, Version, NoReturns);
				}
			}
			NoReturns.Add(NoInterneLien);
		}
		#endregion
	}
}

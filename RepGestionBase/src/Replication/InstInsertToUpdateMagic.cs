using System;
using System.Collections.Generic;
using TemplateObjet;
using RepEnvironment = RepGestionBase.RepEnvironment;
using logger;
using LoadResources;
using RepCommon;

namespace RepGestionBase.Replication
{
	/// <summary>
	/// InstInsertToUpdate génèrera une instruction insert suivit d'instructions Updates...
	/// Pour la méthode, on execute le code suivant:
	/// - Test la pésence du champ UNO...
	/// - Si Present, alors on recherche la valeur...
	/// - Sinon, on Execute un Insert avec comme No_Interne le generateur que nous fournis le Data base sur lequel tourne cette instance RepServeur
	/// - Sinon on Execute un Update sur la table sur le No UNO...
	/// </summary>
	////
	////   __________						  ________________						 ___________________________
	////  |		     |		Recherche de	 |				  |		Sinon			|						  |
	////	|	Uno ?	  |--------Hop------->|  NoUNo == "" ?  |----------------------->|	Insert Sql, avec creation of No_Interne |
	////	|            |					 | 				  |						|							  |
	////   ----------						  ----------------						 ---------------------------
	/////	|  OUI Alors			Si NoUno == ""
	/////	|					
	/////	|						 ___________________					 ____________________________
	/////	|				   Sinon|					 |		 Si				|							   |
	/////	------------------>  |	NoUno -> No_Interne |--------------------->|	Execute un Update et un Insert |
	/////						 |						 |						|							   |
	/////						  -----------------------						 ----------------------------
	public class InstInsertToUpdateMagic : InstructionInsert
	{
		public string[] LocalKeys;

		/// <summary>
		/// Constructeur surchargé...
		/// </summary>
		public InstInsertToUpdateMagic() : base ()
		{
		}

		/// <summary>
		/// Constructeur surchargé...
		/// </summary>
		/// <param name="table"></param>
		/// <param name="fields"></param>
		public InstInsertToUpdateMagic(string table, Field[] fields) : base (table, fields)
		{
		}


		/// <summary>
		/// Constructeur surchargé...
		/// </summary>
		/// <param name="table"></param>
		/// <param name="fields"></param>
		public InstInsertToUpdateMagic(string table, Fields fields) : base (table, fields)
		{
		}


		/// <summary>
		/// Constructeur surchargé...
		/// </summary>
		/// <param name="table"></param>
		/// <param name="fields"></param>
		/// <param name="Keys"></param>
		public InstInsertToUpdateMagic(string table, string[] Keys, Field[] fields) : base (table, fields)
		{
			LocalKeys = Keys;
			for (int i=0; i < LocalKeys.Length; ++i)
				LocalKeys[i] = LocalKeys[i].ToLower();
		}

		/// <summary>
		/// Constructeur surchargé...
		/// </summary>
		/// <param name="table"></param>
		/// <param name="fields"></param>
		/// <param name="Keys"></param>
		public InstInsertToUpdateMagic(string table, string[] Keys, Fields fields): base (table, fields)
		{
			LocalKeys = Keys;
			for (int i=0; i < LocalKeys.Length; ++i)
				LocalKeys[i] = LocalKeys[i].ToLower();
		}

		/// <summary>
		/// Génère la requête une query pour le update d'un No Interne...
		/// </summary>
		/// <param name="Numero"></param>
		/// <returns></returns>
		public virtual string SqlQueryUpdate(string Numero)
		{
			string Values = "";

			foreach (Field Fld in _Fields)
			{
				Values += Fld.Champ + " = " + Fld.SafeValue(_Operation._Environment, _Operation._SqlConnection, false) + ", ";
			}

			Values = Values.TrimEnd(',', ' ');

			string Query = string.Format("UPDATE {0} SET {1} WHERE {2} = '{3}'", _Table, Values, _ChampInterne, Numero);

			return Query;
		}


		/// <summary>
		/// Genère les instructions sql pour le insert to update...
		/// </summary>
		/// <param name="Operation"></param>
		/// <param name="Version"></param>
		/// <param name="NoReturns"></param>
		protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{
			_InitEnvironement(Operation);

			NoReturn NoReturn = new NoReturn(this, _Table);

			if (TypeInstruction == TypeInstruction.Replicateur)
			{
				// Initialiser le code...
				_ChangeNumeroKey();

				// Si pas de champ unique...
				if (!_ExistChampUnique())
				{   //  On reprend le no_interne existant

					NoReturn.No_Interne = Convert.ToInt64(_Fields.ValeurChamp(_ChampInterne));
					_Fields.Add(new Field(ChampInterne(), NoReturn.No_Interne.ToString()));

					// Forcer le numero interne... Avant tout éxécution.
					_ForceNoInterne(NoReturn.No_Interne.ToString());

					// Executer la requete...
					_Execute();
				}
				else
				{	// Nous devons rechercher le champ unique...
					string ChampUNO;

					if (LocalKeys == null)
					{
						ChampUNO = _ReturnChampUnique();
					}
					else
					{
						ChampUNO = _ReturnChampUnique(LocalKeys);
					}

					#region Magics
					// Mettre à jours le mappage des no internes si besoin...
					string NoInterneActuel = _Fields.ValeurChamp(_ChampInterne);

					// On à pas trouvé de concordance, on va donc mettre le champ interne à utiliser...
					if (ChampUNO == "")
						ChampUNO = NoInterneActuel;

					if (ChampUNO != NoInterneActuel)
					{	// Faire le mapping pour les No Internes après les changements dans les DNRam...
						_GestionMappage(NoInterneActuel, ChampUNO);
					}
					#endregion

					// Donc on prend le no interne trouvé
					NoReturn.No_Interne = Convert.ToInt64(ChampUNO);
					// Rajouter pour un éventuel mapping...
					_Fields.Add(new Field(ChampInterne(), NoReturn.No_Interne.ToString()));

					// Forcer le numero interne... Avant tout éxécution.
					_ForceNoInterne(NoReturn.No_Interne.ToString());

					// Executer la requete...
					// On éxécute tout de même... suivit du update pour mettre à jour le reste... Cela remplacera beaucoup de chose...
					// forcer l'éxécution du user des daemons...
					_Execute(SqlQueryUpdate(ChampUNO));
				}
			}
			else
			{
				// Ici, on test si un champ unique existe...
				if (!_ExistChampUnique())
				{   // On crée un tuple avec une numerotation magic
					AvantCreation();

					#region Gère les DicMagic ...
					List<Field> LstFields = new List<Field>();
					bool AddMagicInterne = false;

					foreach (Field Fld in _Fields)
					{	// Si nous avons à faire à un champ magic...
						if (Fld is MagicField)
						{	//
							uint IdMagic = (Fld as MagicField).MagicID;

							if (Fld.Value == "")
							{// Si la donnée est vide, prendre dans le dictionnaire magic la valeur
								if (Operation._EspaceOperation._DicMagic.ContainsKey(IdMagic))
								{	// Exsite patch le champ
									LstFields.Add(new Field(Fld.Champ, Operation._EspaceOperation._DicMagic[IdMagic].Valeur));
									if (ChampInterne() == Fld.Champ)
										AddMagicInterne = true;
								}
								else
								{	// S'il s'agit du numero interne, c'est normal... TypeCreation = TypeMagic...
									if (ChampInterne() == Fld.Champ)
									{	// Calcul du no interne
										string NoInterne = CalNoInterne().ToString();

										LstFields.Add(new Field(Fld.Champ, NoInterne));

										Operation._EspaceOperation._DicMagic.Add(IdMagic, new NoReturns.IDRetour(IdMagic, NoInterne, true));
										AddMagicInterne = true;
									}
									else
										// Gènere une erreur sinon...
										throw new UEG_Exception(16777373);
								}
							}
							else
							{	// Si l'id ne concerne pas le no interne, il faut vérifier qu'il n'existe pas déjà
								// Sinon l'ajouter...
								if (ChampInterne() == Fld.Champ)
									AddMagicInterne = true;

								if (!Operation._EspaceOperation._DicMagic.ContainsKey(IdMagic))
									Operation._EspaceOperation._DicMagic.Add(IdMagic, new NoReturns.IDRetour(IdMagic, Fld.Value, true));
							}
						}
						// FIN traitement des objets magics
					}

					// Si pas d'id magic pour le numero interne...
					if (!AddMagicInterne)
					{
						string NoInterne = CalNoInterne().ToString();
						LstFields.Add(new Field(ChampInterne(), NoInterne));
					}

					// Réinitialiser les valeurs dans les instructions...
					foreach (Field Fld in LstFields)
					{
						_Fields.Add(Fld);
					}
					#endregion

					// Executer la requete...
					// forcer l'éxécution du user des daemons...
					_Execute();
				}
				else
				{	// Sinon on doit retrouver le champ UNO et executer "Equivalent" un Update...
					string ChampUNO;

					if (LocalKeys == null)
					{
						ChampUNO = _ReturnChampUnique();
					}
					else
					{
						ChampUNO = _ReturnChampUnique(LocalKeys);
					}

					#region Gère les DicMagic ...
					List<Field> LstFields = new List<Field>();
					bool AddMagicInterne = false;

					foreach (Field Fld in _Fields)
					{	// Si nous avons à faire à un champ magic...
						if (Fld is MagicField)
						{	//
							uint IdMagic = (Fld as MagicField).MagicID;

							if (Fld.Value == "")
							{	// Si la donnée est vide, prendre dans le dictionnaire magic la valeur
								if (Operation._EspaceOperation._DicMagic.ContainsKey(IdMagic))
								{	// Si existe le patch le champ
									LstFields.Add(new Field(Fld.Champ, Operation._EspaceOperation._DicMagic[IdMagic].Valeur));
								}
								else
								{	// Sinon, il s'agit du numéro interne ont patch la valeur trouvé...
									// Gènere une erreur sinon...
									if (ChampInterne() == Fld.Champ)
									{
										LstFields.Add(new Field(Fld.Champ, ChampUNO));

										Operation._EspaceOperation._DicMagic.Add(IdMagic, new NoReturns.IDRetour(IdMagic, ChampUNO, true));
										AddMagicInterne = true;
									}
									else
										throw new UEG_Exception(16777373);
								}
							}
							else
							{
								// Si l'id ne concerne pas le no internes il faut vérifier qu'il n'existe pas déjà
								// Sinon l'ajouter...
								if (ChampInterne() == Fld.Champ)
									AddMagicInterne = true;

								if (!Operation._EspaceOperation._DicMagic.ContainsKey(IdMagic))
									// Mais si la donné n'est pas vide, il faut la rajouter dans le dictionnaire...
									Operation._EspaceOperation._DicMagic.Add(IdMagic, new NoReturns.IDRetour(IdMagic, Fld.Value, true));
							}
							// FIN Traitement des magics
						}
						// FIN traitement des objets magics
					}
					
					// Si pas d'id magic pour le numero interne...
					if (!AddMagicInterne)
						LstFields.Add(new Field(ChampInterne(), ChampUNO));

					// Réinitialiser les valeurs dans les instructions...
					foreach (Field Fld in LstFields)
					{
						_Fields.Add(Fld);
					}
					#endregion

					// Executer la requete...
					// On éxécute tout de même... Cela remplacera beaucoup de chose...
					// forcer l'éxécution du user des daemons...
					_Execute(SqlQueryUpdate(ChampUNO));
				}
			}
	
			TypeInstruction = TypeInstruction.Replicateur;
			NoReturns.Add(NoReturn);
		}


		/// <summary>
		/// Méthode de déclenchement de l'événement avant la création...
		/// </summary>
		protected virtual void AvantCreation()
		{
		}
	}
}

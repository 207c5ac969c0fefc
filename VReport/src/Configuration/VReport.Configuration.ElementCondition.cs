using System;
using VReport.Constantes;
using VReport.ReportDatas;
using logger;
using RepCommon;
using TemplateObjet;

namespace VReport.Configuration
{
	/// <summary>
	/// Représente une condition sur un élément de rapport matérialesé par un opérande, un opérateur logique, et un deuxième opérande.
	/// </summary>
	[Serializable]
	public class ElementCondition
	{
		/// <summary>
		/// Résultats possibles de l'évaluation d'une condition pour un élément de rapport.
		/// </summary>
		public enum ConditionResult
		{
			/// <summary>résultat inconnu</summary>
			unknow = 0,

			/// <summary>résultat vrai</summary>
			isTrue = 1,

			/// <summary>résultat faux</summary>
			isFalse = 2
		}

		/// <summary>Permet de choisir à la carte de désactiver explicitement une condition sans la détruire</summary>
		public bool IsActive;

		/// <summary>1er opérande (nom de colonne aliasée ou valeur littérale)</summary>
		public string Operand1 = "";

        /// <summary>Opérateur logique</summary>
		public ConditionOperator Operator;

        /// <summary>2nd opérande (nom de colonne aliasée ou valeur littérale)</summary>
		public string Operand2 = "";

        /// <summary>Résolution de l'adresse à l'Op1</summary>
        [NonClone]

        [System.Xml.Serialization.XmlIgnore]
        public object ResolvedOp1;

        /// <summary>Résolution de l'adresse à l'Op2</summary>
        [NonClone]

        [System.Xml.Serialization.XmlIgnore]
        public object ResolvedOp2;

		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public ElementCondition() { }

        /// <summary>
        /// An inactive condition is always false. It is unknown when the first operand did not
        /// resolve. Any exception while comparing gives false.
        /// </summary>
        public ConditionResult Evaluate(DataSetLine DataLine)
        {
            try
            {
                if (!IsActive)
                { return ConditionResult.isFalse; }

                // A null ResolvedOp1 also covers the case where the second operand named a column
                // that was not found, since ResolveOperandes clears both.
                if (ResolvedOp1 == null) return ConditionResult.unknow;

                IComparable Data;
                Data = null;
                if ((ResolvedOp1 != null) && (ResolvedOp1 is ColumnParameter))
                {
                    Data = (IComparable)DataLine.ColumnsDatas[((ColumnParameter)ResolvedOp1).DataStockIndex];
                    // An empty decimal column compares as zero instead of being treated as
                    // missing.
                    if ((Data == null) && ((ColumnParameter)ResolvedOp1).IsDecimal) Data = new Decimal(0);
                }
                else
                    Data = (IComparable)ResolvedOp1;

                IComparable Operande;
                Operande = null;
                if ((ResolvedOp2 != null) && (ResolvedOp2 is ColumnParameter))
                {
                    Operande = (IComparable)DataLine.ColumnsDatas[((ColumnParameter)ResolvedOp2).DataStockIndex];
                    if ((Operande == null) && ((ColumnParameter)ResolvedOp2).IsDecimal) Operande = new Decimal(0);
                }
                else
                    Operande = (IComparable)ResolvedOp2;

                // When either side is null, only some operators fail. Null equals null, and null
                // counts as lower than any value. The combinations that do not return here fall
                // through to true.
                if ((Data == null) || (Operande == null))
                    switch (Operator)
                    {
                        case ConditionOperator.Equality:
                            if ((Data != null) || (Operande != null)) return ConditionResult.isFalse;
                            break;
                        case ConditionOperator.NotEqual:
                            if ((Data == null) && (Operande == null)) return ConditionResult.isFalse;
                            break;
                        case ConditionOperator.Op1HigherOrEqualThanOp2:
                            if (Operande != null) return ConditionResult.isFalse;
                            break;
                        case ConditionOperator.Op1HigherThanOp2:
                            if ((Data == null) && (Operande != null)) return ConditionResult.isFalse;
                            break;
                        case ConditionOperator.Op1LowerOrEqualThanOp2:
                            if (Data != null) return ConditionResult.isFalse;
                            break;
                        case ConditionOperator.Op1LowerThanOp2:
                            if ((Data != null) && (Operande == null)) return ConditionResult.isFalse;
                            break;
                    }
                else
				{

					// The literal "[currentdate]" is replaced by the current time when the
					// condition is evaluated.
					if ((Operande is string) && (Operande as string == "[currentdate]")) Operande = System.DateTime.Now;
					// Formatage des opérandes selon le/les type(s) de colonne
					if (Data.GetType() != Operande.GetType())
					{
						//Si l'opérande 1 n'est pas du même type que l'opérande 2,
						//l'opérande 2 est converti au type de l'opérande 1
						//dans le but de comparer deux objets du même type

						if (Data is decimal)
							Operande = Convert.ToDecimal(Operande);
						else if (Data is DateTime)
						{
							// Dates are compared as formatted SQL date strings, so the comparison
							// is text-based and relies on that format sorting in date order.
							Data = StringSQL.FormatSQLDate((DateTime)Data);
							//L'un des deux peut encore être une date
							if (Operande is DateTime)
								Operande = StringSQL.FormatSQLDate((DateTime)Operande);
							else
								Operande = Operande.ToString();
						}
						else if (Data is bool)
							Operande = Convert.ToBoolean(Operande);
						else
						{
							decimal Nombre;
							if ((Data is int || Data is long || Data is short || Data is byte || Data is uint || Data is ulong || Data is ushort || Data is sbyte)
								&& decimal.TryParse(Operande.ToString(), out Nombre))
							{
								// An integer against a numeric value is compared as two decimals.
								Data = Convert.ToDecimal(Data);
								Operande = Nombre;
							}
							else
							{
							//Conversion de types inappropriée ou inutile:
							Data = Data.ToString();
							// When types are mixed and nothing else applies, both sides are
							// compared as strings.
							Operande = Operande.ToString();
							}
						}
					}
					else
					// cas particulier pour les dates : on formate toujours en dates typées SQL
						if (Data is DateTime)
						{
							Data = StringSQL.FormatSQLDate((DateTime)Data);
							Operande = StringSQL.FormatSQLDate((DateTime)Operande);
						}

					// The switch only rejects. Reaching the end of the method means the condition
					// holds.
					switch (this.Operator)
					{
						case ConditionOperator.Equality:
							if (Data.CompareTo(Operande) != 0) return ConditionResult.isFalse;
							break;
						case ConditionOperator.NotEqual:
							if (Data.CompareTo(Operande) == 0) return ConditionResult.isFalse;
							break;
						case ConditionOperator.Op1HigherOrEqualThanOp2:
							if (Data.CompareTo(Operande) < 0) return ConditionResult.isFalse;
							break;
						case ConditionOperator.Op1HigherThanOp2:
							if (Data.CompareTo(Operande) <= 0) return ConditionResult.isFalse;
							break;
						case ConditionOperator.Op1LowerOrEqualThanOp2:
							if (Data.CompareTo(Operande) > 0) return ConditionResult.isFalse;
							break;
						case ConditionOperator.Op1LowerThanOp2:
							if (Data.CompareTo(Operande) >= 0) return ConditionResult.isFalse;
							break;
						default:
							RensarenLogs.logs.AddWarning(LoadResources.LoadPack.StringFormat("Opérateur «{0}» inconnu lors de la vérification de la condition pour des données", this.Operator));
							return ConditionResult.unknow;
					}
				}
            }
            catch
            {
				//Exception lors de l'évaluation d'une opération, on ignore
                return ConditionResult.isFalse;
            }

            return ConditionResult.isTrue;
        }

        

        /// <summary>
        /// Résoud les opérandes en leur lien d'adresage dans la collection de colonnes du jeu de données passé en paramètre
        /// </summary>
        /// <param name="Set"></param>
        public void ResolveOperandes(global::VReport.ReportDatas.DataSet Set)
        {
            // Both operands are cleared first, so a failed resolution never keeps a stale column.
            ResolvedOp1 = null;
            ResolvedOp2 = null;
            if ((Operand1 == null) || (Operand1 == "")) return;
            foreach (ColumnParameter Colonne in Set._ColumnsDef)
                if (Colonne.IsColumnSearchedForOperandResolution(Operand1))
                {
                    ResolvedOp1 = Colonne;
                    break;
                }
            // Only a second operand starting with "{" is looked up as a column. Anything else is
            // kept as a literal string.
            if ((Operand2 != null) && (Operand2.Length > 1) && (Operand2.Substring(0, 1) == "{"))
            {
                foreach (ColumnParameter Colonne in Set._ColumnsDef)
                    if (Colonne.IsColumnSearchedForOperandResolution(Operand2))
                    {
                        ResolvedOp2 = Colonne;
                        break;
                    }
                if (ResolvedOp2 == null)
                {
                    // A column reference that cannot be resolved cancels the whole condition, so
                    // Evaluate returns unknown.
                    ResolvedOp1 = null; // Impossible pour l'un, impossible pour l'autre, annulation
                    return;
                }
            }
            else ResolvedOp2 = Operand2;
        }

    }
}

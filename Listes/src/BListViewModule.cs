using System;
using System.Windows.Forms;

using Listes;

namespace Listes
{
    public struct BListViewModule
    {
        public object donnee;
        public int Apparence;
        public object Tag;

        /// <summary>
        /// Formats the raw value for the column's display type. Null, and the DBNull that 005 Browse
        /// reads for a NULL column with GetValue, give "". Any failure in a
        /// format step is rethrown as a UEG_Exception, except in the procedure cases, which log the
        /// error and show the translated "Err.".
        /// </summary>
        public string formatText(BColumnHeader Column)
        {
            string result = "";
            if (donnee != null && !(donnee is DBNull))
            {
                try
                {
                    switch (Column._FormatChamp)
                    {
                        case ColumnCasing.Lower when Donnee is string:
                            result = ((string)Donnee).ToLower();
                            break;
                        case ColumnCasing.Upper when Donnee is string:
                            result = ((string)Donnee).ToUpper();
                            break;
                        // toutes les premières lettres en Majuscules
                        case ColumnCasing.Style when Donnee is string:
                            result = TemplateObjet.API.FormatString.Style((string)Donnee);
                            break;
                        case ColumnCasing.StylePrenom when Donnee is string:
                            result = TemplateObjet.API.FormatString.StylePrenom((string)Donnee);
                            break;
                        case ColumnCasing.Duree:
                            result = LoadResources.LoadPack.FormatDuration(Convert.ToInt32(Donnee));
                            break;
                        case ColumnCasing.DateSiFuture:
                            if (Donnee is DateTime)
                            {
                                // Past dates are shown blank; only today and future dates are
                                // displayed.
                                if ((DateTime)Donnee < DateTime.Now)
                                    result = "";
                                else
                                    result = string.Format(LoadResources.LoadPack.CurrentCulture, "{0:d}", (DateTime)Donnee).Trim();
                            }
                            else
                                result = "";
                            break;
                        case ColumnCasing.Date:
                            result = BListView.ReturnDate(Donnee);
                            break;
                        case ColumnCasing.DateTime:
                            // These casts throw when the value is not a DateTime. The outer catch
                            // turns that into a UEG_Exception.
                            result = string.Format(LoadResources.LoadPack.CurrentCulture, "{0:d} {0:T}", (DateTime)Donnee);
                            break;
                        case ColumnCasing.LocalizedDateTime:
                            result = string.Format(LoadResources.LoadPack.CurrentCulture, "{0:d} {0:T}", ((DateTime)Donnee).ToLocalTime());
                            break;
                        case ColumnCasing.Heure:
                            result = string.Format(LoadResources.LoadPack.CurrentCulture, "{0:T}", (DateTime)Donnee);
                            break;
                        case ColumnCasing.Entier:
                            result = BListView.ReturnEntier(Donnee);
                            break;
                        // A figure already formatted as text (the purchase plans' lists) shows
                        // as the default does.
                        case ColumnCasing.Numeric when !(Donnee is string):
                            result = BListView.ReturnDouble(Donnee);
                            break;
                        case ColumnCasing.Entier0:
                            result = BListView.ReturnEntier0(Donnee);
                            break;
                        case ColumnCasing.Numeric0:
                            result = BListView.ReturnDouble0(Donnee);
                            break;
                        // An amount given with its currency symbol (an array) goes to the column's
                        // procedure (PPrix), as the default case gives it.
                        case ColumnCasing.Monetaire when !(donnee is object[] && Column.procStyle != null):
                            result = BListView.ReturnMonetaire(Donnee);
                            break;
                        case ColumnCasing.Pourcentage:
                            result = BListView.ReturnPourcentage(Donnee);
                            break;
                        case ColumnCasing.ProcString:
                        case ColumnCasing.ProcNumeric:
                        case ColumnCasing.StringOrdre:
                        case ColumnCasing.ProcMonnaies:
                        // 005 Browse reads every field of these columns into one array (Browse.cs,
                        // "Unknown"/"UnknowNull"): the column's procedure formats it.
                        case ColumnCasing.Unknown:
                        case ColumnCasing.UnknowNull:
                            if (Column.procStyle != null)
                            {
                                // An array is passed to the procedure as its parameters; any other
                                // value is wrapped as a single parameter.
                                if (this.donnee is object[])
                                {
                                    try
                                    {
                                        result = Column.procStyle(Parametre.CurrentUser.Params, (object[])this.donnee);
                                    }
                                    catch (Exception e)
                                    {
                                        result = LoadResources.LoadPack.Translate("Err.");
                                        logger.RensarenLogs.logs.AddEntry(logger.LogType.Error, new logger.UEG_Exception(e, 33554574));
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        result = Column.procStyle(Parametre.CurrentUser.Params, new object[] { this.donnee });
                                    }
                                    catch (Exception e)
                                    {
                                        result = LoadResources.LoadPack.Translate("Err.");
                                        logger.RensarenLogs.logs.AddEntry(logger.LogType.Error, new logger.UEG_Exception(e, 33554574));
                                    }
                                }
                            }
                            // Without a procedure, a StringOrdre column shows its original string.
                            else if (Column._FormatChamp == ColumnCasing.StringOrdre)
                                result = Donnee.ToString();
                            break;
                        case ColumnCasing.Icone:
                            break;
                        case ColumnCasing.ProcGT:
                        case ColumnCasing.SelonType:
                            
                                result = BListView.ReturnFormat(Donnee);
                            break;
                        case ColumnCasing.Boolean:
                            // In a checkbox column the box shows the value, so the text is left
                            // blank.
                            if(Column._CheckBox)
                                result = "";
                            else if (Convert.ToBoolean(Donnee))
                                result = LoadResources.LoadPack.Translate("Oui");
                            else
                                result = LoadResources.LoadPack.Translate("Non");
                            break;
                        // A number or a date in a text format shows as the default does.
                        default:
                            // The formats that 005 Browse's AutoFormat gives with a procedure (Code,
                            // Nom, ...) keep their fields as an array: the procedure formats them.
                            if (Column.procStyle != null && this.donnee is object[])
                                result = Column.procStyle(Parametre.CurrentUser.Params, (object[])this.donnee);
                            else
                                result = Donnee.ToString();
                            break;
                    }

                }
                catch (Exception e)
                {
                    // on impose l'utilisation de l'UEG pour palier aux problémes de datas non compatibles avec la colonne!
                    throw new logger.UEG_Exception(e, 16777226);
                }
            }
            return result;
        }

        

        /// <summary>
        /// Renvoi la donnée formatée pour être visualisée
        /// </summary>
        public string Text
        {
            get
            {
                if (donnee != null)
                    return donnee.ToString();
                return "";
            }
            set
            {
                this.donnee = value;
            }
        }

        /// <summary>
        /// Renvoi la donnée sous forme de datetime
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                if(donnee is DateTime)
                    return (DateTime)this.Donnee;
                // Any non-DateTime value reads as DateTime.MinValue.
                return DateTime.MinValue;
            }
            set
            {
                this.donnee = value;
            }
        }

        /// <summary>
        /// Renvoi la donnée sous forme entière
        /// </summary>
        public Int64 Int64
        {
            get
            {
                // Only int, long and short are converted; any other type, including double, reads
                // as 0.
                if (donnee is int || donnee is Int64 || donnee is Int16)
                    return Convert.ToInt64(this.Donnee);
                return 0;
            }
            set
            {
                this.donnee = value;
            }
        }

        /// <summary>
        /// Renvoi la donnée sous forme decimale
        /// </summary>
        public double Double
        {
            get
            {
                if (donnee is double )
                    return (double)this.donnee;
                return 0;
            }
            set
            {
                this.donnee = value;
            }
        }

        /// <summary>
        /// Renvoi la donnée sous forme decimale
        /// </summary>
        public decimal Decimal
        {
            get
            {
                if (donnee is decimal)
                    return (decimal)this.donnee;
                // Falls back to converting other types; anything that cannot be converted reads as
                // 0.
                try
                {
                    return Convert.ToDecimal(donnee);
                }
                catch
                {
                    return new decimal(0);
                }
            }
            set
            {
                this.donnee = value;
            }
        }

        /// <summary>
        /// Permet de voir la donnée
        /// </summary>
        public object Donnee
        {
            get
            {
                // Null reads as "", so callers using Donnee never receive null.
                if (donnee != null)
                    return donnee;
                return "";
            }
            set
            {
                this.donnee = value;
            }
        }

        /// <summary>
        /// Permet de voir la donnée
        /// </summary>
        public object[] Donnees
        {
            get
            {
                try
                {
                    return donnee as object[];
                }
                catch
                {
                    return null;
                }
            }
            set
            {
                this.donnee = value;
            }
        }

        public CheckState Check
        {
            get 
            {
                // The check state is stored in Tag. Anything else in Tag reads as Unchecked.
                if (Tag is CheckState)    
                    return (CheckState)Tag;
                return CheckState.Unchecked;
            }
            set 
            { 
                Tag = value;
            }
        }

        public BListViewModule(object donnee)
        {
            this.donnee = donnee;
            this.Apparence = 0;
            this.Tag = null;
        }
        public BListViewModule(object donnee, int apparance)
        {
            this.Apparence = apparance;
            this.donnee = donnee;
            this.Tag = null;
        }
    }
}

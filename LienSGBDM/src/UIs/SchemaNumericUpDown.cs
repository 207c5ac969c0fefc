/*
 * A numeric input whose bounds and decimal places come from a table column's description rather
 * than from the designer. Setting FileSchema, Champs, Negatif or AutoIntervale, or a table change
 * raised by the schema, reruns FixRestriction. FixRestriction looks up the column and derives
 * DecimalPlaces from its type and Taille, plus Minimum and Maximum when AutoIntervale is on. While
 * AutoIntervale is on, the overridden Minimum and Maximum setters ignore assigned values, so only
 * FixRestriction changes the range, through the base setters. Unsupported column types throw from
 * whichever setter started the recalculation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;
using LoadResources;
using RepCommon;
using logger;
using Parametre;

namespace LienSGBDM.UIs
{
    public class SchemaNumericUpDown : VNumericUpDown
    {
        /// <summary>
        /// Container created by InitializeComponent and disposed together with the control.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        /// <summary>
        /// When false, the derived ranges start at 0; when true, they reach down to the type's
        /// negative bound.
        /// </summary>
        bool _Negatif = false;
        /// <summary>
        /// Column description found by the last successful FixRestriction run; null until one
        /// succeeds.
        /// </summary>
        DescriptionChamp _DescriptionChamp;

        [DefaultValue(false)]
        [Browsable(true)]
        [Category("Comportement")]
        [Description("Retourne ou definit si les négatifs font partie de l'interval de saisie des nombres")]
        public bool Negatif
        {
            get
            {
                return _Negatif;
            }
            set
            {
                _Negatif = value;
                FixRestriction();
            }
        }

        /// <summary>
        /// Defaults to true, so the range is computed from the column unless this is switched off.
        /// </summary>
        bool _AutoIntervale = true;
        [DefaultValue(true)]
        [Browsable(true)]
        [Category("Comportement")]
        [Description("Retourne ou définit si l'interval de saisie des nombres est calculé automatiquement")]
        public bool AutoIntervale
        {
            get
            {
                return _AutoIntervale;
            }
            set
            {
                _AutoIntervale = value;
                FixRestriction();
            }
        }

        [DefaultValue(typeof(decimal), "100")]
        [Browsable(true)]
        [Category("Données")]
        [Description("Maximun")]
        public override decimal Maximum
        {
            get
            {
                return base.Maximum;
            }
            set
            {
                // Assignments are dropped while AutoIntervale is on, including values written by
                // the designer.
                if (!_AutoIntervale)
                    base.Maximum = value;
            }
        }

        [DefaultValue(typeof(decimal), "0")]
        [Browsable(true)]
        [Category("Données")]
        [Description("Minimum")]
        public override decimal Minimum
        {
            get
            {
                return base.Minimum;
            }
            set
            {
                if (!_AutoIntervale)
                    base.Minimum = value;
            }
        }

        FileSchema _FileSchema;
        [DefaultValue(null)]
        [Browsable(true)]
        [Category("Table")]
        [Description("Retourne ou définit le FileSchema associé à SchemaTextBox")]
        public FileSchema FileSchema
        {
            get
            {
                return _FileSchema;
            }
            set
            {
                _FileSchema = value;
                // This subscription keeps the range in step when the schema switches table; each
                // assignment adds another handler.
                _FileSchema.ChangementDeLaTable += new EventHandler(_FileSchema_ChangementDeLaTable);
                FixRestriction();
            }
        }

        string _Champs = "";
        [DefaultValue("")]
        [Browsable(true)]
        [Category("Table")]
        [Description("Retourne ou définit le champ de la table SQL utilisé")]
        public string Champs
        {
            get
            {
                return _Champs;
            }
            set
            {
                // Stored lowercased, and only the part after the last dot is looked up, so
                // "t.prix" and "prix" name the same column.
                _Champs = value.ToLower();
                FixRestriction();
            }
        }

        public DescriptionChamp DescriptionChamp
        {
            get
            {
                return _DescriptionChamp;
            }
        }

        public SchemaNumericUpDown()
            : base()
        {
            InitializeComponent();            
        }

        /// <summary>
        /// Does nothing in design mode, without a schema or a column name, or before the schema has
        /// table information. Otherwise a missing column throws UEG_Exception.
        /// </summary>
        private void FixRestriction()
        {
            if ((Params.DesignMode == false) && (_FileSchema != null) && (_Champs != ""))
            {
                if (_FileSchema.InfoTable == null)
                    return;
                string[] SChamps = _Champs.Split('.');
                _DescriptionChamp = _FileSchema.InfoTable.Champs.ReturnObject(SChamps[SChamps.Length - 1]);
                if (_DescriptionChamp == null)
                {
                    throw new UEG_Exception(16777219, (string)LoadResources.LoadPack.StringFormat("Le champ \"{1}\" n'existe pas dans la table {0}", _FileSchema.InfoTable.Table, _Champs));
                }

                // A Taille of -1 is treated as unsupported for every type and leads to the final
                // exception.
                if (_DescriptionChamp.Taille != -1)
                {
                    switch (_DescriptionChamp.TypeChamp.ToLower())
                    {
                        case "bpchar":
                        case "varchar":
                        case "char":
                            throw new Exception((string)string.Format("Type de donnée {0} n'est pas pris en charge par SchemaNumericUpDown, utilisez SchemaTextBox pour le champ \"{1}\"", _DescriptionChamp.TypeChamp, _Champs));
                        case "date":
                            throw new Exception("Utilisez AvDate pour le type de champ \"date\"");
                        case "int2":
                        case "int4":
                        case "int8":
                            // Here Taille is the byte width: 2, 4 and 8 map to the Int16, Int32
                            // and Int64 ranges, and any other width throws.
                            DecimalPlaces = 0;
                            if (_AutoIntervale)
                            {
                                switch ((int)_DescriptionChamp.Taille)
                                {
                                    case 2:
                                        base.Maximum = 32767;
                                        break;
                                    case 4:
                                        base.Maximum = Int32.MaxValue;
                                        break;
                                    case 8:
                                        base.Maximum = Int64.MaxValue;
                                        break;
                                    default:
                                        throw new Exception((string)string.Format("Les valeurs entières de taille {0} ne sont pas prises en compte", _DescriptionChamp.Taille));
                                }
                                if (_Negatif == false)
                                    base.Minimum = 0;
                                else
                                {
                                    switch ((int)_DescriptionChamp.Taille)
                                    {
                                        case 2:
                                            base.Minimum = -32768;
                                            break;
                                        case 4:
                                            base.Minimum = Int32.MinValue;
                                            break;
                                        case 8:
                                            base.Minimum = Int64.MinValue;
                                            break;
                                        default:
                                            throw new Exception((string)string.Format("Les valeurs entière de taille {0} ne sont pas prise en compte", _DescriptionChamp.Taille));
                                    }
                                }
                            }
                            break;
                        case "numeric":
                            // Taille packs the count of integer digits in its whole part and the
                            // scale in its fractional part times 100, truncated to an int.
                            DecimalPlaces = (int)((_DescriptionChamp.Taille - Math.Truncate(_DescriptionChamp.Taille)) * 100);
                            // A scale of 4 is replaced by the user's decimal-size setting.
                            if (DecimalPlaces == 4)
                                DecimalPlaces = CurrentUser.Params.Comportement.TailleDecimal;
                            if (_AutoIntervale)
                            {
                                // With Taille 5 and 2 decimals, the maximum is 99999.99. If
                                // negatives are allowed, the minimum is -9999.99, one integer
                                // digit fewer.
                                base.Maximum = GenerationMaxDecimal((int)_DescriptionChamp.Taille, DecimalPlaces);
                                if (_Negatif == false)
                                    base.Minimum = 0;
                                else
                                    base.Minimum = -GenerationMaxDecimal((int)_DescriptionChamp.Taille - 1, DecimalPlaces);
                            }
                            break;
                        case "float8":
                        case "float4":
                        case "float16":                            
                            DecimalPlaces = CurrentUser.Params.Comportement.TailleDecimal;
                            if (_AutoIntervale)
                            {
                                // Sizes 4, 6 and 8 all get the full decimal range; any other size
                                // throws.
                                switch ((int)_DescriptionChamp.Taille)
                                {
                                    case 4:
                                        base.Maximum = Decimal.MaxValue;
                                        break;
                                    case 6:
                                        base.Maximum = Decimal.MaxValue;
                                        break;
                                    case 8:
                                        base.Maximum = Decimal.MaxValue;
                                        break;
                                    default:
                                        throw new Exception((string)string.Format("Les flottante entière de taille {0} ne sont pas prise en compte", _DescriptionChamp.Taille));
                                }
                                if (_Negatif == false)
                                    base.Minimum = 0;
                                else
                                {
                                    switch ((int)_DescriptionChamp.Taille)
                                    {
                                        case 4:
                                            base.Minimum = decimal.MinValue;
                                            break;
                                        case 6:
                                            base.Minimum = decimal.MinValue;
                                            break;
                                        case 8:
                                            base.Minimum = decimal.MinValue;
                                            break;
                                        default:
                                            throw new Exception((string)string.Format("Les valeurs flottante de taille {0} ne sont pas prise en compte", _DescriptionChamp.Taille));
                                    }
                                }
                            }
                            break;
                        default:
                            throw new Exception((string)string.Format("Type de donnée {0} n'est pas pris en charge par SchemaTextBox pour le champ \"{1}\"", _DescriptionChamp.TypeChamp, _Champs));
                    }
                }
                else
                    throw new Exception((string)string.Format("Type de donnée {0} n'est pas pris en charge par SchemaTextBox pour le champ \"{1}\"", _DescriptionChamp.TypeChamp, _Champs));
            }
        }

        /// <summary>
        /// Builds PEntier nines, then the currency decimal separator of LoadPack's culture, then
        /// PDecimal nines, and parses the result; (3, 2) gives 999.99. Convert.ToDecimal parses
        /// with the current thread culture, and any string it rejects, including one too large for
        /// decimal, falls back to decimal.MaxValue.
        /// </summary>
        private decimal GenerationMaxDecimal(int PEntier, int PDecimal)
        {
            string SMax = "";
            for (int i = 0; i < PEntier; i++)
            {
                SMax += "9";
            }
            SMax += LoadPack.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
            for (int i = 0; i < PDecimal; i++)
            {
                SMax += "9";
            }
            try
            {
                return Convert.ToDecimal(SMax);
            }
            catch
            {
                return decimal.MaxValue;
            }
        }

        /// <summary>
        /// A table change repeats the column lookup and range derivation, and can throw just as the
        /// setters can.
        /// </summary>
        private void _FileSchema_ChangementDeLaTable(object sender, EventArgs e)
        {
            FixRestriction();
        }
    }
}

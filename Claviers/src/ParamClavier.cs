/*
 * Loads the default keyboard's key-sequence table from the database and turns each stored key into
 * a SendKeys-style string. OnChangementDeClavier starts a Traitment only when the replicator link
 * is authenticated, passing ClavierDefaut as context data. Its TraitmentProc calls
 * CreateCodeTouches and stores the result in ContextReturnData, and its GraphicProc copies that
 * result into VForm.CodeTouches. CreateCodeTouches runs a query whose rows reader_DatasTraitment
 * folds into a CodeTouches collection, converting each row with ConvertKeys.
 */
using LienSGBDM;
using RepGestionSQL;
using ObnoTor;
using System.Windows.Forms;
using DesignProgress;
using TemplateObjet;

namespace Claviers
{
    public class ParamClavier
    {
        /// <summary>
        /// code du clavier par défaut
        /// </summary>
        public static string ClavierDefaut = ((int)TypeEnregVentes.SA_Facture).ToString();



        /// <summary>
        /// convertit un touches en code sendkeys
        /// </summary>
        public static string ConvertKeys(Keys Keys)
        {
            // Modifier prefixes are appended in the fixed order Alt, Control, Shift, so
            // Ctrl+Shift+Enter gives "^+{ENTER}".
            string result = "";
            if ((Keys & Keys.Alt) == Keys.Alt)
	        {
                result += "%";
	        }
            if ((Keys & Keys.Control) == Keys.Control)
            {
                result += "^";
            }
            if ((Keys & Keys.Shift) == Keys.Shift)
            {
                result += "+";
            }

            // Masking with KeyCode drops the modifier bits, so the switch matches the bare key
            // whatever modifiers were held.
            switch (Keys & Keys.KeyCode)
            {
                case Keys.Back:
                    result += "{BS}";
                    break;
                case Keys.Capital:
                    result += "{CAPSLOCK}";
                    break;
                case Keys.Enter:
                    result += "{ENTER}";
                    break;
                case Keys.Tab:
                    result += "{TAB}";
                    break;
                case Keys.Decimal:
                    result += "{.}";
                    break;
                case Keys.Attn:
                    result += "{BREAK}";
                    break;
                case Keys.Delete:
                    result += "{DEL}";
                    break;
                case Keys.Down:
                    result += "{DOWN}";
                    break;
                case Keys.End:
                    result += "{END}";
                    break;
                case Keys.Escape:
                    result += "{ESC}";
                    break;
                case Keys.Help:
                    result += "{HELP}";
                    break;
                case Keys.Home:
                    result += "{HOME}";
                    break;
                case Keys.Insert:
                    result += "{INS}";
                    break;
                case Keys.Left:
                    result += "{LEFT}";
                    break;
                case Keys.NumLock:
                    result += "{NUMLOCK}";
                    break;
                case Keys.PageDown:
                    result += "{PGDN}";
                    break;
                case Keys.PageUp:
                    result += "{PGUP}";
                    break;
                case Keys.PrintScreen:
                    result += "{PRTSC}";
                    break;
                case Keys.Right:
                    result += "{RIGHT}";
                    break;
                case Keys.Scroll:
                    result += "{SCROLLLOCK}";
                    break;
                case Keys.Up:
                    result += "{UP}";
                    break;
                case Keys.F1:
                case Keys.F2:
                case Keys.F3:
                case Keys.F4:
                case Keys.F5:
                case Keys.F6:
                case Keys.F7:
                case Keys.F8:
                case Keys.F9:
                case Keys.F10:
                case Keys.F11:
                case Keys.F12:
                case Keys.F13:
                case Keys.F14:
                case Keys.F15:
                case Keys.F16:
                    // The enum name is reused as the SendKeys token, so F5 gives "{F5}".
                    result += "{" + (Keys & Keys.KeyCode).ToString() + "}";
                    break;
                case Keys.Add:
                    result += "{ADD}";
                    break;
                case Keys.Subtract:
                    result += "{SUBTRACT}";
                    break;
                case Keys.Multiply:
                    result += "{MULTIPLY}";
                    break;
                case Keys.Divide:
                    result += "{DIVIDE}";
                    break;
                // Numeric keypad digits become plain digit characters rather than braced codes.
                case Keys.NumPad0:
                    result += "0";
                    break;
                case Keys.NumPad1:
                    result += "1";
                    break;
                case Keys.NumPad2:
                    result += "2";
                    break;
                case Keys.NumPad3:
                    result += "3";
                    break;
                case Keys.NumPad4:
                    result += "4";
                    break;
                case Keys.NumPad5:
                    result += "5";
                    break;
                case Keys.NumPad6:
                    result += "6";
                    break;
                case Keys.NumPad7:
                    result += "7";
                    break;
                case Keys.NumPad8:
                    result += "8";
                    break;
                case Keys.NumPad9:
                    result += "9";
                    break;
                default:
                    // Any other key is written as the character whose code is the Keys value, so
                    // Keys.A alone (65) gives "A".
                    result += ((char)Keys).ToString();
                    break;
            }

            return result;
        }

        /// <summary>
        /// a appeler en cas de changement du clavier par defaut
        /// Lance le téléchargement du nouveau clavier
        /// </summary>
        public static void OnChangementDeClavier()
        {
            // When the Authentificated flag is not set, nothing is loaded and VForm.CodeTouches
            // keeps its previous value.
            if ((SGBDM.Replicateur.LinkState & RepClient.Constantes.RepLinkStatus.Authentificated) == RepClient.Constantes.RepLinkStatus.Authentificated)
            {
                Traitment traitment = new Traitment();
                traitment.TraitmentProc += new Traitment.TraitmentEventHandler(Traitment_TraitmentProc);
                // The keyboard code is captured into ContextData here, so the load uses the value
                // ClavierDefaut holds at launch.
                traitment.ContextData = ClavierDefaut;
                traitment.GraphicProc += new Traitment.TraitmentEventHandler(Traitment_GraphicProc);
                // GraphicProc reads the value that TraitmentProc stored in ContextReturnData, so
                // it depends on TraitmentProc having run first.
                traitment.BeginExecute(WindowsManager.Manager.MainWindow);
            }
        }

        private static void Traitment_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            // The Traitment is passed on so that the query runs under it and its cancellation
            // checks apply.
            CodeTouches oCodeTouches = CreateCodeTouches((string)Source.ContextData, Source);
            Source.ContextReturnData = oCodeTouches;
        }

        private static void Traitment_GraphicProc(Traitment Source, ProgressStats Stats)
        {
            VForm.CodeTouches = (CodeTouches)Source.ContextReturnData;
        }

        /// <summary>
        /// Création d'un code de touches en fonction d'un No_TypeClavier
        /// </summary>
        public static CodeTouches CreateCodeTouches(string No_TypeClaviers, Traitment Source)
        {
            CodeTouches CodeTouches = new CodeTouches();
            // Doubling single quotes keeps the value inside the SQL string literal, so a'b becomes
            // a''b. A null value stays null, and string.Format writes it as empty text.
            string noTypeClaviersSql = No_TypeClaviers == null ? null : No_TypeClaviers.Replace("'", "''");
            // Ordering by no_touches and then ordre keeps each key's sequence rows together and in
            // order, which the grouping in reader_DatasTraitment relies on. The WHERE filter on t
            // also drops rows with no matching touches row.
            SQLReader reader = new SQLReader(string.Format("SELECT s.touche, s.no_touches, t.touche " +
                                                            "FROM sequencetouches AS s " +
                                                            "LEFT JOIN touches AS t ON(s.no_touches = t.no_touches) " +
                                                            "WHERE t.no_typeclaviers ='{0}' ORDER BY s.no_touches,s.ordre", noTypeClaviersSql));
            reader.DatasTraitment += new SQLReader.DataTraitmentEventHandler(reader_DatasTraitment);
            reader.ContextData = CodeTouches;
            reader.Execute(Source);


            // The returned object is the same instance that reader_DatasTraitment fills through
            // ContextData.
            return CodeTouches;
        }

        private static void reader_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            CodeTouches oCodeTouches = (CodeTouches)Reader.ContextData;
            string actualno_touche = "";
            // Column 0 is a key of the sequence, column 1 is the sequence id read as text, and
            // column 2 is the trigger key's code.
            while (SqlDataResult.DataReader.Read())
            {
                // Checking for cancellation on each row lets a long read stop early.
                Reader.CancelCheck();
                char touche = (char)SqlDataResult.DataReader.GetInt32(2);

                // A new entry starts whenever the sequence id changes. For example, rows (1, A),
                // (1, B), (2, C) give one entry "AB" for the first trigger key and "C" for the
                // second.
                if (actualno_touche != SqlDataResult.DataReader.GetString(1))
                {
                    oCodeTouches.Add(touche, "");
                    actualno_touche = SqlDataResult.DataReader.GetString(1);
                }
                // Appends the converted key to the current trigger's string, building the full
                // sequence in ordre order.
                oCodeTouches[touche] += ConvertKeys((Keys)SqlDataResult.DataReader.GetInt32(0));
            }
        }


    }


}

/*
 * Rewrites SQL text according to the two static currency settings. ModifQueryMonnaie finds each
 * GETPRIX( call, uses PosFermetureParentheses to locate the matching ')', keeps only the call's
 * first top-level argument via ChampAvecFonction, and finally puts DefautMonnaies in place of
 * "mdefault". ExtractChamps splits a list on commas that sit outside parentheses.
 */
using System;
using System.Collections;
using LoadResources;
using MelnoBex;
using RepGestionBase;
using logger;
using RepCommon.Constantes;
using TemplateObjet;
using System.Windows.Forms;
using RepCommon;

namespace LienSGBDM
{
    public class SqlUtilitaire
    {
        #region MultiMonnaie
        static public bool MultiMonnaieActif = false;
        static public string DefautMonnaies = "1024";
        #endregion

        #region Gestion des fonctions SQL

        /// <summary>
        /// A depth counter makes commas count as separators only at depth 0, so "a,f(b,c),d" gives
        /// "a", "f(b,c)" and "d". An empty string gives one empty element.
        /// </summary>
        static public string[] ExtractChamps(string StringAAnalyser)
        {
            int Ouvrant = 0;
            int Append = 0;
            ArrayList EBuild = new ArrayList();
            for (int pos = 0; pos < StringAAnalyser.Length; pos++)
            {
                if (StringAAnalyser[pos] == '(')
                    Ouvrant++;
                else
                    if (StringAAnalyser[pos] == ')')
                    Ouvrant--;
                else
                    if ((StringAAnalyser[pos] == ',') && (Ouvrant == 0))
                {
                    EBuild.Add((string)(StringAAnalyser.Substring(Append, pos - Append)));
                    Append = pos + 1;
                }
            }

            EBuild.Add((string)(StringAAnalyser.Substring(Append, StringAAnalyser.Length - Append)));
            string[] ReturnValue = new string[EBuild.Count];
            for (int i = 0; i < EBuild.Count; i++)
            {
                ReturnValue[i] = (string)((ArrayList)EBuild)[i];
            }
            return ReturnValue;
        }

        /// <summary>
        /// pos is expected to point just past an opening parenthesis, which is why the count starts
        /// at 1. Returns the index of the ')' that brings the count to 0, or 0 when there is none.
        /// </summary>
        static public int PosFermetureParentheses(string StringAAnalyser, int pos)
        {
            int Compte = 1;
            for (int i = pos; i < StringAAnalyser.Length; i++)
            {
                if (StringAAnalyser[i] == '(')
                    Compte++;
                else
                    if (StringAAnalyser[i] == ')')
                    Compte--;

                if (Compte == 0)
                    return i;
            }
            return 0;
        }

        /// <summary>
        /// Returns the text before the first comma at depth 0, or an empty string when there is no
        /// such comma.
        /// </summary>
        static public string ChampAvecFonction(string StringAAnalyser)
        {
            int Compte = 0;

            for (int pos = 0; pos < StringAAnalyser.Length; pos++)
            {
                if (StringAAnalyser[pos] == '(')
                    Compte++;
                else
                    if (StringAAnalyser[pos] == ')')
                    Compte--;

                if ((Compte == 0) && (StringAAnalyser[pos] == ','))
                    return StringAAnalyser.Substring(0, pos);
            }
            return "";
        }

        static public string ModifQueryMonnaie(string SQuery, bool PasDeMultiMonnaie)
        {
            // Stripping is skipped only when MultiMonnaieActif and PasDeMultiMonnaie are both
            // true. Both paths replace "mdefault".
            if (!MultiMonnaieActif || !PasDeMultiMonnaie)
            {
                string LQuery = SQuery.ToUpper();
                int pos = 0;
                do
                {
                    // The search runs on the uppercased copy so GETPRIX matches in any case, while
                    // substrings are cut from the original text at the same positions.
                    pos = LQuery.IndexOf("GETPRIX(", pos);
                    if (pos != -1)
                    {
                        int Fin = PosFermetureParentheses(LQuery, pos + 8);
                        // For GETPRIX(prix,m1) the slice is "prix,m1)" and the kept text is
                        // "prix". A single-argument call yields an empty string, so the whole call
                        // is removed.
                        string ChampsAffiche = ChampAvecFonction(SQuery.Substring(pos + 8, Fin - pos - 8 + 1));

                        SQuery = SQuery.Replace(SQuery.Substring(pos, Fin - pos + 1), ChampsAffiche);
                        // pos is not advanced, so the next search starts again at the replaced
                        // text and also finds a GETPRIX nested in the kept argument.
                        LQuery = SQuery.ToUpper();
                    }
                } while (pos != -1);

                // Replace is case-sensitive, so only the lowercase token is substituted.
                return SQuery.Replace("mdefault", DefautMonnaies);
            }
            else
            {
                return SQuery.Replace("mdefault", DefautMonnaies);
            }
        }

        static public string ModifQueryMonnaie(string SQuery)
        {
            // The one-argument form strips GETPRIX unless multi-currency is active.
            return ModifQueryMonnaie(SQuery, true);
        }
        #endregion
    }
}

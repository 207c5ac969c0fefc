/*
 * Formats print preparation type and status values for display, and writes print-preparation
 * actions to the application log through the replicator. Both formatters follow one pattern: they
 * read the first reader value as an enum or an integer, fetch its description and keep the part
 * before '='. The two Log overloads build the same French message. One sends a single preparation
 * through a new progress traitment, and the other sends a batch in one call on a traitment the
 * caller gives.
 */
using System;
using System.Windows.Forms;
using RepGestionBase;
using RepGestionBase.Utilitaire;
using RepGestionBase.Utilitaire.TacheCron;
using System.Collections;
using System.Collections.Generic;
using RepClient;
using TemplateObjet;
using TemplateObjet.API;
using ParamsControl = TemplateObjet.ParamsControl;
using LienSGBDM;
using EditionsSpec;
using RepGestionSQL;
using ObnoTor;
using LanveTo;
using Parametre;
using LoadResources;
using Browse;
using Filters;
using RepCommon;
using System.Data.SqlClient;

namespace CronDesigner.PreparationImpression
{
    public class ManagePrepaImpression
    {
        /// <summary>
        /// Reader[0] may already be a TypeImpression or any value that Convert.ToInt32 accepts,
        /// such as 2 or "2". A description "A = B" yields the styled text of "A". Any failure,
        /// including an empty Reader, returns an empty string.
        /// </summary>
        public static string PTypeImpression(ParamsControl.ParamsValues UserParam, params object[] Reader)
        {
            try
            {
                TypeImpression type;
                if (Reader[0] is TypeImpression)
                {
                    type = (TypeImpression)Reader[0];
                }
                else
                {
                    type = (TypeImpression)(Convert.ToInt32(Reader[0]));
                }

                string[] des = EnumDescription.ReturnDescription(type).Split('=');
                return FormatString.Style(des[0].Trim());
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Follows the same steps as PTypeImpression for StatutImpression, but returns the trimmed
        /// text without FormatString.Style.
        /// </summary>
        public static string PStatutImpression(ParamsControl.ParamsValues UserParam, params object[] Reader)
        {
            try
            {
                StatutImpression statut;
                if (Reader[0] is StatutImpression)
                {
                    statut = (StatutImpression)Reader[0];
                }
                else
                {
                    statut = (StatutImpression)(Convert.ToInt32(Reader[0]));
                }

                string[] des = EnumDescription.ReturnDescription(statut).Split('=');
                return des[0].Trim();
            }
            catch
            {
                return "";
            }
        }
        public static void Log(TypeAction action, string no_prepa, string libelle, int nbpages, VForm parent)
        {
            // Placeholder {5} is the page count, which is the last argument, so the order in the
            // text differs from the argument order. Only the short date is recorded, not the time.
            string mes = LoadPack.StringFormat("{0} de la préparation n°{1} - {2} ({5} page(s)), le {3}, par le profil {4}.",
                                                            EnumDescription.ReturnDescription(action).Split('=')[0].Trim(),
                                                            ProcedureFormatage.PCode(Parametre.CurrentUser.Params, no_prepa),
                                                            libelle,
                                                            DateTime.Now.ToShortDateString(),
                                                            FormatString.Style(Parametre.CurrentUser.Params.Username),
                                                            nbpages
                                                      );
            // The log title is the part of the action's description before '='.
            LogWriter lw = new LogWriter(EnumDescription.ReturnDescription(action).Split('=')[0].Trim(), TypeLogApplicatif.PrepasImpressions);
            lw.Add(mes, Typeligne.Information);

            DesignProgress.Traitment t = new DesignProgress.Traitment();
            // The replicator call runs in the traitment handler started by BeginExecute on parent,
            // and a non-OK answer code is raised there as RepException.
            t.TraitmentProc += (Source, Stats) =>
            {
                RepMessage message = SGBDM.SendToReplicateur(Source, lw.InstructionsWrite());
                if (message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                {
                    throw new RepException(message);
                }
            };

            t.BeginExecute(parent);
        }
        public static void Log(ProgressTraitment LogTraitment, TypeAction action, IEnumerable<ParamsImpression> prepas)
        {
            LogWriter lw = new LogWriter(EnumDescription.ReturnDescription(action).Split('=')[0].Trim(), TypeLogApplicatif.PrepasImpressions);

            string mes;
            // Each preparation adds one line to a single writer; an empty sequence still sends the
            // writer's instructions.
            foreach (var pprint in prepas)
            {
                mes = LoadPack.StringFormat("{0} de la préparation n°{1} - {2} ({5} page(s)), le {3}, par le profil {4}.",
                                                                EnumDescription.ReturnDescription(action).Split('=')[0].Trim(),
                                                                ProcedureFormatage.PCode(Parametre.CurrentUser.Params, pprint.NoPrepa),
                                                                pprint.libelle,
                                                                DateTime.Now.ToShortDateString(),
                                                                FormatString.Style(Parametre.CurrentUser.Params.Username),
                                                                pprint.nbpages
                                                          );
                lw.Add(mes, Typeligne.Information);
            }
            // All lines are sent in one call on the caller's traitment, and a non-OK answer is
            // thrown straight to the caller.
            RepMessage message = SGBDM.SendToReplicateur(LogTraitment, lw.InstructionsWrite());
            if (message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
            {
                throw new RepException(message);
            }
        }
    }
}

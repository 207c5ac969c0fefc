/*
 * Handles a scanned gift-voucher code, "RB" followed by 13 digits with a valid EAN-13 check key,
 * when the request is a payment or undetermined. It builds a voucher, sends it to the replicator
 * in a Traitment, and gets its internal number either from the replicator's answer or by reading
 * the voucher back by code. When the work ends, that number is added to the request's informations
 * and the caller's completion handler receives the outcome. Other codes change nothing, and
 * EvPlugIn is raised in every case.
 */
using System;
using PlugIns;
using static PlugIns.Addons.PluginComportement;
using LectureCodeBarres;
using LanveTo;
using TemplateObjet.API;
using RepGestionBase.Replication;
using TemplateObjet;
using logger;
using TemplateRecord;
using Listes;
using GestionBase.ClassWrite;
using ObnoTor;
using System.Windows.Forms;
using PlugIns.Addons;
using Parametre;
using RepClient;
using DesignProgress;
using RepGestionSQL;
using RepGestionBase;
using LienSGBDM;


namespace Pririfen
{
    public class PluginCodeBon : IPluggable
    {
        public event EventHandler EvPlugIn;
        private QueVeuxTu _QueVeuxTu;

        public void RunPlug(PluginEntry Options, object Param)
        {
            PluginComportementEnvironment Env = (PluginComportementEnvironment)Param;
            // The first element of the context array must be the QueVeuxTu request; it is kept in
            // a field so the completion handler can reach it.
            _QueVeuxTu = (QueVeuxTu)(((object[])Env.Context)[0]);

            String code = _QueVeuxTu.ChampRecherche;
            var action = _QueVeuxTu.Action;

            // Example: "RB" plus 13 digits is 15 characters; the prefix is compared after ToUpper,
            // so "rb" is accepted too, and the 13 digits must pass the check key.
            if (code.Length == 15
                && code.Substring(0, 2).ToUpper() == "RB"
                && ("" + code.Substring(2, 13)).IsNumeric()
                && Ean13.VerificationKey(code.Substring(2, 13)))
            {
                if ((action == QueVeuxTu.TAction.Reglement) || (action == QueVeuxTu.TAction.Indeterminer))
                {
                    // Shared by both handlers; it stays empty if the work fails before a number is
                    // found, and the empty value is still returned in the reply.
                    String no_bon = "";

                    var traitement = new Traitment();
                    traitement.TraitmentProc += (Traitment Source, ProgressStats Stats) =>
                    {
                        var bon = new GestionBase.ClassWrite.TBon();
                        bon.Date_Emis = DateTime.Today;
                        // The first digit after "RB" selects the amount layout. With "1",
                        // characters 11 to 13 are tenths, so "250" gives 25.0; otherwise
                        // characters 9 to 13 are hundredths, so "01999" gives 19.99.
                        if (code.Substring(2, 1) == "1")
                        {
                            bon.Montant = (((Convert.ToDecimal(code.Substring(11, 3))) / 10));
                        }
                        else
                        {
                            bon.Montant = (((Convert.ToDecimal(code.Substring(9, 5))) / 100));
                        }
                        bon.No_Monnaies = Parametre.CurrentUser.Params.Comportement.MonnaieDefaut;
                        bon.Type_Bon = RepCommon.TType_Bon.BonCadeaux;
                        bon.Libelle = "Pririfen";
                        // The stored code is the 13 digits without the prefix, the same key used
                        // when the voucher is read back.
                        bon.Code.Code = code.Substring(2, 13);
                        RepClient.RepMessage ms = LienSGBDM.SGBDM.SendToReplicateur(Source, bon.InstructionWrite());

                        // On any other answer, the voucher is read back by code to get its
                        // internal number. If the read fails, it throws, and TraitmentComplete
                        // receives the error. On OK, StrErr carries NoReturns XML
                        // holding that number.
                        if (ms.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                        {

                            var reader = new RepGestionSQL.SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
                            reader.RawTraitement += (SQLDirectReader Reader) =>
                            {
                                bon = TBon.CreateOnCode(code.Substring(2, 13), Reader);
                                if (!bon.ReadOk())
                                {
                                    throw new UEG_Exception(150995021, ms.StrErr);
                                }

                                no_bon = bon.No_Interne;
                            };
                            reader.Execute(Source);

                        }
                        else
                        {
                            var rn = SerializableXml<RepGestionBase.Replication.NoReturns>.LoadFromXML(ms.StrErr);
                            no_bon = rn.ReturnNo_Interne("bon");
                        }
                    };
                    // Runs whether or not an error occurred; Error is passed on unchanged, and the
                    // caller's handler may set ExceptionHandled.
                    traitement.TraitmentComplete += (Traitment Source, Exception Error, ref Boolean ExceptionHandled) =>
                    {
                        var retourBon = new QueVeuxTu.RetourBon();
                        retourBon.TypeInformation = QueVeuxTu.TypeInformation.Bon;
                        retourBon.No_Bon = no_bon;
                        _QueVeuxTu.Informations.Add(retourBon);
                        if (_QueVeuxTu.TraitmentCompleteEventHandler != null)
                        {
                            this._QueVeuxTu.TraitmentCompleteEventHandler(_QueVeuxTu.Traitment, Error, ref ExceptionHandled);
                        }
                    };
                    // The reply reaches the caller only through the completion handler above,
                    // which is why NoReturns is then set to "Attendre".
                    traitement.BeginExecute(_QueVeuxTu.Form, new object[] { });
                    Env.NoReturns = "Attendre";
                }
            }

            EvPlugIn?.Invoke(this, EventArgs.Empty);
        }
    }
}

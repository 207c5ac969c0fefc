/*
 * Runs a blind bank-deposit entry for one sale: the cashier types an amount for each payment type,
 * and the expected totals stay in hidden browse columns. SetBrowseContext must supply the sale
 * context and the message template before anything else, since the query builder and the label
 * formatter read them. On modification, the sale's deposit rows and cash records are loaded, then
 * the browse query is built and the list generated. CheckData compares the typed amounts with the
 * hidden totals and counts failed tries. Implementation then builds the deposit rows, a cloned set
 * of cash records and the log messages. AddInstructions queues these for writing, and WritingData
 * prints a slip for each amount change after the base write.
 */
using System;
using System.Collections.Generic;

using ObnoTor;
using Browse;

using GestionBase.ClassWrite;

using Listes;

using quaveZa;

using RepClient;

using RepCommon;
using static RepCommon.ProcedureFormatage;

using RepGestionBase.Replication;
using RepGestionBase.Utilitaire;
using RepGestionBase.Utilitaire.MessageLog;

using TemplateObjet.API;

using TemplateRecord;

namespace Ventes.GestionVente
{
	/// <summary>
	/// Blind deposit screen: the cashier types one amount per payment type without seeing the
	/// expected totals, which are held in hidden columns.
	/// </summary>
	public class RBAvengle : RecordTClassWrites
	{
        /// <summary>
        /// Mask that isolates the payment-type bits of ComportementReglement from the other flags
        /// before comparing with Espèce, EspèceDevise or BonRéduc.
        /// </summary>
        private const ComportementReglement MasqueTypeReglement = (ComportementReglement)133693440;

        /// <summary>
        /// Log messages rebuilt by every Implementation call, then read by AddInstructions and
        /// WritingData under a lock on the list itself.
        /// </summary>
        List<MsgLogin> _ListMsgLogin = new List<MsgLogin>();

        /// <summary>
        /// Failed CheckData attempts, compared with ParamVente.OptionVente.ErreurAveugle and
        /// reported in the failed-attempt log message.
        /// </summary>
        int _Cpt = 0;

        /// <summary>
        /// Sale context set by SetBrowseContext; it is dereferenced without a null check in
        /// _Transforme, ModificationTClassWrites and Implementation.
        /// </summary>
        InfoVente _InfoVente;
        /// <summary>
        /// Template message cloned for each log entry, so the entries share its base fields but not
        /// their Msg or location fields.
        /// </summary>
        MsgLogin _MsgLogin;

        /// <summary>
        /// Deposit rows per payment type, returned by both creation methods as this screen's record
        /// set.
        /// </summary>
        LRemiseAveugles _RemiseAveugles;
        LGestionCaisses _GestionCaisses;
        /// <summary>
        /// Working clone of _GestionCaisses that Implementation fills and AddInstructions writes.
        /// </summary>
        LGestionCaisses _TmpGestionCaisses;

        private System.ComponentModel.IContainer components = null;
        private Browse.Browse browse1;
        private Browse.BrowseColumnHeader bReglement;
        private Browse.BrowseColumnHeader bMontant;

		public RBAvengle()
		{
            InitializeComponent();

            // Adds the monetary input control used by the editable amount column.
            this.browse1.ControlSaisies.Add(new RenraLix.AvRControlMonetaire());
            // Payment labels are shown through _Transforme instead of as raw text.
            bReglement.procStyle = new PTransform(this._Transforme);
            // The "mon" alias is the monnaies table joined in SqlAddTable, so amounts use the
            // store currency format.
            AutoFormat.ForceFormat(bMontant, FormatHeaderType.MonnaieMag, "mon");
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// A'B becomes A''B; null is returned as null.
        /// </summary>
        private static string EchapperSQL(string valeur)
        {
            return valeur == null ? null : valeur.Replace("'", "''");
        }

        /// <summary>
        /// Uses the payment label in Reader[0] as a format string and puts the second currency's
        /// name into {0}, or the translated "Inconnue" when no second currency is loaded; a label
        /// "Cash {0}" with a second currency named Dollar shows "Cash Dollar".
        /// </summary>
        private string _Transforme(TemplateObjet.ParamsControl.ParamsValues UserParam, object[] Reader)
        {
            if (_InfoVente.SDMonnaie != null && _InfoVente.SDMonnaie.ReadOk())
                return FormatString.Style(string.Format((string)Reader[0], FormatString.Style(_InfoVente.SDMonnaie.Nom)));
            else
                return FormatString.Style(string.Format((string)Reader[0], LoadResources.LoadPack.Translate("Inconnue")));
        }

        /// <summary>
        /// Starts from empty deposit rows and cash records; unlike ModificationTClassWrites, it
        /// sets no browse query and does not call GeneListe.
        /// </summary>
        protected override TClassWrites CreationTClassWrites()
        {
            this._RemiseAveugles = new LRemiseAveugles();
            this._GestionCaisses = new LGestionCaisses();
            return this._RemiseAveugles;
        }

        protected override TClassWrites ModificationTClassWrites(RepGestionSQL.SQLDirectReader LoadingTraitment)
        {
            // Both sets are loaded for the sale number in _Reference; _Reference as string gives
            // null when it holds another type.
            this._GestionCaisses = LGestionCaisses.CreateGestionCaissesOnEntVte(_Reference as string, LoadingTraitment);
            this._RemiseAveugles = LRemiseAveugles.CreateRemiseAveugleOnEntVte(_Reference as string, LoadingTraitment);

            // The sale reference is inserted into the SQL text, so it goes through EchapperSQL
            // first. The mod subquery sums the expected amount and the currency value of each
            // payment type over this sale's lines.
            browse1.SqlAddTable = string.Format(@"reglement AS r LEFT JOIN remiseaveugle AS ra ON(ra.no_reglement = r.no_reglement AND ra.no_entvte = '{0}') LEFT JOIN (SELECT SUM(COALESCE(mr.rg, 0)) AS mr_rg, SUM(COALESCE(mr.valeurdevise, 0)) AS mr_valeurdevise, mr.no_reglement FROM modreg AS mr LEFT JOIN ligvte AS l ON(mr.no_ligvte = l.no_ligvte) WHERE l.no_entvte = '{0}' GROUP BY mr.no_reglement) AS mod ON(mod.no_reglement = r.no_reglement) LEFT JOIN entvte AS e ON(e.no_entvte = '{0}') LEFT JOIN magasin AS mag ON(mag.no_magasin = e.no_magasin) LEFT JOIN monnaies AS mon ON(mag.no_monnaies = mon.no_monnaies)", EchapperSQL(this._Reference as string));

            // Payment types in the sale currency are excluded here; when a second currency is
            // loaded, types in that currency are excluded as well.
            if (_InfoVente.SDMonnaie != null && _InfoVente.SDMonnaie.ReadOk())
            {
                browse1.SqlAddWhere = string.Format("r.remiseaveugle = true AND ((r.no_monnaies <> '{0}' AND r.no_monnaies <> '{1}') OR r.no_monnaies IS null)", EchapperSQL(_InfoVente.No_Monnaies), EchapperSQL(_InfoVente.SDMonnaie.No_Interne));
            }
            else
            {
                browse1.SqlAddWhere = string.Format("r.remiseaveugle = true AND (r.no_monnaies <> '{0}' OR r.no_monnaies IS null)", EchapperSQL(_InfoVente.No_Monnaies));
            }

            // The browse query must be fully set before GeneListe runs it.
            this.browse1.ActiveFocus = true;
            this.browse1.GeneListe();

            return this._RemiseAveugles;
        }

        protected override void OnOpeningCreation()
        {
            base.OnOpeningCreation();
        }

        protected override void OnOpeningUpdate()
        {
            base.OnOpeningUpdate();
        }

        /// <summary>
        /// Table that holds the deposit rows this screen edits.
        /// </summary>
        protected override string GetSQLTableName()
        {
            return "remiseaveugle";
        }

        protected override string GetTitleOnCreate()
        {
            return LoadResources.LoadPack.Translate("Remise en banque");
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadResources.LoadPack.Translate("Remise en banque");
        }

        protected override void DataLoaded(object LoadedData)
        {
            base.DataLoaded(LoadedData);
        }

        /// <summary>
        /// Hidden columns read through GetCustomData: 0 is the flag, 1 the expected amount, 2 the
        /// currency number, 3 the expected currency value.
        /// </summary>
        protected override bool CheckData()
        {
            bool ok = true;
            for (int i = 0; i < this.browse1.Items.Count; i++)
            {
                // Compares each typed amount with the expected amount, or with the expected
                // currency value when that value is non-zero. One mismatch makes the whole entry
                // wrong.
                decimal mrg = Convert.ToDecimal(((object[])this.browse1.Items[i].data[1].Donnees)[0]);

                // Hidden column 3 is the expected currency value; zero means the row is checked
                // against the plain expected amount in column 1.
                decimal valeurDevise = Convert.ToDecimal(this.browse1.GetCustomData(i, 3));

                // For example, an expected 100 with currency value 0 accepts a typed 100; with
                // currency value 85, a typed 100 is a mismatch because only the 85 counts.
                if ((mrg != Convert.ToDecimal(this.browse1.GetCustomData(i, 1)) && valeurDevise == 0) || (mrg != valeurDevise && valeurDevise != 0))
                {
                    ok = false;
                    break;
                }
            }

            // Failed attempts are counted over the life of the screen and are never reset here.
            if (!ok)
                _Cpt++;

            // While attempts remain, a wrong entry is refused with the number of tries left. Once
            // the limit is reached the entry is accepted, wrong or correct. For example, with a
            // limit of 3, the third wrong try gives _Cpt 3 and ok true.
            if (_Cpt < ParamVente.OptionVente.ErreurAveugle)
            {
                // Shows the error on the browse with the remaining tries; with a limit of 3 and
                // _Cpt at 1, it reports 2.
                if (!ok)
                    new VCtrlHotSpot(this.browse1, new logger.UEG_Error(150994967, ParamVente.OptionVente.ErreurAveugle - _Cpt));
            }
            else {
                ok = true;
            }
            return ok;
        }

        /// <summary>
        /// Builds the records to write and the log messages. The cash records are changed on a
        /// clone, so the loaded _GestionCaisses stays untouched until the write.
        /// </summary>
        protected override void Implementation(TClassWrites TModules)
        {
            // The record set passed in is filled in place, so rows added here are part of the set
            // that gets written.
            LRemiseAveugles lSousDimensions = (LRemiseAveugles)TModules;

            // Cloning on every call means a repeated Implementation starts again from the loaded
            // cash records, not from an earlier attempt's changes.
            this._TmpGestionCaisses = (LGestionCaisses)_GestionCaisses.Clone();

            // Cleared first so that a retried save does not keep messages from the previous run.
            this._ListMsgLogin.Clear();

            // Any failed attempt is logged with its count, even if a later attempt was correct.
            if (_Cpt != 0)
            {
                MsgLogin NvMsgLogin = (MsgLogin)this._MsgLogin.Clone();
                NvMsgLogin.Msg = new MsgLogin.MsgErreurEnAveugle(this._Cpt);
                this._ListMsgLogin.Add(NvMsgLogin);
            }

            for (int i = 0; i < this.browse1.Items.Count; i++)
            {
                // Fresh record kept when no row matches; its ReadOk result then decides whether it
                // is filled in and added.
                LRemiseAveugle sousDimension = new LRemiseAveugle();
                // Reuses the existing row for this payment type if there is one; otherwise a new
                // row is created and added.
                foreach (LRemiseAveugle tmpsousDimension in lSousDimensions)
                {
                    if (tmpsousDimension.No_Reglement == (string)this.browse1.GetChampDeReference(i))
                    {
                        sousDimension = tmpsousDimension;
                        break;
                    }
                }

                if (!sousDimension.ReadOk())
                {
                    sousDimension.No_Reglement = (string)this.browse1.GetChampDeReference(i);
                    sousDimension.No_EntVte = (string)_Reference;
                    lSousDimensions.Add(sousDimension);
                }

                // The typed amount is the first value of column 1's data for this row.
                decimal montant = Convert.ToDecimal(((object[])this.browse1.Items[i].data[1].Donnees)[0]);

                // A log entry is made only when the amount differs from the stored one, so saving
                // again without changes logs nothing.
                if (sousDimension.Montant != montant)
                {
                    // The message keeps the new and old amount, the payment label and the sale
                    // currency name, along with the till, date and store code from the sale
                    // context.
                    MsgLogin NvMsgLogin = (MsgLogin)this._MsgLogin.Clone();
                    NvMsgLogin.Msg = new MsgLogin.MsgEnAveugle(montant, sousDimension.Montant,
                        this.browse1.Items[i].data[0].Text, _InfoVente.NomMonnaies);
                    NvMsgLogin.Nofication = true;
                    NvMsgLogin.Caisse = _InfoVente.Caisse;
                    NvMsgLogin.Date = _InfoVente.Date_Vte;
                    NvMsgLogin.CodeMagasin = _InfoVente.Code_Magasin;
                    this._ListMsgLogin.Add(NvMsgLogin);
                }

                // Assigned only after the comparison, so the message above still carries the old
                // amount.
                sousDimension.Montant = montant;

                // Hidden column 0 holds the payment type's flag value.
                ComportementReglement comportement = (ComportementReglement)Convert.ToInt32(this.browse1.GetCustomData(i, 0));

                // Cash is filed under the sale currency in the cash records.
                if ((comportement & MasqueTypeReglement) == ComportementReglement.Espece)
                {
                    // Same find-or-add pattern as the deposit rows, this time keyed on the sale
                    // currency.
                    LGestionCaisse tmpcaisse = new LGestionCaisse();
                    foreach (LGestionCaisse Caisse in _TmpGestionCaisses)
                    {
                        if (Caisse.No_Monnaies == _InfoVente.No_Monnaies)
                        {
                            tmpcaisse = Caisse;
                            break;
                        }
                    }

                    if (!tmpcaisse.ReadOk())
                    {
                        tmpcaisse.No_Monnaies = _InfoVente.No_Monnaies;
                        tmpcaisse.No_EntVte = (string)_Reference;
                        _TmpGestionCaisses.Add(tmpcaisse);
                    }

                    if (tmpcaisse.RemiseEspece != montant)
                    {
                        MsgLogin NvMsgLogin = (MsgLogin)this._MsgLogin.Clone();
                        NvMsgLogin.Msg = new MsgLogin.MsgRemiseBanque(montant, tmpcaisse.RemiseEspece,
                            _InfoVente.NomMonnaies);

                        NvMsgLogin.Nofication = true;
                        NvMsgLogin.Caisse = _InfoVente.Caisse;
                        NvMsgLogin.Date = _InfoVente.Date_Vte;
                        NvMsgLogin.CodeMagasin = _InfoVente.Code_Magasin;
                        this._ListMsgLogin.Add(NvMsgLogin);
                    }

                    // Stored after the log check, for the same reason as the deposit amount.
                    tmpcaisse.RemiseEspece = montant;
                }
                else if ((comportement & ComportementReglement.SDMonnaies) == ComportementReglement.SDMonnaies
                    && (comportement & MasqueTypeReglement) != ComportementReglement.Devise
                    && (comportement & MasqueTypeReglement) != ComportementReglement.BonCadeaux)
                {
                    // Reached for flagged second-currency types that are neither Devise nor
                    // BonCadeaux. Without a loaded second currency, the amount goes only to the
                    // deposit row and no cash record changes.
                    if (_InfoVente.SDMonnaie != null && _InfoVente.SDMonnaie.ReadOk())
                    {
                        LGestionCaisse tmpcaisse = new LGestionCaisse();
                        foreach (LGestionCaisse Caisse in this._TmpGestionCaisses)
                        {
                            if (Caisse.No_Monnaies == _InfoVente.SDMonnaie.No_Interne)
                            {
                                tmpcaisse = Caisse;
                                break;
                            }
                        }

                        if (!tmpcaisse.ReadOk())
                        {
                            tmpcaisse.No_Monnaies = _InfoVente.SDMonnaie.No_Interne;
                            tmpcaisse.No_EntVte = (string)_Reference;
                            _TmpGestionCaisses.Add(tmpcaisse);
                        }

                        if (tmpcaisse.RemiseEspece != montant)
                        {

                            MsgLogin NvMsgLogin = (MsgLogin)this._MsgLogin.Clone();
                            NvMsgLogin.Msg = new MsgLogin.MsgRemiseBanque(montant, tmpcaisse.RemiseEspece, _InfoVente.SDMonnaie.Nom);

                            NvMsgLogin.Nofication = true;
                            NvMsgLogin.Caisse = _InfoVente.Caisse;
                            NvMsgLogin.Date = _InfoVente.Date_Vte;
                            NvMsgLogin.CodeMagasin = _InfoVente.Code_Magasin;
                            this._ListMsgLogin.Add(NvMsgLogin);
                        }

                        tmpcaisse.RemiseEspece = montant;
                    }
                }
                else if (((Convert.ToInt32(this.browse1.GetCustomData(i, 0)) & (int)ComportementReglement.Devise)) != 0)
                {
                    // Foreign-currency types are tested on the unmasked flag and filed under the
                    // row's own currency number from hidden column 2.
                    LGestionCaisse tmpcaisse = new LGestionCaisse();
                    foreach (LGestionCaisse Caisse in this._TmpGestionCaisses)
                    {
                        // Rows sharing the same currency number share one cash record, so the last
                        // row's amount overwrites the earlier ones.
                        if (Caisse.No_Monnaies == this.browse1.GetCustomData(i, 2).ToString())
                        {
                            tmpcaisse = Caisse;
                            break;
                        }
                    }

                    if (!tmpcaisse.ReadOk())
                    {
                        tmpcaisse.No_Monnaies = this.browse1.GetCustomData(i, 2).ToString();
                        tmpcaisse.No_EntVte = (string)_Reference;
                        _TmpGestionCaisses.Add(tmpcaisse);
                    }

                    if (tmpcaisse.RemiseEspece != montant)
                    {
                        MsgLogin NvMsgLogin = (MsgLogin)this._MsgLogin.Clone();
                        // For these rows the payment label stands in as the currency name on the
                        // slip and in the log.
                        NvMsgLogin.Msg = new MsgLogin.MsgRemiseBanque(montant, tmpcaisse.RemiseEspece, this.browse1.Items[i].data[0].Text);

                        NvMsgLogin.Nofication = true;
                        NvMsgLogin.Caisse = _InfoVente.Caisse;
                        NvMsgLogin.Date = _InfoVente.Date_Vte;
                        NvMsgLogin.CodeMagasin = _InfoVente.Code_Magasin;
                        this._ListMsgLogin.Add(NvMsgLogin);
                    }

                    tmpcaisse.RemiseEspece = montant;
                }
            }
        }

        /// <summary>
        /// Transmet le contexte
        /// </summary>
        /// <param name="Data"></param>
        public override void SetBrowseContext(object Data)
        {
            // Data must be an object array with InfoVente at index 0 and MsgLogin at index 1; a
            // wrong type in either slot throws on the cast.
            this._InfoVente = (InfoVente)((object[])Data)[0];
            this._MsgLogin = (MsgLogin)((object[])Data)[1];
        }

        /// <summary>
        /// Relies on Implementation having run first, so that _TmpGestionCaisses and _ListMsgLogin
        /// are filled.
        /// </summary>
        protected override void AddInstructions(Instructions instructions)
        {
            // Cash records are queued before the log inserts.
            instructions.Add(this._TmpGestionCaisses.InstructionWrite());

            // Takes the same lock as WritingData while reading the message list.
            lock (_ListMsgLogin)
            {
                foreach (MsgLogin msg in _ListMsgLogin)
                {
                    // Each message is serialized to XML and logged as a user-initiated trace of a
                    // blind deposit.
                    InstInsToLog ins = new InstInsToLog(DateTime.Today, LienSGBDM.SGBDM.Replicateur.CurrentToken.NoMagasin, LienSGBDM.SGBDM.Replicateur.CurrentToken.CodeCaisse, TypeLogApplicatif.Vente, new Field("Datetime", RepCommon.StringSQL.FormatSQLDateTime(DateTime.UtcNow)), new Field("type", ((int)Typeligne.Information).ToString()), new Field("TypeMessage", ((int)TypeMessage.Login).ToString()), new Field("Message", new MsgSerialliseur(msg).ToXml()));
                    // One insert instruction is queued per message, in list order.
                    instructions.Add(ins);
                }
            }
        }

        /// <summary>
        /// A slip is printed after the base write, for each logged amount change only; the
        /// failed-attempt messages print nothing.
        /// </summary>
        protected override void WritingData(DesignProgress.Traitment WritingTraitment, object Data)
        {
            // The base write runs first, so slips are printed only after it returns.
            base.WritingData(WritingTraitment, Data);

            lock (_ListMsgLogin)
            {
                foreach (MsgLogin msg in _ListMsgLogin)
                {
                    // Print options are taken from each message's till, store code and date, not
                    // from the current sale context.
                    Port.OptionVente OVente = new Port.OptionVente();

                    OVente.Caisse = msg.Caisse;
                    OVente.Code_Magasin = msg.CodeMagasin;
                    OVente.Date_Vte = msg.Date;

                    // The first branch prints bank-deposit slips for cash-record changes; the
                    // second prints slips for deposit-row changes.
                    if (msg.Msg is MsgLogin.MsgRemiseBanque)
                    {
                        MsgLogin.MsgRemiseBanque RemiseBanque = (MsgLogin.MsgRemiseBanque)msg.Msg;
                        ImpressionDirect.ParamIDirect.OptionIDirect.PortBand.PrintRemiseBanque(RemiseBanque.NewRemiseBanque, RemiseBanque.OldRemiseBanque, RemiseBanque.Monnaies, OVente, WritingTraitment);
                    }
                    else if (msg.Msg is MsgLogin.MsgEnAveugle)
                    {
                        MsgLogin.MsgEnAveugle Statistique = (MsgLogin.MsgEnAveugle)msg.Msg;
                        ImpressionDirect.ParamIDirect.OptionIDirect.PortBand.PrintAveugle(Statistique.NewRemiseBanque, Statistique.OldRemiseBanque, Statistique.Reglement, Statistique.Monnaies, OVente, WritingTraitment);
                    }
                }
            }
        }

        /// <summary>
        /// Frees the designer components along with the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SqlAddColSelect sets the hidden column order (flag, expected amount, currency number,
        /// currency value) that matches GetCustomData indices 0 to 3. SqlChampDeReference supplies
        /// the payment number returned by GetChampDeReference.
        /// </summary>
        private void InitializeComponent()
        {
            this.browse1 = new Browse.Browse();
            this.bReglement = new Browse.BrowseColumnHeader();
            this.bMontant = new Browse.BrowseColumnHeader();
            this.SuspendLayout();
            // 
            // browse1
            // 
            this.browse1.ActiveGroupeBy = true;
            this.browse1.ActiveLecture = false;
            this.browse1.AllowDrop = true;
            this.browse1.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            this.browse1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse1.BCreer = null;
            this.browse1.BLien = null;
            this.browse1.BModifier = null;
            this.browse1.BSelect = null;
            this.browse1.BSupprimer = null;
            this.browse1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browse1.ColorGrille = System.Drawing.Color.LightGray;
            this.browse1.ColorPreSelectFond = System.Drawing.Color.FromArgb(233, 242, 250);
            this.browse1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse1.ColorSelectFond = System.Drawing.Color.FromArgb(189, 219, 248);
            this.browse1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bReglement,
            this.bMontant});
            this.browse1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browse1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse1.LinkedTabForms = null;
            this.browse1.Location = new System.Drawing.Point(0, 0);
            this.browse1.MonoLecture = true;
            this.browse1.Name = "browse1";
            this.browse1.SaisieBox = true;
            this.browse1.SelectNiveauTree = 0;
            this.browse1.Size = new System.Drawing.Size(251, 191);
            this.browse1.SqlAddColSelect = "r.flag , COALESCE(mod.mr_rg, 0), r.no_monnaies, COALESCE(mod.mr_valeurdevise, 0)";
            this.browse1.SqlAddWhereAvancer = "";
            this.browse1.SqlChampDeReference = "r.no_reglement";
            this.browse1.SqlHavingFiltre = "";
            this.browse1.SQLLien = "";
            this.browse1.SupportLocalization = false;
            this.browse1.TabIndex = 0;
            this.browse1.TailleHeader = 20;
            this.browse1.Tailleligne = 18;
            this.browse1.TailleSupHeader = 20;
            this.browse1.Text = "browse1";
            this.browse1.TreeColumn = null;
            this.browse1.TypeFormSaisie = "";
            // 
            // bReglement
            // 
            this.bReglement.ChampSQL = "r.Libelle";
            this.bReglement.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bReglement.ColForeColor = System.Drawing.Color.Black;
            this.bReglement.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bReglement.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bReglement.FormatChamp = Listes.ColumnCasing.ProcString;
            this.bReglement.IconPackImg = null;
            this.bReglement.ListView = this.browse1;
            this.bReglement.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bReglement.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bReglement.Text = "Règlements";
            this.bReglement.Width = 150;
            // 
            // bMontant
            // 
            this.bMontant.ChampSQL = "COALESCE(ra.montant,0)";
            this.bMontant.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMontant.ColForeColor = System.Drawing.Color.Black;
            this.bMontant.ColonneEdit = true;
            this.bMontant.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMontant.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bMontant.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bMontant.IconPackImg = null;
            this.bMontant.ListView = this.browse1;
            this.bMontant.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bMontant.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMontant.Text = "Montants";
            this.bMontant.TypeSaisie = 1;
            this.bMontant.Width = 60;
            // 
            // RBAvengle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.browse1);
            this.Name = "RBAvengle";
            this.Size = new System.Drawing.Size(251, 191);
            this.ResumeLayout(false);
        }
	}
}

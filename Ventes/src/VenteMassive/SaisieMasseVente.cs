/*
 * Records a bulk sale as one debit of a store's sales day, with lines entered by barcode. On
 * creation, CheckData first resolves each grid row into an article of the chosen store, then finds
 * the day and works out the debit number; InstructionAdd then builds the inserts from that stored
 * state. InstructionAdd therefore depends on a successful CheckData run just before it. When an
 * existing debit is opened, ReceiptSQLData fills the fields and locks the grid, and
 * InstructionUpdate rewrites only the reason and the seller. Every query goes through _Commande,
 * which hands each row to a callback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LienSGBDM;
using LoadResources;
using MelnoBex;
using ObnoTor;
using RenraLix;
using RepCommon;
using RepGestionBase.Replication;
using TemplateRecord;

namespace Ventes.VenteMassive
{
    /// <summary>
    /// Record of a bulk sale (rétrocession à un confrère), opened by VenteNegoce (TypeFormSaisie,
    /// the list's reference is l.no_ligvte). The sale is one debit (ligvte) of the store's day on
    /// till 0, the till of these entries: store, date, day label, seller and reason (motif, the
    /// debit's libelle), and its lines typed as barcode, quantity and unit price. On creation the
    /// day (entvte) is created with the debit when the store has none on that date; the debit
    /// takes the next number of the day (as the till numbers them, n_debit & 16383 = NUR) and
    /// its lines are written with it. An existing debit has its seller and reason updated.
    /// </summary>
    public class SaisieMasseVente : RecordSQLObject
    {
        private VLabel vLabelMagasin;
        private AvRechFile avMagasin;
        private VLabel vLabelDate;
        private AvDate avDate;
        private VLabel vLabelLibelle;
        private VTextBox vLibelle;
        private VLabel vLabelVendeur;
        private AvRechFile avVendeur;
        private VLabel vLabelMotif;
        private VTextBox vMotif;
        private DataGridView gridLignes;

        /// <summary>Day of the store on till 0 found by CheckData ("" when it is to be created).</summary>
        private string _No_EntVte = "";
        /// <summary>
        /// Debit number worked out by CheckData and written by InstructionAdd; it means nothing
        /// before a successful validation in creation mode.
        /// </summary>
        private long _N_Debit;
        /// <summary>Lines resolved by CheckData: no_article, no_critmod, no_sous_famille, qty, price, barcode.</summary>
        private readonly List<object[]> _Lignes = new List<object[]>();

        public SaisieMasseVente()
        {
            InitializeComponent();
        }

        protected override string GetSQLTableName()
        {
            return "ligvte";
        }

        protected override string GetTitleOnCreate()
        {
            return LoadPack.Translate("Saisie d'une vente massive");
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Modification d'une vente massive");
        }

        protected override void OnOpeningCreation()
        {
            base.OnOpeningCreation();
            // A new sale defaults to today and an editable grid; an opened debit has both changed
            // by ReceiptSQLData.
            avDate.Date = DateTime.Today;
            gridLignes.ReadOnly = false;
        }

        /// <summary>
        /// SqlData follows SqlSelect: libelle (motif), no_vendeur, date_vte, no_magasin, the day's
        /// label. The lines of an existing debit are shown and not edited.
        /// </summary>
        protected override void ReceiptSQLData(string[] SqlData)
        {
            base.ReceiptSQLData(SqlData);
            vMotif.Text = SqlData[0];
            avVendeur.Choix = SqlData[1] ?? "";
            avDate.Date = StringSQL.FromSQLDateTime(SqlData[2]);
            avMagasin.Choix = SqlData[3] ?? "";
            vLibelle.Text = SqlData[4];
            // Store, date and day label are locked once a debit exists, since InstructionUpdate
            // writes only libelle and no_vendeur. The grid is read-only for the same reason.
            avMagasin.Enabled = false;
            avDate.Enabled = false;
            vLibelle.Enabled = false;
            gridLignes.ReadOnly = true;
            gridLignes.AllowUserToAddRows = false;
            // Lines are shown in insertion order, no_detvte. A line whose article has no barcode
            // shows an empty code because of COALESCE.
            _Commande("SELECT COALESCE(c.code, ''), d.qt_vte, d.pv FROM detvte AS d LEFT JOIN critcode AS cc ON (cc.no_critmod = d.no_critmod) LEFT JOIN code AS c ON (c.no_code = cc.no_code) WHERE d.no_ligvte = :no ORDER BY d.no_detvte",
                Reader => gridLignes.Rows.Add(Reader.GetString(0), Reader.GetInt32(1), Reader.GetDecimal(2)), "no", _Long(Convert.ToString(_Reference)));
        }

        protected override bool CheckData()
        {
            bool Valider = true;
            if (avMagasin.Choix == "")
            {
                new VCtrlHotSpot(avMagasin, 150994945);
                Valider = false;
            }
            // In update mode only the store is checked; the grid is read-only there, so its lines
            // are not resolved again.
            if (!IsInCreation || !Valider)
                return Valider;

            // Cleared on every run so that rows from an earlier failed validation do not pile up.
            _Lignes.Clear();
            foreach (DataGridViewRow Row in gridLignes.Rows)
            {
                if (Row.IsNewRow)
                    continue;
                string Code = Convert.ToString(Row.Cells[0].Value).Trim();
                int Qte;
                decimal PV;
                object[] Article = null;
                // Quantity may be negative but not zero. The price may be any decimal, zero
                // included, and is parsed with the current culture. When the lookup returns
                // several rows, the callback keeps the last one.
                if (Code != "" && int.TryParse(Convert.ToString(Row.Cells[1].Value), out Qte) && Qte != 0
                    && decimal.TryParse(Convert.ToString(Row.Cells[2].Value), out PV))
                {
                    _Commande("SELECT a.no_article, cc.no_critmod, m.no_sous_famille FROM code AS c JOIN critcode AS cc ON (cc.no_code = c.no_code) "
                        + "JOIN critmod AS cm ON (cm.no_critmod = cc.no_critmod) LEFT JOIN modele AS m ON (m.no_modele = cm.no_modele) "
                        + "LEFT JOIN article AS a ON (a.no_critmod = cc.no_critmod AND a.no_libtaille = cc.no_libtaille AND a.no_magasin = :magasin) WHERE c.code = :code",
                        Reader => Article = new object[] { Reader.GetString(0), Reader.GetString(1), Reader.GetString(2), Qte, PV, Code },
                        "magasin", _Long(avMagasin.Choix), "code", Code);
                }
                // Article stays null when no row matched. The second test catches a row whose LEFT
                // JOINed article column came back null.
                if (Article == null || Article[0] == null)
                {
                    // A line whose barcode is unknown (or without an article in the store), or
                    // without a quantity and a price, is refused.
                    new VCtrlHotSpot(gridLignes, 150994945);
                    // The first bad row stops validation. The partly filled _Lignes is rebuilt on
                    // the next attempt.
                    return false;
                }
                _Lignes.Add(Article);
            }
            // A grid with no usable row is refused, so a debit never has zero lines.
            if (_Lignes.Count == 0)
            {
                new VCtrlHotSpot(gridLignes, 150994945);
                return false;
            }

            _No_EntVte = "";
            // The day is looked up for till 0 only. An empty result leaves "", which tells
            // InstructionAdd to create the day.
            _Commande("SELECT no_entvte FROM entvte WHERE no_magasin = :magasin AND date_vte = :date AND caisse = 0",
                Reader => _No_EntVte = Reader.GetString(0), "magasin", _Long(avMagasin.Choix), "date", avDate.Date.Date);
            long Nur = SGBDM.Replicateur.CurrentService.NUR;
            _N_Debit = Base.MultFact + Nur;
            _Commande("SELECT COALESCE(MAX(l.n_debit & ~16383), 0) FROM ligvte AS l JOIN entvte AS e ON (e.no_entvte = l.no_entvte) WHERE e.no_magasin = :magasin AND e.date_vte = :date AND e.caisse = 0 AND (l.n_debit & 16383) = :nur",
                Reader => _N_Debit = Reader.GetInt64(0) + Base.MultFact + Nur, "magasin", _Long(avMagasin.Choix), "date", avDate.Date.Date, "nur", Nur);
            return true;
        }

        /// <summary>
        /// The debit with its lines as children (the server gives them the debit's number), under
        /// the new day when the store has none on that date.
        /// </summary>
        protected override Instruction InstructionAdd()
        {
            Fields Champs = _ChampsLigVte();
            Champs.Add(new Field("n_debit", _N_Debit.ToString()));
            // Without a known day, no_entvte is left out and the debit is nested under the entvte
            // insert built below.
            if (_No_EntVte != "")
                Champs.Add(new Field("no_entvte", _No_EntVte));
            InstructionInsert LigVte = new InstructionInsert("ligvte", Champs);
            foreach (object[] Ligne in _Lignes)
            {
                // These casts rely on the object[] layout filled by CheckData: index 3 is an int
                // quantity and index 4 a decimal price.
                int Qte = (int)Ligne[3];
                decimal PV = (decimal)Ligne[4];
                // "%nil%" is the marker written for a missing sub-family or seller, the same one
                // _ChampsLigVte uses. The line total is PV × Qte, for example 12.50 × 3 = 37.50,
                // and a negative quantity gives a negative total.
                InstructionInsert DetVte = new InstructionInsert("detvte", new Field[] {
                    new Field("no_article", (string)Ligne[0]), new Field("no_critmod", (string)Ligne[1]),
                    new Field("no_sous_famille", (string)Ligne[2] ?? "%nil%"), new Field("no_vendeur", avVendeur.Choix == "" ? "%nil%" : avVendeur.Choix),
                    new Field("qt_vte", Qte.ToString()), new Field("pv", StringSQL.FormatSQLDecimal(PV)),
                    new Field("pvt", StringSQL.FormatSQLDecimal(PV * Qte)), new Field("date_vte", StringSQL.FormatSQLDate(avDate.Date)),
                    new Field("code", (string)Ligne[5]) });
                // The sold quantity goes to the article's qvt as the till's lines do (017
                // TDetVte.InstructionWrite: the server's update chained after the line, which
                // reads the line's barcode).
                if (quaveZa.ParamVente.OptionVente.MajAuto)
                    DetVte.Instructions.Add(new InstMajDetvte("") { Negatif = quaveZa.ParamVente.OptionVente.Negatif });
                LigVte.Instructions.Add(DetVte);
            }
            // Nesting order is detail inside debit, then debit inside day; the outermost
            // instruction is returned.
            if (_No_EntVte != "")
                return LigVte;
            // The new day is created on till 0 with the header label and an empty list of till
            // float entries.
            InstructionInsert EntVte = GestionBase.Add.EntVte(avDate.Date, avMagasin.Choix, 0, vLibelle.Text, new List<GestionBase.ChampsFondCaisse>());
            EntVte.Instructions.Add(LigVte);
            return EntVte;
        }

        protected override Instruction InstructionUpdate(string reference)
        {
            // Only the reason and the seller change; the lines and the debit number stay as
            // written.
            return new InstructionUpdate("ligvte", _ChampsLigVte(), reference);
        }

        private Fields _ChampsLigVte()
        {
            Fields Champs = new Fields();
            Champs.Add(new Field("libelle", vMotif.Text));
            Champs.Add(new Field("no_vendeur", avVendeur.Choix == "" ? "%nil%" : avVendeur.Choix));
            return Champs;
        }

        private static long _Long(string Valeur)
        {
            // A value that does not parse gives 0, because long.TryParse sets its out value to 0
            // on failure.
            long No;
            long.TryParse(Valeur, out No);
            return No;
        }

        /// <summary>Runs a query with its parameters (name, value pairs), each row to Ligne.</summary>
        private static void _Commande(string Requete, Action<IDataReader> Ligne, params object[] Parametres)
        {
            // Parametres must hold name and value pairs, so its length must be even.
            IDbConnection Connexion = SGBDM.ListeConnexions.GetConnection(null);
            try
            {
                IDbCommand Cmd = Connexion.CreateCommand();
                Cmd.CommandText = Requete;
                for (int i = 0; i < Parametres.Length; i += 2)
                {
                    IDbDataParameter P = Cmd.CreateParameter();
                    P.ParameterName = (string)Parametres[i];
                    P.Value = Parametres[i + 1];
                    Cmd.Parameters.Add(P);
                }
                // Every row goes to the callback. Callers that assign a variable therefore keep
                // the last row's value.
                using (IDataReader Reader = new RepGestionSQL.TextDataReader(Cmd.ExecuteReader()))
                    while (Reader.Read())
                        Ligne(Reader);
            }
            finally
            {
                // The connection is unlocked in finally, so a failed query does not leave it held.
                SGBDM.ListeConnexions.Delock(Connexion);
            }
        }

        /// <summary>
        /// Column order code, quantity, price matches Cells[0..2] in CheckData and the rows added
        /// in ReceiptSQLData. The SqlSelect column order matches the SqlData indices read there.
        /// </summary>
        private void InitializeComponent()
        {
            this.vLabelMagasin = new VLabel();
            this.avMagasin = new AvRechFile();
            this.vLabelDate = new VLabel();
            this.avDate = new AvDate();
            this.vLabelLibelle = new VLabel();
            this.vLibelle = new VTextBox();
            this.vLabelVendeur = new VLabel();
            this.avVendeur = new AvRechFile();
            this.vLabelMotif = new VLabel();
            this.vMotif = new VTextBox();
            this.gridLignes = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridLignes)).BeginInit();
            base.SuspendLayout();
            this.vLabelMagasin.Location = new Point(6, 8);
            this.vLabelMagasin.Size = new Size(120, 16);
            this.vLabelMagasin.Text = "&Magasin";
            this.avMagasin.Location = new Point(130, 6);
            this.avMagasin.Name = "avMagasin";
            this.avMagasin.Size = new Size(200, 21);
            this.avMagasin.TableToUse = AvRechFile.table.Magasin;
            this.vLabelDate.Location = new Point(6, 35);
            this.vLabelDate.Size = new Size(120, 16);
            this.vLabelDate.Text = "&Date de ventes";
            this.avDate.Location = new Point(130, 33);
            this.avDate.Name = "avDate";
            this.avDate.Size = new Size(200, 21);
            this.vLabelLibelle.Location = new Point(6, 62);
            this.vLabelLibelle.Size = new Size(120, 16);
            this.vLabelLibelle.Text = "&Libellé de entête";
            this.vLibelle.Location = new Point(130, 60);
            this.vLibelle.Name = "vLibelle";
            this.vLibelle.Size = new Size(200, 20);
            this.vLabelVendeur.Location = new Point(6, 89);
            this.vLabelVendeur.Size = new Size(120, 16);
            this.vLabelVendeur.Text = "&Vendeur";
            this.avVendeur.Location = new Point(130, 87);
            this.avVendeur.Name = "avVendeur";
            this.avVendeur.Size = new Size(200, 21);
            this.avVendeur.TableToUse = AvRechFile.table.Vendeur;
            this.vLabelMotif.Location = new Point(6, 116);
            this.vLabelMotif.Size = new Size(120, 16);
            this.vLabelMotif.Text = "M&otif";
            this.vMotif.Location = new Point(130, 114);
            this.vMotif.Name = "vMotif";
            this.vMotif.Size = new Size(200, 20);
            this.gridLignes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridLignes.Location = new Point(6, 142);
            this.gridLignes.Name = "gridLignes";
            this.gridLignes.Size = new Size(400, 160);
            this.gridLignes.Columns.Add("code", LoadPack.Translate("Code barre"));
            this.gridLignes.Columns.Add("qte", LoadPack.Translate("Quantité"));
            this.gridLignes.Columns.Add("pv", LoadPack.Translate("Prix unitaire"));
            base.Controls.Add(this.vLabelMagasin);
            base.Controls.Add(this.avMagasin);
            base.Controls.Add(this.vLabelDate);
            base.Controls.Add(this.avDate);
            base.Controls.Add(this.vLabelLibelle);
            base.Controls.Add(this.vLibelle);
            base.Controls.Add(this.vLabelVendeur);
            base.Controls.Add(this.avVendeur);
            base.Controls.Add(this.vLabelMotif);
            base.Controls.Add(this.vMotif);
            base.Controls.Add(this.gridLignes);
            base.IdTable = "l.no_ligvte";
            base.Name = "SaisieMasseVente";
            base.Size = new Size(412, 308);
            base.SqlSelect = "l.libelle, l.no_vendeur, e.date_vte, e.no_magasin, e.libelle FROM ligvte AS l LEFT JOIN entvte AS e ON (e.no_entvte = l.no_entvte)";
            ((System.ComponentModel.ISupportInitialize)(this.gridLignes)).EndInit();
            base.ResumeLayout(false);
        }
    }
}

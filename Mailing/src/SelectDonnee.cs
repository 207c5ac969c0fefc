/*
 * Builds a dialog that lists every ChampExport value except None as a checkable, translated label
 * and, on validation, exports the members of one mailing to a semicolon-separated text file.
 * vOk_Click checks the form, then starts a Traitment whose context carries the mailing number, the
 * chosen fields and the file path. t_TraitmentProc turns these into a query with Requete and runs
 * it through an SQLReader, and reader_DatasTraitment writes a header line followed by one line per
 * returned row. Requete adds only the joins that the chosen columns need and groups the rows when
 * a column is aggregated. The form closes only after an export ends without error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

using ObnoTor;
using MelnoBex;
using LienSGBDM;
using DesignProgress;
using TemplateObjet;
using RepGestionSQL;
using LoadResources;
using Mailing.Tag;

namespace Mailing
{
    /// <summary>
    /// Exportation des membres d'un mailing (ListeMailing, bouton Exportation) : les champs de
    /// <see cref="ChampExport"/> cochés sont écrits, une ligne par membre du mailing (climailing),
    /// dans un fichier texte séparé par des points-virgules, avec une ligne d'en-tête.
    /// </summary>
    public class SelectDonnee : ObnoTor.VForm
    {
        private MelnoBex.Templates.VButtonTemplate vAnnuler;
        private MelnoBex.Templates.VButtonTemplate vOk;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VLabel vLabel2;
        private System.Windows.Forms.CheckedListBox vChamps;
        private MelnoBex.VTextBox vFichier;
        private MelnoBex.VButton vParcourir;

        /// <summary>
        /// Mailing number used in the WHERE clause; it stays empty when the parameterless
        /// constructor is used, so the query then filters on an empty number.
        /// </summary>
        private string _No_EntMail = "";

        /// <summary>
        /// Tables jointes selon le préfixe des champs choisis ; l'ordre est celui des jointures.
        /// </summary>
        private static readonly string[][] _Jointures = new string[][] {
            new string[] { "fc.", " LEFT JOIN familleclient AS fc ON(fc.no_familleclient = m.no_familleclient)" },
            new string[] { "a.", " LEFT JOIN adresses AS a ON(a.no_adresses = fc.no_adresses)" },
            new string[] { "p.", " LEFT JOIN pays AS p ON(p.no_pays = a.no_pays)" },
            new string[] { "t.", " LEFT JOIN tarification AS t ON(t.no_tarification = m.no_tarification)" },
            new string[] { "c.", " LEFT JOIN carte AS c ON(c.no_membre = m.no_membre)" },
            new string[] { "cod.", " LEFT JOIN codecarte AS ccod ON(ccod.no_carte = c.no_carte) LEFT JOIN code AS cod ON(cod.no_code = ccod.no_code)" },
            new string[] { "mag.", " LEFT JOIN magasin AS mag ON(mag.no_magasin = fc.no_magasin)" },
            new string[] { "soc.", " LEFT JOIN societe AS soc ON(soc.no_societe = mag.no_societe)" },
            new string[] { "b.", " LEFT JOIN bon AS b ON(b.no_bon = cl.no_bon)" },
            new string[] { "cb.", " LEFT JOIN code AS cb ON(cb.no_code = b.no_code)" },
        };

        public SelectDonnee()
        {
            InitializeComponent();
            // One checkbox per enum value, in the order Enum.GetValues returns them; None is left
            // out so it can never be exported.
            foreach (ChampExport Champ in Enum.GetValues(typeof(ChampExport)))
            {
                if (Champ != ChampExport.None)
                    vChamps.Items.Add(new _Champ(Champ));
            }
        }

        /// <summary>
        /// Any object is accepted and turned into text with Convert.ToString, which gives an empty
        /// string for null.
        /// </summary>
        public SelectDonnee(object No_EntMail) : this()
        {
            _No_EntMail = Convert.ToString(No_EntMail);
        }

        /// <summary>
        /// Cases de la liste : le champ et son libellé "Catégorie : Description".
        /// </summary>
        private class _Champ
        {
            public readonly ChampExport Champ;
            public _Champ(ChampExport Champ) { this.Champ = Champ; }
            /// <summary>
            /// The label falls back to the enum name when no Description is set; when a Category is
            /// set, both parts are translated and joined as "Category : Description", otherwise the
            /// text is returned untranslated.
            /// </summary>
            public override string ToString()
            {
                System.Reflection.FieldInfo F = typeof(ChampExport).GetField(Champ.ToString());
                object[] Cat = F.GetCustomAttributes(typeof(System.ComponentModel.CategoryAttribute), false);
                object[] Desc = F.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                string Libelle = Desc.Length > 0 ? ((System.ComponentModel.DescriptionAttribute)Desc[0]).Description : Champ.ToString();
                if (Cat.Length > 0)
                    Libelle = LoadPack.Translate(((System.ComponentModel.CategoryAttribute)Cat[0]).Category) + " : " + LoadPack.Translate(Libelle);
                return Libelle;
            }
        }

        /// <summary>
        /// Requête des membres du mailing pour les champs donnés ; un champ agrégé (MAX...) fait
        /// grouper la requête sur les autres champs.
        /// </summary>
        internal static string Requete(string No_EntMail, List<ChampExport> Champs)
        {
            List<string> Select = new List<string>();
            List<string> Groupe = new List<string>();
            bool Agrege = false;
            foreach (ChampExport Champ in Champs)
            {
                string Sql = ChampSQL.Return(Champ);
                Select.Add(Sql);
                // Only columns whose SQL starts with MAX(, SUM( or COUNT( count as aggregates;
                // every other column goes into the GROUP BY list, so a grouped query selects only
                // grouped or aggregated columns.
                if (Sql.StartsWith("MAX(") || Sql.StartsWith("SUM(") || Sql.StartsWith("COUNT("))
                    Agrege = true;
                else
                    Groupe.Add(Sql);
            }
            string Colonnes = string.Join(", ", Select.ToArray());
            StringBuilder From = new StringBuilder(" FROM climailing AS cl LEFT JOIN membre AS m ON(m.no_membre = cl.no_membre)");
            // Une table est jointe dès qu'un champ la nomme, ou qu'une table jointe après elle
            // passe par elle (a. par fc., cod. par c., soc. par mag. et fc., cb. par b.).
            bool[] Utilisee = new bool[_Jointures.Length];
            for (int i = 0; i < _Jointures.Length; i++)
                Utilisee[i] = (" " + Colonnes.Replace("(", " ").Replace(",", " ")).Contains(" " + _Jointures[i][0]);
            // Each rule marks the tables that a used table is joined through; the soc. rule sets
            // fc. itself because the mag. rule has already run. Example: choosing only "soc.x"
            // gives the fc, mag and soc joins.
            if (Utilisee[1] || Utilisee[6]) Utilisee[0] = true;
            if (Utilisee[2]) { Utilisee[1] = true; Utilisee[0] = true; }
            if (Utilisee[5]) Utilisee[4] = true;
            if (Utilisee[7]) { Utilisee[6] = true; Utilisee[0] = true; }
            if (Utilisee[9]) Utilisee[8] = true;
            // Joins are appended in array order, so each ON clause refers only to aliases already
            // joined.
            for (int i = 0; i < _Jointures.Length; i++)
                if (Utilisee[i]) From.Append(_Jointures[i][1]);
            string SqlMembres = "SELECT cl.no_membre, " + Colonnes + From.ToString()
                + string.Format(" WHERE cl.no_entmail = '{0}' AND cl.quarantaine = 0", (No_EntMail ?? "").Replace("'", "''"));
            if (Agrege)
            {
                // cl.no_membre is selected without an aggregate, so it leads the GROUP BY; each
                // row is then one member and one combination of the non-aggregated columns.
                Groupe.Insert(0, "cl.no_membre");
                SqlMembres += " GROUP BY " + string.Join(", ", Groupe.ToArray());
            }
            return SqlMembres + " ORDER BY cl.no_membre";
        }

        private void vParcourir_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog D = new SaveFileDialog())
            {
                // The current path is preloaded so the dialog opens on it; the text box changes
                // only when the user confirms.
                D.Filter = LoadPack.Translate("Fichiers texte") + " (*.csv;*.txt)|*.csv;*.txt";
                D.FileName = vFichier.Text;
                if (D.ShowDialog(this) == DialogResult.OK)
                    vFichier.Text = D.FileName;
            }
        }

        private void vAnnuler_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void vOk_Click(object sender, EventArgs e)
        {
            bool Erreur = false;
            // Both checks run before returning, so an empty field list and an empty path are
            // flagged together.
            if (vChamps.CheckedItems.Count == 0)
            {
                new VCtrlHotSpot(vChamps, 150994945);
                Erreur = true;
            }
            if (vFichier.Text == "")
            {
                new VCtrlHotSpot(vFichier, 150994945);
                Erreur = true;
            }
            if (Erreur)
                return;

            List<ChampExport> Champs = new List<ChampExport>();
            foreach (_Champ C in vChamps.CheckedItems)
                Champs.Add(C.Champ);

            Traitment t = new Traitment();
            t.Stats.AddStep(new ProgressStep(LoadPack.Translate("Exportation"), LoadPack.Translate("Exportation des clients du mailing"), false));
            t.TraitmentProc += new Traitment.TraitmentEventHandler(t_TraitmentProc);
            t.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(t_TraitmentComplete);
            // The three context values are read back by index in t_TraitmentProc, so their order
            // here must match: mailing number, fields, file path.
            t.BeginExecute(this, _No_EntMail, Champs, vFichier.Text);
        }

        private void t_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // The form stays open when the export failed, so the user can change the fields or the
            // path and try again.
            if (Error == null)
                this.Close();
        }

        private void t_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            string No_EntMail = (string)((object[])Source.ContextDatas)[0];
            List<ChampExport> Champs = (List<ChampExport>)((object[])Source.ContextDatas)[1];
            string Fichier = (string)((object[])Source.ContextDatas)[2];

            SQLReader reader = new SQLReader(Requete(No_EntMail, Champs));
            reader.DatasTraitment += new SQLReader.DataTraitmentEventHandler(reader_DatasTraitment);
            reader.ThrowErrors = true;
            // Fields and path become the reader's context and are read back by index in
            // reader_DatasTraitment.
            reader.Execute(Source, new object[] { Champs, Fichier });
        }

        private void reader_DatasTraitment(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            List<ChampExport> Champs = (List<ChampExport>)((object[])Reader.ContextDatas)[0];
            string Fichier = (string)((object[])Reader.ContextDatas)[1];
            // The file is overwritten, not appended, and written in UTF-8.
            using (StreamWriter W = new StreamWriter(Fichier, false, Encoding.UTF8))
            {
                // En-tête : les noms des champs ; un champ de plusieurs colonnes (pays, magasins)
                // en donne autant.
                List<string> Entete = new List<string>();
                foreach (ChampExport Champ in Champs)
                {
                    // The number of header columns per field must match what the query returns: a
                    // MAX( field gives one, otherwise each comma in its SQL adds one, so SQL "a.x,
                    // a.y" for field F gives headers F1 and F2.
                    int n = ChampSQL.Return(Champ).StartsWith("MAX(") ? 1 : ChampSQL.Return(Champ).Split(',').Length;
                    for (int i = 0; i < n; i++)
                        Entete.Add(n == 1 ? Champ.ToString() : Champ.ToString() + (i + 1));
                }
                W.WriteLine(string.Join(";", Entete.ToArray()));
                int Ligne = 0;
                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();
                    // Column 0 is cl.no_membre, added by Requete, so it is skipped and each row
                    // has FieldCount − 1 values, matching the header.
                    string[] Valeurs = new string[SqlDataResult.DataReader.FieldCount - 1];
                    for (int i = 1; i < SqlDataResult.DataReader.FieldCount; i++)
                        Valeurs[i - 1] = (SqlDataResult.DataReader.GetString(i) ?? "").Replace(";", ",").Replace("\r", " ").Replace("\n", " ");
                    W.WriteLine(string.Join(";", Valeurs));
                    Ligne++;
                }
                // Number of data rows written, header excluded.
                Reader.ContextReturnData = Ligne;
            }
        }

        private void InitializeComponent()
        {
            this.vAnnuler = new MelnoBex.Templates.VButtonTemplate();
            this.vOk = new MelnoBex.Templates.VButtonTemplate();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vChamps = new System.Windows.Forms.CheckedListBox();
            this.vFichier = new MelnoBex.VTextBox();
            this.vParcourir = new MelnoBex.VButton();
            this.SuspendLayout();
            // 
            // vLabel1
            // 
            this.vLabel1.Location = new System.Drawing.Point(8, 8);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(400, 16);
            this.vLabel1.Text = "Champs exportés";
            // 
            // vChamps
            // 
            this.vChamps.CheckOnClick = true;
            this.vChamps.Location = new System.Drawing.Point(8, 28);
            this.vChamps.Name = "vChamps";
            this.vChamps.Size = new System.Drawing.Size(450, 260);
            this.vChamps.TabIndex = 0;
            // 
            // vLabel2
            // 
            this.vLabel2.Location = new System.Drawing.Point(8, 298);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(60, 16);
            this.vLabel2.Text = "Fichier";
            // 
            // vFichier
            // 
            this.vFichier.Location = new System.Drawing.Point(70, 296);
            this.vFichier.Name = "vFichier";
            this.vFichier.Size = new System.Drawing.Size(350, 20);
            this.vFichier.TabIndex = 1;
            // 
            // vParcourir
            // 
            this.vParcourir.Location = new System.Drawing.Point(426, 294);
            this.vParcourir.Name = "vParcourir";
            this.vParcourir.Size = new System.Drawing.Size(32, 23);
            this.vParcourir.TabIndex = 2;
            this.vParcourir.Text = "...";
            this.vParcourir.Click += new System.EventHandler(this.vParcourir_Click);
            // 
            // vOk
            // 
            this.vOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vOk.IconSize = 32;
            this.vOk.Location = new System.Drawing.Point(302, 328);
            this.vOk.Name = "vOk";
            this.vOk.Size = new System.Drawing.Size(75, 23);
            this.vOk.TabIndex = 3;
            this.vOk.Text = "&Valider";
            this.vOk.Click += new System.EventHandler(this.vOk_Click);
            // 
            // vAnnuler
            // 
            this.vAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vAnnuler.IconSize = 32;
            this.vAnnuler.Location = new System.Drawing.Point(383, 328);
            this.vAnnuler.Name = "vAnnuler";
            this.vAnnuler.Size = new System.Drawing.Size(75, 23);
            this.vAnnuler.TabIndex = 4;
            this.vAnnuler.Text = "&Annuler";
            this.vAnnuler.Click += new System.EventHandler(this.vAnnuler_Click);
            // 
            // SelectDonnee
            // 
            this.ClientSize = new System.Drawing.Size(466, 360);
            this.Controls.Add(this.vLabel1);
            this.Controls.Add(this.vChamps);
            this.Controls.Add(this.vLabel2);
            this.Controls.Add(this.vFichier);
            this.Controls.Add(this.vParcourir);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.vAnnuler);
            this.Name = "SelectDonnee";
            this.Text = "Exportation des clients du mailing";
            this.ResumeLayout(false);
        }
    }
}

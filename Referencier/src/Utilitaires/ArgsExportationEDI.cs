/*
 * Edits the options of a scheduled EDI export task, held as XML. LoadFromString deserializes the
 * saved options into _OptionExportEDI and fills the controls. SaveToString validates the controls,
 * writes them back into that same object and serializes it. The store grid lists every store known
 * to LienSGBDM.SGBDM, each with its saved per-store data. The brand grid is filled in the
 * background from the chosen supplier: a Traitment's proc runs a SQL query, and its completion
 * merges in the saved per-brand data. LoadFromString must run before SaveToString, because
 * SaveToString writes into the object LoadFromString created.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using RenraLix;
using Browse;
using DesignProgress;
using Listes;
using RepGestionBase.Utilitaire.TacheCron;
using MelnoBex;

namespace Referencier.Utilitaires
{
    public partial class ArgsExportationEDI : VUserControl, ICronConfControl
    {
        /// <summary>
        /// Holds the options loaded by LoadFromString; SaveToString updates this same instance, so
        /// properties the form never edits keep their loaded values.
        /// </summary>
        private mellaNia.TacheCron.CronArgsExportEDI _OptionExportEDI;

        public ArgsExportationEDI()
        {
            InitializeComponent();
            
            // Restricts the delivery control to file, FTP and email, the methods handled by the
            // switches in LoadFromString and SaveToString.
            this.sendWorkControl1.ConsiderOnly(RepGestionBase.Utilitaire.TacheCron.SendWorkMethods.File | RepGestionBase.Utilitaire.TacheCron.SendWorkMethods.FTP | RepGestionBase.Utilitaire.TacheCron.SendWorkMethods.Email);

            Browse.AutoFormat.ForceFormat(this.bMagasin, Browse.FormatHeaderType.Magasin);

            // Starts with the PQ and X47 columns hidden and read-only, the same layout
            // avComboBoxEnum1_SelectedIndexChanged applies for Invrpt_35.
            this.bPq.NonVisible = true;
            this.bX47.NonVisible = true;


            this.bPq.ColonneEdit = false;
            this.bX47.ColonneEdit = false;
        }

        public void LoadFromString(String XML)
        {
            _OptionExportEDI = TemplateObjet.SerializableXml<mellaNia.TacheCron.CronArgsExportEDI>.LoadFromXML(XML);
            // A null deserialization result falls back to default options, so the rest of the
            // method always has an object to read.
            if (this._OptionExportEDI == null)
            {
                this._OptionExportEDI = new mellaNia.TacheCron.CronArgsExportEDI();
            }

            // Maps the saved protocol to a delivery method: "file" also restores the path, "ftp"
            // and "pftp" select FTP, and any other protocol, including an unknown one, is treated
            // as email with its address and subject.
            switch (this._OptionExportEDI.URL.Protocol)
            {
                case "file":
                    this.sendWorkControl1.SelectedMethod = RepGestionBase.Utilitaire.TacheCron.SendWorkMethods.File;
                    this.sendWorkControl1.FilePath = this._OptionExportEDI.URL.Path;
                    break;
                case "ftp":
                case "pftp":
                    this.sendWorkControl1.SelectedMethod = RepGestionBase.Utilitaire.TacheCron.SendWorkMethods.FTP;
                    break;
                case "email":
                default:
                    this.sendWorkControl1.SelectedMethod = RepGestionBase.Utilitaire.TacheCron.SendWorkMethods.Email;
                    this.sendWorkControl1.EMail = this._OptionExportEDI.EmailAddress;
                    this.sendWorkControl1.Subject = this._OptionExportEDI.EmailSubject;
                    break;
            }

            // The whole URL is handed over in every case, so FTP details come from it rather than
            // from separate fields.
            this.sendWorkControl1.URLAddress = this._OptionExportEDI.URL;

            this.vCheckMessageEdit.Checked = this._OptionExportEDI.MessageEdi;
            this.vEmetteur.Text = this._OptionExportEDI.IdentificationDeLEmetteur;
            this.vRecepteur.Text = this._OptionExportEDI.IdentificationDuDestinataire;

            this.avFounisseur.Choix = this._OptionExportEDI.No_Fournisseur;

            this.avComboBoxEnum1.SelectedItem = this._OptionExportEDI.TypeExportEdit;
            
            this.vDate.Text = this._OptionExportEDI.Date;

            this.vNumericUpDown1.Value = this._OptionExportEDI.XJouDebut;

            // Builds one row per store, indexed by store number in Bloc so saved data can be
            // attached; a duplicate store number would make Dictionary.Add throw.
            List<RefMagasins> magasins = new List<RefMagasins>();

            Dictionary<String, RefMagasins> Bloc = new Dictionary<String, RefMagasins>();
            foreach (InfosReaders.InfosMagasin infos in LienSGBDM.SGBDM.Magasins)
            {
                RefMagasins m = new RefMagasins();
                m.Code_Magasin = infos.CodeMagasin;
                m.Nom = infos.Libelle;
                m.Ville = infos.Ville;
                m.Societe = infos.Societe.Libelle;
                m.No_Magasin = infos.NoMagasin;
                m.Magasin.No_Magasin = infos.NoMagasin;
                magasins.Add(m);
                Bloc.Add(infos.NoMagasin, m);
            }

            // Saved per-store entries replace the defaults only where the store still exists;
            // entries for other stores are not shown and disappear on the next save, since
            // SaveToString rebuilds Magasins from the grid.
            foreach (mellaNia.TacheCron.CronArgsExportEDI.DonneParMagasin dmag in _OptionExportEDI.Magasins)
            {
                if (Bloc.ContainsKey(dmag.No_Magasin))
                {
                    Bloc[dmag.No_Magasin].Magasin = dmag;
                }
            }

            bMagasin1.Liste = magasins;
            bMagasin1.GeneListeNonThread();

            // Starts loading brands for the saved supplier; the merge with saved per-brand data
            // happens later in tmarque_TraitmentComplete.
            this._LectureFournisseur(this._OptionExportEDI.No_Fournisseur);
        }

        private void _LectureFournisseur(String No_Fournisseur)
        {
            // An empty supplier number clears the brand grid without running a query.
            if(No_Fournisseur == "")
            {
                List<RefMarques> m = new List<RefMarques>();
                bMarque1.Liste = m;
                bMarque1.GeneListeNonThread();
                return;
            }
            // The query runs through a Traitment started with the owning form and the supplier
            // number as context; tmarque_TraitmentProc reads the number back from ContextDatas[0].
            Traitment t = new Traitment();
            t.TraitmentProc += new Traitment.TraitmentEventHandler(tmarque_TraitmentProc);

            t.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(tmarque_TraitmentComplete);
            t.BeginExecute(this.FindForm(), new object[] { No_Fournisseur });
        }

        private void tmarque_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // On error the brand grid keeps its previous content. ContextReturnDatas holds the
            // pair built by readmarque_DatasTraitment: the brand list at index 0 and, at index 1,
            // a dictionary by brand number pointing to the same objects, so setting Marque through
            // the dictionary updates the rows in the grid.
            if (Error == null)
            {
                this.bMarque1.Liste = (List<RefMarques>)((object[])Source.ContextReturnDatas)[0];
                Dictionary<String, RefMarques> c = (Dictionary<String, RefMarques>)((object[])Source.ContextReturnDatas)[1];

                foreach (mellaNia.TacheCron.CronArgsExportEDI.DonneParMarque dm in this._OptionExportEDI.Marques)
                {
                    if (c.ContainsKey(dm.No_Marque))
                    {
                        c[dm.No_Marque].Marque = dm;
                    }
                }


                this.bMarque1.GeneListeNonThread();
            }
        }

        private void tmarque_TraitmentProc(Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            object noFournisseur = ((object[])Source.ContextDatas)[0];
            // Single quotes are doubled so the supplier number fits inside the quoted literal of
            // the query, for example A'B becomes A''B; a null number becomes an empty string.
            String noFournisseurEchappe = noFournisseur == null ? "" : noFournisseur.ToString().Replace("'", "''");

            RepGestionSQL.SQLDirectReader r = new RepGestionSQL.SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, String.Format("SELECT m.no_marque, m.nom FROM marque AS m LEFT JOIN lienfourmarque AS fm ON(fm.no_marque = m.no_marque) WHERE fm.no_fournisseur = '{0}'", noFournisseurEchappe));

            r.DatasTraitment += new RepGestionSQL.SQLDirectReader.DataTraitmentEventHandler(readmarque_DatasTraitment);

            r.Execute(Source);

            // Passes the reader's result pair on so tmarque_TraitmentComplete can read it.
            Source.ContextReturnData = r.ContextReturnData;
        }

        private void readmarque_DatasTraitment(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            List<RefMarques> m = new List<RefMarques>();

            Dictionary<String, RefMarques> Bloc = new Dictionary<String, RefMarques>();

            // Each row gives one brand whose per-brand data carries the same number, so
            // SaveToString writes a usable entry even when no saved one was merged; a repeated
            // brand number would make Bloc.Add throw.
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                RefMarques o = new RefMarques();
                o.No_Marque = SqlDataResult.DataReader.GetString(0);
                o.Nom = SqlDataResult.DataReader.GetString(1);
                o.Marque.No_Marque = o.No_Marque;
                m.Add(o);
                Bloc.Add(o.No_Marque, o);
            }

            Reader.ContextReturnData = new object[] { m, Bloc };
        }

        public void PostData(String NoProfil)
        {
            
        }

        public String SaveToString()
        {
            // All three checks run before returning, so every invalid field is flagged at once; an
            // empty emitter or receiver code gets a hotspot marker on its box.
            bool err = false;

            if (this.vEmetteur.Text == "")
            {
                new ObnoTor.VCtrlHotSpot(this.vEmetteur, 150994945);
                err = true;
            }

            if (this.vRecepteur.Text == "")
            {
                new ObnoTor.VCtrlHotSpot(this.vRecepteur, 150994945);
                err = true;
            }

            if(!this.avFounisseur.CheckMustExist(true))
            {
                err = true;
            }

            if (err)
            {
                // An empty string signals invalid input instead of XML.
                return "";
            }

            // FTP replaces the whole URL object with the control's, whereas file and email only
            // change the protocol, and for file the path, on the existing URL, keeping its other
            // parts.
            switch (this.sendWorkControl1.SelectedMethod)
            {
                case RepGestionBase.Utilitaire.TacheCron.SendWorkMethods.File:
                    this._OptionExportEDI.URL.Protocol = "file";
                    this._OptionExportEDI.URL.Path = this.sendWorkControl1.FilePath;
                    break;
                case RepGestionBase.Utilitaire.TacheCron.SendWorkMethods.FTP:
                    this._OptionExportEDI.URL = this.sendWorkControl1.URLAddress;
                    break;
                case RepGestionBase.Utilitaire.TacheCron.SendWorkMethods.Email:
                    this._OptionExportEDI.URL.Protocol = "email";
                    this._OptionExportEDI.EmailAddress = this.sendWorkControl1.EMail;
                    this._OptionExportEDI.EmailSubject = this.sendWorkControl1.Subject;
                    break;
            }

            this._OptionExportEDI.MessageEdi = this.vCheckMessageEdit.Checked;
            this._OptionExportEDI.IdentificationDeLEmetteur = this.vEmetteur.Text;
            this._OptionExportEDI.IdentificationDuDestinataire = this.vRecepteur.Text;
            this._OptionExportEDI.No_Fournisseur = this.avFounisseur.Choix;
            // The cast requires an item to be selected in the combo box.
            this._OptionExportEDI.TypeExportEdit = (mellaNia.ExportationEDI.TypeExportEdit)this.avComboBoxEnum1.SelectedItem;
            this._OptionExportEDI.Date = this.vDate.Text;
            this._OptionExportEDI.XJouDebut = this.vNumericUpDown1.ValueInt;

            // Both lists are rebuilt from the grids, so a brand or store not currently in a grid
            // is no longer saved; every row is written, whatever its check state.
            this._OptionExportEDI.Magasins.Clear();
            this._OptionExportEDI.Marques.Clear();

            foreach (RefMarques m in this.bMarque1.Liste)
            {
                this._OptionExportEDI.Marques.Add(m.Marque);
            }

            foreach (RefMagasins mag in this.bMagasin1.Liste)
            {
                this._OptionExportEDI.Magasins.Add(mag.Magasin);
            }

            return this._OptionExportEDI.ToXml();
        }

        private void avComboBoxEnum1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Invrpt_35 shows and enables API and ZZZ and hides PQ and X47; Slsrpt does the
            // reverse; any other type leaves the columns as they are.
            switch ((mellaNia.ExportationEDI.TypeExportEdit)this.avComboBoxEnum1.SelectedItem)
            {
                case mellaNia.ExportationEDI.TypeExportEdit.Invrpt_35:
                    this.bPq.NonVisible = true;
                    this.bX47.NonVisible = true;

                    this.bAPI.NonVisible = false; 
                    this.bZZZ.NonVisible = false;

                    this.bAPI.ColonneEdit = true;
                    this.bZZZ.ColonneEdit = true;

                    this.bPq.ColonneEdit = false;
                    this.bX47.ColonneEdit = false;

                    this.bAPI.Montrer();
                    this.bZZZ.Montrer();
                    break;
                case mellaNia.ExportationEDI.TypeExportEdit.Slsrpt:
                    this.bPq.NonVisible = false;
                    this.bX47.NonVisible = false;

                    this.bAPI.NonVisible = true; 
                    this.bZZZ.NonVisible = true;

                    this.bAPI.ColonneEdit = false;
                    this.bZZZ.ColonneEdit = false;

                    this.bPq.ColonneEdit = true;
                    this.bX47.ColonneEdit = true;

                    this.bPq.Montrer();
                    this.bX47.Montrer();
                    break;
            }
        }

        private void avFounisseur_DataValidated(object sender, EventArgs e)
        {
            // Reloads the brand grid each time the supplier search is validated.
            this._LectureFournisseur(this.avFounisseur.Choix);
        }

    }
}

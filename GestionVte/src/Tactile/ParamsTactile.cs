/*
 * A settings form edits one touch keyboard: a list of keys and a keyboard size. Each key has a
 * name, size, text, alignments, image and a sequence of key codes. The list and size come from a
 * SQL row or an imported XML file and are bound to ListeBouton. Edits in the detail controls go
 * back to the selected key through modification(), which _NotModif blocks while the form fills
 * those controls itself. Add and update run ImplantationXML and then serialise the list with the
 * size. A preview window shares the list and is refreshed after changes, and key sequences are
 * built from typed codes or from keystrokes caught in ProcessCmdKey.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Listes;
using TemplateObjet;
using MelnoBex;

namespace GestionVte.Tactile
{
    sealed partial class ParamsTactile : TemplateRecord.RecordSQLObject
    {
        #region Variables du fond
        /// <summary>
        /// This list is replaced, not cleared, on load and import, so ListeBouton.Liste is
        /// reassigned each time it changes.
        /// </summary>
        ToucheTactiles _ToucheTactiles = new ToucheTactiles();
        #endregion
        #region Variables
        /// <summary>
        /// The number of buttons, mirrored in vNBBouton and saved in the XML next to the list; it
        /// is 4 until data is loaded.
        /// </summary>
        int _Taille = 4;
        /// <summary>
        /// The preview window is created with the form and recreated by vPreVue_Click once
        /// disposed.
        /// </summary>
        private PreVue PreVue = new PreVue();
        #endregion

        #region Constructeur
        public ParamsTactile()
        {
            InitializeComponent();
            ListeBouton.Liste = _ToucheTactiles;
            // The sequence list stays an empty placeholder until Modifaffichage binds it to a
            // selected key's own sequence.
            browseTouches.Liste = new List<int>();
            vNBBouton.ValueInt = _Taille;
        }
        #endregion
        #region Déclaration d'intialisation de la fenêtre.

        protected override string GetTitleOnCreate()
        {
            return LoadResources.LoadPack.Translate("Création d'un clavier tactile");
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadResources.LoadPack.Translate("Mise à jour d'un clavier tactile");
        }
        #endregion
        #region Données objets liées SQL

        protected override string GetSQLTableName()
        {
            return "ClaviersTactile";
        }

        /// <summary>
        /// Column 0 holds the keyboard name and column 1 its XML; any parse failure is swallowed
        /// and a new ToucheTactilesXML is used, so a bad row still opens.
        /// </summary>
        protected override void ReceiptSQLData(string[] SqlData)
        {
            base.ReceiptSQLData(SqlData);
            vNomclaviers.Text =  SqlData[0];
            ToucheTactilesXML ToucheTactilesXML = null;
            try
            {
                ToucheTactilesXML = ToucheTactilesXML.LoadFromXML((string)SqlData[1]) as ToucheTactilesXML;
            }
            catch { }

            if (ToucheTactilesXML == null)
                ToucheTactilesXML = new ToucheTactilesXML();

            _ToucheTactiles = ToucheTactilesXML.GetToucheTactiles();
            _Taille = ToucheTactilesXML.Taille;
            vNBBouton.ValueInt =_Taille;
            ListeBouton.Liste = _ToucheTactiles;
            ListeBouton.GeneListe();
        }

        protected override void PrepareData()
        {
            base.PrepareData();
        }

        /// <summary>
        /// ImplantationXML must run first so _Taille matches vNBBouton and ImageToBase64 has been
        /// called on every key before ToXml.
        /// </summary>
        protected override RepGestionBase.Replication.Instruction InstructionAdd()
        {
            ImplantationXML();
            return GestionBase.Add.ClaviersTactile(
            vNomclaviers.Text,
            new ToucheTactilesXML(_ToucheTactiles, _Taille).ToXml());
        }

        protected override RepGestionBase.Replication.Instruction  InstructionUpdate(string reference)
        {
            ImplantationXML();
            return GestionBase.Update.ClaviersTactile(
            reference,
            vNomclaviers.Text,
            new ToucheTactilesXML(_ToucheTactiles, _Taille).ToXml());
        }

        protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
        {
            return GestionBase.Delete.ClaviersTactile(reference, Quarantaine);
        }

        #endregion
        #region Accés à la base de donnée

        /// <summary>
        /// The new key is appended at the end; _NotModif stays true while its values fill the
        /// controls, so their change events cannot write into the row still selected before
        /// GeneListe selects the new key.
        /// </summary>
        private void vCreer_Click(object sender, EventArgs e)
        {
            ToucheTactile ToucheTactile = new ToucheTactile();
            _ToucheTactiles.Add(ToucheTactile);
            _NotModif = true;
            Modifaffichage(ToucheTactile);
            ListeBouton.GeneListe(ToucheTactile);
            vNom.Focus();
            _NotModif = false;
        }

        /// <summary>
        /// While true, modification() ignores control events; it is set around every fill of the
        /// detail controls done by the code itself.
        /// </summary>
        private bool _NotModif;

        void ListeBouton_SelectedIndexChanged(object sender, EventArgs e)
        {
            controlmodification();
            _NotModif = true;

            if (ListeBouton.Items.Count > 0 && ListeBouton.SelectValide())
            {
                ToucheTactile ToucheTactile = (ToucheTactile)ListeBouton.ChampDeReference;
                Modifaffichage(ToucheTactile);
            }
            else
            {
                // With no valid selection the detail controls return to defaults: 1x1 size,
                // bottom-centre alignments and no image.
                vNom.Text = "";
                avTaille.SelectedItem = TailleBouton.x1x1;
                vText.Text = "";
                avAligneText.SelectedItem = Alignement.BottomCenter;
                avAligneImage.SelectedItem = Alignement.BottomCenter;
                vPanelImage.Picture = null;
            }
            _NotModif = false;
        }

        private void Modifaffichage(ToucheTactile ToucheTactile)
        {
            // Capture mode is turned off whenever another key is shown, so ProcessCmdKey stops
            // adding keystrokes to a sequence.
            vChkArmement2.Checked = false;
            vNom.Text = ToucheTactile.Nom;
            avTaille.SelectedItem = ToucheTactile.Taille;
            vText.Text = ToucheTactile.TextBouton;
            avAligneText.SelectedItem = ToucheTactile.AlignementText;
            avAligneImage.SelectedItem = ToucheTactile.AlignementImage;
            vPanelImage.Picture = ToucheTactile.Image;
            // browseTouches gets the key's own list, so codes that Ajout adds to SequenceTouchess
            // show up after GeneListe.
            browseTouches.Liste = ToucheTactile.SequenceTouchess;
            browseTouches.GeneListe();
        }

        void avAligneText_DataChanged(object sender, EventArgs e)
        {
            modification();
        }

        void avAligneImage_DataChanged(object sender, EventArgs e)
        {
            modification();
        }

        void avTaille_DataChanged(object sender, EventArgs e)
        {
            modification();
        }

        /// <summary>
        /// Name and text are saved when the field loses focus, not at each keystroke.
        /// </summary>
        private void vNom_Leave(object sender, EventArgs e)
        {
            modification();
        }

        private void vText_Leave(object sender, EventArgs e)
        {
            modification();
        }

        /// <summary>
        /// After each rebuild of the list, the enabled state is checked again and the preview
        /// refreshed.
        /// </summary>
        void ListeBouton_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            controlmodification();
            ModifPrevis();
        }
        /// <summary>
        /// Every detail control, Swap and the sequence group are enabled only while a valid row is
        /// selected.
        /// </summary>
        private void controlmodification()
        {
            if (ListeBouton.Items.Count > 0 && ListeBouton.SelectValide())
            {
                vNom.Enabled = true;
                avTaille.Enabled = true;
                vText.Enabled = true;
                avAligneText.Enabled = true;
                avAligneImage.Enabled = true;
                vChoixImage.Enabled = true;
                vPanelImage.Enabled = true;
                Swap.Enabled = true;
                vGroupBoxSequence.Enabled = true;
            }
            else
            {
                vNom.Enabled = false;
                avTaille.Enabled = false;
                vText.Enabled = false;
                avAligneText.Enabled = false;
                avAligneImage.Enabled = false;
                vChoixImage.Enabled = false;
                vPanelImage.Enabled = false;
                Swap.Enabled = false;
                vGroupBoxSequence.Enabled = false;
            }
        }

        private void ParamsTactile_Load(object sender, EventArgs e)
        {
            // The handler goes on the hosting window from GetWindow, so the list is built and the
            // name focused once it is displayed.
            GetWindow().Shown += new EventHandler(ParamsTactile_Shown);
        }

        void ParamsTactile_Shown(object sender, EventArgs e)
        {
            ListeBouton.GeneListe();
            vNomclaviers.Focus();
        }

        /// <summary>
        /// An open preview is left as it is; only a hidden one gets the current list and size
        /// before being shown, owned by the hosting window.
        /// </summary>
        private void vPreVue_Click(object sender, EventArgs e)
        {
            if (this.PreVue.IsDisposed)
                this.PreVue = new PreVue();
            if (!this.PreVue.Visible)
            {
                this.PreVue.ToucheTactiles = _ToucheTactiles;
                this.PreVue.Taille = _Taille;
                this.PreVue.Show(GetWindow());
            }
        }

        private void vNBBouton_DataChanged(object sender, EventArgs e)
        {
            _Taille = vNBBouton.ValueInt;
            ModifPrevis();
        }

        /// <summary>
        /// Moves the key in the list before the rows swap. The key object sits in the cell just
        /// after the visible columns. After removal, an index past the end appends. With A,B,C,
        /// moving A to index 2 leaves a count of 2, so A goes last: B,C,A. Errors are swallowed.
        /// </summary>
        void Swap_EvAvantSwap(object sender, Listes.DragDroppers.SwapEventArgs e)
        {
            try
            {
                ToucheTactile ToucheTactile = (ToucheTactile)e.Item.data[ListeBouton.Columns.Count].donnee;
                _ToucheTactiles.Remove(ToucheTactile);
                if (e.Index >= 0 && e.Index < _ToucheTactiles.Count)
                    _ToucheTactiles.Insert(e.Index, ToucheTactile);
                else
                    _ToucheTactiles.Add(ToucheTactile);
                ModifPrevis();
            }
            catch
            {
            }
        }

        void ImplantationXML()
        {
            // Reads the size again from the control so a value not yet pushed by DataChanged is
            // still saved.
            _Taille = vNBBouton.ValueInt;
            foreach (ToucheTactile ToucheTactile in _ToucheTactiles)
                ToucheTactile.ImageToBase64();
        }

        private void ModifPrevis()
        {
            // The refresh is skipped when the preview is closed or hidden; vPreVue_Click passes
            // the data again when it reopens.
            if (!this.PreVue.IsDisposed)
                if (this.PreVue.Visible)
                    this.PreVue.Refrech();
        }

        #endregion

        #region Ajouter des touches
        void vRadioBtSeqClavier_CheckedChanged(object sender, EventArgs e)
        {
            ActiveRadioBouton();
        }

        void vRadioBtSeqCode_SystemColorsChanged(object sender, EventArgs e)
        {
            ActiveRadioBouton();
        }


        void vChkArmement2_Click(object sender, EventArgs e)
        {
            ActivationFrappe();
        }

        void vTxtBxSequence_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The text is first parsed as a Keys name or number: "F5" gives 116. If that
                // fails, one character gives its char code ("a" gives 97). Anything else gives 0.
                _ToucheSuite = (int)Enum.Parse(typeof(Keys), (sender as VTextBox).Text);
            }
            catch
            {
                if (vTxtBxSequence.Text.Length == 1)
                    _ToucheSuite = Convert.ToChar(vTxtBxSequence.Text);
                else
                    _ToucheSuite = 0;
            }
            ActiveRadioBouton();
        }

        void vButtonAjout_Click(object sender, EventArgs e)
        {
            Ajout();
        }

        void vButtonDelete_Click(object sender, EventArgs e)
        {
            EffacerSequence();
        }
        /// <summary>
        /// Code that Ajout appends to the selected key's sequence; it is recomputed each time
        /// vTxtBxSequence changes.
        /// </summary>
        int _ToucheSuite = 0;

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // In typed-code mode the keypad plus key adds the current code and is consumed, so it
            // never reaches the text box.
            if ((keyData == Keys.Add) && vRadioBtSeqCode.Checked )
            {
                Ajout();
                return true;
            }
            else if (vChkArmement2.Checked)
            {
                switch (keyData)
                {
                    // These three values are Shift, Control or Alt pressed alone (ControlKey and
                    // Menu equal ShiftKey combined with LButton or RButton), so a bare modifier is
                    // not recorded.
                    case Keys.Shift | Keys.ShiftKey :
                    case Keys.Control | Keys.ShiftKey | Keys.LButton:
                    case Keys.Alt | Keys.ShiftKey | Keys.RButton:
                        break;
                    default:
                        // Ajout uses _ToucheSuite, which vTxtBxSequence_TextChanged derives from
                        // this text; the key is then consumed.
                        vTxtBxSequence.Text = EnumDescription.ReturnDescription(keyData);
                        Ajout();
                        return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void modification()
        {
            // Copies every detail control into the selected key and redraws its row. It does
            // nothing while _NotModif is set, so a fill done by the code is not written back.
            if (ListeBouton.Items.Count > 0 && ListeBouton.SelectValide() && !_NotModif)
            {
                lock(ListeBouton)
                {
                    ToucheTactile ToucheTactile = (ToucheTactile)ListeBouton.ChampDeReference;
                    ToucheTactile.Nom = vNom.Text;
                    ToucheTactile.Taille = (TailleBouton)avTaille.SelectedItem;
                    ToucheTactile.TextBouton = vText.Text;
                    ToucheTactile.AlignementText = (Alignement)avAligneText.SelectedItem;
                    ToucheTactile.AlignementImage = (Alignement)avAligneImage.SelectedItem;
                    ToucheTactile.Image = vPanelImage.Picture;
                    ListeBouton.pligne(ListeBouton.Liste, ToucheTactile, ListeBouton.Items[ListeBouton.Selected]);

                    ListeBouton.Invalidate();

                    ModifPrevis();
                }            
            }
        }

        private void Ajout()
        {
            ToucheTactile ToucheTactile = (ToucheTactile)ListeBouton.ChampDeReference;
            // Nothing is added without a selected key; an unparsed text still adds the code 0.
            if (ToucheTactile == null)
                return;
            ToucheTactile.SequenceTouchess.Add((int)_ToucheSuite);

            browseTouches.GeneListe();
        }

        private void EffacerSequence()
        {
            // Asks only when the sequence has rows; on Yes both the rows shown and the key's own
            // list are cleared.
            if (browseTouches.Items.Count > 0 && MessageBox.Show(FindForm(), LoadResources.LoadPack.Translate("Voulez-vous effacer votre script de touches?"), LoadResources.LoadPack.Translate("Effacement de la séquence"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                browseTouches.Items.Clear();
                ToucheTactile ToucheTactile = (ToucheTactile)ListeBouton.ChampDeReference;
                ToucheTactile.SequenceTouchess.Clear();
            }
        }

        private void ActivationFrappe()
        {
            // Arming capture first offers to clear the old sequence; capture stays armed even if
            // the user answers No.
            if (vChkArmement2.Checked)
            {
                EffacerSequence();
                vLabelAideSequence.Visible = true; 
            }
            else
                vLabelAideSequence.Visible = false;
        }

        private void ActiveRadioBouton()
        {
            // The two modes exclude each other: keyboard capture disables the code field, and
            // choosing code mode disarms capture and hides its help.
            if (vRadioBtSeqClavier.Checked)
            {
                vTxtBxSequence.Enabled = false;
                vLabelSequence.Enabled = false;
                vChkArmement2.Enabled = true;
                vButtonAjout.Enabled = false;
            }
            else if (vRadioBtSeqCode.Checked)
            {
                vTxtBxSequence.Enabled = true;
                vLabelSequence.Enabled = true;
                vChkArmement2.Enabled = false;
                vChkArmement2.Checked = false;
                vLabelAideSequence.Visible = false;
                vButtonAjout.Enabled = true;
                vTxtBxSequence.Focus();

            }
        }
        #endregion
        private void ListeBouton_EventSuppression(object sender, BrowseEventDataArgs e)
        {
            // The delete handler is given the same list object, so removing a row also removes the
            // key.
            e.BrowseContext = this._ToucheTactiles;
        }

        void ImageDialoge_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The loaded picture raises the panel's DataChanged, which stores it in the selected
            // key through modification().
            vPanelImage.LectureFile(ImageDialoge.FileName);
        }

        private void vChoixImage_Click(object sender, EventArgs e)
        {
            ImageDialoge.ShowDialog(FindForm());
        }

        private void vPanelImage_DataChanged(object sender, EventArgs e)
        {
            modification();
        }

        private void ParamsTactile_AfterEnregistrement(object sender, EventArgs e)
        {
            // Other parts of the sales settings are told the keyboard changed once a save
            // finishes.
            quaveZa.ParamVente.OnChangementDeClavier();
        }

        private void vImport_Click(object sender, EventArgs e)
        {
            openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            openFileDialog1.ShowDialog(this);
      }

        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // An import follows the same steps as ReceiptSQLData. An unreadable file instead shows
            // a message and leaves the current keyboard as it was. _NotModif is reset on both
            // paths. The preview always gets the new list but is refreshed only if visible.
            if (!e.Cancel)
            {
                using(System.IO.TextReader txt = new System.IO.StreamReader(openFileDialog1.FileName))
                {
                    _NotModif = true;

                    ToucheTactilesXML ToucheTactilesXML = null;
                    try
                    {
                        ToucheTactilesXML = ToucheTactilesXML.LoadFromXML(txt) as ToucheTactilesXML;
                    }
                    catch { }

                    if (ToucheTactilesXML == null)
                    {
                        _NotModif = false;
                        MessageBox.Show(FindForm(), LoadResources.LoadPack.Translate("Le fichier ne contient pas un clavier tactile valide."), LoadResources.LoadPack.Translate("Importation"));
                        return;
                    }

                    _ToucheTactiles = ToucheTactilesXML.GetToucheTactiles();
                    _Taille = ToucheTactilesXML.Taille;
                    vNBBouton.ValueInt = _Taille;
                    ListeBouton.Liste = _ToucheTactiles;
                    ListeBouton.GeneListe();

                    this.PreVue.ToucheTactiles = this._ToucheTactiles;
                    this.PreVue.Taille = _Taille;
                    ModifPrevis();

                    _NotModif = false;
                }
            }
        }
    }
}

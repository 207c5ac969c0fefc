/*
 * Lets the user pick how a task's result is sent and enter that method's settings, plus the output
 * file name and compression. The four radio buttons drive SelectedMethod, which also consults the
 * _Considered mask set by ConsiderOnly. Every change of method runs UpdateUI, which shows only the
 * panel of the chosen method, since all four panels share one spot. The host loads values through
 * the properties, LoadProfil and SetDestinataireNoList, then calls CheckData before reading them
 * back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MelnoBex;
using ObnoTor;
using NetworkLayer.Utilitaires;
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;

namespace CronDesigner.LocalControls
{
    /// <summary>
    /// Envoi du résultat d'une tâche : une méthode parmi celles retenues par ConsiderOnly (chemin
    /// sur le serveur, FTP, courrier électronique, messagerie interne), ses réglages, et le nom du
    /// fichier produit. CheckData contrôle la saisie de la méthode choisie.
    /// </summary>
    public class SendWorkControl : VUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private VGroupBox vGroupBoxMethod;
        private VRadioButton vRadioButtonFile;
        private VRadioButton vRadioButtonFTP;
        private VRadioButton vRadioButtonEmail;
        private VRadioButton vRadioButtonIMsg;
        private VLabel vLabelFilename;
        private VTextBox vTextBoxFilename;
        private VLabel vLabelText;
        private VCheckBox vCheckBoxCompression;
        private VPanel vPanelFile;
        private VLabel vLabelPath;
        private VTextBox vTextBoxPath;
        private FTPConfigurator ftpConfigurator1;
        private VPanel vPanelEmail;
        private VLabel vLabelEMail;
        private VTextBox vTextBoxEMail;
        private VLabel vLabelSubject;
        private VTextBox vTextBoxSubject;
        private VPanel vPanelIMsg;
        private VLabel vLabelDestinataires;
        private VTextBox vTextBoxDestinataires;

        /// <summary>
        /// Only mirrored into the check box's Enabled state; the checked value itself still goes
        /// through Compression.
        /// </summary>
        private bool _ForceEtatCompression;
        /// <summary>
        /// Starts true to match the enabled filename box; CheckData requires a filename only while
        /// it is true.
        /// </summary>
        private bool _SaisieFilename = true;
        /// <summary>
        /// All four methods are offered until ConsiderOnly narrows the mask.
        /// </summary>
        private SendWorkMethods _Considered = SendWorkMethods.File | SendWorkMethods.FTP | SendWorkMethods.Email | SendWorkMethods.IMsg;
        /// <summary>
        /// Both numbers are kept as empty strings, never null, so CheckData can compare them with
        /// "" directly.
        /// </summary>
        private string _NoProfil = "";
        private string _NoDestinataire = "";

        #region Propriétés

        /// <summary>
        /// Méthode d'envoi choisie ; Aucun quand aucune méthode proposée n'est cochée.
        /// </summary>
        [Category("Comportement"), DefaultValue(SendWorkMethods.File)]
        public SendWorkMethods SelectedMethod
        {
            get
            {
                // A checked button whose method was excluded by ConsiderOnly does not count, so
                // the getter falls through to Aucun; ConsiderOnly relies on this to detect a
                // selection it has just ruled out.
                if (vRadioButtonFile.Checked && (_Considered & SendWorkMethods.File) != 0) return SendWorkMethods.File;
                if (vRadioButtonFTP.Checked && (_Considered & SendWorkMethods.FTP) != 0) return SendWorkMethods.FTP;
                if (vRadioButtonEmail.Checked && (_Considered & SendWorkMethods.Email) != 0) return SendWorkMethods.Email;
                if (vRadioButtonIMsg.Checked && (_Considered & SendWorkMethods.IMsg) != 0) return SendWorkMethods.IMsg;
                return SendWorkMethods.Aucun;
            }
            set
            {
                // Every button is assigned, so a value other than a single method, such as Aucun,
                // leaves none checked and UpdateUI then hides every panel.
                vRadioButtonFile.Checked = value == SendWorkMethods.File;
                vRadioButtonFTP.Checked = value == SendWorkMethods.FTP;
                vRadioButtonEmail.Checked = value == SendWorkMethods.Email;
                vRadioButtonIMsg.Checked = value == SendWorkMethods.IMsg;
                // Changing buttons may already have raised CheckedChanged and UpdateUI, but this
                // call makes the panels match even when no button changed state.
                UpdateUI();
            }
        }

        /// <summary>
        /// Active ou non la saisie du nom de fichier.
        /// </summary>
        [Category("Comportement"), DefaultValue(true)]
        public bool SaisieFilename
        {
            get { return _SaisieFilename; }
            // The chained assignment sets the label's and the box's Enabled states and the field
            // to the same value in one step.
            set { _SaisieFilename = vTextBoxFilename.Enabled = vLabelFilename.Enabled = value; }
        }

        [Category("Comportement"), DefaultValue("")]
        public string Filename
        {
            get { return vTextBoxFilename.Text; }
            set { vTextBoxFilename.Text = value; }
        }

        /// <summary>
        /// Chemin sur le serveur (méthode File).
        /// </summary>
        [Category("Comportement"), DefaultValue("")]
        public string FilePath
        {
            get { return vTextBoxPath.Text; }
            set { vTextBoxPath.Text = value; }
        }

        [Category("Comportement"), DefaultValue("")]
        public string EMail
        {
            get { return vTextBoxEMail.Text; }
            set { vTextBoxEMail.Text = value; }
        }

        [Category("Comportement"), DefaultValue("")]
        public string Subject
        {
            get { return vTextBoxSubject.Text; }
            set { vTextBoxSubject.Text = value; }
        }

        /// <summary>
        /// Destinataires de la messagerie interne (méthode IMsg).
        /// </summary>
        [Category("Comportement"), DefaultValue("")]
        public string Destinataires
        {
            get { return vTextBoxDestinataires.Text; }
            set { vTextBoxDestinataires.Text = value; }
        }

        /// <summary>
        /// Adresse du serveur FTP (méthode FTP).
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VNWURL URLAddress
        {
            get { return ftpConfigurator1.URL; }
            set { ftpConfigurator1.URL = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Compression
        {
            get { return vCheckBoxCompression.Checked; }
            set { vCheckBoxCompression.Checked = value; }
        }

        /// <summary>
        /// Vrai : l'état de la compression est imposé par l'appelant, la case ne se change pas.
        /// </summary>
        [Category("Comportement"), DefaultValue(false)]
        public bool ForceEtatCompression
        {
            get { return _ForceEtatCompression; }
            set
            {
                _ForceEtatCompression = value;
                // Only the box is locked; the Compression setter still changes its state for the
                // caller.
                vCheckBoxCompression.Enabled = !value;
            }
        }

        #endregion

        public SendWorkControl()
        {
            InitializeComponent();
            // Button captions come from the enum descriptions, so they follow SendWorkMethods
            // rather than the designer.
            vRadioButtonFile.Text = EnumDescription.ReturnDescription(SendWorkMethods.File);
            vRadioButtonFTP.Text = EnumDescription.ReturnDescription(SendWorkMethods.FTP);
            vRadioButtonEmail.Text = EnumDescription.ReturnDescription(SendWorkMethods.Email);
            vRadioButtonIMsg.Text = EnumDescription.ReturnDescription(SendWorkMethods.IMsg);
            // Selecting File here also runs UpdateUI, so the File panel is the only one shown at
            // start.
            SelectedMethod = SendWorkMethods.File;
        }

        /// <summary>
        /// Ne propose que les méthodes données (combinaison de SendWorkMethods) ; si la méthode
        /// choisie n'en fait plus partie, la première proposée est choisie.
        /// </summary>
        public void ConsiderOnly(SendWorkMethods Methods)
        {
            _Considered = Methods;
            vRadioButtonFile.Enabled = (Methods & SendWorkMethods.File) != 0;
            vRadioButtonFTP.Enabled = (Methods & SendWorkMethods.FTP) != 0;
            vRadioButtonEmail.Enabled = (Methods & SendWorkMethods.Email) != 0;
            vRadioButtonIMsg.Enabled = (Methods & SendWorkMethods.IMsg) != 0;

            // Example: with FTP checked and Methods = Email | IMsg, SelectedMethod now reads
            // Aucun, so the loop picks Email, the first method offered in the order File, FTP,
            // Email, IMsg. With Methods = 0 nothing is picked.
            if (SelectedMethod == SendWorkMethods.Aucun)
            {
                foreach (SendWorkMethods Method in new SendWorkMethods[] { SendWorkMethods.File, SendWorkMethods.FTP, SendWorkMethods.Email, SendWorkMethods.IMsg })
                    if ((Methods & Method) != 0)
                    {
                        SelectedMethod = Method;
                        break;
                    }
            }
            // Needed when Methods offers nothing: no method is selected then, and only this call
            // hides the panel of the method just excluded.
            UpdateUI();
        }

        /// <summary>
        /// Texte d'aide affiché sous le nom de fichier.
        /// </summary>
        public void SetText(string Text)
        {
            vLabelText.Text = Text;
        }

        /// <summary>
        /// Profil propriétaire de la tâche : c'est lui qui reçoit les messages internes quand
        /// aucun destinataire n'est donné.
        /// </summary>
        public void LoadProfil(string NoProfil)
        {
            _NoProfil = NoProfil ?? "";
        }

        /// <summary>
        /// Destinataires de la messagerie interne enregistrés avec la tâche : leurs noms et le
        /// numéro de leur liste.
        /// </summary>
        public void SetDestinataireNoList(Form Parent, string Destinataires, string NoDestinataire)
        {
            this.Destinataires = Destinataires;
            _NoDestinataire = NoDestinataire ?? "";
        }

        /// <summary>
        /// Contrôle la saisie de la méthode choisie et du nom de fichier ; chaque champ manquant est
        /// signalé.
        /// </summary>
        public bool CheckData()
        {
            // Result only collects failures, so every empty field is flagged in the same call
            // instead of stopping at the first.
            bool Result = true;

            // A filename made only of spaces counts as empty.
            if (SaisieFilename && vTextBoxFilename.Text.Trim() == "")
            {
                new VCtrlHotSpot(vTextBoxFilename, 150994945);
                Result = false;
            }

            switch (SelectedMethod)
            {
                case SendWorkMethods.File:
                    if (vTextBoxPath.Text.Trim() == "")
                    {
                        new VCtrlHotSpot(vTextBoxPath, 150994945);
                        Result = false;
                    }
                    break;
                case SendWorkMethods.FTP:
                    // Only the host of the FTP address is checked; the rest of the FTPConfigurator
                    // entry is not.
                    if (URLAddress.Host.Trim() == "")
                    {
                        new VCtrlHotSpot(ftpConfigurator1, 150994945);
                        Result = false;
                    }
                    break;
                case SendWorkMethods.Email:
                    if (vTextBoxEMail.Text.Trim() == "")
                    {
                        new VCtrlHotSpot(vTextBoxEMail, 150994945);
                        Result = false;
                    }
                    break;
                case SendWorkMethods.IMsg:
                    // Internal messages need a recipient from any one of three sources: names
                    // typed in the box, a stored recipient list number, or the owner profile from
                    // LoadProfil.
                    if (vTextBoxDestinataires.Text.Trim() == "" && _NoDestinataire == "" && _NoProfil == "")
                    {
                        new VCtrlHotSpot(vTextBoxDestinataires, 150994945);
                        Result = false;
                    }
                    break;
                // Reached when SelectedMethod is Aucun, meaning no offered method is checked; the
                // method group itself is flagged.
                default:
                    new VCtrlHotSpot(vGroupBoxMethod, 150994945);
                    Result = false;
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Montre les réglages de la méthode choisie.
        /// </summary>
        private void UpdateUI()
        {
            SendWorkMethods Method = SelectedMethod;
            // The four settings panels sit at the same location, so showing exactly one keeps them
            // from overlapping; Aucun hides them all.
            vPanelFile.Visible = Method == SendWorkMethods.File;
            ftpConfigurator1.Visible = Method == SendWorkMethods.FTP;
            vPanelEmail.Visible = Method == SendWorkMethods.Email;
            vPanelIMsg.Visible = Method == SendWorkMethods.IMsg;
        }

        private void vRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by all four buttons; it fires for the button losing its check as well as for
            // the one gaining it.
            UpdateUI();
        }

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
            this.vGroupBoxMethod = new VGroupBox();
            this.vRadioButtonFile = new VRadioButton();
            this.vRadioButtonFTP = new VRadioButton();
            this.vRadioButtonEmail = new VRadioButton();
            this.vRadioButtonIMsg = new VRadioButton();
            this.vLabelFilename = new VLabel();
            this.vTextBoxFilename = new VTextBox();
            this.vLabelText = new VLabel();
            this.vCheckBoxCompression = new VCheckBox();
            this.vPanelFile = new VPanel();
            this.vLabelPath = new VLabel();
            this.vTextBoxPath = new VTextBox();
            this.ftpConfigurator1 = new FTPConfigurator();
            this.vPanelEmail = new VPanel();
            this.vLabelEMail = new VLabel();
            this.vTextBoxEMail = new VTextBox();
            this.vLabelSubject = new VLabel();
            this.vTextBoxSubject = new VTextBox();
            this.vPanelIMsg = new VPanel();
            this.vLabelDestinataires = new VLabel();
            this.vTextBoxDestinataires = new VTextBox();
            this.vGroupBoxMethod.SuspendLayout();
            this.vPanelFile.SuspendLayout();
            this.vPanelEmail.SuspendLayout();
            this.vPanelIMsg.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupBoxMethod
            // 
            this.vGroupBoxMethod.Controls.Add(this.vRadioButtonFile);
            this.vGroupBoxMethod.Controls.Add(this.vRadioButtonFTP);
            this.vGroupBoxMethod.Controls.Add(this.vRadioButtonEmail);
            this.vGroupBoxMethod.Controls.Add(this.vRadioButtonIMsg);
            this.vGroupBoxMethod.Dock = DockStyle.Top;
            this.vGroupBoxMethod.Name = "vGroupBoxMethod";
            this.vGroupBoxMethod.Size = new System.Drawing.Size(400, 64);
            this.vGroupBoxMethod.TabIndex = 0;
            this.vGroupBoxMethod.TabStop = false;
            this.vGroupBoxMethod.Text = "Envoi du résultat";
            // 
            // vRadioButtonFile
            // 
            this.vRadioButtonFile.Location = new System.Drawing.Point(10, 18);
            this.vRadioButtonFile.Name = "vRadioButtonFile";
            this.vRadioButtonFile.Size = new System.Drawing.Size(190, 19);
            this.vRadioButtonFile.TabIndex = 0;
            this.vRadioButtonFile.CheckedChanged += new EventHandler(this.vRadioButton_CheckedChanged);
            // 
            // vRadioButtonFTP
            // 
            this.vRadioButtonFTP.Location = new System.Drawing.Point(200, 18);
            this.vRadioButtonFTP.Name = "vRadioButtonFTP";
            this.vRadioButtonFTP.Size = new System.Drawing.Size(190, 19);
            this.vRadioButtonFTP.TabIndex = 1;
            this.vRadioButtonFTP.CheckedChanged += new EventHandler(this.vRadioButton_CheckedChanged);
            // 
            // vRadioButtonEmail
            // 
            this.vRadioButtonEmail.Location = new System.Drawing.Point(10, 40);
            this.vRadioButtonEmail.Name = "vRadioButtonEmail";
            this.vRadioButtonEmail.Size = new System.Drawing.Size(190, 19);
            this.vRadioButtonEmail.TabIndex = 2;
            this.vRadioButtonEmail.CheckedChanged += new EventHandler(this.vRadioButton_CheckedChanged);
            // 
            // vRadioButtonIMsg
            // 
            this.vRadioButtonIMsg.Location = new System.Drawing.Point(200, 40);
            this.vRadioButtonIMsg.Name = "vRadioButtonIMsg";
            this.vRadioButtonIMsg.Size = new System.Drawing.Size(190, 19);
            this.vRadioButtonIMsg.TabIndex = 3;
            this.vRadioButtonIMsg.CheckedChanged += new EventHandler(this.vRadioButton_CheckedChanged);
            // 
            // vLabelFilename
            // 
            this.vLabelFilename.Location = new System.Drawing.Point(3, 70);
            this.vLabelFilename.Name = "vLabelFilename";
            this.vLabelFilename.Size = new System.Drawing.Size(100, 17);
            this.vLabelFilename.Text = "Nom du fichier :";
            // 
            // vTextBoxFilename
            // 
            this.vTextBoxFilename.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.vTextBoxFilename.Location = new System.Drawing.Point(106, 67);
            this.vTextBoxFilename.Name = "vTextBoxFilename";
            this.vTextBoxFilename.Size = new System.Drawing.Size(290, 20);
            this.vTextBoxFilename.TabIndex = 1;
            // 
            // vLabelText
            // 
            this.vLabelText.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.vLabelText.Location = new System.Drawing.Point(3, 90);
            this.vLabelText.Name = "vLabelText";
            this.vLabelText.Size = new System.Drawing.Size(393, 28);
            // 
            // vCheckBoxCompression
            // 
            this.vCheckBoxCompression.Location = new System.Drawing.Point(6, 118);
            this.vCheckBoxCompression.Name = "vCheckBoxCompression";
            this.vCheckBoxCompression.Size = new System.Drawing.Size(250, 17);
            this.vCheckBoxCompression.TabIndex = 2;
            this.vCheckBoxCompression.Text = "Compresser les fichiers (zip)";
            // 
            // vPanelFile
            // 
            this.vPanelFile.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.vPanelFile.Controls.Add(this.vLabelPath);
            this.vPanelFile.Controls.Add(this.vTextBoxPath);
            this.vPanelFile.Location = new System.Drawing.Point(0, 140);
            this.vPanelFile.Name = "vPanelFile";
            this.vPanelFile.Size = new System.Drawing.Size(400, 30);
            this.vPanelFile.TabIndex = 3;
            // 
            // vLabelPath
            // 
            this.vLabelPath.Location = new System.Drawing.Point(3, 6);
            this.vLabelPath.Name = "vLabelPath";
            this.vLabelPath.Size = new System.Drawing.Size(100, 17);
            this.vLabelPath.Text = "Chemin :";
            // 
            // vTextBoxPath
            // 
            this.vTextBoxPath.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.vTextBoxPath.Location = new System.Drawing.Point(106, 3);
            this.vTextBoxPath.Name = "vTextBoxPath";
            this.vTextBoxPath.Size = new System.Drawing.Size(290, 20);
            this.vTextBoxPath.TabIndex = 0;
            // 
            // ftpConfigurator1
            // 
            this.ftpConfigurator1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.ftpConfigurator1.Location = new System.Drawing.Point(0, 140);
            this.ftpConfigurator1.Name = "ftpConfigurator1";
            this.ftpConfigurator1.Size = new System.Drawing.Size(400, 150);
            this.ftpConfigurator1.TabIndex = 4;
            // 
            // vPanelEmail
            // 
            this.vPanelEmail.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.vPanelEmail.Controls.Add(this.vLabelEMail);
            this.vPanelEmail.Controls.Add(this.vTextBoxEMail);
            this.vPanelEmail.Controls.Add(this.vLabelSubject);
            this.vPanelEmail.Controls.Add(this.vTextBoxSubject);
            this.vPanelEmail.Location = new System.Drawing.Point(0, 140);
            this.vPanelEmail.Name = "vPanelEmail";
            this.vPanelEmail.Size = new System.Drawing.Size(400, 54);
            this.vPanelEmail.TabIndex = 5;
            // 
            // vLabelEMail
            // 
            this.vLabelEMail.Location = new System.Drawing.Point(3, 6);
            this.vLabelEMail.Name = "vLabelEMail";
            this.vLabelEMail.Size = new System.Drawing.Size(100, 17);
            this.vLabelEMail.Text = "Adresse :";
            // 
            // vTextBoxEMail
            // 
            this.vTextBoxEMail.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.vTextBoxEMail.Location = new System.Drawing.Point(106, 3);
            this.vTextBoxEMail.Name = "vTextBoxEMail";
            this.vTextBoxEMail.Size = new System.Drawing.Size(290, 20);
            this.vTextBoxEMail.TabIndex = 0;
            // 
            // vLabelSubject
            // 
            this.vLabelSubject.Location = new System.Drawing.Point(3, 31);
            this.vLabelSubject.Name = "vLabelSubject";
            this.vLabelSubject.Size = new System.Drawing.Size(100, 17);
            this.vLabelSubject.Text = "Sujet :";
            // 
            // vTextBoxSubject
            // 
            this.vTextBoxSubject.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.vTextBoxSubject.Location = new System.Drawing.Point(106, 28);
            this.vTextBoxSubject.Name = "vTextBoxSubject";
            this.vTextBoxSubject.Size = new System.Drawing.Size(290, 20);
            this.vTextBoxSubject.TabIndex = 1;
            // 
            // vPanelIMsg
            // 
            this.vPanelIMsg.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.vPanelIMsg.Controls.Add(this.vLabelDestinataires);
            this.vPanelIMsg.Controls.Add(this.vTextBoxDestinataires);
            this.vPanelIMsg.Location = new System.Drawing.Point(0, 140);
            this.vPanelIMsg.Name = "vPanelIMsg";
            this.vPanelIMsg.Size = new System.Drawing.Size(400, 30);
            this.vPanelIMsg.TabIndex = 6;
            // 
            // vLabelDestinataires
            // 
            this.vLabelDestinataires.Location = new System.Drawing.Point(3, 6);
            this.vLabelDestinataires.Name = "vLabelDestinataires";
            this.vLabelDestinataires.Size = new System.Drawing.Size(100, 17);
            this.vLabelDestinataires.Text = "Destinataires :";
            // 
            // vTextBoxDestinataires
            // 
            this.vTextBoxDestinataires.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.vTextBoxDestinataires.Location = new System.Drawing.Point(106, 3);
            this.vTextBoxDestinataires.Name = "vTextBoxDestinataires";
            this.vTextBoxDestinataires.Size = new System.Drawing.Size(290, 20);
            this.vTextBoxDestinataires.TabIndex = 0;
            // 
            // SendWorkControl
            // 
            this.Controls.Add(this.vPanelIMsg);
            this.Controls.Add(this.vPanelEmail);
            this.Controls.Add(this.ftpConfigurator1);
            this.Controls.Add(this.vPanelFile);
            this.Controls.Add(this.vCheckBoxCompression);
            this.Controls.Add(this.vLabelText);
            this.Controls.Add(this.vTextBoxFilename);
            this.Controls.Add(this.vLabelFilename);
            this.Controls.Add(this.vGroupBoxMethod);
            this.MinimumSize = new System.Drawing.Size(400, 290);
            this.Name = "SendWorkControl";
            this.Size = new System.Drawing.Size(400, 290);
            this.vGroupBoxMethod.ResumeLayout(false);
            this.vPanelFile.ResumeLayout(false);
            this.vPanelEmail.ResumeLayout(false);
            this.vPanelIMsg.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Set by 008 ECompta's panel: the file is named by the task itself (Compta-….csv), the
        /// name entry being closed by SaisieFilename; nothing else depends on it.
        /// </summary>
        [Category("Comportement"), DefaultValue(false)]
        public bool AutoName { get; set; }
    }
}

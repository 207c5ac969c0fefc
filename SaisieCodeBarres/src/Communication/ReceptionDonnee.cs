/*
 * Downloads a barcode file from a handheld terminal over a serial port and saves it to the
 * database as replicator instructions. Validating the dialog starts a Traitment whose worker,
 * traitment_TraitmentProc, opens every serial port with settings for the chosen model. It then
 * starts one _ThreadStart probe per port plus a cancel watcher, and WaitAny keeps the first port
 * that answers ACK. Lines from that port are checked, acknowledged and stored in a temporary file
 * until OVER, then parsed into instructions that _Enregistrement sends in batches.
 * traitment_TraitmentComplete then opens the matching header window, and validating that window
 * can start the update run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using ObnoTor;
using DesignProgress;
using TemplateObjet;
using TemplateObjet.API;
using Listes;
using MelnoBex;
using MelnoBex.Templates;
using LoadResources;
using logger;
using LienSGBDM;
using GestionBase;
using RepGestionBase.Replication;
using RepClient;
using RepGestionSQL;
using RepCommon;
using SaisieCodeBarres.MajBar;
using SaisieCodeBarres.Inventaire;
using SaisieCodeBarres.Transfert;
using SaisieCodeBarres.Receptions;
using SaisieCodeBarres.Retours;
using Parametre;

namespace SaisieCodeBarres.Communication {
	/// <summary>
	/// Besides the designer controls, the fields below carry state between the worker and its
	/// helper threads for one download run.
	/// </summary>
	public class ReceptionDonnee : VForm
	{
		/// <summary>
		/// Déclaré pour être sur que les 2 thread ne sont jamais en même temps dans "_Enregistrement"
		/// </summary>
		private static System.Threading.Mutex _Mutex = new System.Threading.Mutex();
		/// <summary>
		/// Constant pour former les commandes, attention il y a le "\r" qui est le caractère qui définit
		/// la fin de la chaine
		/// </summary>
		private readonly string _Read, _Ack, _Ternimal, _Over, _Nak;
		/// <summary>
		/// Rebuilt on each run before the probe threads start; each probe thread looks up its own
		/// port here to signal that the terminal answered.
		/// </summary>
		private Dictionary<SerialPort, System.Threading.AutoResetEvent> _DicAutoEvent;
		/// <summary>
		/// Set only by the cancel watcher; it sits in the last slot of the WaitAny array, so its
		/// index equals the number of opened ports.
		/// </summary>
		private System.Threading.AutoResetEvent _AutoResetEventCancel;

		#region Designer
		private System.ComponentModel.IContainer components = null;
		private VButtonTemplate vClose;
		private VButtonTemplate vOk;
		private MelnoBex.AvComboBoxEnum avComboBoxEnum1;
		private VLabel vLabel1;
		private VTabControl vTabControl1;
		private VTabPage vTabPage1;
		private System.Windows.Forms.Panel vPanel1;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Besides layout, this wires the OK and close buttons, the model combo filled from the
		/// TypePortableInv enumeration, and the Shown and XML load/save handlers used below.
		/// </summary>
		private void InitializeComponent()
		{
			this.vClose = new VButtonTemplate();
			this.vOk = new VButtonTemplate();
			this.vLabel1 = new VLabel();
			this.vTabControl1 = new VTabControl();
			this.vTabPage1 = new VTabPage();
			this.vPanel1 = new System.Windows.Forms.Panel();
			this.avComboBoxEnum1 = new MelnoBex.AvComboBoxEnum();
			this.vTabControl1.SuspendLayout();
			this.vTabPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// vClose
			// 
			this.vClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vClose.ButtonTemplate = VButtonTemplateType.Cancel;
			this.vClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vClose.IconSize = 32;
			this.vClose.Image = null;
			this.vClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vClose.ImageFromIconPack = "Fermer";
			this.vClose.Location = new System.Drawing.Point(218, 317);
			this.vClose.MultiLineLabel = true;
			this.vClose.Name = "vClose";
			this.vClose.Size = new System.Drawing.Size(75, 23);
			this.vClose.TabIndex = 0;
			this.vClose.Text = "&Fermer";
			this.vToolTip.SetToolTip(this.vClose, "Ferme la fenêtre");
			this.vClose.UseVisualStyleBackColor = true;
			this.vClose.Click += new System.EventHandler(this.vClose_Click);
			// 
			// vOk
			// 
			this.vOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vOk.ButtonTemplate = VButtonTemplateType.OK;
			this.vOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.vOk.IconSize = 32;
			this.vOk.Image = null;
			this.vOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vOk.ImageFromIconPack = "Ok";
			this.vOk.Location = new System.Drawing.Point(137, 317);
			this.vOk.MultiLineLabel = true;
			this.vOk.Name = "vOk";
			this.vOk.Size = new System.Drawing.Size(75, 23);
			this.vOk.TabIndex = 1;
			this.vOk.Text = "&Valider";
			this.vToolTip.SetToolTip(this.vOk, "Valide les modifications et ferme la fenêtre");
			this.vOk.UseVisualStyleBackColor = true;
			this.vOk.Click += new System.EventHandler(this.vOk_Click);
			// 
			// vLabel1
			// 
			this.vLabel1.AutoSize = true;
			this.vLabel1.BackColor = System.Drawing.Color.Transparent;
			this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel1.Location = new System.Drawing.Point(3, 13);
			this.vLabel1.Name = "vLabel1";
			this.vLabel1.Size = new System.Drawing.Size(87, 13);
			this.vLabel1.TabIndex = 3;
			this.vLabel1.Text = "Type de portable";
			this.vToolTip.SetToolTip(this.vLabel1, "");
			// 
			// vTabControl1
			// 
			this.vTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.vTabControl1.Controls.Add(this.vTabPage1);
			this.vTabControl1.Location = new System.Drawing.Point(12, 12);
			this.vTabControl1.Name = "vTabControl1";
			this.vTabControl1.SelectedIndex = 0;
			this.vTabControl1.Size = new System.Drawing.Size(281, 299);
			this.vTabControl1.TabIndex = 4;
			this.vToolTip.SetToolTip(this.vTabControl1, "");
			// 
			// vTabPage1
			// 
			this.vTabPage1.Controls.Add(this.vPanel1);
			this.vTabPage1.Controls.Add(this.vLabel1);
			this.vTabPage1.Controls.Add(this.avComboBoxEnum1);
			this.vTabPage1.Location = new System.Drawing.Point(4, 22);
			this.vTabPage1.Name = "vTabPage1";
			this.vTabPage1.Size = new System.Drawing.Size(273, 273);
			this.vTabPage1.TabIndex = 0;
			this.vTabPage1.Text = "Réception de données";
			this.vToolTip.SetToolTip(this.vTabPage1, "");
			// 
			// vPanel1
			// 
			this.vPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
			this.vPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.vPanel1.Location = new System.Drawing.Point(3, 37);
			this.vPanel1.Name = "vPanel1";
			this.vPanel1.Padding = new System.Windows.Forms.Padding(1);
			this.vPanel1.Size = new System.Drawing.Size(266, 233);
			this.vPanel1.TabIndex = 5;
			this.vToolTip.SetToolTip(this.vPanel1, "");
			// 
			// avComboBoxEnum1
			// 
			this.avComboBoxEnum1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.avComboBoxEnum1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.avComboBoxEnum1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.avComboBoxEnum1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.avComboBoxEnum1.DropDownWidth = 118;
			this.avComboBoxEnum1.Enumeration = "SaisieCodeBarres.Communication.TypePortableInv";
			this.avComboBoxEnum1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnum1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnum1.FormattingEnabled = true;
			this.avComboBoxEnum1.Location = new System.Drawing.Point(120, 10);
			this.avComboBoxEnum1.Name = "avComboBoxEnum1";
			this.avComboBoxEnum1.Size = new System.Drawing.Size(149, 21);
			this.avComboBoxEnum1.TabIndex = 2;
			this.vToolTip.SetToolTip(this.avComboBoxEnum1, "");
			this.avComboBoxEnum1.SelectedIndexChanged += new System.EventHandler(this.avComboBoxEnum1_SelectedIndexChanged);
			// 
			// ReceptionDonnee
			// 
			this.AcceptButton = this.vOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.vClose;
			this.ClientSize = new System.Drawing.Size(305, 352);
			this.Controls.Add(this.vTabControl1);
			this.Controls.Add(this.vOk);
			this.Controls.Add(this.vClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "ReceptionDonnee";
			this.Text = "Téléchargement de données de votre protable d\'inventaire";
			this.vToolTip.SetToolTip(this, "");
			this.Shown += new System.EventHandler(this.ReceptionDonnee_Shown);
			this.ApresLectureXml += new System.EventHandler(this.ReceptionDonnee_ApresLectureXml);
			this.AvantSauvegardXml += new System.EventHandler(this.ReceptionDonnee_AvantSauvegardXml);
			this.vTabControl1.ResumeLayout(false);
			this.vTabPage1.ResumeLayout(false);
			this.vTabPage1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		public ReceptionDonnee()
		{
			InitializeComponent();

			_Read = "READ" + '\r';
			_Ack = "ACK" + '\r';
			_Ternimal = '\r'.ToString();
			// OVER has no terminator because it is never sent; it is only matched at the start of
			// a received line.
			_Over = "OVER";
			_Nak = "NAK" + '\r';
		}

		/// <summary>
		/// Shows a picture named after the selected model; any failure, including a null selection
		/// that cannot be cast, just clears the panel background.
		/// </summary>
		void avComboBoxEnum1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				vPanel1.BackgroundImage = LoadResources.LoadPack.GetImage(((TypePortableInv)avComboBoxEnum1.SelectedItem).ToString());
				vPanel1.BackgroundImageLayout = ImageLayout.Stretch;
			}
			catch
			{
				vPanel1.BackgroundImage = null;
			}
		}

		void ReceptionDonnee_ApresLectureXml(object sender, System.EventArgs e)
		{
			// Restores the last model from the user's parameters, defaulting to enum value 0 when
			// none was saved.
			avComboBoxEnum1.SelectedItem = (TypePortableInv)(int)Parametre.CurrentUser.ConfortParams.GetParam("Portable d'inventaire", "tag", 0);
		}

		void ReceptionDonnee_AvantSauvegardXml(object sender, System.EventArgs e)
		{
			// Stores the enum's integer value so ReceptionDonnee_ApresLectureXml can cast it back.
			Parametre.CurrentUser.ConfortParams.SetParam("Portable d'inventaire", "tag", (int)(TypePortableInv)avComboBoxEnum1.SelectedItem);
		}

		private void vOk_Click(object sender, System.EventArgs e)
		{
			// Step order matters: the worker switches to steps by index, 1 for the transfer and 2
			// for saving.
			Traitment traitment = new Traitment();
			traitment.Stats.ClearSteps();
			traitment.Stats.AddStep(new ProgressStep(LoadPack.Translate("Initialisation"), LoadPack.Translate("Recherche du port de communication"), false));
			traitment.Stats.AddStep(new ProgressStep(LoadPack.Translate("Téléchargement"), LoadPack.Translate("Transfert de données"), true));
			traitment.Stats.AddStep(new ProgressStep(LoadPack.Translate("Enregistrement"), LoadPack.Translate("Enregistrement des données dans la base"), true));
			traitment.Stats.Invalidate();
			traitment.TraitmentProc += new Traitment.TraitmentEventHandler(traitment_TraitmentProc);
			traitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(traitment_TraitmentComplete);
			// The selected model reaches the worker as the first element of ContextDatas.
			traitment.BeginExecute(this, avComboBoxEnum1.SelectedItem);
		}

		/// <summary>
		/// Runs on the Traitment worker; the static mutex is held for the whole download and
		/// released in the outer finally, so a second run waits for the first.
		/// </summary>
		void traitment_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			_Mutex.WaitOne();
			try
			{
				// Stays null unless parsing finishes, which tells the completion handler there is
				// nothing to open.
				Source.ContextReturnData = null;

				TypePortableInv TypePortable = (TypePortableInv)((object[])Source.ContextDatas)[0];

				//Voici la liste des ports de communication utilisée par les portables
				List<SerialPort> ListSerialPort = new List<SerialPort>();
				try
				{
					//On teste les port de communication, si on connecte on enregistre dans la 
					//liste. Si on arrive pas à se connecter on ferme de port
					foreach (string Port in SerialPort.GetPortNames())
					{
						SerialPort serialPort = new SerialPort();
						try { serialPort.ReceivedBytesThreshold = 1; } catch (NotImplementedException) { } // not in Mono's SerialPort
						// A 5-second timeout turns a silent terminal into a TimeoutException,
						// which both the probe threads and the receive loop catch and retry.
						serialPort.ReadTimeout = 5000;
						serialPort.PortName = Port;
						// Line settings depend on the model, e.g. CPT720 uses 115200 baud 8N1 and
						// PHL1700 uses 9600 baud 8N1; an unlisted model leaves the method at once,
						// the finally closes ports opened so far and no result is returned.
						switch (TypePortable)
						{
							case TypePortableInv.OPL_97xx:
							case TypePortableInv.OPH_10xx:
								serialPort.BaudRate = 19200;
								serialPort.DataBits = 8;
								serialPort.Parity = Parity.None;
								serialPort.StopBits = StopBits.One;
								break;
							case TypePortableInv.PHL1700IRDA:
							case TypePortableInv.PHL1700:
								serialPort.BaudRate = 9600;
								serialPort.DataBits = 8;
								serialPort.Parity = Parity.None;
								serialPort.StopBits = StopBits.One;
								break;
							case TypePortableInv.PHL2700:
								serialPort.BaudRate = 19200;
								serialPort.DataBits = 8;
								serialPort.Parity = Parity.None;
								serialPort.StopBits = StopBits.One;
								break;
							case TypePortableInv.CPT711:
							case TypePortableInv.CPT720:
								serialPort.BaudRate = 115200;
								serialPort.DataBits = 8;
								serialPort.Parity = Parity.None;
								serialPort.StopBits = StopBits.One;
								break;
							default:
								return;
						}
						// Ports that cannot be opened are skipped without error, so only usable
						// ports reach the list.
						try
						{
							serialPort.Open();
							ListSerialPort.Add(serialPort);

						}
						catch { }
					}
					if (ListSerialPort.Count == 0)
						throw new UEG_Exception(16777359);

					//On test de trouver la ligne de communication du protable
					_DicAutoEvent = new Dictionary<SerialPort, System.Threading.AutoResetEvent>();
					// One slot per port in list order plus one for cancel, so a WaitAny result
					// maps straight to ListSerialPort; with 3 ports, indexes 0 to 2 are ports and
					// 3 is cancel.
					System.Threading.AutoResetEvent[] autoResetEvent = new System.Threading.AutoResetEvent[ListSerialPort.Count + 1];
					int Index = 0;
					foreach (SerialPort serialPort in ListSerialPort)
					{
						autoResetEvent[Index] = new System.Threading.AutoResetEvent(false);
						_DicAutoEvent.Add(serialPort, autoResetEvent[Index]);
						Index++;

					}
					autoResetEvent[autoResetEvent.Length - 1] = _AutoResetEventCancel = new System.Threading.AutoResetEvent(false);
					//Voila les thread qui sont lancé
					List<System.Threading.Thread> ListThread = new List<System.Threading.Thread>();
					foreach (SerialPort serialPort in ListSerialPort)
					{
						// Threads are created in the same order as the ports, so ListThread[i]
						// probes ListSerialPort[i].
						System.Threading.Thread thread = new System.Threading.Thread(_ThreadStart);
						ListThread.Add(thread);
						thread.Start(new object[] { serialPort, TypePortable });
					}
					System.Threading.Thread t = new System.Threading.Thread(_ThreadStartCancel);
					t.Start(Source);

					// Waits at most 60 seconds; on timeout WaitAny returns WaitHandle.WaitTimeout,
					// which falls into the else branch below.
					int WaitIndex = System.Threading.WaitHandle.WaitAny(autoResetEvent, 60000, true);
					//Maintenant on ferme les lignes inutiles
					//Maintenant on peut demander les données
					int cpt = 0;
					// A port answered: every other port is closed and its probe thread aborted
					// before data is requested.
					if (WaitIndex >= 0 && WaitIndex < ListSerialPort.Count)
					{
						//On ferme toutes les lignes sauf la ligne utiliser
						for (int indexThread = 0; indexThread < ListThread.Count; indexThread++)
						{
							if (WaitIndex != indexThread)
							{
								ListSerialPort[indexThread].Close();
								ListThread[indexThread].Abort();
							}
						}

						//Index Pour gérer l'entête et les lignes
						int NbRetry = 0;
						// Accepted lines so far; while it is 0 the next accepted line is the
						// header.
						int No_Ligne = 0;
						// Only an OVER marker allows parsing; without it the temporary file is
						// deleted unread.
						bool OverRecu = false;
						//Les lignes reçues sont stockées dans un fichier temporaire
						string FichierTemp = System.IO.Path.GetTempFileName();
						System.IO.StreamWriter writer = new System.IO.StreamWriter(FichierTemp, true);
						try
						{
							try
							{
								while (NbRetry < 3)
								{
									NbRetry++;
									List<byte> bytes = null;
									bool bValide = false;
									try
									{
										// Gives a cancel request a chance to stop the run between
										// lines.
										Source.CancelCheck();
										//On lit la ligne
										bytes = UtilPlus.ReadTo(ListSerialPort[WaitIndex], (byte)'\r');
										System.Threading.Thread.Sleep(10);

										//si la demande est "OVER" c'est la fin des communications
										if (UtilPlus.ConvertChaineCommande(bytes).IndexOf(_Over) == 0)
										{
											OverRecu = true;
											break;
										}

										//on controle le checksum
										if (bytes.Count == 0)
										{
											ListSerialPort[WaitIndex].Write(_Nak);
										}
										else if (bytes[0] != cpt)
										{
											ListSerialPort[WaitIndex].Write(_Nak);
										}
										else if (!UtilPlus.CheckSum(bytes))
										{
											ListSerialPort[WaitIndex].Write(_Nak);
										}
										else
										{
											ListSerialPort[WaitIndex].Write(_Ack);
											bValide = true;
											// The sequence wraps after ten lines: 8, 9, 0, 1.
											cpt = (cpt + 1) % 10;
											NbRetry = 0;
										}
									}
									catch (TimeoutException)
									{
										// A read timeout is answered like a bad line and counts as
										// one failed try.
										ListSerialPort[WaitIndex].Write(_Nak);
									}
									System.Threading.Thread.Sleep(10);

									if (bValide)
									{
										//on recupere la ligne
										string ChaineLine = UtilPlus.ConvertChaine(bytes);

										// The header is a prefix plus a number, and the transfer
										// step's total becomes that number plus 8; "INV120" gives
										// 128 and is stored as "INV". With nothing numeric after
										// the prefix, Convert.ToInt32 throws and the run fails.
										if (No_Ligne == 0)
										{
											//il s'agit du Header
											int No_line = 0;
											if (ChaineLine.ToUpper().IndexOf("INV") == 0)
											{
												No_line = System.Convert.ToInt32(ChaineLine.Substring(3, ChaineLine.Length - 3));
												ChaineLine = ChaineLine.Substring(0, 3).ToUpper();
											}
											else if (ChaineLine.ToUpper().IndexOf("TRA") == 0)
											{
												No_line = System.Convert.ToInt32(ChaineLine.Substring(3, ChaineLine.Length - 3));
												ChaineLine = ChaineLine.Substring(0, 3).ToUpper();
											}
											else if (ChaineLine.ToUpper().IndexOf("LIV") == 0)
											{
												No_line = System.Convert.ToInt32(ChaineLine.Substring(3, ChaineLine.Length - 3));
												ChaineLine = ChaineLine.Substring(0, 3).ToUpper();
											}
											else if (ChaineLine.ToUpper().IndexOf("RF") == 0)
											{
												No_line = System.Convert.ToInt32(ChaineLine.Substring(2, ChaineLine.Length - 2));
												ChaineLine = ChaineLine.Substring(0, 2).ToUpper();
											}
											else
												throw new UEG_Exception(16777340, LoadPack.Translate("Fichier imcompatible"));

											Source.Stats.ChangeToStep(1, (int)(No_line + 8));
											Source.Stats[1].Description = LoadPack.StringFormat("Communication sur le port : {0}", ListSerialPort[WaitIndex].PortName);
											Source.Stats.Invalidate();
										}

										// Header lines are stored reduced to their prefix so the
										// parse step below can match them exactly.
										writer.WriteLine(ChaineLine);
										No_Ligne++;
										Source.Stats.CurrentNbMade++;
									}
								}
							}
							finally
							{
								// The writer must be closed before the same file is reopened for
								// reading.
								writer.Close();
							}

							//Maintenant on a le tout il faut interpréter les données
							//il faut savoir quel est l'entête
							if (OverRecu)
							{
								// The saving step's total is the number of stored lines; each line
								// read advances it by one.
								Source.Stats.ChangeToStep(2, No_Ligne);

								//je lit le fichier
								System.IO.StreamReader reader = new System.IO.StreamReader(FichierTemp);
								try
								{
									int TypeFichier = -1;//0 : Inventaire, 1 : Transfert, 2 : Réception, 3 : Retour

									DateTime DateDocument = DateTime.MinValue;//Date du document
									string NoDocument = "";//No du document
									// "%nil%" stands for no store, the same value _LectureMagasin
									// returns when no store matches.
									string No_Magasin = "%nil%";
									string No_Magasin_R = "%nil%";//Opérateur 2
									string No_Magasin_D = "%nil%";//Opérateur 1
									// Empty until the first batch is saved; _Enregistrement fills
									// it from the server reply, and later instructions refer to
									// it.
									string No_Interne = "";
									Instructions instructions = new Instructions();
									int Cpt_instructions = 0;
									// Line position in the file: 0 type, 1 date, 2 document
									// number, 3 store code (ignored for transfers), 4 first
									// article only for inventories, 5 onward articles.
									int index = 0;
									while (!reader.EndOfStream)
									{
										Source.CancelCheck();
										string Ligne = reader.ReadLine();
										Source.Stats.CurrentNbMade++;
										bool LigneArticle = false;
										switch (index)
										{
											case 0:
												switch (Ligne)
												{
													case "INV":
														TypeFichier = 0;
														break;
													case "TRA":
														TypeFichier = 1;
														break;
													case "LIV":
														TypeFichier = 2;
														break;
													case "RF":
														TypeFichier = 3;
														break;
													default:
														throw new UEG_Exception(16777340, LoadPack.Translate("Fichier imcompatible"));
												}
												break;
											case 1:
												try
												{
													DateDocument = FormatDate.GetDate(Ligne);
												}
												catch (Exception e)
												{
													throw new UEG_Exception(e, 16777340, LoadPack.StringFormat("Fichier imcompatible: {0} {1}", Ligne, Ligne.Trim().Length));
												}
												break;
											case 2:
												// The document number is cut at the first NUL
												// character.
												NoDocument = Ligne.Split('\0')[0];
												break;
											case 3:
												if (TypeFichier == 1)
													break;

												No_Magasin = _LectureMagasin(Source, Ligne);
												break;
											case 4:
												//Pour un inventaire cette ligne contient déjà un article
												LigneArticle = TypeFichier == 0;
												break;
											default:
												LigneArticle = true;
												break;
										}

										if (LigneArticle && Ligne.Length > 0)
										{
											Ligne = Ligne.ToLower();

											// A line such as "d012c034" sets No_Magasin_D from 012
											// and No_Magasin_R from 034; transfer articles after
											// it use those stores.
											if (Ligne.Length >= 8 && Ligne[0] == 'd' && Ligne[4] == 'c'
												&& FormatString.IsNumeric(Ligne.Substring(1, 3))
												&& FormatString.IsNumeric(Ligne.Substring(5, 3)))
											{
												No_Magasin_D = _LectureMagasin(Source, Ligne.Substring(1, 3));
												No_Magasin_R = _LectureMagasin(Source, Ligne.Substring(5, 3));
											}
											else
											{
												//le format est "CODEqQte"
												string[] SplitCodeQte = Ligne.ToLower().Split('q');
												if (SplitCodeQte.Length > 1)
												{
													//Il y a bien deux Champs
													string CodeArticle = SplitCodeQte[0];
													int Quantite = System.Convert.ToInt32(SplitCodeQte[1]);

													// Before the first save, the first article creates
													// the header instruction and later ones are nested
													// inside it; once No_Interne is known, articles
													// become top-level instructions tied to that number.
													switch (TypeFichier)
													{
														case 0://Inventaire
															if (No_Interne == "")
															{
																if (instructions.Count == 0)
																{
																	instructions.Add(Add.EntInvBar(NoDocument, "%nil%",
																					 No_Magasin, DateDocument, CodeArticle,
																					 Quantite));
																}
																else
																{
																	instructions[0].Instructions.Add(
																		Add.InvCode(CodeArticle,
																					Quantite, No_Interne));
																}
															}
															else
															{
																instructions.Add(Add.InvCode(CodeArticle,
																											 Quantite, No_Interne));
															}
															break;
														case 1://Transfert
															if (No_Interne == "")
															{
																if (instructions.Count == 0)
																{
																	instructions.Add(Add.EntTraBar(NoDocument, "%nil%",
																					 DateDocument, 1.0m, OpTra.TD,
																					 CodeArticle,
																					 Quantite, No_Magasin_D, No_Magasin_R));
																}
																else
																{
																	instructions[0].Instructions.Add(
																		Add.TraCode(CodeArticle,
																					Quantite, No_Magasin_D, No_Magasin_R, No_Interne));
																}
															}
															else
															{
																instructions.Add(Add.TraCode(CodeArticle,
																											 Quantite, No_Magasin_D, No_Magasin_R, No_Interne));
															}
															break;
														case 2://Réception
															if (No_Interne == "")
															{
																if (instructions.Count == 0)
																{
																	instructions.Add(Add.EntRecBar(NoDocument, "%nil%",
																					 No_Magasin, DateDocument, 1.0m, OpRec.RD,
																					 CodeArticle,
																					 Quantite, 0.0m, 0.0m, new List<string>()));
																}
																else
																{
																	instructions[0].Instructions.Add(
																		Add.RecCode(CodeArticle,
																					Quantite, 0.0m, 0.0m, No_Interne));
																}
															}
															else
															{
																instructions.Add(Add.RecCode(CodeArticle,
																											 Quantite, 0.0m, 0.0m, No_Interne));
															}
															break;
														case 3://Retour
															if (No_Interne == "")
															{
																if (instructions.Count == 0)
																{
																	instructions.Add(Add.EntMvtBar(NoDocument, "%nil%",
																					 No_Magasin, DateDocument, OpMvt.RT,
																					 CodeArticle,
																					 Quantite));
																}
																else
																{
																	instructions[0].Instructions.Add(
																		Add.MvtCode(CodeArticle,
																					Quantite, No_Interne));
																}
															}
															else
															{
																instructions.Add(Add.MvtCode(CodeArticle,
																											 Quantite,
																				 No_Interne));
															}
															break;
													}
													Cpt_instructions++;
													// The 21st pending article triggers a send, which
													// resets the counter and list so batches stay small.
													if (Cpt_instructions > 20 && instructions.Count > 0)
													{
														_Enregistrement(Source, ref No_Interne, ref Cpt_instructions,
																		instructions, TypeFichier);
													}
												}
											}
										}
										index++;
									}
									//il faut enregistrer le reste
									if (instructions.Count > 0)
									{
										_Enregistrement(Source, ref No_Interne, ref Cpt_instructions, instructions, TypeFichier);
									}

									//Maintenant je change le nom pour avoir le fichier référence
									if (No_Interne != "")
									{
										//Mise à jour du nom dans le fichier dbt
										InstUpdateNoInterne ins = null;
										switch (TypeFichier)
										{
											case 0://Inventaire
												ins = new InstUpdateNoInterne("entinvbar", new Field[] { new Field("maj", 0) }, No_Interne);
												break;

											case 1://Transfert
												ins = new InstUpdateNoInterne("enttrabar", new Field[] { new Field("maj", 0) }, No_Interne);
												break;
											case 2://Réception
												ins = new InstUpdateNoInterne("entrecbar", new Field[] { new Field("maj", 0) }, No_Interne);
												break;
											case 3://Retour
												ins = new InstUpdateNoInterne("entmvtbar", new Field[] { new Field("maj", 0) }, No_Interne);
												break;
										}

										instructions.Add(ins);
										//on envoit au serveur
										_Enregistrement(Source, ref No_Interne, ref Cpt_instructions, instructions, TypeFichier);
									}

									//on retourne les valeurs trouvée lors de la récupèration dans le portable
									Source.ContextReturnData = new object[] { TypeFichier, No_Interne };
								}
								finally
								{
									reader.Close();
								}
							}
						}
						finally
						{
							// The temporary file is deleted whether parsing succeeded or threw.
							System.IO.File.Delete(FichierTemp);
						}
					}
					else
						//On contrôle qu'il n'y a pas un abandon de la méthode
						if (WaitIndex != ListSerialPort.Count)
							throw new UEG_Exception(150995002);

				}
				finally
				{
					//Fermeture de toutes les lignes de communication
					foreach (SerialPort serilPort in ListSerialPort)
					{
						serilPort.Close();
					}
				}
			}
			finally
			{
				_Mutex.ReleaseMutex();
			}
		}

		/// <summary>
		/// Runs after the worker; only with no error and a returned result does it open the header
		/// window of the file type on the new internal number, with data entry closed.
		/// </summary>
		void traitment_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			//Que si il n'y a pas eu d'erreur
			if (Error == null && Source.ContextReturnData != null)
			{
				int TypeFichier = (int)((object[])Source.ContextReturnDatas)[0];
				string No_Interne = (string)((object[])Source.ContextReturnDatas)[1];

				if (No_Interne != "")
				{
					System.Type TypeFenetre = null;

					switch (TypeFichier)
					{
						case 0://Inventaire
							TypeFenetre = typeof(EnteteInv);
							break;
						case 1://Transfert
							TypeFenetre = typeof(EnteteTra);
							break;
						case 2://Réception
							TypeFenetre = typeof(EnteteRec);
							break;
						case 3://Retour
							TypeFenetre = typeof(EnteteRet);
							break;
					}

					IBrowseRecordFormTemplate Browse = Activator.CreateInstance(TypeFenetre) as IBrowseRecordFormTemplate;
					VForm window = Browse.CreateRecordWindow(this.FindForm());
					window.Owner = this.FindForm();
					(Browse as IEntBar).OpenSaisie = false;
					// Lets the update prompt run when the opened window hands control back.
					window.ApresParentReactive += new System.EventHandler(Window_ApresParentReactive);
					// Envoyer et afficher les données
					Browse.LoadData(No_Interne);
				}
			}
		}

		/// <summary>
		/// When the header was validated and the user answers Yes, the update class is chosen from
		/// the header window type and run on the active reference.
		/// </summary>
		void Window_ApresParentReactive(object sender, System.EventArgs e)
		{
			//cela veut dire que j'ai détecté un clique pour validé je vais donc faire un travail supplémentaire
			//c'est l'ouverture de la fenêtre de mise à jour
			IBrowseRecordFormTemplate record = (sender as IBrowseRecordFormTemplateContainer).GetContain();
			if (record.GetIfRecordValidated() &&
				MessageBox.Show(this, LoadPack.Translate("Voulez-vous mettre à jour le fichier téléchargé ?"),
					LoadPack.Translate("Confirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{

				MiseAJourBar mise = null;
				//Avertir le record courrant
				if (record is EnteteInv)
				{
					mise = new MAJInventaire();
				}
				else
					if (record is EnteteTra)
					{
						mise = new MAJTransfert();
					}
					else
						if (record is EnteteRec)
						{
							mise = new MAJReceptionX();
						}
						else
							if (record is EnteteRet)
							{
								mise = new MAJAjustement();
							}

				mise.Run(this, (string)record.GetActiveReference(), false);
			}
		}

		/// <summary>
		/// Effectue l'envoit des instruction au serveur
		/// </summary>
		private void _Enregistrement(Traitment Source, ref string No_Ent, ref int CptIns, Instructions Ins, int Type_File)
		{
			// A reply code of 250 means the batch was accepted; anything else throws with the
			// server's error text. On success StrErr carries XML listing the numbers the server
			// assigned.
			RepMessage repmess = SGBDM.SendToReplicateur(Source, Ins);
			//Contole si la réponse est valide
			if ((int)repmess.AnswerCode != 250)
				throw new UEG_Exception(16777339, repmess.StrErr);
			// The counter and list are reset so the caller can keep filling the same Instructions
			// object.
			CptIns = 0;
			Ins.Clear();
			// Only the first successful send sets the header number; later sends leave it
			// unchanged.
			if (No_Ent == "")
			{
				NoReturns No = TemplateObjet.SerializableXml<NoReturns>.LoadFromXML(repmess.StrErr);
				switch (Type_File)
				{
					case 0://Inventaire
						No_Ent = No.ReturnNo_Interne("entinvbar");
						break;

					case 1://Transfert
						No_Ent = No.ReturnNo_Interne("enttrabar");
						break;
					case 2://Réception
						No_Ent = No.ReturnNo_Interne("entrecbar");
						break;
					case 3://Retour
						No_Ent = No.ReturnNo_Interne("entmvtbar");
						break;
				}
			}
		}

		//Cette méthode est lancé dans un threads 
		private void _ThreadStart(object Data)
		{
			// Up to 10 tries: IrDA setup for OPL_97xx, PHL1700IRDA and OPH_10xx, send READ, wait
			// 500 ms, read a line; a reply starting with ACK signals this port's event and stops.
			// If no ACK ever arrives, the event is never set and the main wait runs to its
			// timeout.
			object[] obspgr = (object[])Data;
			SerialPort SerialPort = (SerialPort)obspgr[0];
			TypePortableInv TypePortable = (TypePortableInv)obspgr[1];

			int RetryTH = 0;
			try
			{
				for (; RetryTH < 10; RetryTH++)
				{
					try
					{
						//on test l'utilisateur est connecté au protable
						switch (TypePortable)
						{
							case TypePortableInv.OPL_97xx:
							case TypePortableInv.PHL1700IRDA:
							case TypePortableInv.OPH_10xx:
								_Init_irda_litelink(SerialPort);
								break;
						}

						SerialPort.Write(_Read);
						System.Threading.Thread.Sleep(500);

						List<byte> bytes = UtilPlus.ReadTo(SerialPort, (byte)'\r');
						if (UtilPlus.ConvertChaineCommande(bytes).IndexOf("ACK") == 0)
						{
							System.Threading.Thread.Sleep(10);
							_DicAutoEvent[SerialPort].Set();
							break;
						}
					}
					catch (TimeoutException)
					{
					}
				}
			}
			catch (TimeoutException)
			{
			}
			catch (InvalidOperationException)
			{
				//sera déclenché lors du close du port, comme on test tout les port 
				//il y a des port qui ne sont pas ouvert, donc cela déclenche l'exception
			}
			catch (System.Threading.ThreadAbortException)
			{
				//Est déclenché lors de l'abandon du thread
				return;
			}
			catch
			{ }

		}

		/// <summary>
		/// Sleeps in one-second steps until the run is cancelled; the CancelException then sets the
		/// cancel event, waking WaitAny with the index equal to the port count.
		/// </summary>
		private void _ThreadStartCancel(object Data)
		{
			Traitment Source = (Traitment)Data;

			try
			{
				while (true)
				{
					Source.CancelableSleep(1000);
				}
			}
			catch (CancelException)
			{
				_AutoResetEventCancel.Set();
			}
			catch
			{ }
		}

		/// <summary>
		/// Permet de transmettre l'écho en fonction du type de port
		/// Pour les port serie IRDA il faut deux envoi d'écho
		/// </summary>
		private void _Init_irda_litelink(SerialPort SerialPort)
		{
			// The number of DTR pulses comes from the baud rate, from 0 at 115200 to 6 at 2400; at
			// 19200 there are 3. An unlisted rate only raises RTS and DTR and skips the sequence.
			int Echo = 0;

			switch (SerialPort.BaudRate)
			{
				case 115200: Echo = 0; break;
				case 57600: Echo = 1; break;
				case 38400: Echo = 2; break;
				case 19200: Echo = 3; break;
				case 9600: Echo = 4; break;
				case 4800: Echo = 5; break;
				case 2400: Echo = 6; break;
				default:
					SerialPort.RtsEnable = true;
					SerialPort.DtrEnable = true;
					return;
			}


			// Both lines drop for 200 ms and come back up for 500 ms, then RTS gets one short
			// pulse before the DTR pulses.
			SerialPort.DtrEnable = false;
			SerialPort.RtsEnable = false;
			System.Threading.Thread.Sleep(200);
			SerialPort.DtrEnable = true;
			SerialPort.RtsEnable = true;
			System.Threading.Thread.Sleep(500);

			SerialPort.RtsEnable = false;
			System.Threading.Thread.Sleep(1);
			SerialPort.RtsEnable = true;
			System.Threading.Thread.Sleep(1);

			for (int i = 0; i < Echo; i++)
			{
				SerialPort.DtrEnable = false;
				System.Threading.Thread.Sleep(1);
				SerialPort.DtrEnable = true;
				System.Threading.Thread.Sleep(1);
			}
		}

		/// <summary>
		/// Retourne le numéro du magasin correspondant au code magasin, "%nil%" sinon
		/// </summary>
		string _LectureMagasin(Traitment Source, string CodeMagasin)
		{
			// A non-numeric code returns "%nil%" without a query; a numeric one is looked up with
			// quotes doubled, and the value comes from read_DatasTraitment.
			if (TemplateObjet.API.FormatString.IsNumeric(CodeMagasin))
			{
				SQLDirectReader reader = new SQLDirectReader(SGBDM.ListeConnexions, string.Format("SELECT no_magasin FROM magasin WHERE code_magasin = '{0}'", CodeMagasin.Replace("'", "''")));
				reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(read_DatasTraitment);
				reader.Execute(Source);
				return (string)reader.ContextReturnData;
			}

			return "%nil%";
		}

		/// <summary>
		/// Starts from "%nil%" so a code with no matching row still returns that value; otherwise
		/// the first column of the first row is returned.
		/// </summary>
		void read_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			Reader.ContextReturnData = "%nil%";
			if (SqlDataResult.DataReader.Read())
			{
				Reader.ContextReturnData = SqlDataResult.DataReader.GetString(0);
			}
		}

		private void vClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void ReceptionDonnee_Shown(object sender, EventArgs e)
		{
			// Without the portable inventory licence option the dialog shows a message and closes
			// as soon as it is displayed.
			if (!SGBDM.Replicateur.CurrentLicence.HaveOption(JaldaNex.JaldaNexOptions.OptionPortableInvent))
			{
				MessageBox.Show(this.FindForm(),
				LoadPack.Translate("Ce module est disponible sur option, si vous souhaitez utiliser ce module contactez votre revendeur."),
				LoadPack.Translate("Option indisponible"));
				this.Close();
			}
		}
	}
}

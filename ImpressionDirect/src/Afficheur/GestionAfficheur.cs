/*
 * Runs a background worker loop that owns the customer display port and fills it from one of two
 * sources. Outside sale mode it plays the configured command list (or the end message after a
 * sale) line by line. In sale mode it pops queued DonneeVente entries and writes item or total
 * lines. The ModeVente flag and QueueVente are the only inputs set from outside; BeginExecute,
 * SystemCancel and EndExecute drive the worker's lifetime.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DesignProgress;
using Parametre;
using Port;
using LoadResources;
using Parametrage.Controls.Afficheur;
using TemplateObjet;
using Filters;
using TemplateObjet.API;

namespace ImpressionDirect.Afficheur
{

	public class GestionAfficheur
	{
		/// <summary>
		/// Shared lock that serializes every port-switching sequence sent to the display, both here
		/// and in AfficheurEpson.
		/// </summary>
		public readonly static object Monitor = new object();

		/// <summary>
		/// Single shared instance through which the application starts the worker and sets
		/// ModeVente or enqueues sale data.
		/// </summary>
		public static GestionAfficheur AfficheurEnCours = new GestionAfficheur();
		private Traitment _TAfficheur = new Traitment();
		private Commandes _CommandeInterne;
		/// <summary>
		/// Read once per pass into a local copy, so a change takes effect on the next loop
		/// iteration.
		/// </summary>
		public bool ModeVente = false;

		public GestionAfficheur()
		{
			_TAfficheur.TraitmentProc += new Traitment.TraitmentEventHandler(_TAfficheur_TraitmentProc);
			_TAfficheur.QuietTime = -1;
		}

		/// <summary>
		/// Drained one entry per loop pass while in sale mode; entries left here when sale mode
		/// ends stay queued.
		/// </summary>
		public Queue<DonneeVente> QueueVente = new Queue<DonneeVente>();

		private void _TAfficheur_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
            // Without a current user the worker returns at once and the display is never opened.
            if (LienSGBDM.SGBDM.Replicateur.CurrentUser == null) return;
			bool OldModeVente = false, ModeVente = false;
			int IndLigne = 0;
			int Temps = 0;
			AfficheurUneLigne Ligne1 = new AfficheurUneLigne();
			AfficheurUneLigne Ligne2 = new AfficheurUneLigne();
			AfficheurScroll LigneScroll = new AfficheurScroll();


			CommandeAffichage CommandEnCours = null;
			AfficheurEpson Afficheur = null;
			try
			{
				while (true)
				{
					Source.CancelCheck();
					System.Threading.Thread.Sleep(AfficheurUneLigne.Delay);
					Source.CancelCheck();
					ModeVente = this.ModeVente;

                    // The port is opened lazily; on any exception it is closed and set to null so
                    // the next pass retries the open.
                    if (Afficheur == null)
                    {
                        try
                        {
                            IPort Port = ParamIDirect.OptionIDirect.PortAfficheur.CreatePort();
                            if (Port != null)
                            {
                                Afficheur = new AfficheurEpson(Port, Source);
                                if (Afficheur.IsPort())
                                {
                                    Afficheur.Open();
                                    _InitAfficheur(Afficheur);
                                }
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(1000); // to prevent infinite loop
                                break;
                            }
                        }
                        catch
                        {
                            try
                            {
                                if (Afficheur != null && Afficheur.IsOpen())
                                    Afficheur.Close();
                            }
                            catch
                            {
                            }
                            Afficheur = null;
                        }
                    }

					// Reloads the command set when the current one is neither configured list or
					// when sale mode toggled. Finishing a list sets _CommandeInterne to null,
					// which lands here and restarts Commandes, so the list loops.
					if ((_CommandeInterne != ParamIDirect.OptionIDirect.Commandes && _CommandeInterne != ParamIDirect.OptionIDirect.MessageFin) || OldModeVente != ModeVente)
					{
						// Only a true-to-false change, the end of a sale, selects MessageFin; any
						// other reload goes back to the regular Commandes list.
						if (OldModeVente != ModeVente && OldModeVente != false)
						{
							_CommandeInterne = ParamIDirect.OptionIDirect.MessageFin;
						}
						else
						{
							_CommandeInterne = ParamIDirect.OptionIDirect.Commandes;
						}
                        // Resetting IndLigne, the line states and Temps restarts the new list from
                        // its first entry.
                        if (Afficheur != null)
                        {
                            _InitAfficheur(Afficheur);
                            IndLigne = 0;
                            Ligne1.ReInit();
                            Ligne2.ReInit();
                            CommandEnCours = null;
                            Temps = 0;
                            LigneScroll.ReInit();
                        }
					}
					if (!ModeVente)
					{
                        if (_CommandeInterne != null && _CommandeInterne.CommandeAffichages.Count > 0 && Afficheur != null)
                        {
                            if (CommandEnCours == null)
                            {
                                // IndLigne is always within range here because it is reset to 0 on
                                // reload and the list is dropped once it passes the last entry.
                                CommandEnCours = _CommandeInterne.CommandeAffichages[IndLigne];
                                if (CommandEnCours.TypeGestionLigne == TypeGestionLigne.UneAUne)
                                {
                                    // Split always returns at least one element, so ss[0] exists;
                                    // a text without a newline leaves line two empty.
                                    string[] ss = CommandEnCours.Text.Split(new string[] { "\n" }, StringSplitOptions.None);
                                    Ligne1.Init(CommandEnCours.TypeAffichage1, ss[0], CommandEnCours.Defilement1, CommandEnCours.Clignotement1, CommandEnCours.CliOff1, CommandEnCours.CliOn1);
                                    string S2 = "";
                                    if (ss.Length >=2)
                                        S2 = ss[1];
                                    Ligne2.Init(CommandEnCours.TypeAffichage2, S2, CommandEnCours.Defilement2, CommandEnCours.Clignotement2, CommandEnCours.CliOff2, CommandEnCours.CliOn2);
                                }
                                else
                                {
                                    LigneScroll.Init(CommandEnCours.Text.Split(new string[] { "\n" }, StringSplitOptions.None), CommandEnCours.DefilementGestion, CommandEnCours.TypeGestionLigne);
                                }
                            }

                            if (CommandEnCours.TypeGestionLigne == TypeGestionLigne.UneAUne)
                            {
                                Ligne1.Run1(Afficheur);
                                Ligne2.Run2(Afficheur);
                            }
                            else
                            {
                                LigneScroll.Run(Afficheur);
                            }

                            if (CommandEnCours.Temps)
                            {
                                // Temps counts down by one pass delay per iteration. With a pass
                                // delay of 100 and a command delay of 500, the test first holds at
                                // Temps = -500 (-600 < -500), so the entry lasts five passes.
                                // Commands with Temps false never advance on their own.
                                Temps -= AfficheurUneLigne.Delay;
                                if (Temps - AfficheurUneLigne.Delay < -CommandEnCours.Delay)
                                {
                                    CommandEnCours = null;
                                    IndLigne++;
                                    Temps = 0;
                                    if (IndLigne >= _CommandeInterne.CommandeAffichages.Count)
                                        _CommandeInterne = null;
                                }
                            }
                        }
					}
					else
					{
						if (QueueVente.Count != 0)
						{
							DonneeVente DV = QueueVente.Dequeue();
	                        if (Afficheur != null)
	                        {
	                            // A writable clone of the culture's number format is needed to set
	                            // the sale currency symbol, no grouping and the configured number
	                            // of decimals.
	                            System.Globalization.NumberFormatInfo NumberFormat = (System.Globalization.NumberFormatInfo)LoadPack.CurrentCulture.NumberFormat.Clone();
	                            NumberFormat.CurrencySymbol = DV.Symbole.Trim();
	                            NumberFormat.CurrencyGroupSeparator = "";
	                            NumberFormat.CurrencyDecimalDigits = Parametre.CurrentUser.Params.Comportement.TailleDecimal;

	                            if (DV.Total)
	                            {
	                                // Each total line is left-aligned label plus right-aligned
	                                // amount in 20 columns. An amount like "12,50 €" (7
	                                // characters) leaves 13 for the label, which is padded or cut
	                                // to that width.
	                                string S1 = string.Format(NumberFormat, "{0:c}", DV.PrixTotal);
	                                string S2 = string.Format(NumberFormat, "{0:c}", DV.RestTotal);

	                                string S1_ = FormatString.PadRight(LoadPack.Translate("Total : "), AfficheurEpson.TailleX - S1.Length).Substring(0, AfficheurEpson.TailleX - S1.Length) + S1;
	                                string S2_ = FormatString.PadRight(LoadPack.Translate("Reste du : "), AfficheurEpson.TailleX - S2.Length).Substring(0, AfficheurEpson.TailleX - S2.Length) + S2;

	                                Afficheur.TextLigne1(S1_);
	                                Afficheur.TextLigne2(S2_);
	                            }
	                            else
	                            {
	                                // Item sale: the first line holds the article text cut to 20
	                                // characters. The second holds "quantity x price = total",
	                                // padded to the width and cut to 20 characters.
	                                Afficheur.TextLigne1(FormatString.PadRight(DV.Text, AfficheurEpson.TailleX).Substring(0, AfficheurEpson.TailleX));
	                                Afficheur.TextLigne2(FormatString.PadLeft(string.Format(NumberFormat, "{1}x{0} = {2:c}", DV.Prix, DV.Qte, DV.PrixTotal), AfficheurEpson.TailleX).Substring(0, AfficheurEpson.TailleX));
	                            }
	                            // Holds each sale display for two seconds before the next queued
	                            // entry can overwrite it.
	                            System.Threading.Thread.Sleep(2000);
	                        }
						}
					}
					OldModeVente = ModeVente;
				}
			}
			finally
			{
				// Runs when the loop ends by the break or by an exception: the display is reset
				// under the lock before the port is closed.
				if (Afficheur != null && Afficheur.IsOpen())
				{
					_InitAfficheur(Afficheur);
					Afficheur.Close();
				}
			}
		}

		public void BeginExecute(Form Form)
		{
			_TAfficheur.BeginExecute(Form);
		}

		public void SystemCancel()
		{
			_TAfficheur.SystemCancel();
		}

		public void EndExecute()
		{
			_TAfficheur.EndExecute();
		}

		/// <summary>
		/// Switches to the display, resets it and always switches back, all under Monitor so no
		/// line write can slip in between.
		/// </summary>
		private void _InitAfficheur(AfficheurEpson Afficheur)
		{

			lock (Monitor)
			{

				try
				{
					Afficheur.SurAfficheur();
					Afficheur.InitAfficheur();
				}
				finally
				{
					Afficheur.RetourImprimante();
				}
			}
		}
	}
}

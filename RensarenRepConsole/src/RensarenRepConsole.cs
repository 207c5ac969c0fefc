/*
 * Builds a farm of replication daemons from an XML configuration and runs it from the console.
 * Main first scans the arguments only for a conf= path, hooks one log handler to the shared log
 * object, then builds and prepares the farm. It then walks the arguments again to adjust each
 * daemon before calling Run. Some arguments end the program instead of running it. Every logged
 * message goes through logs_NewLog, which prints it in colour once color or bcolor has set the
 * static console.
 */
namespace RensarenRepConsole {
	using System;
	using RepDaemon;
	using RepDaemon = RepDaemon.RepDaemon;
	using RepDaemon.Utilitaires.AdConsole;
	using RepGestionBase;
	using NetworkLayer.Comm;
	using LoadResources;
	using logger;
	using RepClient.Utilitaires;

	class RensarenRepConsole {
		/// <summary>
		/// Set only by the color or bcolor arguments and shared with every daemon; while it stays
		/// null, logs_NewLog prints plain lines.
		/// </summary>
		static ExtConsole _Console;

		[STAThread]
		static void Main(string[] args) {
			RepServicesFarm Farm = null;
			RepDaemon.InitRepDaemon();
			RepDaemon._ExecutingMethod = RepClients.Utilitaires.UpdateParams.ExecutingMethod.Console;
			// Default path, replaced by any conf= argument; when several are given, the last one
			// wins.
			string ConfPath = RepDaemon._ConfPath+"repdconf.xml";
			
			// On commence par chercher le fichier de configuration
			try {
				// This first pass reads only the configuration path, because the farm must be
				// built from it before other options can reach its daemons. The prefix test is
				// case-insensitive but the path keeps its case: "CONF=/tmp/a.xml" gives
				// "/tmp/a.xml".
				foreach (string arg in args) {
					if (arg.ToLower().StartsWith("conf=")) {
						ConfPath = arg.Substring("conf=".Length);
					}
				}
			} catch (Exception e) {
				Console.WriteLine(LoadPack.StringFormat("Erreur à la configuration via la ligne de commande : {0}", e.Message));
				return ;
			}
			
			// puis on charge la ferme avec (on peut toujours surcharger par la suite)
			RensarenLogs.logs.NewLogCritical += new LogMsgEventHandler(logs_NewLog);
			// One handler serves all four levels; debug messages are hooked only by the debug
			// argument.
			RensarenLogs.logs.NewLogError += new LogMsgEventHandler(logs_NewLog);
			RensarenLogs.logs.NewLogNotice += new LogMsgEventHandler(logs_NewLog);
			RensarenLogs.logs.NewLogWarning += new LogMsgEventHandler(logs_NewLog);
			
			Farm = new RepServicesFarm(ConfPath, RensarenLogs.logs);
			
			try {
				// Prepare must succeed before the daemons can be enumerated and adjusted; a
				// failure ends the program.
				Farm.Prepare();
			} catch (Exception e) {
				Console.WriteLine(LoadPack.StringFormat("Erreur à la préparation des services à lancer : {0}", e.Message));
				return ;
			}
			
			// On peut maintenant ajuster le comportement du système. D'abord avec les arguments
			try {
				foreach (string arg in args) {
					// Options apply in the order given; an option that returns stops the later
					// arguments and the farm never runs.
					switch (arg.ToLower()) {
						case "verbose":
						foreach (RepDaemon RD in Farm) {
							RD.AddLogsStreams(Console.Out);
						}
						break;
						
						case "force":
						foreach (RepDaemon RD in Farm) {
							RD.AutoAcceptCertificateValidating = true;
						}
						break;
						
						case "color":
						// Unix-like platforms get a terminal console and others a Windows console;
						// the same instance goes to every daemon and to the log handler.
						if (Environment.OSVersion.Platform == PlatformID.MacOSX ||
						    Environment.OSVersion.Platform == PlatformID.Unix) {
						    _Console = new TermConsole();
						} else {
						    _Console = new WindowsConsole();
						}
						foreach (RepDaemon RD in Farm) {
							RD.ExtConsole = _Console;
						}
						break;
						
						case "bcolor":
						if (Environment.OSVersion.Platform == PlatformID.MacOSX ||
						    Environment.OSVersion.Platform == PlatformID.Unix) {
						    // The true argument selects the bright variant that bcolor is
						    // documented for.
						    _Console = new TermConsole(true);
						} else {
						    _Console = new WindowsConsole(true);
						}
						foreach(RepDaemon RD in Farm) {
							RD.ExtConsole = _Console;
						}
						break;
						
						case "update":
						foreach (RepDaemon RD in Farm) {
							// The inner break leaves the loop after the first daemon, so only that
							// one is flagged.
							RD.StartByAnUpdate = true;
							break;
						}
						break;
						
						case "debug":
						foreach (RepDaemon RD in Farm) {
							// The cast requires every daemon to be a ReplicationDaemon; otherwise
							// the exception is caught below and the program ends.
							RD.ForceDebug = true;
							((ReplicationDaemon)RD).Config.RemoteConfiguration.LogLevel = LogType.Debug;
							RD.SetLogLevel(((ReplicationDaemon)RD).Config.RemoteConfiguration.LogLevel);
							RensarenLogs.logs.NewLogDebug += new LogMsgEventHandler(logs_NewLog);
						}
						break;
	
						case "netdebug":
						// The cast requires every daemon to be a VNWDaemon; any other type ends
						// configuration through the catch below.
						foreach (RepDaemon RD in Farm) {
							((VNWDaemon)RD).UltraDebugLog = true;
						}
						break;
						
						case "rebuildconf":
						foreach (RepDaemon RD in Farm) {
							// Each daemon writes its configuration back, then the program exits
							// without running the farm.
							RD.SaveConfig();
						}
						return ;
						
						case "help":
						case "-h":
						case "?":
						case "--help":
						// Prints usage and exits without running the farm.
						Console.WriteLine(LoadPack.Translate("Usage:"));
						Console.WriteLine("\thelp : "+LoadPack.Translate("affiche ce message."));
						Console.WriteLine("\tcolor : "+LoadPack.Translate("affiche les messages en couleurs."));
						Console.WriteLine("\tbcolor : "+LoadPack.Translate("affiche tous les messages en couleurs vives."));
						Console.WriteLine("\tverbose : "+LoadPack.Translate("affiche les journaux sur la sortie standard."));
						Console.WriteLine("\tupdate : "+LoadPack.Translate("Cherche et installe d'éventuelles mises à jour."));
						Console.WriteLine("\tforce : "+LoadPack.Translate("force les services à enregistrer le certificat du service parent comme valide."));
						Console.WriteLine("\tdebug : "+LoadPack.Translate("force les services à loguer les messages de débogage, indépendamment de leur configuration."));
						Console.WriteLine("\tnetdebug : "+LoadPack.Translate("force les services à loguer les messages réseau."));
						Console.WriteLine("\trebuildconf : "+LoadPack.Translate("Regénère une configuration propre à partir de la configuration actuelle."));
						Console.WriteLine("\tconf=<> : "+LoadPack.Translate("Utiliser le fichier de configuration spécifié au lieu de /etc/rensaren/repdconf.xml"));
						Console.WriteLine();
						return ;
					}
					
					if (arg.ToLower().StartsWith("conf=")) {
						ConfPath = arg.Substring("conf=".Length);
					}
					
					// Reached only when no switch case returned; unpacks the named file and exits.
					if (arg.ToLower().StartsWith("decompress=")) {
						string PakFile = arg.Substring("decompress=".Length);
						MultiFileStreamUnpacker.DecompressMultiFileStreamFile(PakFile, "");
					
						return ;
					}
				}
			} catch (Exception e) {
				Console.WriteLine(LoadPack.StringFormat("Erreur à la configuration des services : {0}", e.Message));
				return ;
			}
			
			// puis on peut lancer le service
			try {
				// Run comes only after every argument has been applied.
				Farm.Run();
			} catch (Exception e) {
				Console.WriteLine(LoadPack.StringFormat("Erreur à l'envoi des services : {0}", e.Message));
			}
		}

		private static void logs_NewLog(LogEntry Msg) {
			// Locking the shared writer keeps the coloured pieces of one message together when
			// several daemons log at once.
			lock (Console.Out) {
				// Reads the static once so that the whole message uses a single console.
				ExtConsole xCon = _Console;
				if (xCon != null) {
					xCon.SetForeGroundColour(AdConsoleColors.Grey, true);
					Console.Write("Ferme de réplicateurs");
					xCon.SetForeGroundColour(AdConsoleColors.Grey, false);
					Console.Write(" (");
					xCon.SetForeGroundColour(AdConsoleColors.Green, false);
					Console.Write(Msg.Instance);
					xCon.SetForeGroundColour(AdConsoleColors.Grey, false);
					Console.Write(") ");
					xCon.SetForeGroundColour(AdConsoleColors.Cyan, false);
					Console.Write(Msg.Date);
					xCon.SetForeGroundColour(AdConsoleColors.Grey, false);
					Console.Write(" - ");
					xCon.SetForeGroundColour(AdConsoleColors.DarkBlue, false);
					Console.Write(Msg.lType.ToString());
					xCon.SetForeGroundColour(AdConsoleColors.Grey, false);
					Console.Write(" : ");

					// Sets the message text colour by level; any level not listed keeps the grey
					// set just before.
					switch (Msg.lType) {
						case LogType.Critical:
						xCon.SetForeGroundColour(AdConsoleColors.DarkBlue, true);
						break;

						case LogType.Debug:
						xCon.SetForeGroundColour(AdConsoleColors.Green, false);
						break;

						case LogType.Error:
						xCon.SetForeGroundColour(AdConsoleColors.DarkBlue, true);
						break;

						case LogType.Info:
						xCon.SetForeGroundColour(AdConsoleColors.Grey, false);
						break;

						case LogType.Warning:
						xCon.SetForeGroundColour(AdConsoleColors.Cyan, true);
						break;
					}

					Console.WriteLine(Msg.ExMessage);
					// Restores the default colour so that later output is not tinted.
					xCon.SetDefaultForeGroundColour();
					
				} else {
					// Same fields as the coloured branch, in one plain line.
					Console.WriteLine(LoadPack.StringFormat("Ferme de réplicateurs ({0}) {1} - {2} : {3}", Msg.Instance, Msg.Date, Msg.lType.ToString(), Msg.ExMessage));
				}
			}
		}
	}
}

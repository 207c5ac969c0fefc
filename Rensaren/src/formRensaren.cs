/*
 * Starts the program from the command line and keeps it to one running copy per executable path.
 * Main reads switches for no splash, multiple instances and auto-connect fields, and drops the
 * auto-connect settings if host, user or password is empty. Unless multiple instances are allowed,
 * it looks for another process running the same executable file. If that process has a main
 * window, Main sends its own command line there in a WM_COPYDATA message tagged CMDLINEARGS and
 * exits. WndProc marks such tagged messages as handled.
 */
using System;
using System.Drawing;
using System.Security.AccessControl;
using System.Runtime.InteropServices;

using LoadResources;
using TemplateObjet.ParamsControl;

using System.Windows.Forms;
using System.ComponentModel;

namespace Rensaren
{
	/// <summary>
	/// Description résumée de formRensaren.
	/// </summary>
	public partial class formRensaren : ObnoTor.VForm
    {
        const int WM_COPYDATA = 0x4A;
        /// <summary>
        /// Tag carried in dwData so the receiving window can tell this payload apart from other
        /// copy-data messages.
        /// </summary>
        const int CMDLINEARGS = 0x1001;

        /// <summary>
        /// Field layout must match the Win32 structure: a pointer-sized tag, a byte count, then a
        /// data pointer.
        /// </summary>
        private struct COPYDATASTRUCT
        {
            public UIntPtr dwData;
            public UInt32 cbData;
            public IntPtr lpData;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_COPYDATA)
			{
                unsafe
                {
				    COPYDATASTRUCT* pcds = (COPYDATASTRUCT*)m.LParam;
				    
				    if ((uint )pcds->dwData == CMDLINEARGS)
				    {
                        new string((char*)pcds->lpData.ToPointer());

                        // A result of 1 tells the sending instance the message was handled;
                        // messages without the tag fall through to the base handler.
                        m.Result = (IntPtr)1;
                    
                        return;
				    }
                }
            }
            base.WndProc (ref m);
        }

		/// <summary>
		/// Point d'entrée principal de l'application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
            bool lMultiOpen = false;

			Application.EnableVisualStyles ();
			Application.SetCompatibleTextRenderingDefault (false);

            try
            {
                // Traitement de la ligne de commande
				if (args.Length > 0)
				{
				    foreach (string arg in args)
					{
						// A malformed value, such as a port of "abc" or one above 65535, throws
						// inside this try and is swallowed, so only that argument is ignored.
						try
						{
						    string aLowArg = arg.ToLower();
						    
						    if (aLowArg == "nosplash")
	    					{
		    					_DoSplash = false;
			    			}
				    		else if (aLowArg.StartsWith("host="))
						    {
							    if (_AutoConnectURL == null)
								    _AutoConnectURL = new NetworkLayer.Utilitaires.VNWURL ();
							
							    // Splitting into at most two parts keeps any '=' inside the value,
							    // e.g. "pass=a=b" yields "a=b", and the value keeps its original
							    // case.
							    _AutoConnectURL.Host = arg.Split(new char[]{'='}, 2)[1].Trim();
						    }
						    else if (aLowArg.StartsWith("user="))
						    {
							    if (_AutoConnectURL == null)
								    _AutoConnectURL = new NetworkLayer.Utilitaires.VNWURL ();
							
							    _AutoConnectURL.User = arg.Split(new char[]{'='}, 2)[1].Trim();
						    }
						    else if (aLowArg.StartsWith("port="))
						    {
							    if (_AutoConnectURL == null)
								    _AutoConnectURL = new NetworkLayer.Utilitaires.VNWURL ();
							
							    _AutoConnectURL.Port = Convert.ToUInt16 (arg.Split(new char[]{'='}, 2)[1].Trim());
						    }
						    else if (aLowArg.StartsWith("pass="))
						    {
							    if (_AutoConnectURL == null)
								    _AutoConnectURL = new NetworkLayer.Utilitaires.VNWURL ();
							
							    _AutoConnectURL.Password = arg.Split(new char[]{'='}, 2)[1].Trim();
						    }
						    else if (aLowArg.StartsWith("multiopen"))
						    {
						    	lMultiOpen = true;
						    }
						}
						catch
						{
						}
					}
				}

                // Déconne la connection automatique si les paramètres sont incomplets
				if (_AutoConnectURL != null)
				{
					// Port is not required here; an unset port keeps whatever value VNWURL starts
					// with.
					if (_AutoConnectURL.Host == null || _AutoConnectURL.Host == "" || 
						_AutoConnectURL.User == null || _AutoConnectURL.User == "" || 
						_AutoConnectURL.Password == null || _AutoConnectURL.Password == "")
					{
						_AutoConnectURL = null;
					}
				}

				if (!lMultiOpen)
				{
					IntPtr lCurWindow = IntPtr.Zero;
				    try
				    {
				        System.Diagnostics.Process currentProc = System.Diagnostics.Process.GetCurrentProcess ();
				        
				        foreach (System.Diagnostics.Process proc in System.Diagnostics.Process.GetProcessesByName(currentProc.ProcessName))
				        {
				            // Matching the full executable path only finds copies of the same
				            // installation; if reading MainModule throws, the catch ends the
				            // search and this instance starts normally.
				            if (proc.Id != currentProc.Id && proc.MainModule.FileName == currentProc.MainModule.FileName)
				            {
				                lCurWindow = proc.MainWindowHandle;
				                
				                break;
				            }
				        }
				    }
				    catch
				    {
				    }

    	    		if (lCurWindow != IntPtr.Zero)
	    			{
#pragma warning disable 618
			    		// The appended terminator lets the receiver read the text as a
			    		// null-terminated string; cbData counts UTF-16 bytes, so 10 characters
			    		// give 20.
			    		string zz = System.Environment.CommandLine + "\0";

                        unsafe
                        {
					        // Pinning keeps the pointer valid while the synchronous SendMessage
					        // call runs.
					        fixed (char *pzz = zz)
					        {
			    		COPYDATASTRUCT cds;
				    		cds.dwData = (UIntPtr)CMDLINEARGS;
                            cds.cbData = (UInt32)(zz.Length * 2);
					
                                COPYDATASTRUCT* pcds = &cds;
                                pcds->lpData = (IntPtr)pzz;

    					    SendMessage(lCurWindow, WM_COPYDATA, (UIntPtr)0, (IntPtr)pcds);
                        }
                        }
			            return;
#pragma warning restore 618
					}
				}

			    formRensaren f = new formRensaren ();
			    // The constructor leaves Started false when directory setup or the rights check
			    // fails, so no message loop runs.
			    if (f.Started)
				    Application.Run (f);
			}
			catch (Exception ex)
			{
			    logger.RensarenLogs.logs.AddCritical(ex);
			}
		}

        [DllImport("User32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, UInt32 msg, UIntPtr wParam, IntPtr lParam);
	}
}

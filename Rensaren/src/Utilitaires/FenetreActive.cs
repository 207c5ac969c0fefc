/*
 * Plug-in that fills a menu with entries for the open windows and brings the chosen one forward.
 * EvCreationMenuItem seeds the menu with a main-window entry and hooks _Popup, which rebuilds the
 * other entries from WindowsManager.Manager each time the menu opens, letting _DernierFrom list
 * owned forms in place of their owners. Clicking an entry activates its window, restores it if
 * minimized and un-maximizes every form it owns, at any depth.
 */
using System;
using System.Windows.Forms;
using ObnoTor;
using PlugIns;

namespace Rensaren.Utilitaires
{
	/// <summary>
	/// Description résumée de FenetreActive.
	/// </summary>
	public class FenetreActive:IPluggable
	{
	
	#region Interface des plug-in    
    public event EventHandler EvPlugIn;

    public void RunPlug(PluginEntry Options,Object Param)
    {
        if (EvPlugIn != null)
      {
          EvPlugIn(this,EventArgs.Empty);
      }
    }

    public static void EvCreationMenuItem(object sender,EventArgs e)
        {
        if(sender is MelnoBex.VMMenuItem)
            {
            MelnoBex.VMMenuItem _Menu = (MelnoBex.VMMenuItem)sender;
            MelnoBex.VMMenuItem _Item = new MelnoBex.VMMenuItem();
            _Item.Click +=new EventHandler(_AvtiveWindow_Click);
            _Item.Tag = WindowsManager.Manager.MainWindow;
            _Menu.MenuItems.Add(_Item);
            _Menu.Popup += new EventHandler(_Popup);
            }
        }

    private static void _AvtiveWindow_Click(object sender,EventArgs e)
        {
        Form _Form = (Form)((MelnoBex.VMMenuItem)sender).Tag;
        _Form.Activate();
        _Reduction(_Form.OwnedForms);
        if(_Form.WindowState == FormWindowState.Minimized)
            _Form.WindowState = FormWindowState.Normal;
        }

    private static void _Reduction(Form[] Forms)
        {
        foreach(Form form in Forms)
            {
            if(form.WindowState == FormWindowState.Maximized)
                form.WindowState = FormWindowState.Normal;
            _Reduction(form.OwnedForms);
            }
        }

    private static void _Popup(object sender,EventArgs e)
        {
        MelnoBex.VMMenuItem _Menu = (MelnoBex.VMMenuItem) sender;
        // Keeps only the first entry, the main-window one built by EvCreationMenuItem with its tag
        // and handler, and drops the entries from the previous opening.
        if(_Menu.MenuItems.Count > 1)
            {
            MelnoBex.VMMenuItem _FirstItem = _Menu.MenuItems[0];
            _Menu.MenuItems.Clear();
            _Menu.MenuItems.Add(_FirstItem);
            }
        // The main-window entry gets its text only here, on each opening, so it follows title
        // changes.
        _Menu.MenuItems[0].Text = WindowsManager.Manager.MainWindow.Text;

        foreach(Form win in WindowsManager.Manager)
            {
            if(!_DernierFrom(win,_Menu) && win.Visible)
                {
                MelnoBex.VMMenuItem item = new MelnoBex.VMMenuItem();
                item.Click +=new EventHandler(_AvtiveWindow_Click);
                item.Tag = win;
                item.Text = win.Text;
                _Menu.MenuItems.Add(item);
                }
            }
        }

    /// <summary>
    /// Returns true when the form must not get its own entry: always for a non-VForm, and for a
    /// VForm once a visible, non-floating owned form has been listed in its place. Example: VForm A
    /// owns a visible VForm B that owns nothing; B returns false, so B is added, and being
    /// non-floating it makes A return true, so A is skipped.
    /// </summary>
    private static bool _DernierFrom(Form Form,MelnoBex.VMMenuItem Menu)
        {
        if(Form is VForm)
            {
            foreach(Form win in Form.OwnedForms)
                {
                if(!_DernierFrom(win,Menu) && win.Visible)
                    {
                    MelnoBex.VMMenuItem item = new MelnoBex.VMMenuItem();
                    item.Click +=new EventHandler(_AvtiveWindow_Click);
                    item.Tag = win;
                    item.Text = win.Text;
                    Menu.MenuItems.Add(item);
                    if(!(win is ObnoTor.FormFlottante.VFormFlottante))
                        return true;
                    }
                }
            return false;
            }
        else return true;
        }
    #endregion

		}
	}

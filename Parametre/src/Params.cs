using System;
using TemplateObjet.ParamsControl;

namespace Parametre 
{
  public class Params
  {
    /// <summary>
    /// Nom de l'utilisateur a utiliser en local
    /// </summary>
    public const string UserLocal = "localuser-none";

    /// <summary>
    /// True si on s'est en mode design
    /// </summary>
    public static bool DesignMode
    {
      get
      {
        // The check runs once per process: the first read caches the result and later reads return
        // it without querying the process again.
        if (!_Calcul)
        {
          string NameExe = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
          // Designer mode means the host process is named devenv with no debugger attached; under
          // the debugger the code is treated as running for real.
          if (NameExe == "devenv" && !System.Diagnostics.Debugger.IsAttached) { _DesignMode = true; }
          else { _DesignMode = false; }
          _Calcul = true;
        }
        return Params._DesignMode; 
      }
    }
    /// <summary>
    /// Holds true only until the first read of DesignMode, which always overwrites it.
    /// </summary>
    private static bool _DesignMode = true;
    private static bool _Calcul = false;

    public static ParamsSet Set = new ParamsSet();

    /// <summary>
    /// Nombre de fiches historiques
    /// </summary>
    public static int NombreRecent = 5;    
    /// <summary>
    /// Distance de parcours d'image
    /// </summary>
    public static int Distance = 4;
    
    /// <summary>
    /// Evenment de modification du theme
    /// </summary>
    public static event EventHandler ModificationTheme;
    /// <summary>
    /// Appliquer le theme en cours a tous les objets
    /// </summary>
    public static void AppliquerTheme()
    {
      // With no subscriber the call does nothing; the sender is a fresh object, so handlers cannot
      // rely on it.
      if (ModificationTheme != null) { ModificationTheme(new object(), EventArgs.Empty); }
    }
  }

  /// <summary>
  /// Permet d'y sauver les paramètres de l'utilisateur courant
  /// </summary>
  public static class CurrentUser
  {
    // evenments associes a currentUser
    /// <summary>
    /// Evenment de chargement des parametres
    /// </summary>
    public static event EventHandler EventLoad;
    /// <summary>
    /// Evenment de sauvegarde des parameters
    /// </summary>
    public static event EventHandler EventSauv;

    public static void AppliquerParams()
    {
      // Raised only on request; loading settings through Params does not raise it by itself.
      if (EventLoad != null) { EventLoad(new object(), EventArgs.Empty); }
    }

    public static void SauveParams()
    {
      if (EventSauv != null) { EventSauv(new object(), EventArgs.Empty); }
    }

    /// <summary>
    /// Parametres de l'utilisateur courant
    /// </summary>
    public static ParamsValues Params = new ParamsValues();

    /// <summary>
    /// Parametres de l'utilisateur local
    /// </summary>
    public static ParamXml.UtilisateurParam ConfortParams = null;

    static CurrentUser()
    {
      try
      {
        // Any exception here, from subscribing or from loading the local user settings, is
        // swallowed, so ConfortParams can stay null.
        TemplateObjet.ParamsControl.TypeParametre.OptionsBonCadeaux.GetDefaultArrondiEvent += OptionsBonCadeaux_GetDefaultArrondiEvent;

        ConfortParams = new ParamXml.UtilisateurParam(Parametre.Params.UserLocal);
      }
      catch {}
    }

    /// <summary>
    /// Supplies the current user's rounding as the default whenever the gift voucher options ask
    /// for one.
    /// </summary>
    private static void OptionsBonCadeaux_GetDefaultArrondiEvent(ref TemplateObjet.ParamsControl.TypeParametre.Arrondi DefaultArrondi)
    {
      DefaultArrondi = Params.Comportement.Arrondi;
    } 

    #region Gets simplifies

    /// <summary>
    /// Retourne le parametre demande, sous forme de Boolean
    /// </summary>
    /// <param name="Option">Nom du parametre</param>
    /// <returns></returns>
    public static bool GetBool(string Option) { return (bool)Params[Option]; }
    /// <summary>
    /// Retourne le parametre demande, sous forme de String
    /// </summary>
    /// <param name="Option">Nom du parametre</param>
    /// <returns></returns>
    public static string GetString(string Option) { return (string)Params[Option]; }
    /// <summary>
    /// Retourne le parametre demande, sous forme de Int
    /// </summary>
    /// <param name="Option">Nom du parametre</param>
    /// <returns></returns>
    public static int GetInt(string Option) { return (int)Params[Option]; }
    /// <summary>
    /// Retourne le parametre demande, sous forme de Date
    /// </summary>
    /// <param name="Option">Nom du parametre</param>
    /// <returns></returns>
    public static DateTime GetDateTime(string Option) { return (DateTime)Params[Option]; } 
    #endregion
  }
}

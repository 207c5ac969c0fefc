/*
 * Defines a plugin entry that is never launched directly. Launch builds the entry's plugin object
 * and runs it with a PluginComportementEnvironment that holds the caller's context values.
 */
using System;
using PlugIns;
using LoadResources;

namespace PlugIns.Addons
{
  public class PluginComportement : PluginEntry
  {
    public class PluginComportementEnvironment
    {
      public readonly object[] Context;
      public string NoReturns;

      public PluginComportementEnvironment(params object[] Context)
      {
        this.Context = Context;
      }
    }

    public PluginComportement(string ComportementName, Type ComportementObjectType)
      : base(ComportementName, ComportementObjectType, new JaldaNex.CSTRights[1])
    { 
    }

    public override bool IsDirectLaunchable()
    {
      return false;
    }


    public void Launch(PluginComportementEnvironment Args)
    {
      object o = CreatePluginObject();
      // A created object that is not IPluggable, or a null one, causes a translated
      // ArgumentException, so RunPlug is never reached.
      if (!(o is IPluggable))
      {
        throw new ArgumentException(LoadPack.Translate("Le plugin n'est pas au format IPluggable : point d'entrée non trouvé !!"));
      }

      ((IPluggable)o).RunPlug(this, Args);
    }


  }

}

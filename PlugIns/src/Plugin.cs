/*
 * Abstract base for a loaded plugin. Its constructor calls the virtual Get… hooks once to fill the
 * readonly name, dependency, priority, entries and licence needs, then makes itself parent of each
 * entry. PluginManager later attaches itself through SetPluginManager, links children by
 * PluginDepend, and drives parameters, options, sessions and initialization through the virtual
 * hooks. ControlLicence checks a licence against what was gathered at construction, and
 * enumerating a plugin yields its entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using TemplateObjet.ParamsControl;
using TemplateObjet.API;
using LoadResources;

namespace PlugIns
{
    public abstract class Plugin : IEnumerable
    {
        public readonly string[] PluginsNeeded = null;
      public readonly string PluginDepend;
      public readonly string PluginName;
      public readonly PluginEntry[] PluginEntries;
      /// <summary>
      /// Starts at 500 but the constructor overwrites it with GetPriority(); lower values sort
      /// first in SortByPriority.
      /// </summary>
      public readonly int PluginPriority = 500;
      private readonly string[] _SpecifiquesClientNeeded;
      protected readonly JaldaNex.JaldaNexOptions[] _PluginLicenceOptionsNeeded;
      /// <summary>
      /// Rebuilt by PluginManager.RecomputeLinks from the plugins whose PluginDepend names this
      /// plugin.
      /// </summary>
      internal List<Plugin> ChildsPlugins = new List<Plugin>();

      public TemplateObjet.ParamsControl.ParamsValues ApplicationOptions;

      private PluginManager _Manager;

      protected abstract PluginEntry[] GetEntries();

        /// <summary>
        /// Lowercases Name once and asks each entry's SearchPlugEntry in array order; the first
        /// non-null answer wins, and null means no entry matched.
        /// </summary>
        public PluginEntry this[string Name]
        {
            get
            {
                string lowerName = Name.ToLower();
                foreach (PluginEntry p in this.PluginEntries)
                {
                    PluginEntry pe = p.SearchPlugEntry(lowerName);
                    if (pe != null)
                    {
                        return pe;
                    }
                }
                return null;
            }
        }

      protected virtual JaldaNex.JaldaNexOptions[] GetLicenceNeed()
      {
        return new JaldaNex.JaldaNexOptions[0];
      }

      protected virtual string GetDependPlugin()
      {
        return "";
      }

      protected virtual string GetSpecificsNeed()
      {
        return null;
      }

      public virtual object[] GetFiltersCategories()
      {
        return null;
      }

      
      
      public virtual void Registering(PluginManager Manager, bool FullRegister)
      {
      }

      public virtual void Initialization()
        {
        }
        
		
		protected virtual int GetPriority() {
            return 500;
        }


		protected virtual string GetName()
        {
            // Default name is the assembly full name, a dot, then the type full name;
            // PluginManager keys plugins by it, so a second plugin with the same name is not
            // registered.
            return GetType().Assembly.FullName + '.' + GetType().FullName;
        }

		internal void SetPluginManager(PluginManager Manager) {
            _Manager = Manager;
        }

		public PluginManager Manager
        {
            get
            {
                return _Manager;
            }
        }

		/// <summary>
		/// Runs before any derived constructor body, so overrides of the Get… hooks cannot rely on
		/// fields set there; GetEntries must return a non-null array or the final loop throws.
		/// </summary>
		public Plugin()
        {
            PluginName= GetName();
            PluginDepend = GetDependPlugin();
            PluginPriority = GetPriority();
            PluginEntries = GetEntries();

            _PluginLicenceOptionsNeeded = GetLicenceNeed();
            string ss = GetSpecificsNeed();
            if ((ss != null) && (ss != ""))
            {
                List<string> lss = new List<string>();
                // Example: " A, b;;C " gives ["a","b","c"] with empty pieces dropped; a string of
                // separators only gives an empty but non-null array, so ControlLicence still
                // requires a licence.
                foreach (string s in ss.Split(',', ';', ' '))
                {
                    string sss = s.Trim().ToLower();
                    if (sss != "")
                    {
                        lss.Add(sss);
                    }
                }
                _SpecifiquesClientNeeded = lss.ToArray();
            }
            else
            {
                _SpecifiquesClientNeeded = null;
            }

            foreach (PluginEntry pe in this.PluginEntries)
            {
                pe.SetParentPlugin(this);
            }
        }

		public virtual void SetParamsList(ParamsSet Params)
        {

        }

        /// <summary>
        /// Stores the options in ApplicationOptions; an override that skips the base call leaves
        /// that field unset.
        /// </summary>
        public virtual void ApplyParams(TemplateObjet.ParamsControl.ParamsValues Options)
        {
            this.ApplicationOptions = Options;
        }

		/// <summary>
		/// Client specifics are checked first and need a non-null licence that contains all of
		/// them. When no options are required, a null licence passes a plugin that also has no
		/// specifics.
		/// </summary>
		public bool ControlLicence(JaldaNex.JaldaNex Licence)
        {
            if (_SpecifiquesClientNeeded != null)
            {
                if (Licence == null)
                {
                    return false;
                }
                if (!Licence.ContainsAllSpecifics(_SpecifiquesClientNeeded))
                {
                    return false;
                }
            }

            if ((_PluginLicenceOptionsNeeded == null) || (_PluginLicenceOptionsNeeded.Length == 0))
            {
                return true;
            }

            if (Licence == null)
            {
                return false;
            }

            return Licence.ContainsAll(_PluginLicenceOptionsNeeded);
        }

		public virtual void NewSessionStarted()
        {
        }

		public override string ToString()
        {
            return LoadPack.Translate(PluginName);
        }


		public virtual object[] GetBaseInstallationObjects()
      {
          return null;
      }

		public virtual string GetFiltersDynamiqueCategories()
      {
          return null;
      }

		/// <summary>
		/// Sorts by ascending priority and breaks ties by comparing PluginName strings;
		/// GetSortPlugEntries uses it to order plugins.
		/// </summary>
		public static int SortByPriority(Plugin X, Plugin Y) {
          if (X.PluginPriority > Y.PluginPriority) return 1;
          if (X.PluginPriority < Y.PluginPriority) return -1;
          
          return X.PluginName.CompareTo(Y.PluginName);
      }
        #region IEnumerable Membres

      /// <summary>
      /// Gives the assembly of the derived plugin.
      /// </summary>
      public Assembly Assembly
      {
        get { return GetType().Assembly; }
      }

      /// <summary>
      /// Enumerates PluginEntries, so foreach over a plugin yields its PluginEntry objects.
      /// </summary>
      public IEnumerator GetEnumerator()
      {
        return PluginEntries.GetEnumerator();
      }

      #endregion
    }
}

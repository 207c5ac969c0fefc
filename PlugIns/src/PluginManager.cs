/*
 * Central registry of loaded plugins. LookForPlugins loads each matching assembly in a folder,
 * creates each concrete Plugin subclass and registers it through AddPlugin under its PluginName.
 * It then runs RecomputeLinks to build parent and child links, and ComputePluginsObjects to
 * rebuild the lookup tables for cron tasks, SOAP modules, update treatments, the web app and
 * entries by identifier. The Search… methods read those tables, so a plugin added only through
 * AddPlugin appears by name and in the window addons but not in them. GetAddonsForWindow filters
 * with the licence and rights stored by Attrib.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Collections;

using JaldaNex;
using LoadResources;
using PlugIns.Addons;
using TemplateObjet.ParamsControl;
using TemplateObjet.API;

namespace PlugIns
{
    public class PluginManager : IEnumerable
    {
        /// <summary>
        /// Set by ComputePluginsObjects to the last PluginWebApp found; it stays null until then,
        /// and GetWebApp throws in that state.
        /// </summary>
        private PlugIns.Addons.PluginWebApp _WebApp = null;

        private JaldaNex.Rights _Rights;
        private JaldaNex.JaldaNex _Licence;

       /// <summary>
       /// Replaced as a whole each time ComputePluginsObjects runs.
       /// </summary>
       public PluginCronTache[] CronTasks
        {
            get { return _CronTasks; }
        }

        /// <summary>
        /// Exact, case-sensitive match on PluginName; returns null instead of throwing when the
        /// name is absent.
        /// </summary>
        public Plugin this[string Name]
        {
            get
            {
                if (_PlugInsRef.ContainsKey(Name))
                {
                    return this._PlugInsRef[Name];
                }
                else
                {
                    return null;
                }
            }
        }

        public JaldaNex.Rights Rights
        {
            get { return _Rights; }
        }

        public JaldaNex.JaldaNex Licence
        {
            get { return _Licence; }
        }


        /// <summary>
        /// Searched in load order by CreateInstance and TypeExists.
        /// </summary>
        List<Assembly> _LoadedAssemblies = new List<Assembly>();

        /// <summary>
        /// Keys are lowercased WindowToComplete names, and each list keeps registration order.
        /// </summary>
        Dictionary<string, List<PluginEntry>> _PluginWindowsAddon = new Dictionary<string, List<PluginEntry>>();

        /// <summary>
        /// Keyed by PluginName; AddPlugin ignores later plugins with a name already present, so the
        /// first one wins.
        /// </summary>
        Dictionary<string, Plugin> _PlugInsRef = new Dictionary<string, Plugin>();


        PluginCronTache[] _CronTasks = new PluginCronTache[0];
        Dictionary<string, PluginCronTache> _CronTasksDict = new Dictionary<string, PluginCronTache>();
        Dictionary<string, PluginSOAP> _SoapDict = new Dictionary<string, PluginSOAP>();
        
        Dictionary<string, PluginEntry> _PluginsDict = new Dictionary<string, PluginEntry>();
        Dictionary<string, PluginMAJTraitment> _MajDict = new Dictionary<string, PluginMAJTraitment>();

        /// <summary>
        /// Shared static instance.
        /// </summary>
        public static PluginManager DefaultManager = new PluginManager();


        public PluginManager()
        {
        }

        /// <summary>
        /// The identifier must contain '|', and the text before the first '|' names the plugin. For
        /// example, "P|Open" looks up plugin "P" and returns the entry whose GetUniqueIdentifier
        /// equals the whole string "P|Open".
        /// </summary>
        public PluginEntry GetPluginEntry(string Identifier) {
            string[] parts = Identifier.Split('|');
            if (parts.Length > 1) {
                Plugin p = this[parts[0]];
                if (p != null) {
                    foreach (PluginEntry pi in p) {
                        if (pi.GetUniqueIdentifier() == Identifier) return pi;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Compares each entry's CallEntry with the given type and returns the first match while
        /// walking plugins in dictionary order.
        /// </summary>
        public PluginEntry GetPluginEntry(Type Identifier)
        {
            foreach (Plugin p in this)
            {
                if (p != null)
                {
                    foreach (PluginEntry pi in p)
                    {
                        if (pi.CallEntry == Identifier) return pi;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Skips entries whose Name ends with "-", such as "Tools-", so callers such as
        /// SignalThemeChange never see them.
        /// </summary>
        public List<PluginEntry> GetAllEntries() {
            List<PluginEntry> pie = new List<PluginEntry>();
            foreach (Plugin p in this) {
                foreach (PluginEntry pi in p) {
                    if (!pi.Name.EndsWith("-")) {
                        pie.Add(pi);
                    }
                }
            }
            return pie;
        }


        /// <summary>
        /// Returns the live dictionary, so changes made by the caller affect this manager.
        /// </summary>
        public Dictionary<string, Plugin> GetPluginsRefList()
        {
            return _PlugInsRef;
        }

        /// <summary>
        /// Null arguments are replaced by an empty JaldaNex and by Rights(false), so both fields
        /// are non-null afterwards.
        /// </summary>
        public void Attrib(JaldaNex.JaldaNex UserLicence, Rights UserRights)
        {
            if (UserLicence != null)
            {
                _Licence = UserLicence;
            }
            else
            {
                _Licence = new JaldaNex.JaldaNex();
            }
            if (UserRights != null)
            {
                _Rights = UserRights;
            }
            else
            {
                _Rights = new Rights(false);
            }
        }

        public void RefreshTitles()
        {
            foreach (Plugin p in _PlugInsRef.Values)
            {
                foreach (PluginEntry pe in p.PluginEntries)
                {
                    pe.RefreshTitles();
                }
            }
        }

        /// <summary>
        /// Children are cleared first so that repeated calls do not add duplicates. A PluginDepend
        /// name missing from the dictionary makes the indexer throw, and the empty catch swallows
        /// it, so that plugin simply gets no parent.
        /// </summary>
        public void RecomputeLinks()
        {
            foreach (Plugin p in _PlugInsRef.Values)
            {
                p.ChildsPlugins.Clear();
            }

            foreach (Plugin p in _PlugInsRef.Values)
            {
                try
                {
                    if (p.PluginDepend != "")
                    {
                        Plugin p2 = _PlugInsRef[p.PluginDepend];
                        if (p2 != null)
                        {
                            p2.ChildsPlugins.Add(p);
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// For an enum value the attribute is read from that member's field, otherwise from the
        /// object's type, without inheritance. Any exception gives false: for example, an enum
        /// value with no named member makes Enum.GetName return null, and GetField(null) throws.
        /// </summary>
        public bool HavePluginNameAttribute(Object o)
        {
            try
            {
                Object[] Atts;
                Type t = o.GetType();
                if (o is Enum)
                {
                    string cname = Enum.GetName(t, o);
                    System.Reflection.FieldInfo ch = t.GetField(cname);

                    Atts = ch.GetCustomAttributes(typeof(PluginNameAttribute),false);
                }
                else
                {
                    Atts = t.GetCustomAttributes(typeof(PluginNameAttribute), false);
                }
                if (Atts.Length > 0)
                {
                    return true;
                }
            }
            catch { }
            return false;
        }
		
		    /// <summary>
		    /// Uses the same attribute lookup as HavePluginNameAttribute, then looks up the first
		    /// attribute's PluginName in the dictionary; a missing plugin or any exception gives
		    /// null.
		    /// </summary>
		    public Plugin GetPluginByPluginNameAttribute(Object o)
      {
              try
              {
                  Object[] Atts;
                  Type t = o.GetType();
                  if (o is Enum)
                  {
                      string cname = Enum.GetName(t, o);
                      System.Reflection.FieldInfo ch = t.GetField(cname);
  
                      Atts = ch.GetCustomAttributes(typeof(PluginNameAttribute),false);
                  }
                  else
                  {
                      Atts = t.GetCustomAttributes(typeof(PluginNameAttribute), false);
                  }
                  if (Atts.Length > 0)
                  {
                    PluginNameAttribute Att = (PluginNameAttribute)Atts[0];
            				if(_PlugInsRef.ContainsKey(Att.PluginName)){
            					return _PlugInsRef[Att.PluginName];
            				}
                  }
              }
              catch { }
              return null;
          }

        /// <summary>
        /// CleanBefore clears the plugins, window addons and assemblies under the lock; the other
        /// lookup tables are rebuilt by ComputePluginsObjects at the end. The pattern is "*" plus
        /// the term, so ".dll" gives "*.dll". Failures inside one file are swallowed and loading
        /// moves on to the next file. A directory error is rethrown as a plain Exception with a
        /// translated prefix and the original message.
        /// </summary>
        public void LookForPlugins(string PathPlugins, string PluginsTerm, bool CleanBefore, LoadedPluginEventHandler Controller, bool FullRegister)
        {
            if (CleanBefore)
            {
                lock (this)
                {
                    _PluginWindowsAddon.Clear();
                    _PlugInsRef.Clear();
                    _LoadedAssemblies.Clear();
                }
            }

            try
            {
                string[] OA = Directory.GetFiles(PathPlugins, "*" + PluginsTerm);

                foreach (string file in OA)
                {
                    // The controller is told about each file before the file is loaded.
                    if (Controller != null) Controller(this, file);
                    try
                    {
                        Assembly asm = Assembly.LoadFrom(file);
                        // The assembly is recorded before its types are scanned, so CreateInstance
                        // and TypeExists can still search it when its plugin types fail to
                        // instantiate.
                        _LoadedAssemblies.Add(asm);

                        foreach (Type type in asm.GetExportedTypes())
                        {
                            // Abstract subclasses are skipped; other subclasses without a
                            // parameterless constructor throw and end that file's loop.
                            if (type.IsSubclassOf(typeof(Plugin)) && !type.IsAbstract)
                            {
                                AddPlugin(Activator.CreateInstance(type) as Plugin, FullRegister);
                            }
                        }
                    }
                    catch { }
                }
               
                // Links and tables are rebuilt even when no file matched, over every plugin in the
                // dictionary, including ones kept from before when CleanBefore is false.
                RecomputeLinks();

                ComputePluginsObjects();
            }
            catch (Exception ex)
            {
                throw new Exception(LoadPack.Translate("Erreur à l'intégration des plugins : ") + ex.Message);
            }
        }

      public object CreateInstance(string TypeName)
      {
           return CreateInstance("", TypeName);
      }

      /// <summary>
      /// The assembly name is matched case-insensitively against the simple name, and an empty name
      /// means all assemblies. Assembly.CreateInstance returns null when the type is missing, so
      /// the search goes on and the first non-null object in load order wins.
      /// </summary>
      public object CreateInstance(string AssemblyName, string TypeName)
      {
        AssemblyName = AssemblyName.ToLower();
        foreach (Assembly asm in _LoadedAssemblies)
        {
          if ((AssemblyName == "") || (AssemblyName == asm.GetName().Name.ToLower()))
          {
            object o = asm.CreateInstance(TypeName);

            if (o != null)
            {
              return o;
            }
          }
        }
        return null;
      }

      /// <summary>
      /// Compares TypeName exactly with the FullName of exported types only, so non-public types
      /// are never found.
      /// </summary>
      public bool TypeExists(string AssemblyName, string TypeName)
      {
        AssemblyName = AssemblyName.ToLower();
        foreach (Assembly asm in _LoadedAssemblies)
        {
          if ((AssemblyName == "") || (AssemblyName == asm.GetName().Name.ToLower()))
          {
            foreach (Type t in asm.GetExportedTypes())
            {
              if (t.FullName == TypeName)
              {
                return true;
              }
            }
          }
        }
        return false;
      }

      /// <summary>
      /// Shared empty result returned when no addon is registered for a window.
      /// </summary>
      static PluginEntry[] NoAddon = new PluginEntry[0];

      /// <summary>
      /// The window name is lowercased to match the registration keys. The result is a new array
      /// holding only the entries whose Control accepts the current licence and rights.
      /// </summary>
      public PluginEntry[] GetAddonsForWindow(string FullQualifiedName)
        {
            string wl = FullQualifiedName.ToLower();
            lock (this)
            {
                if (_PluginWindowsAddon.ContainsKey(wl))
                {
                    List<PluginEntry> LAvant = _PluginWindowsAddon[wl];
                    List<PluginEntry> LApres = new List<PluginEntry>();


                    foreach (PluginEntry pe in LAvant)
                    {
                        if (pe.Control(_Licence, _Rights))
                        {
                            LApres.Add(pe);
                        }
                    }

                    return LApres.ToArray();
                }
            }
            return NoAddon;
        }

        public Type GetMAJTraitment(string TraitmentName)
        {
            return null;
        }

        /// <summary>
        /// Goes through GetAllEntries, so entries whose Name ends with "-" are not notified.
        /// </summary>
        public void SignalThemeChange()
        {
            foreach (PluginEntry pe in this.GetAllEntries())
            {
                pe.OnThemeChanged();
            }
        }

        /// <summary>
        /// SetPluginManager runs even for a rejected duplicate. Registering is called before the
        /// plugin enters the dictionary, so the manager's indexer cannot find it by name during
        /// that call.
        /// </summary>
        public void AddPlugin(Plugin PlugToAdd, bool FullRegister)
        {
            lock (this)
            {
                PlugToAdd.SetPluginManager(this);
                if (!_PlugInsRef.ContainsKey(PlugToAdd.PluginName))
                {
                    PlugToAdd.Registering(this, FullRegister);
                    
                    _PlugInsRef.Add(PlugToAdd.PluginName, PlugToAdd);

                    foreach (PluginEntry pe in PlugToAdd.PluginEntries)
                    {
                        if (pe is PluginWindowsAddon)
                        {
                            // Lowercased here so that GetAddonsForWindow can match window names
                            // case-insensitively.
                            string winname = (pe as PluginWindowsAddon).WindowToComplete.ToLower();
                            if (!_PluginWindowsAddon.ContainsKey(winname))
                            {
                                _PluginWindowsAddon.Add(winname, new List<PluginEntry>());
                            }

                            _PluginWindowsAddon[winname].Add(pe);
                        }
                    }
                }
            }
        }


      public void UILookForPlugins(string PathPlugins, string PluginsTerm, bool CleanBefore, LoadedPluginEventHandler Controller, bool FullRegister)
      {
            LookForPlugins(PathPlugins, PluginsTerm, CleanBefore, Controller, FullRegister);
      }


        /// <summary>
        /// Liste les modules pouvant agir dans un serveur web
        /// </summary>
        /// <returns></returns>
        public PluginWebModule[] GetWebModules()
        {
            // An exception while enumerating one plugin's entries skips the rest of that plugin,
            // and entries already collected are kept.
            List<PluginWebModule> PWML = new List<PluginWebModule>();
            foreach (Plugin p in _PlugInsRef.Values)
            {
                try
                {
                    foreach (PluginEntry pe in p)
                    {
                        if (pe is PluginWebModule)
                        {
                            PWML.Add((PluginWebModule)pe);
                        }
                    }
                }
                catch
                {
                }
            }
            return PWML.ToArray();
        }

        /// <summary>
        /// Throws until ComputePluginsObjects has found a PluginWebApp entry.
        /// </summary>
        public PluginWebApp GetWebApp()
        {
            if (_WebApp == null)
            {
                throw new InvalidOperationException(LoadResources.LoadPack.Translate("L'application web n'est pas chargée !"));
            }

            return _WebApp;
        }

        /// <summary>
        /// Every table is replaced rather than cleared. Dictionary.Add throws on a duplicate key
        /// and the catch wraps a whole plugin, so a duplicate identifier or name drops that
        /// plugin's remaining entries while its earlier ones stay registered.
        /// </summary>
        void ComputePluginsObjects()
        {
            List<PluginCronTache> CronTasksList = new List<PluginCronTache>();
            _CronTasksDict = new Dictionary<string, PluginCronTache>();
            _SoapDict = new Dictionary<string, PluginSOAP>();
            _MajDict = new Dictionary<string, PluginMAJTraitment>();
            _PluginsDict = new Dictionary<string, PluginEntry>();

            
            foreach (Plugin p in _PlugInsRef.Values)
            {
                try
                {
                    foreach (PluginEntry pe in p)
                    {
                        // Every entry goes here by unique identifier, cron tasks included; SOAP
                        // and update entries are also keyed by Name in their own tables.
                        _PluginsDict.Add(pe.GetUniqueIdentifier(), pe);


                        if (pe is PluginCronTache)
                        {
                            PluginCronTache pct = (PluginCronTache)pe;
                            CronTasksList.Add(pct);
                            _CronTasksDict.Add(pct.GetUniqueIdentifier(), pct);
                        }
                        else if (pe is PluginSOAP)
                        {
                            _SoapDict.Add(pe.Name, (PluginSOAP)pe);
                        }
                        else if (pe is PluginMAJTraitment)
                        {
                            _MajDict.Add(pe.Name, (PluginMAJTraitment)pe);
                        }
                        else if (pe is PluginWebApp)
                        {
                            // When several plugins supply a PluginWebApp, the last one visited
                            // replaces the earlier ones.
                            _WebApp = (PluginWebApp)pe;
                        }
                    }
                }
                catch
                {
                }
            }
            _CronTasks = CronTasksList.ToArray();

        }

      /// <summary>
      /// Collects the entries for which TypePlus.Herites holds between the entry's runtime type and
      /// SearchedType; a plugin whose enumeration throws contributes what was gathered before the
      /// error.
      /// </summary>
      public PluginEntry[] GetEntriesByType(Type SearchedType)
      {
        List<PluginEntry> PZ = new List<PluginEntry>();
        foreach (Plugin p in _PlugInsRef.Values)
        {
          try
          {
            foreach (PluginEntry pe in p)
            {
              if (TypePlus.Herites(pe.GetType(), SearchedType))
              {
                PZ.Add(pe);
              }
            }
          }
          catch
          {
          }
        }
        return PZ.ToArray();
      }


      /// <summary>
      /// The key is the entry's GetUniqueIdentifier value, as stored by ComputePluginsObjects, not
      /// its Name.
      /// </summary>
      public PluginCronTache SearchCronTaskByEntryName(string EntryName)
      {
        if (_CronTasksDict.ContainsKey(EntryName))
        {
          return _CronTasksDict[EntryName];
        }
        return null;

      }

      /// <summary>
      /// Keyed by the entry's Name; returns null for unknown names.
      /// </summary>
      public PluginSOAP SearchSOAPByEntryName(string ModuleName)
      {
        if (_SoapDict.ContainsKey(ModuleName))
        {
          return _SoapDict[ModuleName];
        }
        return null;
      }

      public PluginEntry SearchPluginEntryById(string UniqueIdentifier)
      {
        if (_PluginsDict.ContainsKey(UniqueIdentifier)) {
          return _PluginsDict[UniqueIdentifier];
        }
        return null;
      }

      public PluginMAJTraitment SearchMAJTraitmentByEntryName(string ModuleName)
      {
        if (_MajDict.ContainsKey(ModuleName))
        {
          return _MajDict[ModuleName];
        }
        return null;
      }

      /// <summary>
      /// Sort record: FinalSortKey decides first, then plugin priority, then entry name.
      /// </summary>
      private class sortingEntry
      {
        public int PluginPriority;
        public PlugIns.PluginEntry PluginEntry;
        public string FinalSortKey;

        public override string ToString()
        {
          return PluginEntry.Name;
        }

        /// <summary>
        /// Example: "n00000003" sorts before "n00000003+", which sorts before "n00000004", so a
        /// moved key lands right after its reference. Two entries moved behind the same reference
        /// tie on the key and are ordered by lower priority, then by name.
        /// </summary>
        public static int PrioritySorter(sortingEntry entry1, sortingEntry entry2)
        {
          int Ret = entry1.FinalSortKey.CompareTo(entry2.FinalSortKey);
          if (Ret == 0)
          {
            if (entry1.PluginPriority == entry2.PluginPriority)
            {
              Ret = entry1.PluginEntry.Name.CompareTo(entry2.PluginEntry.Name);
            }
            else
            {
              if (entry1.PluginPriority > entry2.PluginPriority)
                return 1;
              return -1;
            }
          }
          return Ret;
        }
      }
        
      /// <summary>
      /// Plugins are ordered with SortByPriority, and their entries get consecutive keys of 'n'
      /// plus an eight-digit hex counter; for example, the eleventh entry (i = 10) gets
      /// "n0000000A". The RefPriority references can then move entries before the final sort.
      /// </summary>
      public PluginEntry[] GetSortPlugEntries()
        {
            List<sortingEntry> PZ = new List<sortingEntry>();

            List<Plugin> Plugs = new List<Plugin>();
            int i = 0;
            foreach (Plugin p in _PlugInsRef.Values)
            {
                Plugs.Add(p);
            }

            Plugs.Sort(new Comparison<Plugin>(Plugin.SortByPriority));

            foreach (Plugin p in Plugs)
            {
                foreach (PluginEntry pe in p.PluginEntries)
                {
                    sortingEntry se = new sortingEntry();

                    //hexa 8
                    se.FinalSortKey = 'n' + string.Format("{0:X8}", i);
                    i++;
                    se.PluginEntry = pe;
                    se.PluginPriority = p.PluginPriority;
                    PZ.Add(se);
                }
            }

            foreach (sortingEntry entry in PZ)
            {
                if (entry.PluginEntry.RefPriority != "")
                {
                    // References are separated by '¤'. "+Name" or a bare "Name" places the entry
                    // after Name and "-Name" places it before; only the first reference that
                    // resolves is applied.
                    string[] Refs = entry.PluginEntry.RefPriority.Split('¤');

                    foreach (string Ref in Refs)
                    {
                        string RefName = Ref;
                        bool After = true;
                        // Each reference must be non-empty; an empty piece, such as one left by a
                        // trailing '¤', makes Ref[0] throw out of the method.
                        if (Ref[0] == '+')
                        {
                            RefName = Ref.Substring(1);
                        }
                        else if (Ref[0] == '-')
                        {
                            After = false;
                            RefName = Ref.Substring(1);
                        }

                        sortingEntry RefEntry = null;

                        int j = 0;
                        foreach (sortingEntry entry2 in PZ)
                        {
                            // Finds the first entry with that name in the list, whose index j
                            // matches its position in the original key order.
                            if (entry2.PluginEntry.Name == RefName)
                            {
                                RefEntry = entry2;
                                break;
                            }
                            j++;
                        }
                        if (RefEntry != null)
                        {
                            if (!After)
                            {
                                // For "-Name", stepping back one index puts this entry just after
                                // the predecessor, and so before Name. Example: Name at index 4
                                // gives j = 3 and the key "n00000003+".
                                j--;
                            }
                            // When Name is the first entry, j becomes 0 after the clamp, so a "-"
                            // reference places this entry just after it, not before it.
                            if (j < 0) j = 0;

                            // PZ[j] may already hold a key rewritten earlier in this loop, and the
                            // new key inherits it.
                            string p = PZ[j].FinalSortKey + '+';

                            entry.FinalSortKey = p;
                            break;
                        }
                    }
                }
            }

            PZ.Sort(new Comparison<sortingEntry>(sortingEntry.PrioritySorter));

            PluginEntry[] Pes = new PluginEntry[PZ.Count];
            int ix = 0;
            foreach (sortingEntry entry in PZ)
            {
                Pes[ix++] = entry.PluginEntry;
            }

            return Pes;

        }

      /// <summary>
      /// Forwards to each plugin without catching, so one failure stops the remaining plugins.
      /// </summary>
      public void SetParamsList(ParamsSet ParamsList)
      {
        foreach (Plugin p in _PlugInsRef.Values)
        {
          p.SetParamsList(ParamsList);
        }
      }

      /// <summary>
      /// Each plugin's failure is logged as a warning, and the other plugins still receive the
      /// options.
      /// </summary>
      public void ApplyOptions(ParamsValues Options)
      {
        foreach (Plugin p in _PlugInsRef.Values)
        {
          try
          {
            p.ApplyParams(Options);
          }
          catch (Exception ex)
          {
            logger.RensarenLogs.logs.AddWarning(new Exception(LoadPack.StringFormat("Erreur à la propagation des paramètres à l'extension «{0}»", p.PluginName),ex));
          }
        }
      }

      public void NewSessionStarted()
      {
        foreach (Plugin p in _PlugInsRef.Values)
        {
          p.NewSessionStarted();
        }
      }

      /// <summary>
      /// Visits plugins in dictionary order, not by PluginPriority.
      /// </summary>
      public void InitPlugins() {          
          foreach (Plugin p in _PlugInsRef.Values) {
            p.Initialization();
          }
      }
      #region IEnumerable Membres

        /// <summary>
        /// Yields Plugin objects, which is what foreach over the manager relies on.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _PlugInsRef.Values.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// LookForPlugins calls it once per matching file, before that file is loaded.
        /// </summary>
        public delegate void LoadedPluginEventHandler(PluginManager Manager, string PluginFileName);
    }
}

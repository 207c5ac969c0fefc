using System;
using System.Reflection;
using JaldaNex;
using TemplateObjet;
using TemplateObjet.Interfaces;

namespace PlugIns
{
    [System.ComponentModel.TypeConverter(typeof(VTextPluginEntryConverter))]
    public abstract class PluginEntry
    {
        /// <summary>
        /// Shared by every entry type; it only advances for names ending in "-", so the suffixes
        /// depend on construction order across the whole process.
        /// </summary>
        private static int NbEntry = 0;
        protected Plugin _ParentPlugin;

        // Nom de la classe du plugin, utilisée pour la création d'un objet.
        public readonly string Name;

        // Type de la classe POINT D'ENTREE
        public readonly Type CallEntry;

        // liste des droits nécessaires pour utiliser le plugin
        public readonly CSTRights[] NeededRights;

        //copie pour indiquer quel type créer si on a un point d'entrée
        public readonly string RefPriority = "";

        private PluginEntryAskNameDelegate ReloadAskNameDelegate;
        public delegate void CustomInfosEventHandler(PluginEntry Source, CustomInfosEventArgs Args);
        public class CustomInfosEventArgs
        {
            public string TextInfos = "";
        }
        public CustomInfosEventHandler CustomInfos;
        protected string _Title = "";

        public Plugin ParentPlugin { get { return _ParentPlugin; } }

        /// <summary>
        /// Constructeur par défaut, instancie direct l'objet appelé.
        /// </summary>
        public PluginEntry(string EntryName, Type EntryType, params CSTRights[] Rights)
            : this("", EntryName, EntryType, Rights)
        { }

        /// <summary>
        /// Constructeur pour initialisation direct des paramètres.
        /// </summary>
        public PluginEntry(string RefPriority, string EntryName, Type EntryType, params CSTRights[] Rights)
        {
            this.RefPriority = RefPriority;
            // A null name falls back to the runtime type name, so Name is never null after this
            // point.
            if (EntryName == null) EntryName = GetType().ToString();
            Name = EntryName;
            //COmpatibilité ascendante dans les flatconfig
            if (Name.EndsWith("-")) Name += (NbEntry++) + "-";
            CallEntry = EntryType;
            NeededRights = Rights;
            // At construction no ReloadTitle handler can be attached yet, so this only copies Name
            // into _Title.
            RefreshTitles();
        }

        public event PluginEntryAskNameDelegate ReloadTitle
        {
            add
            {
                ReloadAskNameDelegate += value;
            }

            remove
            {
                ReloadAskNameDelegate -= value;
            }
        }

        public virtual void SetParentPlugin(Plugin plug)
        {
            _ParentPlugin = plug;
        }

        public void PostCustomInfos(CustomInfosEventArgs Infos)
        {
            if (CustomInfos != null) CustomInfos(this, Infos);
        }

        /// <summary>
        /// Recherche d'un type
        /// </summary>
        /// <param name="SearchedName">Le type d'entry recherché</param>
        /// <returns>null si pas trouvé, sinon le PlugEntry correspondant au type inclu dans Search</returns>
        public virtual PluginEntry SearchPlugEntry(string SearchedName)
        {
            // Only the stored name is lowered, so SearchedName must already be lower case or no
            // match is found.
            if (Name.ToLower() == SearchedName) return this;
            return null;
        }

        /// <summary>
        /// signale si ce plugin peut être lancé en direct par le gestionnaire de plugin ou devra
        /// être intégré dans un plugin existant
        /// </summary>
        /// <returns></returns>
        public virtual bool IsDirectLaunchable()
        {
            return true;
        }

        /// <summary>
        /// Retourne un identifiant unique, pour aider le remplacement ou les ajouts.
        /// </summary>
        /// <returns></returns>
        public virtual string GetUniqueIdentifier()
        {
            // Throws if CallEntry is set but SetParentPlugin has not been called; with no
            // CallEntry every such entry shares the empty identifier.
            if (CallEntry != null) return ParentPlugin.PluginName + "|" + CallEntry.FullName;
            return "";
        }

        public virtual void OnThemeChanged()
        {
        }

        /// <summary>
        /// lance le plugin sans paramètre
        /// </summary>
        public virtual void Launch()
        {
            Launch(null);
        }

        /// <summary>
        /// Crée l'objet du point d'entrée
        /// </summary>
        public virtual object CreatePluginObject()
        {
            return Activator.CreateInstance(CallEntry);
        }

        /// <summary>
        /// lance pour creer un objet et l'appeler avec les paramètres
        /// </summary>
        public virtual void Launch(object Param)
        {
            try
            {
                // Rights and licence are checked before CallEntry, so an entry without a type
                // still fails the control silently rather than being launched.
                if (!Control(_ParentPlugin.Manager.Licence, ParentPlugin.Manager.Rights)) { return; }
                if (CallEntry == null) return;
                object newobjet = CreatePluginObject();
                // The created object must implement IPluggable; otherwise the error is logged by
                // the catch below and nothing runs.
                if (!(newobjet is IPluggable))
                    throw (new ArgumentException(LoadResources.LoadPack.Translate("Le plugin n'est pas au format IPluggable : point d'entrée non trouvé !!")));
                ((IPluggable)newobjet).RunPlug(this, Param);
            }
            catch (Exception e)
            {
                // Every failure, including a missing parent plugin or a constructor exception,
                // ends up in the log and never reaches the caller.
                logger.RensarenLogs.logs.AddEntry(logger.LogType.Error, e);
            }
        }

        /// <summary>
        /// met à jour le nom de l'entrée en appelant le délégué de base ou +
        /// </summary>
        /// <returns></returns>
        public virtual bool RefreshTitles()
        {
            bool Modif = false;
            if (ReloadAskNameDelegate != null)
            {
                string entryname = "";
                // The handler may leave the name empty; that means "keep Name" rather than an
                // empty title.
                ReloadAskNameDelegate(this, out entryname);
                if (entryname == "") entryname = Name;
                if (_Title != entryname)
                {
                    Modif = true;
                    _Title = entryname;
                }
            }
            else if (_Title != Name)
            {
                Modif = true;
                _Title = Name;
            }
            // True only when the title actually changed, so callers can skip redrawing.
            return Modif;
        }

        /// <summary>
        /// Controle de droits.
        /// </summary>
        public bool ControlRights(Rights Rights)
        {
            // No required rights means anyone may launch; but an empty array with non-null Rights
            // relies on ContainsAtLeastOne's result.
            if (NeededRights == null) return true;
            if (Rights == null) return false;
            // Any single matching right is enough; NeededRights is an alternative list, not a
            // conjunction.
            return Rights.ContainsAtLeastOne(NeededRights);
        }

        /// <summary>
        /// controle des droits par rapport à la license
        /// </summary>
        /// <param name="Licence"></param>
        /// <returns></returns>
        public bool ControlLicence(JaldaNex.JaldaNex Licence)
        {
            // An entry not yet attached to a plugin passes the licence check.
            if (ParentPlugin == null) return true;
            if (Licence == null) return false;
            return ParentPlugin.ControlLicence(Licence);
        }

        /// <summary>
        /// Controle des droits et licence par l'adhérence du plugin au domaine de la license.
        /// </summary>
        /// <returns></returns>
        public bool Control(JaldaNex.JaldaNex Licence, JaldaNex.Rights Rights)
        {
            // Non-short-circuit &, so both checks always run even when the licence already fails.
            return ControlLicence(Licence) & ControlRights(Rights);
        }

        public override string ToString()
        {
            // Throws if called before SetParentPlugin.
            return _ParentPlugin.ToString() + ", " + _Title;
        }
    }



    /// <summary>
    /// Description résumée de PluginWindowsAddon.
    /// </summary>
    /// Permet de modifier une fenêtre de l'application.
    public abstract class PluginWindowsAddon : PluginEntry
    {
        // Nom de la fenêtre à modifier
        public readonly string WindowToComplete;
        public readonly PluginIcon pIcon;

        /// <summary>
        /// Constructeur pour initialisation direct des paramètres.
        /// </summary>
        public PluginWindowsAddon(string Window, string EntryName, string EntryIcon, Type EntryType, params CSTRights[] Rights)
            : base(EntryName, EntryType, Rights)
        {
            WindowToComplete = Window;
            // An icon that fails to load leaves the addon without an icon instead of stopping
            // plugin registration.
            try
            {
                if (EntryIcon != "") pIcon = new PluginIcon(EntryIcon);
            }
            catch
            {
                pIcon = null;
            }
        }

        /// <summary>
        /// Constructeur pour initialisation direct des paramètres.
        /// </summary>
        public PluginWindowsAddon(string Window, string EntryName, Type EntryType, params CSTRights[] Rights)
            : base(EntryName, EntryType, Rights)
        {
            WindowToComplete = Window;
        }

        /// <summary>
        /// Addons only run inside the window they complete, never from the plugin manager directly.
        /// </summary>
        public override bool IsDirectLaunchable()
        {
            return false;
        }

        public override void OnThemeChanged()
        {
            // Images come from the current resource pack, so a theme change needs them fetched
            // again.
            if (pIcon != null) pIcon.ReloadIcons();
        }
    }

    /// <summary>
    /// classe générique de tabulation d'une fiche existante ou à c/mettre à jour
    /// </summary>

    public class PluginWindowsAddonTab : PluginWindowsAddon
    {
        public readonly string ContainerName;

        public PluginWindowsAddonTab(string Window, string Container, string EntryName, string EntryIcon, Type EntryType, params CSTRights[] Rights)
            : base(Window, EntryName, EntryIcon, EntryType, Rights)
        {
            ContainerName = Container;
        }

        public PluginWindowsAddonTab(string Window, string Container, string EntryName, Type EntryType, params CSTRights[] Rights)
            : base(Window, EntryName, EntryType, Rights)
        {
            ContainerName = Container;
        }
    }

    /// <summary>
    /// classe générique de réalisation d'action en série sur une liste
    /// </summary>
    /// intégrer les classes sous jacentes pour clients et modele
    /// la liste comprend les noms des Uids en fonction des ERP respectifs
    /// (valeur en 3.4)
    public abstract class PluginSelectList : PluginEntry
    {
        public enum TypeParam
        {
            /// <summary>
            /// Attribute order is FiltreId, FiltreTables, UIDs, Assembly, SActionName; the last two
            /// name the assembly and class of the selection action.
            /// </summary>
            [TypeParamConvertorAttribute("Modele", "critmod", new string[] { "{9a3f05c0-389a-45e6-be45-ca2c9b3f42cf}" }, "SelectionUniversel", "SelectionUniversel.SelectionAction.ModeleAction")]
            [System.ComponentModel.Description("Travaux sur liste de modèles")]
            ListCrit,
            [TypeParamConvertorAttribute("Client", "membre", new string[] { "{b8b91ec6-eebd-4601-833f-88c88be8daa0}" }, "SelectionUniversel", "SelectionUniversel.SelectionAction.ClientAction")]
            [System.ComponentModel.Description("Travaux sur liste de clients")]
            ListClient
        };

        //classe intégrément liée au fonctionnement universel
        public interface ISAction
        {
            void ImporteXMLFilter(string XMLFilter);
        }

        public class TypeParamConvertorAttribute : Attribute
        {
            public string FiltreId = "";
            public string FiltreTables = "";
            public string[] UIDs = new string[] { };

            public string SActionName = "";
            public string Assembly = "";

            public TypeParamConvertorAttribute(string FiltreId, string FiltreTables, string[] UIDs, string Assembly, string SActionName)
            {
                this.FiltreId = FiltreId;
                this.FiltreTables = FiltreTables;
                this.UIDs = UIDs;

                this.Assembly = Assembly;
                this.SActionName = SActionName;
            }
        }

        public override bool IsDirectLaunchable()
        {
            return false;
        }

        public PluginSelectList(string SelectListName, Type SelectListType, params CSTRights[] Rights)
            : base(SelectListName, SelectListType, Rights)
        {
        }

        public abstract PluginSelectList.TypeParam TypeDonnees { get; }
        public void Launch(object FilterControl, object Control)
        {
            // RunPlug receives an object[] of exactly three items in this order: data type, filter
            // control, control.
            base.Launch(new object[] { TypeDonnees, FilterControl, Control });
        }
    }

    public class PluginSelectClient : PluginSelectList
    {
        public const string SQL = "FROM membre AS m LEFT JOIN familleclient AS ac ON (m.no_familleclient = ac.no_familleclient) LEFT JOIN adresses AS ad";
        public PluginSelectClient(string SelectListName, Type SelectListType, params CSTRights[] Rights)
            : base(SelectListName, SelectListType, Rights)
        { }

        public override PluginSelectList.TypeParam TypeDonnees { get { return PluginSelectList.TypeParam.ListClient; } }
    }

    public class PluginCronTache : PluginEntry, ICategorizableItem
    {
        private string _Categorie = "";
        private string _Image = "";

        public string Image { get { return _Image; } }
        public string CategoryPath { get { return _Categorie; } set { _Categorie = value; } }
        public bool AlwaysVisible { get { return false; } }

        public string Id
        {
            // Same value as GetUniqueIdentifier, so it is empty when no task type was given.
            get { return GetUniqueIdentifier(); }
        }

        public string Titre
        {
            // Writing Titre overwrites the title that RefreshTitles set, until the next
            // RefreshTitles call.
            get { return _Title; }

            set { _Title = value; }
        }

        public bool IsEditable
        {
            get { return false; }
        }
        public string TacheCronName { get { return this.Name; } }
        public Type TacheCronObjectType { get { return CallEntry; } }

        private string _VisualConfigObjectType;
        public string VisualConfigObjectType { get { return _VisualConfigObjectType; } }

        public override bool IsDirectLaunchable()
        {
            return false;
        }

        public PluginCronTache(string TacheCronName, Type TacheCronObjectType, string VisualTCConfigObjectType, string Cat, params CSTRights[] Rights)
            : base(TacheCronName, TacheCronObjectType, Rights)
        {
            _Categorie = Cat;
            _VisualConfigObjectType = VisualTCConfigObjectType;
        }

        public PluginCronTache(string TacheCronName, Type TacheCronObjectType, string VisualTCConfigObjectType, string Cat, string Img, params CSTRights[] Rights)
            : base(TacheCronName, TacheCronObjectType, Rights)
        {
            _Categorie = Cat;
            _Image = Img;
            _VisualConfigObjectType = VisualTCConfigObjectType;
        }

        public PluginCronTache(string TacheCronName, Type TacheCronObjectType, string VisualTCConfigObjectType, params CSTRights[] Rights)
            : base(TacheCronName, TacheCronObjectType, Rights)
        {
            _VisualConfigObjectType = VisualTCConfigObjectType;
        }

        public bool IsEnabled(Rights rights)
        {
            // Only rights are checked here; the licence is ignored for task visibility.
            return this.ControlRights(rights);
        }
    }


}

/*
 * Gives the rest of the program typed access to images embedded in this assembly's resources. One
 * ResourceManager is created on the first read of the ResourceManager property, cached in a static
 * field, and reads the resource set named "IconPack.Icones" from the assembly that holds this
 * class. Each image property passes its own key, spelled like the property name, and the shared
 * static culture to GetObject. It then casts the result to Bitmap, or to Icon for a few members.
 * Because the culture field is static and read by every getter, setting Culture changes all later
 * lookups on every thread.
 */
namespace IconPackYellow {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Icones {
        
        /// <summary>
        /// Cached manager shared by every property in the class. It starts null and is filled by
        /// the first read of the ResourceManager property. Nothing in the class sets it back to
        /// null, so later reads reuse the same instance. The image getters never read this field
        /// directly. They go through the ResourceManager property, which makes sure the field is
        /// filled before it is used.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every GetObject call. At its default of null, the manager looks up
        /// resources for the calling thread's CurrentUICulture, so two threads with different UI
        /// cultures can get different entries for the same key. Once Culture stores a non-null
        /// value, every thread uses that culture instead, until null is stored again.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The class holds no instance state, and every member except this empty constructor is
        /// static, so an instance has no use. The attribute only stops a code-analysis rule from
        /// reporting the constructor as code that is never called.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Icones() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // Builds the manager on the first read and returns the cached one afterwards. Every
            // image getter reads this property, so the first access to any image, for example
            // Ok16, triggers creation. No set-up call has to come before the first image lookup.
            get {
                // ReferenceEquals tests the field against null by identity alone, so the check
                // does not depend on any equality operator the type might define.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name "IconPack.Icones" is matched against the names of the
                    // resources embedded in the assembly that contains Icones. It is not derived
                    // from this class's namespace, so renaming the namespace leaves lookups
                    // working. Renaming or moving the embedded resources without updating this
                    // string means no usable resource set is found, and the lookup throws
                    // MissingManifestResourceException instead of returning null.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IconPack.Icones", typeof(Icones).Assembly);
                    // The manager is built in a local variable and only then stored, so the field
                    // goes straight from null to a fully constructed instance.
                    resourceMan = temp;
                }
                // On every call after the first, only this return runs, so repeated image reads do
                // not pay the creation cost again.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // Returns the value last stored, or null if Culture was never set. Null does not mean
            // an invariant lookup here; it tells GetObject to use the current thread's UI culture.
            get {
                return resourceCulture;
            }
            // Setting this affects every later image lookup in the class, because all getters read
            // the same static field. For example, after Culture is set to fr-CA, a read of
            // Fermer16 first looks in fr-CA resources, then in fr, and finally in the neutral
            // resources if neither satellite holds the key.
            set {
                // The value is stored without checks. Storing null restores the default of
                // following each thread's CurrentUICulture. A culture with no matching satellite
                // assembly is accepted and simply falls back to the neutral resources.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// First of the members whose names end in _dist. Like every image member, it is a
        /// read-only static property with no field of its own. Each read repeats the lookup through
        /// the shared manager, and nothing is stored in this class between reads.
        /// </summary>
        internal static System.Drawing.Bitmap ai_dist {
            get {
                // The key passed to GetObject is the property name spelled exactly. Lookups are
                // case-sensitive by default, so the property and the .resx entry must be renamed
                // together. If the key is missing from every culture in the fallback chain,
                // GetObject returns null instead of throwing.
                object obj = ResourceManager.GetObject("ai_dist", resourceCulture);
                // Type mismatches show up at this cast. A null result passes through and is
                // returned as null. An entry stored as any other type, such as an Icon, throws
                // InvalidCastException on every read.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// aiff_dist shares the letters "ai" with ai_dist but is a separate key. GetObject matches
        /// whole names, not prefixes, so neither entry can stand in for the other.
        /// </summary>
        internal static System.Drawing.Bitmap aiff_dist {
            get {
                object obj = ResourceManager.GetObject("aiff_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// analyses16 opens a family of four members whose keys end in 16, 32, 48 and 64. Each
        /// member is a separate resource entry, and nothing here derives one from another. Code
        /// that calls ResourceManager.GetObject directly with a key built from a number must use
        /// one of those four suffixes; analyses24, for example, would return null.
        /// </summary>
        internal static System.Drawing.Bitmap analyses16 {
            get {
                object obj = ResourceManager.GetObject("analyses16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap analyses32 {
            get {
                object obj = ResourceManager.GetObject("analyses32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The 48 member is read the same way as its siblings. Replacing the image only means
        /// changing the "analyses48" entry in the .resx, because the getter holds nothing but the
        /// key.
        /// </summary>
        internal static System.Drawing.Bitmap analyses48 {
            get {
                object obj = ResourceManager.GetObject("analyses48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap analyses64 {
            get {
                object obj = ResourceManager.GetObject("analyses64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// annuaire16 starts another four-member family with the suffixes 16, 32, 48 and 64. Each
        /// getter in the family differs only in its key string, so a missing entry for one size
        /// returns null for that size while the others still load.
        /// </summary>
        internal static System.Drawing.Bitmap annuaire16 {
            get {
                object obj = ResourceManager.GetObject("annuaire16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap annuaire32 {
            get {
                object obj = ResourceManager.GetObject("annuaire32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap annuaire48 {
            get {
                object obj = ResourceManager.GetObject("annuaire48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap annuaire64 {
            get {
                object obj = ResourceManager.GetObject("annuaire64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The Annuler family (Annuler16 to Annuler64) and the single VAnnuler further down use
        /// different keys. Code that switches between the two names reads different resource
        /// entries, even though the names share most of their letters.
        /// </summary>
        internal static System.Drawing.Bitmap Annuler16 {
            get {
                object obj = ResourceManager.GetObject("Annuler16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Annuler32 {
            get {
                object obj = ResourceManager.GetObject("Annuler32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Annuler48 {
            get {
                object obj = ResourceManager.GetObject("Annuler48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Annuler64 {
            get {
                object obj = ResourceManager.GetObject("Annuler64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Unlike the neighbouring Bitmap members, App returns an Icon. The existing note in its
        /// getter covers the cast; callers of this property must accept an Icon, not an Image.
        /// </summary>
        internal static System.Drawing.Icon App {
            get {
                object obj = ResourceManager.GetObject("App", resourceCulture);
                // One of only three members typed System.Drawing.Icon, together with
                // AttachmentIcon and Rensaren. The entry behind "App" must hold an icon, because a
                // stored bitmap would make this cast throw. Where an Image is expected, the Icon
                // has to be converted first, for example with ToBitmap.
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        /// Appliquer16 to Appliquer64 form another family with the same four suffixes. As
        /// everywhere in the class, the key text equals the property name, so the resource file
        /// must contain exactly "Appliquer16", "Appliquer32", "Appliquer48" and "Appliquer64".
        /// </summary>
        internal static System.Drawing.Bitmap Appliquer16 {
            get {
                object obj = ResourceManager.GetObject("Appliquer16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Appliquer32 {
            get {
                object obj = ResourceManager.GetObject("Appliquer32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Appliquer48 {
            get {
                object obj = ResourceManager.GetObject("Appliquer48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Appliquer64 {
            get {
                object obj = ResourceManager.GetObject("Appliquer64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Attachment16 to Attachment64 are Bitmap members. AttachmentIcon, just after them, is an
        /// Icon member with its own key. Moving from one to the other changes both the key read and
        /// the type returned.
        /// </summary>
        internal static System.Drawing.Bitmap Attachment16 {
            get {
                object obj = ResourceManager.GetObject("Attachment16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Attachment32 {
            get {
                object obj = ResourceManager.GetObject("Attachment32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Attachment48 {
            get {
                object obj = ResourceManager.GetObject("Attachment48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Attachment64 {
            get {
                object obj = ResourceManager.GetObject("Attachment64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// AttachmentIcon returns an Icon, so adding it to a Windows Forms ImageList uses the
        /// Images.Add overload that takes an Icon, not the one that takes an Image.
        /// </summary>
        internal static System.Drawing.Icon AttachmentIcon {
            get {
                object obj = ResourceManager.GetObject("AttachmentIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        /// Avance is a single member with no size suffix. A read looks only for the key "Avance",
        /// and no sized variant is reached from here.
        /// </summary>
        internal static System.Drawing.Bitmap Avance {
            get {
                object obj = ResourceManager.GetObject("Avance", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// avi_dist continues the _dist group. Each member of that group is a separate key with the
        /// same read-and-cast pattern, so adding one means adding both a .resx entry and a matching
        /// property.
        /// </summary>
        internal static System.Drawing.Bitmap avi_dist {
            get {
                object obj = ResourceManager.GetObject("avi_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bmp_dist {
            get {
                object obj = ResourceManager.GetObject("bmp_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// BornerIcon ends in "Icon" but is typed Bitmap. Its entry must therefore be stored as a
        /// bitmap; an icon stored under this key would make the cast throw.
        /// </summary>
        internal static System.Drawing.Bitmap BornerIcon {
            get {
                object obj = ResourceManager.GetObject("BornerIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bz2_dist {
            get {
                object obj = ResourceManager.GetObject("bz2_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// caisse is a single member, separate from the paramCaisse and ProfilCaisse families
        /// further down. Their keys differ in prefix and case, so none of these reads reaches
        /// another's entry.
        /// </summary>
        internal static System.Drawing.Bitmap caisse {
            get {
                object obj = ResourceManager.GetObject("caisse", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// calendrier16 to calendrier64 follow the four-size pattern. The key changes only in its
        /// final digits, so a typo such as "calendrier46" in the .resx would leave calendrier48
        /// returning null.
        /// </summary>
        internal static System.Drawing.Bitmap calendrier16 {
            get {
                object obj = ResourceManager.GetObject("calendrier16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap calendrier32 {
            get {
                object obj = ResourceManager.GetObject("calendrier32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap calendrier48 {
            get {
                object obj = ResourceManager.GetObject("calendrier48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap calendrier64 {
            get {
                object obj = ResourceManager.GetObject("calendrier64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// cb1, cb2 and cb3 end in single digits, not in the 16, 32, 48 and 64 used by the sized
        /// families. They are three separate keys, and none of them is a size variant of another.
        /// </summary>
        internal static System.Drawing.Bitmap cb1 {
            get {
                object obj = ResourceManager.GetObject("cb1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cb2 {
            get {
                object obj = ResourceManager.GetObject("cb2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cb3 {
            get {
                object obj = ResourceManager.GetObject("cb3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// CdeCliInternet, CdeCliNegoce and CdeCliReservation have no size suffix. The CdeInternet
        /// members that follow end only in 16. No 32, 48 or 64 member exists for either group in
        /// this class.
        /// </summary>
        internal static System.Drawing.Bitmap CdeCliInternet {
            get {
                object obj = ResourceManager.GetObject("CdeCliInternet", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CdeCliNegoce {
            get {
                object obj = ResourceManager.GetObject("CdeCliNegoce", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CdeCliReservation {
            get {
                object obj = ResourceManager.GetObject("CdeCliReservation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The CdeInternet group has five members, each ending in 16: Canceled, New, Ok, Paiement
        /// and Prepa. Code that picks among them by state must match one of these exact key
        /// spellings.
        /// </summary>
        internal static System.Drawing.Bitmap CdeInternetCanceled16 {
            get {
                object obj = ResourceManager.GetObject("CdeInternetCanceled16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CdeInternetNew16 {
            get {
                object obj = ResourceManager.GetObject("CdeInternetNew16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CdeInternetOk16 {
            get {
                object obj = ResourceManager.GetObject("CdeInternetOk16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CdeInternetPaiement16 {
            get {
                object obj = ResourceManager.GetObject("CdeInternetPaiement16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CdeInternetPrepa16 {
            get {
                object obj = ResourceManager.GetObject("CdeInternetPrepa16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Clavier is a single key, separate from the paramClaviers family, which carries an extra
        /// "s" and a "param" prefix. The two are not interchangeable in a lookup.
        /// </summary>
        internal static System.Drawing.Bitmap Clavier {
            get {
                object obj = ResourceManager.GetObject("Clavier", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// clients16 to clients64 use the lower-case key "clients". Lookups are case-sensitive by
        /// default, so an entry named "Clients16" in the .resx would not be found here.
        /// </summary>
        internal static System.Drawing.Bitmap clients16 {
            get {
                object obj = ResourceManager.GetObject("clients16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap clients32 {
            get {
                object obj = ResourceManager.GetObject("clients32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap clients48 {
            get {
                object obj = ResourceManager.GetObject("clients48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap clients64 {
            get {
                object obj = ResourceManager.GetObject("clients64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Coche16 to Coche64 follow the four-size pattern. Each size is stored separately, so
        /// updating one image leaves the others unchanged.
        /// </summary>
        internal static System.Drawing.Bitmap Coche16 {
            get {
                object obj = ResourceManager.GetObject("Coche16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Coche32 {
            get {
                object obj = ResourceManager.GetObject("Coche32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Coche48 {
            get {
                object obj = ResourceManager.GetObject("Coche48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Coche64 {
            get {
                object obj = ResourceManager.GetObject("Coche64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The commande family has the members commande16, commande32, commande42 and commande64.
        /// Unlike the other families, its third member ends in 42, and there is no commande48
        /// member. Code that builds this family's keys from sizes must use 42 for that slot.
        /// </summary>
        internal static System.Drawing.Bitmap commande16 {
            get {
                object obj = ResourceManager.GetObject("commande16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap commande32 {
            get {
                object obj = ResourceManager.GetObject("commande32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The key read here is "commande42". With the default case-sensitive lookup, only an entry
        /// with exactly that name in the .resx satisfies it.
        /// </summary>
        internal static System.Drawing.Bitmap commande42 {
            get {
                object obj = ResourceManager.GetObject("commande42", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap commande64 {
            get {
                object obj = ResourceManager.GetObject("commande64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// ConnexionServeur is a single member. As with every member, a missing entry yields null
        /// from the getter, so any caller that draws the result directly needs to handle null.
        /// </summary>
        internal static System.Drawing.Bitmap ConnexionServeur {
            get {
                object obj = ResourceManager.GetObject("ConnexionServeur", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap couleur {
            get {
                object obj = ResourceManager.GetObject("couleur", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Creer16 to Creer64 form a four-size family. Since every getter calls the ResourceManager
        /// property first, reading Creer16 before any other image is enough to create the shared
        /// manager.
        /// </summary>
        internal static System.Drawing.Bitmap Creer16 {
            get {
                object obj = ResourceManager.GetObject("Creer16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Creer32 {
            get {
                object obj = ResourceManager.GetObject("Creer32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Creer48 {
            get {
                object obj = ResourceManager.GetObject("Creer48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Creer64 {
            get {
                object obj = ResourceManager.GetObject("Creer64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// CriticalError is separate from the IconCritical family further down. The two names read
        /// different keys and may hold different images.
        /// </summary>
        internal static System.Drawing.Bitmap CriticalError {
            get {
                object obj = ResourceManager.GetObject("CriticalError", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// defaulticon and defaut_dist differ in spelling and suffix, and each reads its own key.
        /// Neither is used as an automatic fallback when another lookup returns null; any such
        /// fallback would have to be written by the caller.
        /// </summary>
        internal static System.Drawing.Bitmap defaulticon {
            get {
                object obj = ResourceManager.GetObject("defaulticon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap defaut_dist {
            get {
                object obj = ResourceManager.GetObject("defaut_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Depliable is a single key with no size suffix, read and cast like the rest.
        /// </summary>
        internal static System.Drawing.Bitmap Depliable {
            get {
                object obj = ResourceManager.GetObject("Depliable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// disk16 to disk64 form a family separate from the sauver family further down. The two
        /// families read different keys even where callers might use them in similar places.
        /// </summary>
        internal static System.Drawing.Bitmap disk16 {
            get {
                object obj = ResourceManager.GetObject("disk16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap disk32 {
            get {
                object obj = ResourceManager.GetObject("disk32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap disk48 {
            get {
                object obj = ResourceManager.GetObject("disk48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap disk64 {
            get {
                object obj = ResourceManager.GetObject("disk64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap doc_dist {
            get {
                object obj = ResourceManager.GetObject("doc_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Dossier is a single key, separate from the EditionDossier family. A read of Dossier
        /// never looks at an EditionDossier entry.
        /// </summary>
        internal static System.Drawing.Bitmap Dossier {
            get {
                object obj = ResourceManager.GetObject("Dossier", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// downmenu and MenuDown hold the same two words in opposite order and different case. They
        /// are two distinct keys, and each getter reads only its own.
        /// </summary>
        internal static System.Drawing.Bitmap downmenu {
            get {
                object obj = ResourceManager.GetObject("downmenu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// drpl_isolation begins a five-member group: drpl_isolation, drpl_off, drpl_on, drpl_onc
        /// and drpl_onwr. None has a size suffix. The last three share the letters "on" but are
        /// whole, separate keys.
        /// </summary>
        internal static System.Drawing.Bitmap drpl_isolation {
            get {
                object obj = ResourceManager.GetObject("drpl_isolation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap drpl_off {
            get {
                object obj = ResourceManager.GetObject("drpl_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap drpl_on {
            get {
                object obj = ResourceManager.GetObject("drpl_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// drpl_onc is not a variant of drpl_on in the lookup. GetObject needs the full string
        /// "drpl_onc", and a missing entry returns null even if "drpl_on" exists.
        /// </summary>
        internal static System.Drawing.Bitmap drpl_onc {
            get {
                object obj = ResourceManager.GetObject("drpl_onc", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap drpl_onwr {
            get {
                object obj = ResourceManager.GetObject("drpl_onwr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dvi_dist {
            get {
                object obj = ResourceManager.GetObject("dvi_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The Edition families (Dossier, Originale, Privee, Publique and Type) each have four
        /// members with the suffixes 16, 32, 48 and 64. Their keys all start with "Edition", so a
        /// key built by code must add both the family word and the size suffix.
        /// </summary>
        internal static System.Drawing.Bitmap EditionDossier16 {
            get {
                object obj = ResourceManager.GetObject("EditionDossier16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EditionDossier32 {
            get {
                object obj = ResourceManager.GetObject("EditionDossier32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EditionDossier48 {
            get {
                object obj = ResourceManager.GetObject("EditionDossier48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EditionDossier64 {
            get {
                object obj = ResourceManager.GetObject("EditionDossier64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// EditionOriginale16 opens the second Edition family. Its keys follow the same suffix
        /// order as EditionDossier, so the same size number selects the matching member in either
        /// family.
        /// </summary>
        internal static System.Drawing.Bitmap EditionOriginale16 {
            get {
                object obj = ResourceManager.GetObject("EditionOriginale16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EditionOriginale32 {
            get {
                object obj = ResourceManager.GetObject("EditionOriginale32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EditionOriginale48 {
            get {
                object obj = ResourceManager.GetObject("EditionOriginale48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EditionOriginale64 {
            get {
                object obj = ResourceManager.GetObject("EditionOriginale64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// EditionPrivee16 to EditionPrivee64 form the third Edition family. The getters are
        /// identical apart from the key string.
        /// </summary>
        internal static System.Drawing.Bitmap EditionPrivee16 {
            get {
                object obj = ResourceManager.GetObject("EditionPrivee16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EditionPrivee32 {
            get {
                object obj = ResourceManager.GetObject("EditionPrivee32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EditionPrivee48 {
            get {
                object obj = ResourceManager.GetObject("EditionPrivee48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EditionPrivee64 {
            get {
                object obj = ResourceManager.GetObject("EditionPrivee64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// EditionPublique16 opens the fourth Edition family. The key is case-sensitive by default,
        /// so "Publique" must keep its capital P in the .resx entry.
        /// </summary>
        internal static System.Drawing.Bitmap EditionPublique16 {
            get {
                object obj = ResourceManager.GetObject("EditionPublique16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EditionPublique32 {
            get {
                object obj = ResourceManager.GetObject("EditionPublique32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EditionPublique48 {
            get {
                object obj = ResourceManager.GetObject("EditionPublique48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EditionPublique64 {
            get {
                object obj = ResourceManager.GetObject("EditionPublique64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// EditionType16 to EditionType64 form the last Edition family.
        /// </summary>
        internal static System.Drawing.Bitmap EditionType16 {
            get {
                object obj = ResourceManager.GetObject("EditionType16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EditionType32 {
            get {
                object obj = ResourceManager.GetObject("EditionType32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EditionType48 {
            get {
                object obj = ResourceManager.GetObject("EditionType48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EditionType64 {
            get {
                object obj = ResourceManager.GetObject("EditionType64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// EnAttente is separate from VEnAttente further down. The extra leading V makes it a
        /// different key.
        /// </summary>
        internal static System.Drawing.Bitmap EnAttente {
            get {
                object obj = ResourceManager.GetObject("EnAttente", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap eps_dist {
            get {
                object obj = ResourceManager.GetObject("eps_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Error is a single key, separate from the IconError family and from MiseJourErr. Each of
        /// the three names reads its own entry.
        /// </summary>
        internal static System.Drawing.Bitmap Error {
            get {
                object obj = ResourceManager.GetObject("Error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The etiquettes family is plural and lower-case, while paramEtiquette further down is
        /// singular. Because GetObject matches whole keys, the two families never share entries.
        /// </summary>
        internal static System.Drawing.Bitmap etiquettes16 {
            get {
                object obj = ResourceManager.GetObject("etiquettes16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap etiquettes32 {
            get {
                object obj = ResourceManager.GetObject("etiquettes32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap etiquettes48 {
            get {
                object obj = ResourceManager.GetObject("etiquettes48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap etiquettes64 {
            get {
                object obj = ResourceManager.GetObject("etiquettes64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// ExclureIcon and InclureIcon both end in "Icon" but are typed Bitmap. Their entries must
        /// be stored as bitmaps for the cast to succeed.
        /// </summary>
        internal static System.Drawing.Bitmap ExclureIcon {
            get {
                object obj = ResourceManager.GetObject("ExclureIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// executesql16 to executesql64 use an all lower-case key, so the .resx entries must be in
        /// lower case too for the default case-sensitive lookup to find them.
        /// </summary>
        internal static System.Drawing.Bitmap executesql16 {
            get {
                object obj = ResourceManager.GetObject("executesql16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap executesql32 {
            get {
                object obj = ResourceManager.GetObject("executesql32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap executesql48 {
            get {
                object obj = ResourceManager.GetObject("executesql48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap executesql64 {
            get {
                object obj = ResourceManager.GetObject("executesql64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// export, exportcsv and import are single keys. export and exportcsv share a prefix but
        /// are matched whole, so each needs its own entry.
        /// </summary>
        internal static System.Drawing.Bitmap export {
            get {
                object obj = ResourceManager.GetObject("export", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap exportcsv {
            get {
                object obj = ResourceManager.GetObject("exportcsv", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Fermer16 to Fermer64 follow the four-size pattern. This family is used in the worked
        /// example on the Culture setter: the culture fallback is applied to each key separately.
        /// </summary>
        internal static System.Drawing.Bitmap Fermer16 {
            get {
                object obj = ResourceManager.GetObject("Fermer16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Fermer32 {
            get {
                object obj = ResourceManager.GetObject("Fermer32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Fermer48 {
            get {
                object obj = ResourceManager.GetObject("Fermer48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Fermer64 {
            get {
                object obj = ResourceManager.GetObject("Fermer64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// filtre16 to filtre64 follow the four-size pattern, with one resource entry per size.
        /// </summary>
        internal static System.Drawing.Bitmap filtre16 {
            get {
                object obj = ResourceManager.GetObject("filtre16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap filtre32 {
            get {
                object obj = ResourceManager.GetObject("filtre32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap filtre48 {
            get {
                object obj = ResourceManager.GetObject("filtre48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap filtre64 {
            get {
                object obj = ResourceManager.GetObject("filtre64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// FlecheDown and FlecheUp are a pair of single keys. Each reads only its own entry, and
        /// neither depends on the other being present.
        /// </summary>
        internal static System.Drawing.Bitmap FlecheDown {
            get {
                object obj = ResourceManager.GetObject("FlecheDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FlecheUp {
            get {
                object obj = ResourceManager.GetObject("FlecheUp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// fstock16 to fstock64 follow the four-size pattern. The lower-case "f" at the start is
        /// part of the key.
        /// </summary>
        internal static System.Drawing.Bitmap fstock16 {
            get {
                object obj = ResourceManager.GetObject("fstock16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap fstock32 {
            get {
                object obj = ResourceManager.GetObject("fstock32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap fstock48 {
            get {
                object obj = ResourceManager.GetObject("fstock48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap fstock64 {
            get {
                object obj = ResourceManager.GetObject("fstock64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// gif_dist continues the _dist group, which is spread through the class in alphabetical
        /// order, not kept in one block.
        /// </summary>
        internal static System.Drawing.Bitmap gif_dist {
            get {
                object obj = ResourceManager.GetObject("gif_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// histogramme is a single key with no size suffix.
        /// </summary>
        internal static System.Drawing.Bitmap histogramme {
            get {
                object obj = ResourceManager.GetObject("histogramme", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap html_dist {
            get {
                object obj = ResourceManager.GetObject("html_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The Icon* families are Bitmap-typed like the rest of the class. Only App, AttachmentIcon
        /// and Rensaren return System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Bitmap IconChecked16 {
            get {
                // Like every getter, this reads the ResourceManager property before GetObject, so
                // the IconChecked members work even when one of them is the first image read in
                // the program.
                object obj = ResourceManager.GetObject("IconChecked16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IconChecked32 {
            get {
                object obj = ResourceManager.GetObject("IconChecked32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IconChecked48 {
            get {
                object obj = ResourceManager.GetObject("IconChecked48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IconChecked64 {
            get {
                object obj = ResourceManager.GetObject("IconChecked64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// IconCritical16 to IconCritical64 follow the four-size pattern. Their entries are
        /// separate from the single CriticalError key.
        /// </summary>
        internal static System.Drawing.Bitmap IconCritical16 {
            get {
                object obj = ResourceManager.GetObject("IconCritical16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IconCritical32 {
            get {
                object obj = ResourceManager.GetObject("IconCritical32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IconCritical48 {
            get {
                object obj = ResourceManager.GetObject("IconCritical48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IconCritical64 {
            get {
                object obj = ResourceManager.GetObject("IconCritical64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// IconDebug16 opens the third Icon family. As with the others, its getter returns a
        /// Bitmap, not an Icon.
        /// </summary>
        internal static System.Drawing.Bitmap IconDebug16 {
            get {
                object obj = ResourceManager.GetObject("IconDebug16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IconDebug32 {
            get {
                object obj = ResourceManager.GetObject("IconDebug32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IconDebug48 {
            get {
                object obj = ResourceManager.GetObject("IconDebug48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IconDebug64 {
            get {
                object obj = ResourceManager.GetObject("IconDebug64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// IconError16 to IconError64 form the fourth Icon family, separate from the single Error
        /// key and from MiseJourErr.
        /// </summary>
        internal static System.Drawing.Bitmap IconError16 {
            get {
                object obj = ResourceManager.GetObject("IconError16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IconError32 {
            get {
                object obj = ResourceManager.GetObject("IconError32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IconError48 {
            get {
                object obj = ResourceManager.GetObject("IconError48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IconError64 {
            get {
                object obj = ResourceManager.GetObject("IconError64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// IconNotice16 to IconNotice64 form the fifth Icon family.
        /// </summary>
        internal static System.Drawing.Bitmap IconNotice16 {
            get {
                object obj = ResourceManager.GetObject("IconNotice16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IconNotice32 {
            get {
                object obj = ResourceManager.GetObject("IconNotice32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IconNotice48 {
            get {
                object obj = ResourceManager.GetObject("IconNotice48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IconNotice64 {
            get {
                object obj = ResourceManager.GetObject("IconNotice64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// IconWarning16 to IconWarning64 form the last Icon family, separate from the single
        /// Warning key near the end of the class.
        /// </summary>
        internal static System.Drawing.Bitmap IconWarning16 {
            get {
                object obj = ResourceManager.GetObject("IconWarning16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IconWarning32 {
            get {
                object obj = ResourceManager.GetObject("IconWarning32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IconWarning48 {
            get {
                object obj = ResourceManager.GetObject("IconWarning48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IconWarning64 {
            get {
                object obj = ResourceManager.GetObject("IconWarning64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IMoins {
            get {
                object obj = ResourceManager.GetObject("IMoins", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// import is a single lower-case key, read and cast like export.
        /// </summary>
        internal static System.Drawing.Bitmap import {
            get {
                object obj = ResourceManager.GetObject("import", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// imprimer16 to imprimer64 follow the four-size pattern, separate from the printscreen
        /// family.
        /// </summary>
        internal static System.Drawing.Bitmap imprimer16 {
            get {
                object obj = ResourceManager.GetObject("imprimer16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imprimer32 {
            get {
                object obj = ResourceManager.GetObject("imprimer32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imprimer48 {
            get {
                object obj = ResourceManager.GetObject("imprimer48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap imprimer64 {
            get {
                object obj = ResourceManager.GetObject("imprimer64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// incidents16 to incidents64 follow the four-size pattern.
        /// </summary>
        internal static System.Drawing.Bitmap incidents16 {
            get {
                object obj = ResourceManager.GetObject("incidents16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap incidents32 {
            get {
                object obj = ResourceManager.GetObject("incidents32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap incidents48 {
            get {
                object obj = ResourceManager.GetObject("incidents48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap incidents64 {
            get {
                object obj = ResourceManager.GetObject("incidents64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// InclureIcon pairs with ExclureIcon. Both are Bitmap members despite the "Icon" ending.
        /// </summary>
        internal static System.Drawing.Bitmap InclureIcon {
            get {
                object obj = ResourceManager.GetObject("InclureIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// invert is a single lower-case key.
        /// </summary>
        internal static System.Drawing.Bitmap invert {
            get {
                object obj = ResourceManager.GetObject("invert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap IPlus {
            get {
                object obj = ResourceManager.GetObject("IPlus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// journal_appli16 to journal_appli64 contain an underscore inside the key. It is part of
        /// the name GetObject searches for, so the .resx entry must keep it.
        /// </summary>
        internal static System.Drawing.Bitmap journal_appli16 {
            get {
                object obj = ResourceManager.GetObject("journal_appli16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap journal_appli32 {
            get {
                object obj = ResourceManager.GetObject("journal_appli32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap journal_appli48 {
            get {
                object obj = ResourceManager.GetObject("journal_appli48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap journal_appli64 {
            get {
                object obj = ResourceManager.GetObject("journal_appli64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// jpg_dist continues the _dist group.
        /// </summary>
        internal static System.Drawing.Bitmap jpg_dist {
            get {
                object obj = ResourceManager.GetObject("jpg_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// licence is a single key. Its spelling here is the exact string looked up, so a .resx
        /// entry spelled differently would not be found.
        /// </summary>
        internal static System.Drawing.Bitmap licence {
            get {
                object obj = ResourceManager.GetObject("licence", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// listeventes16 to listeventes64 form a family separate from ventes16 to ventes64.
        /// Although one key contains the other's letters, lookups match whole names.
        /// </summary>
        internal static System.Drawing.Bitmap listeventes16 {
            get {
                object obj = ResourceManager.GetObject("listeventes16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap listeventes32 {
            get {
                object obj = ResourceManager.GetObject("listeventes32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap listeventes48 {
            get {
                object obj = ResourceManager.GetObject("listeventes48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap listeventes64 {
            get {
                object obj = ResourceManager.GetObject("listeventes64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// livraison16 to livraison64 follow the four-size pattern.
        /// </summary>
        internal static System.Drawing.Bitmap livraison16 {
            get {
                object obj = ResourceManager.GetObject("livraison16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap livraison32 {
            get {
                object obj = ResourceManager.GetObject("livraison32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap livraison48 {
            get {
                object obj = ResourceManager.GetObject("livraison48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap livraison64 {
            get {
                object obj = ResourceManager.GetObject("livraison64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// mail16 to mail64 follow the four-size pattern.
        /// </summary>
        internal static System.Drawing.Bitmap mail16 {
            get {
                object obj = ResourceManager.GetObject("mail16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mail32 {
            get {
                object obj = ResourceManager.GetObject("mail32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mail48 {
            get {
                object obj = ResourceManager.GetObject("mail48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mail64 {
            get {
                object obj = ResourceManager.GetObject("mail64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// MajAucun, MajPartielle and MajTotale are three single keys that share the "Maj" prefix.
        /// They are separate from the MiseJour keys.
        /// </summary>
        internal static System.Drawing.Bitmap MajAucun {
            get {
                object obj = ResourceManager.GetObject("MajAucun", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MajPartielle {
            get {
                object obj = ResourceManager.GetObject("MajPartielle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MajTotale {
            get {
                object obj = ResourceManager.GetObject("MajTotale", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// MenuDown is separate from the lower-case downmenu key above.
        /// </summary>
        internal static System.Drawing.Bitmap MenuDown {
            get {
                object obj = ResourceManager.GetObject("MenuDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// mid_dist continues the _dist group.
        /// </summary>
        internal static System.Drawing.Bitmap mid_dist {
            get {
                object obj = ResourceManager.GetObject("mid_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// miniphoto16 to miniphoto64 follow the four-size pattern.
        /// </summary>
        internal static System.Drawing.Bitmap miniphoto16 {
            get {
                object obj = ResourceManager.GetObject("miniphoto16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap miniphoto32 {
            get {
                object obj = ResourceManager.GetObject("miniphoto32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap miniphoto48 {
            get {
                object obj = ResourceManager.GetObject("miniphoto48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap miniphoto64 {
            get {
                object obj = ResourceManager.GetObject("miniphoto64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// MiseJourCloture, MiseJourErr and MiseJourOK are three single keys. MiseJourOK ends in
        /// capital "OK", unlike Ok16 and VOk, so each spelling is a different key.
        /// </summary>
        internal static System.Drawing.Bitmap MiseJourCloture {
            get {
                object obj = ResourceManager.GetObject("MiseJourCloture", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MiseJourErr {
            get {
                object obj = ResourceManager.GetObject("MiseJourErr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MiseJourOK {
            get {
                object obj = ResourceManager.GetObject("MiseJourOK", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Modifier16 to Modifier64 form a family separate from VModifier near the end of the
        /// class.
        /// </summary>
        internal static System.Drawing.Bitmap Modifier16 {
            get {
                object obj = ResourceManager.GetObject("Modifier16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Modifier32 {
            get {
                object obj = ResourceManager.GetObject("Modifier32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Modifier48 {
            get {
                object obj = ResourceManager.GetObject("Modifier48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Modifier64 {
            get {
                object obj = ResourceManager.GetObject("Modifier64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// ModLot, ModNormal and ModService are three families that each have the suffixes 16, 32,
        /// 48 and 64. A key built by code needs both the middle word and the size.
        /// </summary>
        internal static System.Drawing.Bitmap ModLot16 {
            get {
                object obj = ResourceManager.GetObject("ModLot16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ModLot32 {
            get {
                object obj = ResourceManager.GetObject("ModLot32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ModLot48 {
            get {
                object obj = ResourceManager.GetObject("ModLot48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ModLot64 {
            get {
                object obj = ResourceManager.GetObject("ModLot64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// ModNormal16 opens the second Mod family. It does not read the single Normal key listed
        /// after these families.
        /// </summary>
        internal static System.Drawing.Bitmap ModNormal16 {
            get {
                object obj = ResourceManager.GetObject("ModNormal16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ModNormal32 {
            get {
                object obj = ResourceManager.GetObject("ModNormal32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ModNormal48 {
            get {
                object obj = ResourceManager.GetObject("ModNormal48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ModNormal64 {
            get {
                object obj = ResourceManager.GetObject("ModNormal64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// ModService16 to ModService64 form the last Mod family.
        /// </summary>
        internal static System.Drawing.Bitmap ModService16 {
            get {
                object obj = ResourceManager.GetObject("ModService16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ModService32 {
            get {
                object obj = ResourceManager.GetObject("ModService32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ModService48 {
            get {
                object obj = ResourceManager.GetObject("ModService48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ModService64 {
            get {
                object obj = ResourceManager.GetObject("ModService64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// mov_dist, mp3_dist and mpg_dist are consecutive members of the _dist group, each with
        /// its own key.
        /// </summary>
        internal static System.Drawing.Bitmap mov_dist {
            get {
                object obj = ResourceManager.GetObject("mov_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mp3_dist {
            get {
                object obj = ResourceManager.GetObject("mp3_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mpg_dist {
            get {
                object obj = ResourceManager.GetObject("mpg_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Normal is a single key, separate from the ModNormal family.
        /// </summary>
        internal static System.Drawing.Bitmap Normal {
            get {
                object obj = ResourceManager.GetObject("Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Notes is a single key.
        /// </summary>
        internal static System.Drawing.Bitmap Notes {
            get {
                object obj = ResourceManager.GetObject("Notes", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// NullIcon is a real resource key like any other. If its entry is missing, this getter
        /// returns null just as every other getter would.
        /// </summary>
        internal static System.Drawing.Bitmap NullIcon {
            get {
                object obj = ResourceManager.GetObject("NullIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// ogg_dist continues the _dist group.
        /// </summary>
        internal static System.Drawing.Bitmap ogg_dist {
            get {
                object obj = ResourceManager.GetObject("ogg_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Ok16 to Ok64 follow the four-size pattern. They are separate from VOk and from
        /// MiseJourOK, which differ in prefix or case.
        /// </summary>
        internal static System.Drawing.Bitmap Ok16 {
            get {
                object obj = ResourceManager.GetObject("Ok16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Ok32 {
            get {
                object obj = ResourceManager.GetObject("Ok32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Ok48 {
            get {
                object obj = ResourceManager.GetObject("Ok48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Ok64 {
            get {
                object obj = ResourceManager.GetObject("Ok64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// OPL_97xx is taken exactly as written, with its underscore and lower-case letters, as the
        /// key passed to GetObject.
        /// </summary>
        internal static System.Drawing.Bitmap OPL_97xx {
            get {
                object obj = ResourceManager.GetObject("OPL_97xx", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramCaisse16 begins the longest run in the class: families whose keys start with
        /// lower-case "param" and end in 16, 32, 48 or 64. Each family is separate from any single
        /// key of the same word that starts with capital "Param".
        /// </summary>
        internal static System.Drawing.Bitmap paramCaisse16 {
            get {
                object obj = ResourceManager.GetObject("paramCaisse16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramCaisse32 {
            get {
                object obj = ResourceManager.GetObject("paramCaisse32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramCaisse48 {
            get {
                object obj = ResourceManager.GetObject("paramCaisse48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramCaisse64 {
            get {
                object obj = ResourceManager.GetObject("paramCaisse64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramCalc16 to paramCalc64 follow the param pattern, with one resource entry per size.
        /// </summary>
        internal static System.Drawing.Bitmap paramCalc16 {
            get {
                object obj = ResourceManager.GetObject("paramCalc16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramCalc32 {
            get {
                object obj = ResourceManager.GetObject("paramCalc32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramCalc48 {
            get {
                object obj = ResourceManager.GetObject("paramCalc48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramCalc64 {
            get {
                object obj = ResourceManager.GetObject("paramCalc64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// ParamCarteFidel, with a capital P and no suffix, is a separate key from
        /// paramCarteFidel16 to paramCarteFidel64 below. With the default case-sensitive lookup,
        /// the capital letter alone makes it a different entry.
        /// </summary>
        internal static System.Drawing.Bitmap ParamCarteFidel {
            get {
                object obj = ResourceManager.GetObject("ParamCarteFidel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramCarteFidel16 opens the sized family that sits beside the single ParamCarteFidel
        /// key. The two differ in case as well as suffix.
        /// </summary>
        internal static System.Drawing.Bitmap paramCarteFidel16 {
            get {
                object obj = ResourceManager.GetObject("paramCarteFidel16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramCarteFidel32 {
            get {
                object obj = ResourceManager.GetObject("paramCarteFidel32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramCarteFidel48 {
            get {
                object obj = ResourceManager.GetObject("paramCarteFidel48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramCarteFidel64 {
            get {
                object obj = ResourceManager.GetObject("paramCarteFidel64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// ParamCategorie, with a capital P, is a single key next to the lower-case
        /// paramCategorie16 to paramCategorie64 family. They are not interchangeable.
        /// </summary>
        internal static System.Drawing.Bitmap ParamCategorie {
            get {
                object obj = ResourceManager.GetObject("ParamCategorie", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramCategorie16 {
            get {
                object obj = ResourceManager.GetObject("paramCategorie16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramCategorie32 {
            get {
                object obj = ResourceManager.GetObject("paramCategorie32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramCategorie48 {
            get {
                object obj = ResourceManager.GetObject("paramCategorie48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramCategorie64 {
            get {
                object obj = ResourceManager.GetObject("paramCategorie64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramClaviers16 to paramClaviers64 follow the param pattern and do not read the single
        /// Clavier key.
        /// </summary>
        internal static System.Drawing.Bitmap paramClaviers16 {
            get {
                object obj = ResourceManager.GetObject("paramClaviers16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramClaviers32 {
            get {
                object obj = ResourceManager.GetObject("paramClaviers32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramClaviers48 {
            get {
                object obj = ResourceManager.GetObject("paramClaviers48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramClaviers64 {
            get {
                object obj = ResourceManager.GetObject("paramClaviers64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramCodePostal16 to paramCodePostal64 follow the param pattern.
        /// </summary>
        internal static System.Drawing.Bitmap paramCodePostal16 {
            get {
                object obj = ResourceManager.GetObject("paramCodePostal16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramCodePostal32 {
            get {
                object obj = ResourceManager.GetObject("paramCodePostal32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramCodePostal48 {
            get {
                object obj = ResourceManager.GetObject("paramCodePostal48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramCodePostal64 {
            get {
                object obj = ResourceManager.GetObject("paramCodePostal64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramCollection16 to paramCollection64 follow the param pattern.
        /// </summary>
        internal static System.Drawing.Bitmap paramCollection16 {
            get {
                object obj = ResourceManager.GetObject("paramCollection16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramCollection32 {
            get {
                object obj = ResourceManager.GetObject("paramCollection32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramCollection48 {
            get {
                object obj = ResourceManager.GetObject("paramCollection48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramCollection64 {
            get {
                object obj = ResourceManager.GetObject("paramCollection64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramCommunication16 to paramCommunication64 follow the param pattern.
        /// </summary>
        internal static System.Drawing.Bitmap paramCommunication16 {
            get {
                object obj = ResourceManager.GetObject("paramCommunication16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramCommunication32 {
            get {
                object obj = ResourceManager.GetObject("paramCommunication32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramCommunication48 {
            get {
                object obj = ResourceManager.GetObject("paramCommunication48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramCommunication64 {
            get {
                object obj = ResourceManager.GetObject("paramCommunication64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramContactFournisseur16 to paramContactFournisseur64 form a family separate from
        /// paramFournisseur16 to paramFournisseur64 further down. One key contains the other's
        /// word, but matching is on whole names.
        /// </summary>
        internal static System.Drawing.Bitmap paramContactFournisseur16 {
            get {
                object obj = ResourceManager.GetObject("paramContactFournisseur16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramContactFournisseur32 {
            get {
                object obj = ResourceManager.GetObject("paramContactFournisseur32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramContactFournisseur48 {
            get {
                object obj = ResourceManager.GetObject("paramContactFournisseur48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramContactFournisseur64 {
            get {
                object obj = ResourceManager.GetObject("paramContactFournisseur64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramContactMarque16 to paramContactMarque64 form a family separate from paramMarque.
        /// </summary>
        internal static System.Drawing.Bitmap paramContactMarque16 {
            get {
                object obj = ResourceManager.GetObject("paramContactMarque16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramContactMarque32 {
            get {
                object obj = ResourceManager.GetObject("paramContactMarque32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramContactMarque48 {
            get {
                object obj = ResourceManager.GetObject("paramContactMarque48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramContactMarque64 {
            get {
                object obj = ResourceManager.GetObject("paramContactMarque64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramDate16 to paramDate64 follow the param pattern.
        /// </summary>
        internal static System.Drawing.Bitmap paramDate16 {
            get {
                object obj = ResourceManager.GetObject("paramDate16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramDate32 {
            get {
                object obj = ResourceManager.GetObject("paramDate32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramDate48 {
            get {
                object obj = ResourceManager.GetObject("paramDate48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramDate64 {
            get {
                object obj = ResourceManager.GetObject("paramDate64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramEBusiness16 to paramEBusiness64 keep two capitals, E and B, in the key. Both must
        /// match the .resx entry.
        /// </summary>
        internal static System.Drawing.Bitmap paramEBusiness16 {
            get {
                object obj = ResourceManager.GetObject("paramEBusiness16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramEBusiness32 {
            get {
                object obj = ResourceManager.GetObject("paramEBusiness32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramEBusiness48 {
            get {
                object obj = ResourceManager.GetObject("paramEBusiness48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramEBusiness64 {
            get {
                object obj = ResourceManager.GetObject("paramEBusiness64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramEditions16 to paramEditions64 are separate from the Edition families above, because
        /// the "param" prefix and the plural make different keys.
        /// </summary>
        internal static System.Drawing.Bitmap paramEditions16 {
            get {
                object obj = ResourceManager.GetObject("paramEditions16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramEditions32 {
            get {
                object obj = ResourceManager.GetObject("paramEditions32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramEditions48 {
            get {
                object obj = ResourceManager.GetObject("paramEditions48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramEditions64 {
            get {
                object obj = ResourceManager.GetObject("paramEditions64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramEtiquette16 to paramEtiquette64 are singular, unlike the plural etiquettes family.
        /// </summary>
        internal static System.Drawing.Bitmap paramEtiquette16 {
            get {
                object obj = ResourceManager.GetObject("paramEtiquette16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramEtiquette32 {
            get {
                object obj = ResourceManager.GetObject("paramEtiquette32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramEtiquette48 {
            get {
                object obj = ResourceManager.GetObject("paramEtiquette48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramEtiquette64 {
            get {
                object obj = ResourceManager.GetObject("paramEtiquette64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramFournisseur16 to paramFournisseur64 follow the param pattern.
        /// </summary>
        internal static System.Drawing.Bitmap paramFournisseur16 {
            get {
                object obj = ResourceManager.GetObject("paramFournisseur16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramFournisseur32 {
            get {
                object obj = ResourceManager.GetObject("paramFournisseur32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramFournisseur48 {
            get {
                object obj = ResourceManager.GetObject("paramFournisseur48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramFournisseur64 {
            get {
                object obj = ResourceManager.GetObject("paramFournisseur64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramGestion has no size suffix, unlike most param members, and it is separate from the
        /// ProfilGestion family.
        /// </summary>
        internal static System.Drawing.Bitmap paramGestion {
            get {
                object obj = ResourceManager.GetObject("paramGestion", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramGrillesTailles16 to paramGrillesTailles64 follow the param pattern.
        /// </summary>
        internal static System.Drawing.Bitmap paramGrillesTailles16 {
            get {
                object obj = ResourceManager.GetObject("paramGrillesTailles16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramGrillesTailles32 {
            get {
                object obj = ResourceManager.GetObject("paramGrillesTailles32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramGrillesTailles48 {
            get {
                object obj = ResourceManager.GetObject("paramGrillesTailles48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramGrillesTailles64 {
            get {
                object obj = ResourceManager.GetObject("paramGrillesTailles64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// ParamGroupeTailles, with a capital P, is a single key beside the lower-case
        /// paramGroupeTailles16 to paramGroupeTailles64 family.
        /// </summary>
        internal static System.Drawing.Bitmap ParamGroupeTailles {
            get {
                object obj = ResourceManager.GetObject("ParamGroupeTailles", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramGroupeTailles16 {
            get {
                object obj = ResourceManager.GetObject("paramGroupeTailles16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramGroupeTailles32 {
            get {
                object obj = ResourceManager.GetObject("paramGroupeTailles32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramGroupeTailles48 {
            get {
                object obj = ResourceManager.GetObject("paramGroupeTailles48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramGroupeTailles64 {
            get {
                object obj = ResourceManager.GetObject("paramGroupeTailles64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// ParamGroupeTaxe, with a capital P, is a single key beside the lower-case
        /// paramGroupeTaxe16 to paramGroupeTaxe64 family.
        /// </summary>
        internal static System.Drawing.Bitmap ParamGroupeTaxe {
            get {
                object obj = ResourceManager.GetObject("ParamGroupeTaxe", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramGroupeTaxe16 {
            get {
                object obj = ResourceManager.GetObject("paramGroupeTaxe16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramGroupeTaxe32 {
            get {
                object obj = ResourceManager.GetObject("paramGroupeTaxe32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramGroupeTaxe48 {
            get {
                object obj = ResourceManager.GetObject("paramGroupeTaxe48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramGroupeTaxe64 {
            get {
                object obj = ResourceManager.GetObject("paramGroupeTaxe64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramHardware16 to paramHardware64 follow the param pattern.
        /// </summary>
        internal static System.Drawing.Bitmap paramHardware16 {
            get {
                object obj = ResourceManager.GetObject("paramHardware16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramHardware32 {
            get {
                object obj = ResourceManager.GetObject("paramHardware32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramHardware48 {
            get {
                object obj = ResourceManager.GetObject("paramHardware48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramHardware64 {
            get {
                object obj = ResourceManager.GetObject("paramHardware64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramInvent16 to paramInvent64 follow the param pattern.
        /// </summary>
        internal static System.Drawing.Bitmap paramInvent16 {
            get {
                object obj = ResourceManager.GetObject("paramInvent16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramInvent32 {
            get {
                object obj = ResourceManager.GetObject("paramInvent32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramInvent48 {
            get {
                object obj = ResourceManager.GetObject("paramInvent48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramInvent64 {
            get {
                object obj = ResourceManager.GetObject("paramInvent64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramListe has no suffix and starts with a lower-case p, like its sized siblings
        /// paramListe16 to paramListe64. It is still a separate key from each of them.
        /// </summary>
        internal static System.Drawing.Bitmap paramListe {
            get {
                object obj = ResourceManager.GetObject("paramListe", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramListe16 {
            get {
                object obj = ResourceManager.GetObject("paramListe16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramListe32 {
            get {
                object obj = ResourceManager.GetObject("paramListe32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramListe48 {
            get {
                object obj = ResourceManager.GetObject("paramListe48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramListe64 {
            get {
                object obj = ResourceManager.GetObject("paramListe64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramMagasin16 to paramMagasin64 follow the param pattern.
        /// </summary>
        internal static System.Drawing.Bitmap paramMagasin16 {
            get {
                object obj = ResourceManager.GetObject("paramMagasin16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramMagasin32 {
            get {
                object obj = ResourceManager.GetObject("paramMagasin32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramMagasin48 {
            get {
                object obj = ResourceManager.GetObject("paramMagasin48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramMagasin64 {
            get {
                object obj = ResourceManager.GetObject("paramMagasin64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramMarque16 to paramMarque64 are separate from paramContactMarque.
        /// </summary>
        internal static System.Drawing.Bitmap paramMarque16 {
            get {
                object obj = ResourceManager.GetObject("paramMarque16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramMarque32 {
            get {
                object obj = ResourceManager.GetObject("paramMarque32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramMarque48 {
            get {
                object obj = ResourceManager.GetObject("paramMarque48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramMarque64 {
            get {
                object obj = ResourceManager.GetObject("paramMarque64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramMatiere16 to paramMatiere64 follow the param pattern.
        /// </summary>
        internal static System.Drawing.Bitmap paramMatiere16 {
            get {
                object obj = ResourceManager.GetObject("paramMatiere16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramMatiere32 {
            get {
                object obj = ResourceManager.GetObject("paramMatiere32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramMatiere48 {
            get {
                object obj = ResourceManager.GetObject("paramMatiere48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramMatiere64 {
            get {
                object obj = ResourceManager.GetObject("paramMatiere64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramModele16 to paramModele64 follow the param pattern.
        /// </summary>
        internal static System.Drawing.Bitmap paramModele16 {
            get {
                object obj = ResourceManager.GetObject("paramModele16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramModele32 {
            get {
                object obj = ResourceManager.GetObject("paramModele32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramModele48 {
            get {
                object obj = ResourceManager.GetObject("paramModele48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramModele64 {
            get {
                object obj = ResourceManager.GetObject("paramModele64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// ParamModReg, with a capital P, is a single key beside the lower-case paramModReg16 to
        /// paramModReg64 family.
        /// </summary>
        internal static System.Drawing.Bitmap ParamModReg {
            get {
                object obj = ResourceManager.GetObject("ParamModReg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramModReg16 {
            get {
                object obj = ResourceManager.GetObject("paramModReg16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramModReg32 {
            get {
                object obj = ResourceManager.GetObject("paramModReg32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramModReg48 {
            get {
                object obj = ResourceManager.GetObject("paramModReg48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramModReg64 {
            get {
                object obj = ResourceManager.GetObject("paramModReg64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramMonnaies16 to paramMonnaies64 follow the param pattern.
        /// </summary>
        internal static System.Drawing.Bitmap paramMonnaies16 {
            get {
                object obj = ResourceManager.GetObject("paramMonnaies16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramMonnaies32 {
            get {
                object obj = ResourceManager.GetObject("paramMonnaies32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramMonnaies48 {
            get {
                object obj = ResourceManager.GetObject("paramMonnaies48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramMonnaies64 {
            get {
                object obj = ResourceManager.GetObject("paramMonnaies64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramNiveau16 to paramNiveau64 follow the param pattern.
        /// </summary>
        internal static System.Drawing.Bitmap paramNiveau16 {
            get {
                object obj = ResourceManager.GetObject("paramNiveau16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramNiveau32 {
            get {
                object obj = ResourceManager.GetObject("paramNiveau32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramNiveau48 {
            get {
                object obj = ResourceManager.GetObject("paramNiveau48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramNiveau64 {
            get {
                object obj = ResourceManager.GetObject("paramNiveau64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramParite16 to paramParite64 follow the param pattern.
        /// </summary>
        internal static System.Drawing.Bitmap paramParite16 {
            get {
                object obj = ResourceManager.GetObject("paramParite16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramParite32 {
            get {
                object obj = ResourceManager.GetObject("paramParite32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramParite48 {
            get {
                object obj = ResourceManager.GetObject("paramParite48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramParite64 {
            get {
                object obj = ResourceManager.GetObject("paramParite64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramPays16 to paramPays64 follow the param pattern.
        /// </summary>
        internal static System.Drawing.Bitmap paramPays16 {
            get {
                object obj = ResourceManager.GetObject("paramPays16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramPays32 {
            get {
                object obj = ResourceManager.GetObject("paramPays32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramPays48 {
            get {
                object obj = ResourceManager.GetObject("paramPays48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramPays64 {
            get {
                object obj = ResourceManager.GetObject("paramPays64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramRFS16 to paramRFS64 keep the upper-case RFS in the key, taken as written.
        /// </summary>
        internal static System.Drawing.Bitmap paramRFS16 {
            get {
                object obj = ResourceManager.GetObject("paramRFS16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramRFS32 {
            get {
                object obj = ResourceManager.GetObject("paramRFS32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramRFS48 {
            get {
                object obj = ResourceManager.GetObject("paramRFS48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramRFS64 {
            get {
                object obj = ResourceManager.GetObject("paramRFS64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramSaisie16 to paramSaisie64 follow the param pattern.
        /// </summary>
        internal static System.Drawing.Bitmap paramSaisie16 {
            get {
                object obj = ResourceManager.GetObject("paramSaisie16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramSaisie32 {
            get {
                object obj = ResourceManager.GetObject("paramSaisie32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramSaisie48 {
            get {
                object obj = ResourceManager.GetObject("paramSaisie48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramSaisie64 {
            get {
                object obj = ResourceManager.GetObject("paramSaisie64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramSaison16 to paramSaison64 follow the param pattern.
        /// </summary>
        internal static System.Drawing.Bitmap paramSaison16 {
            get {
                object obj = ResourceManager.GetObject("paramSaison16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramSaison32 {
            get {
                object obj = ResourceManager.GetObject("paramSaison32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramSaison48 {
            get {
                object obj = ResourceManager.GetObject("paramSaison48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramSaison64 {
            get {
                object obj = ResourceManager.GetObject("paramSaison64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramSociete16 to paramSociete64 follow the param pattern.
        /// </summary>
        internal static System.Drawing.Bitmap paramSociete16 {
            get {
                object obj = ResourceManager.GetObject("paramSociete16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramSociete32 {
            get {
                object obj = ResourceManager.GetObject("paramSociete32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramSociete48 {
            get {
                object obj = ResourceManager.GetObject("paramSociete48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramSociete64 {
            get {
                object obj = ResourceManager.GetObject("paramSociete64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramSysteme16 to paramSysteme64 follow the param pattern.
        /// </summary>
        internal static System.Drawing.Bitmap paramSysteme16 {
            get {
                object obj = ResourceManager.GetObject("paramSysteme16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramSysteme32 {
            get {
                object obj = ResourceManager.GetObject("paramSysteme32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramSysteme48 {
            get {
                object obj = ResourceManager.GetObject("paramSysteme48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramSysteme64 {
            get {
                object obj = ResourceManager.GetObject("paramSysteme64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// ParamTarification, with a capital P, is a single key beside the lower-case
        /// paramTarification16 to paramTarification64 family.
        /// </summary>
        internal static System.Drawing.Bitmap ParamTarification {
            get {
                object obj = ResourceManager.GetObject("ParamTarification", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramTarification16 {
            get {
                object obj = ResourceManager.GetObject("paramTarification16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramTarification32 {
            get {
                object obj = ResourceManager.GetObject("paramTarification32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramTarification48 {
            get {
                object obj = ResourceManager.GetObject("paramTarification48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramTarification64 {
            get {
                object obj = ResourceManager.GetObject("paramTarification64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramTheme16 to paramTheme64 follow the param pattern.
        /// </summary>
        internal static System.Drawing.Bitmap paramTheme16 {
            get {
                object obj = ResourceManager.GetObject("paramTheme16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramTheme32 {
            get {
                object obj = ResourceManager.GetObject("paramTheme32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramTheme48 {
            get {
                object obj = ResourceManager.GetObject("paramTheme48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramTheme64 {
            get {
                object obj = ResourceManager.GetObject("paramTheme64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// paramVendeur16 to paramVendeur64 close the param families.
        /// </summary>
        internal static System.Drawing.Bitmap paramVendeur16 {
            get {
                object obj = ResourceManager.GetObject("paramVendeur16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramVendeur32 {
            get {
                object obj = ResourceManager.GetObject("paramVendeur32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramVendeur48 {
            get {
                object obj = ResourceManager.GetObject("paramVendeur48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap paramVendeur64 {
            get {
                object obj = ResourceManager.GetObject("paramVendeur64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// PasswordProfil16 to PasswordProfil64 follow the four-size pattern, separate from the
        /// Profil families and from StopProfil.
        /// </summary>
        internal static System.Drawing.Bitmap PasswordProfil16 {
            get {
                object obj = ResourceManager.GetObject("PasswordProfil16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PasswordProfil32 {
            get {
                object obj = ResourceManager.GetObject("PasswordProfil32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PasswordProfil48 {
            get {
                object obj = ResourceManager.GetObject("PasswordProfil48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PasswordProfil64 {
            get {
                object obj = ResourceManager.GetObject("PasswordProfil64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// pdf_dist belongs to the _dist group, and pdf16 to pdf64 that follow form a separate
        /// sized family. The five members read five different keys.
        /// </summary>
        internal static System.Drawing.Bitmap pdf_dist {
            get {
                object obj = ResourceManager.GetObject("pdf_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pdf16 {
            get {
                object obj = ResourceManager.GetObject("pdf16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pdf32 {
            get {
                object obj = ResourceManager.GetObject("pdf32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pdf48 {
            get {
                object obj = ResourceManager.GetObject("pdf48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pdf64 {
            get {
                object obj = ResourceManager.GetObject("pdf64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// PHL1700, PHL1700IRDA and PHL2700 are single keys used as written. PHL1700IRDA is not a
        /// variant of PHL1700 in the lookup, so each needs its own entry.
        /// </summary>
        internal static System.Drawing.Bitmap PHL1700 {
            get {
                object obj = ResourceManager.GetObject("PHL1700", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PHL1700IRDA {
            get {
                object obj = ResourceManager.GetObject("PHL1700IRDA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PHL2700 {
            get {
                object obj = ResourceManager.GetObject("PHL2700", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// planachat16 to planachat64 follow the four-size pattern.
        /// </summary>
        internal static System.Drawing.Bitmap planachat16 {
            get {
                object obj = ResourceManager.GetObject("planachat16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap planachat32 {
            get {
                object obj = ResourceManager.GetObject("planachat32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap planachat48 {
            get {
                object obj = ResourceManager.GetObject("planachat48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap planachat64 {
            get {
                object obj = ResourceManager.GetObject("planachat64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// png_dist continues the _dist group.
        /// </summary>
        internal static System.Drawing.Bitmap png_dist {
            get {
                object obj = ResourceManager.GetObject("png_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon Rensaren {
            get {
                object obj = ResourceManager.GetObject("Rensaren", resourceCulture);
                // Typed System.Drawing.Icon, so the "Rensaren" entry must be stored as an icon. A
                // bitmap under this key would make the cast throw InvalidCastException.
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        /// ppt_dist continues the _dist group, after the Icon-typed Rensaren.
        /// </summary>
        internal static System.Drawing.Bitmap ppt_dist {
            get {
                object obj = ResourceManager.GetObject("ppt_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// printscreen16 to printscreen64 follow the four-size pattern.
        /// </summary>
        internal static System.Drawing.Bitmap printscreen16 {
            get {
                object obj = ResourceManager.GetObject("printscreen16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap printscreen32 {
            get {
                object obj = ResourceManager.GetObject("printscreen32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap printscreen48 {
            get {
                object obj = ResourceManager.GetObject("printscreen48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap printscreen64 {
            get {
                object obj = ResourceManager.GetObject("printscreen64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The Profil families (Caisse, Central, Console, Consultation, Gestion and Showroom) each
        /// have four members with the suffixes 16, 32, 48 and 64. ProfilCaisse is separate from
        /// both caisse and paramCaisse.
        /// </summary>
        internal static System.Drawing.Bitmap ProfilCaisse16 {
            get {
                object obj = ResourceManager.GetObject("ProfilCaisse16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ProfilCaisse32 {
            get {
                object obj = ResourceManager.GetObject("ProfilCaisse32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ProfilCaisse48 {
            get {
                object obj = ResourceManager.GetObject("ProfilCaisse48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ProfilCaisse64 {
            get {
                object obj = ResourceManager.GetObject("ProfilCaisse64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// ProfilCentral16 to ProfilCentral64 form the second Profil family.
        /// </summary>
        internal static System.Drawing.Bitmap ProfilCentral16 {
            get {
                object obj = ResourceManager.GetObject("ProfilCentral16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ProfilCentral32 {
            get {
                object obj = ResourceManager.GetObject("ProfilCentral32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ProfilCentral48 {
            get {
                object obj = ResourceManager.GetObject("ProfilCentral48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ProfilCentral64 {
            get {
                object obj = ResourceManager.GetObject("ProfilCentral64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// ProfilConsole16 to ProfilConsole64 form the third Profil family. They share a prefix
        /// with ProfilConsultation but are matched as whole keys.
        /// </summary>
        internal static System.Drawing.Bitmap ProfilConsole16 {
            get {
                object obj = ResourceManager.GetObject("ProfilConsole16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ProfilConsole32 {
            get {
                object obj = ResourceManager.GetObject("ProfilConsole32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ProfilConsole48 {
            get {
                object obj = ResourceManager.GetObject("ProfilConsole48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ProfilConsole64 {
            get {
                object obj = ResourceManager.GetObject("ProfilConsole64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// ProfilConsultation16 to ProfilConsultation64 form the fourth Profil family.
        /// </summary>
        internal static System.Drawing.Bitmap ProfilConsultation16 {
            get {
                object obj = ResourceManager.GetObject("ProfilConsultation16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ProfilConsultation32 {
            get {
                object obj = ResourceManager.GetObject("ProfilConsultation32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ProfilConsultation48 {
            get {
                object obj = ResourceManager.GetObject("ProfilConsultation48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ProfilConsultation64 {
            get {
                object obj = ResourceManager.GetObject("ProfilConsultation64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// ProfilGestion16 to ProfilGestion64 form the fifth Profil family, separate from
        /// paramGestion.
        /// </summary>
        internal static System.Drawing.Bitmap ProfilGestion16 {
            get {
                object obj = ResourceManager.GetObject("ProfilGestion16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ProfilGestion32 {
            get {
                object obj = ResourceManager.GetObject("ProfilGestion32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ProfilGestion48 {
            get {
                object obj = ResourceManager.GetObject("ProfilGestion48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ProfilGestion64 {
            get {
                object obj = ResourceManager.GetObject("ProfilGestion64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// ProfilShowroom16 to ProfilShowroom64 form the last Profil family.
        /// </summary>
        internal static System.Drawing.Bitmap ProfilShowroom16 {
            get {
                object obj = ResourceManager.GetObject("ProfilShowroom16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ProfilShowroom32 {
            get {
                object obj = ResourceManager.GetObject("ProfilShowroom32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ProfilShowroom48 {
            get {
                object obj = ResourceManager.GetObject("ProfilShowroom48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ProfilShowroom64 {
            get {
                object obj = ResourceManager.GetObject("ProfilShowroom64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The propa_in keys come in three forms per size: a plain one, one ending in "off" and one
        /// ending in "on". The size digits come before the "off" or "on". For example, size 32
        /// gives propa_in32, propa_in32off and propa_in32on, and code building these keys must keep
        /// that order.
        /// </summary>
        internal static System.Drawing.Bitmap propa_in16 {
            get {
                object obj = ResourceManager.GetObject("propa_in16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap propa_in16off {
            get {
                object obj = ResourceManager.GetObject("propa_in16off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// propa_in16on is read independently of propa_in16off and propa_in16. If one of the three
        /// entries is missing, only that member returns null.
        /// </summary>
        internal static System.Drawing.Bitmap propa_in16on {
            get {
                object obj = ResourceManager.GetObject("propa_in16on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap propa_in32 {
            get {
                object obj = ResourceManager.GetObject("propa_in32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap propa_in32off {
            get {
                object obj = ResourceManager.GetObject("propa_in32off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap propa_in32on {
            get {
                object obj = ResourceManager.GetObject("propa_in32on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap propa_in48 {
            get {
                object obj = ResourceManager.GetObject("propa_in48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap propa_in48off {
            get {
                object obj = ResourceManager.GetObject("propa_in48off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap propa_in48on {
            get {
                object obj = ResourceManager.GetObject("propa_in48on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap propa_in64 {
            get {
                object obj = ResourceManager.GetObject("propa_in64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap propa_in64off {
            get {
                object obj = ResourceManager.GetObject("propa_in64off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap propa_in64on {
            get {
                object obj = ResourceManager.GetObject("propa_in64on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The propa_out keys repeat the propa_in layout: for each of 16, 32, 48 and 64 there is a
        /// plain, an "off" and an "on" member. For example, propa_out48off reads a different entry
        /// from propa_in48off.
        /// </summary>
        internal static System.Drawing.Bitmap propa_out16 {
            get {
                object obj = ResourceManager.GetObject("propa_out16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap propa_out16off {
            get {
                object obj = ResourceManager.GetObject("propa_out16off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap propa_out16on {
            get {
                object obj = ResourceManager.GetObject("propa_out16on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap propa_out32 {
            get {
                object obj = ResourceManager.GetObject("propa_out32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap propa_out32off {
            get {
                object obj = ResourceManager.GetObject("propa_out32off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap propa_out32on {
            get {
                object obj = ResourceManager.GetObject("propa_out32on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap propa_out48 {
            get {
                object obj = ResourceManager.GetObject("propa_out48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap propa_out48off {
            get {
                object obj = ResourceManager.GetObject("propa_out48off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap propa_out48on {
            get {
                object obj = ResourceManager.GetObject("propa_out48on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap propa_out64 {
            get {
                object obj = ResourceManager.GetObject("propa_out64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap propa_out64off {
            get {
                object obj = ResourceManager.GetObject("propa_out64off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap propa_out64on {
            get {
                object obj = ResourceManager.GetObject("propa_out64on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// ps_dist and psd_dist differ by one letter and are separate keys.
        /// </summary>
        internal static System.Drawing.Bitmap ps_dist {
            get {
                object obj = ResourceManager.GetObject("ps_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap psd_dist {
            get {
                object obj = ResourceManager.GetObject("psd_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// qt_dist continues the _dist group.
        /// </summary>
        internal static System.Drawing.Bitmap qt_dist {
            get {
                object obj = ResourceManager.GetObject("qt_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Referencier is a single key.
        /// </summary>
        internal static System.Drawing.Bitmap Referencier {
            get {
                object obj = ResourceManager.GetObject("Referencier", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// regarder16 to regarder64 follow the four-size pattern.
        /// </summary>
        internal static System.Drawing.Bitmap regarder16 {
            get {
                object obj = ResourceManager.GetObject("regarder16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap regarder32 {
            get {
                object obj = ResourceManager.GetObject("regarder32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap regarder48 {
            get {
                object obj = ResourceManager.GetObject("regarder48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap regarder64 {
            get {
                object obj = ResourceManager.GetObject("regarder64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Reload and Restauration are single keys with no size suffix.
        /// </summary>
        internal static System.Drawing.Bitmap Reload {
            get {
                object obj = ResourceManager.GetObject("Reload", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Restauration {
            get {
                object obj = ResourceManager.GetObject("Restauration", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// rm_dist and rtf_dist continue the _dist group.
        /// </summary>
        internal static System.Drawing.Bitmap rm_dist {
            get {
                object obj = ResourceManager.GetObject("rm_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap rtf_dist {
            get {
                object obj = ResourceManager.GetObject("rtf_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// sauver16 to sauver64 form a family separate from disk16 to disk64.
        /// </summary>
        internal static System.Drawing.Bitmap sauver16 {
            get {
                object obj = ResourceManager.GetObject("sauver16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sauver32 {
            get {
                object obj = ResourceManager.GetObject("sauver32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sauver48 {
            get {
                object obj = ResourceManager.GetObject("sauver48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sauver64 {
            get {
                object obj = ResourceManager.GetObject("sauver64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// sdd_dist and sdw_dist continue the _dist group, each with its own key.
        /// </summary>
        internal static System.Drawing.Bitmap sdd_dist {
            get {
                object obj = ResourceManager.GetObject("sdd_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sdw_dist {
            get {
                object obj = ResourceManager.GetObject("sdw_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Sending, sendto and sendtovega are single keys. sendto and sendtovega share a prefix but
        /// are matched whole.
        /// </summary>
        internal static System.Drawing.Bitmap Sending {
            get {
                object obj = ResourceManager.GetObject("Sending", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sendto {
            get {
                object obj = ResourceManager.GetObject("sendto", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sendtovega {
            get {
                object obj = ResourceManager.GetObject("sendtovega", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// sit_dist continues the _dist group.
        /// </summary>
        internal static System.Drawing.Bitmap sit_dist {
            get {
                object obj = ResourceManager.GetObject("sit_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// splash is a single key. Like every member, it returns a Bitmap only if the entry is
        /// stored as one; otherwise the result is null, or an InvalidCastException for an entry of
        /// another type.
        /// </summary>
        internal static System.Drawing.Bitmap splash {
            get {
                object obj = ResourceManager.GetObject("splash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// SqlField, SqlRelation and SqlTable are single keys starting with "Sql" in mixed case.
        /// They are separate from the lower-case sqlpc_ group that follows.
        /// </summary>
        internal static System.Drawing.Bitmap SqlField {
            get {
                object obj = ResourceManager.GetObject("SqlField", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// sqlpc_back begins a group of single keys that share the sqlpc_ prefix: back, fast, next,
        /// pause, play, previous, record, slow, stop, the four rot_ directions and the two zoom_
        /// entries. None has a size suffix.
        /// </summary>
        internal static System.Drawing.Bitmap sqlpc_back {
            get {
                object obj = ResourceManager.GetObject("sqlpc_back", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sqlpc_fast {
            get {
                object obj = ResourceManager.GetObject("sqlpc_fast", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sqlpc_next {
            get {
                object obj = ResourceManager.GetObject("sqlpc_next", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sqlpc_pause {
            get {
                object obj = ResourceManager.GetObject("sqlpc_pause", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sqlpc_play {
            get {
                object obj = ResourceManager.GetObject("sqlpc_play", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sqlpc_previous {
            get {
                object obj = ResourceManager.GetObject("sqlpc_previous", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sqlpc_record {
            get {
                object obj = ResourceManager.GetObject("sqlpc_record", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The four sqlpc_rot_ members (down, left, right and up) differ only in their last word,
        /// and each is a separate resource entry.
        /// </summary>
        internal static System.Drawing.Bitmap sqlpc_rot_down {
            get {
                object obj = ResourceManager.GetObject("sqlpc_rot_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sqlpc_rot_left {
            get {
                object obj = ResourceManager.GetObject("sqlpc_rot_left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sqlpc_rot_right {
            get {
                object obj = ResourceManager.GetObject("sqlpc_rot_right", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sqlpc_rot_up {
            get {
                object obj = ResourceManager.GetObject("sqlpc_rot_up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sqlpc_slow {
            get {
                object obj = ResourceManager.GetObject("sqlpc_slow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sqlpc_stop {
            get {
                object obj = ResourceManager.GetObject("sqlpc_stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// sqlpc_zoom_in and sqlpc_zoom_out close the sqlpc_ group.
        /// </summary>
        internal static System.Drawing.Bitmap sqlpc_zoom_in {
            get {
                object obj = ResourceManager.GetObject("sqlpc_zoom_in", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sqlpc_zoom_out {
            get {
                object obj = ResourceManager.GetObject("sqlpc_zoom_out", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// SqlRelation and SqlTable continue the mixed-case Sql keys after the sqlpc_ block.
        /// </summary>
        internal static System.Drawing.Bitmap SqlRelation {
            get {
                object obj = ResourceManager.GetObject("SqlRelation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SqlTable {
            get {
                object obj = ResourceManager.GetObject("SqlTable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Star_col16, Star_colh16 and Star_nb16 exist only with the suffix 16. No larger size of
        /// these keys exists in this class.
        /// </summary>
        internal static System.Drawing.Bitmap Star_col16 {
            get {
                object obj = ResourceManager.GetObject("Star_col16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Star_colh16 {
            get {
                object obj = ResourceManager.GetObject("Star_colh16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Star_nb16 {
            get {
                object obj = ResourceManager.GetObject("Star_nb16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// stats16 to stats64 follow the four-size pattern.
        /// </summary>
        internal static System.Drawing.Bitmap stats16 {
            get {
                object obj = ResourceManager.GetObject("stats16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap stats32 {
            get {
                object obj = ResourceManager.GetObject("stats32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap stats48 {
            get {
                object obj = ResourceManager.GetObject("stats48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap stats64 {
            get {
                object obj = ResourceManager.GetObject("stats64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The StatutEcheance keys join a T number to a size: T1, T2 and T3, each followed by 16,
        /// 32, 48 or 64. So StatutEcheanceT116 is T1 with 16, and StatutEcheanceT364 is T3 with 64.
        /// Code that builds these keys must join the two parts with no separator.
        /// </summary>
        internal static System.Drawing.Bitmap StatutEcheanceT116 {
            get {
                object obj = ResourceManager.GetObject("StatutEcheanceT116", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StatutEcheanceT132 {
            get {
                object obj = ResourceManager.GetObject("StatutEcheanceT132", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StatutEcheanceT148 {
            get {
                object obj = ResourceManager.GetObject("StatutEcheanceT148", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StatutEcheanceT164 {
            get {
                object obj = ResourceManager.GetObject("StatutEcheanceT164", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// StatutEcheanceT216 starts the T2 set. It is the same pattern as T1, with a different key
        /// for each of the four sizes.
        /// </summary>
        internal static System.Drawing.Bitmap StatutEcheanceT216 {
            get {
                object obj = ResourceManager.GetObject("StatutEcheanceT216", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StatutEcheanceT232 {
            get {
                object obj = ResourceManager.GetObject("StatutEcheanceT232", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StatutEcheanceT248 {
            get {
                object obj = ResourceManager.GetObject("StatutEcheanceT248", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StatutEcheanceT264 {
            get {
                object obj = ResourceManager.GetObject("StatutEcheanceT264", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// StatutEcheanceT316 starts the T3 set, the last of the StatutEcheance keys.
        /// </summary>
        internal static System.Drawing.Bitmap StatutEcheanceT316 {
            get {
                object obj = ResourceManager.GetObject("StatutEcheanceT316", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StatutEcheanceT332 {
            get {
                object obj = ResourceManager.GetObject("StatutEcheanceT332", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StatutEcheanceT348 {
            get {
                object obj = ResourceManager.GetObject("StatutEcheanceT348", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StatutEcheanceT364 {
            get {
                object obj = ResourceManager.GetObject("StatutEcheanceT364", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The StockIdealMod keys use the same T-and-size layout as StatutEcheance, but run from T1
        /// to T4. For example, StockIdealModT432 is T4 with 32.
        /// </summary>
        internal static System.Drawing.Bitmap StockIdealModT116 {
            get {
                object obj = ResourceManager.GetObject("StockIdealModT116", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StockIdealModT132 {
            get {
                object obj = ResourceManager.GetObject("StockIdealModT132", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StockIdealModT148 {
            get {
                object obj = ResourceManager.GetObject("StockIdealModT148", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StockIdealModT164 {
            get {
                object obj = ResourceManager.GetObject("StockIdealModT164", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StockIdealModT216 {
            get {
                object obj = ResourceManager.GetObject("StockIdealModT216", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StockIdealModT232 {
            get {
                object obj = ResourceManager.GetObject("StockIdealModT232", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StockIdealModT248 {
            get {
                object obj = ResourceManager.GetObject("StockIdealModT248", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StockIdealModT264 {
            get {
                object obj = ResourceManager.GetObject("StockIdealModT264", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StockIdealModT316 {
            get {
                object obj = ResourceManager.GetObject("StockIdealModT316", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StockIdealModT332 {
            get {
                object obj = ResourceManager.GetObject("StockIdealModT332", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StockIdealModT348 {
            get {
                object obj = ResourceManager.GetObject("StockIdealModT348", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StockIdealModT364 {
            get {
                object obj = ResourceManager.GetObject("StockIdealModT364", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// StockIdealModT416 starts the T4 set, which has no counterpart among the StatutEcheance
        /// keys.
        /// </summary>
        internal static System.Drawing.Bitmap StockIdealModT416 {
            get {
                object obj = ResourceManager.GetObject("StockIdealModT416", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StockIdealModT432 {
            get {
                object obj = ResourceManager.GetObject("StockIdealModT432", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StockIdealModT448 {
            get {
                object obj = ResourceManager.GetObject("StockIdealModT448", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StockIdealModT464 {
            get {
                object obj = ResourceManager.GetObject("StockIdealModT464", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// StopProfil is a single key, separate from the Profil families and from PasswordProfil.
        /// </summary>
        internal static System.Drawing.Bitmap StopProfil {
            get {
                object obj = ResourceManager.GetObject("StopProfil", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Supprimer16 to Supprimer64 follow the four-size pattern.
        /// </summary>
        internal static System.Drawing.Bitmap Supprimer16 {
            get {
                object obj = ResourceManager.GetObject("Supprimer16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Supprimer32 {
            get {
                object obj = ResourceManager.GetObject("Supprimer32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Supprimer48 {
            get {
                object obj = ResourceManager.GetObject("Supprimer48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Supprimer64 {
            get {
                object obj = ResourceManager.GetObject("Supprimer64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// sxc_dist, sxi_dist and sxw_dist are three consecutive _dist keys that differ in one
        /// letter.
        /// </summary>
        internal static System.Drawing.Bitmap sxc_dist {
            get {
                object obj = ResourceManager.GetObject("sxc_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sxi_dist {
            get {
                object obj = ResourceManager.GetObject("sxi_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sxw_dist {
            get {
                object obj = ResourceManager.GetObject("sxw_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// tex_dist, tgz_dist and tif_dist continue the _dist group.
        /// </summary>
        internal static System.Drawing.Bitmap tex_dist {
            get {
                object obj = ResourceManager.GetObject("tex_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tgz_dist {
            get {
                object obj = ResourceManager.GetObject("tgz_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap tif_dist {
            get {
                object obj = ResourceManager.GetObject("tif_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ToDo {
            get {
                object obj = ResourceManager.GetObject("ToDo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Traitement16 to Traitement64 follow the four-size pattern.
        /// </summary>
        internal static System.Drawing.Bitmap Traitement16 {
            get {
                object obj = ResourceManager.GetObject("Traitement16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Traitement32 {
            get {
                object obj = ResourceManager.GetObject("Traitement32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Traitement48 {
            get {
                object obj = ResourceManager.GetObject("Traitement48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Traitement64 {
            get {
                object obj = ResourceManager.GetObject("Traitement64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// transfert16 to transfert64 follow the four-size pattern.
        /// </summary>
        internal static System.Drawing.Bitmap transfert16 {
            get {
                object obj = ResourceManager.GetObject("transfert16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap transfert32 {
            get {
                object obj = ResourceManager.GetObject("transfert32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap transfert48 {
            get {
                object obj = ResourceManager.GetObject("transfert48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap transfert64 {
            get {
                object obj = ResourceManager.GetObject("transfert64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// txt_dist continues the _dist group.
        /// </summary>
        internal static System.Drawing.Bitmap txt_dist {
            get {
                object obj = ResourceManager.GetObject("txt_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// update16 to update64 follow the four-size pattern, separate from the Maj and MiseJour
        /// keys.
        /// </summary>
        internal static System.Drawing.Bitmap update16 {
            get {
                object obj = ResourceManager.GetObject("update16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap update32 {
            get {
                object obj = ResourceManager.GetObject("update32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap update48 {
            get {
                object obj = ResourceManager.GetObject("update48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap update64 {
            get {
                object obj = ResourceManager.GetObject("update64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// VAnnuler begins the single keys that start with a capital V: VAnnuler, VArticle,
        /// VClient, VEnAttente, VFinJournee, VModifier, VOk, VPoint, VReglement, VReservation and
        /// VTicket. The V is part of each key, so VAnnuler does not read any Annuler entry.
        /// </summary>
        internal static System.Drawing.Bitmap VAnnuler {
            get {
                object obj = ResourceManager.GetObject("VAnnuler", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VArticle {
            get {
                object obj = ResourceManager.GetObject("VArticle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VClient {
            get {
                object obj = ResourceManager.GetObject("VClient", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// VEnAttente reads its own key, not the EnAttente entry.
        /// </summary>
        internal static System.Drawing.Bitmap VEnAttente {
            get {
                object obj = ResourceManager.GetObject("VEnAttente", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// ventes16 to ventes64 form a family separate from listeventes.
        /// </summary>
        internal static System.Drawing.Bitmap ventes16 {
            get {
                object obj = ResourceManager.GetObject("ventes16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ventes32 {
            get {
                object obj = ResourceManager.GetObject("ventes32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ventes48 {
            get {
                object obj = ResourceManager.GetObject("ventes48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ventes64 {
            get {
                object obj = ResourceManager.GetObject("ventes64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// VerrouFerme and VerrouOuvert start with "Verrou", not with a lone V, and are separate
        /// keys from the V members around them.
        /// </summary>
        internal static System.Drawing.Bitmap VerrouFerme {
            get {
                object obj = ResourceManager.GetObject("VerrouFerme", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VerrouOuvert {
            get {
                object obj = ResourceManager.GetObject("VerrouOuvert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VFinJournee {
            get {
                object obj = ResourceManager.GetObject("VFinJournee", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// vide16 to vide64 follow the four-size pattern. Each reads its own stored entry, with
        /// nothing created in code.
        /// </summary>
        internal static System.Drawing.Bitmap vide16 {
            get {
                object obj = ResourceManager.GetObject("vide16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap vide32 {
            get {
                object obj = ResourceManager.GetObject("vide32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap vide48 {
            get {
                object obj = ResourceManager.GetObject("vide48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap vide64 {
            get {
                object obj = ResourceManager.GetObject("vide64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// VModifier reads its own key, not the Modifier family.
        /// </summary>
        internal static System.Drawing.Bitmap VModifier {
            get {
                object obj = ResourceManager.GetObject("VModifier", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// VOk reads its own key, separate from Ok16 to Ok64 and from MiseJourOK.
        /// </summary>
        internal static System.Drawing.Bitmap VOk {
            get {
                object obj = ResourceManager.GetObject("VOk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VPoint {
            get {
                object obj = ResourceManager.GetObject("VPoint", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VReglement {
            get {
                object obj = ResourceManager.GetObject("VReglement", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VReservation {
            get {
                object obj = ResourceManager.GetObject("VReservation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VTicket {
            get {
                object obj = ResourceManager.GetObject("VTicket", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Warning is a single key, separate from the IconWarning family.
        /// </summary>
        internal static System.Drawing.Bitmap Warning {
            get {
                object obj = ResourceManager.GetObject("Warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// wav_dist continues the _dist group.
        /// </summary>
        internal static System.Drawing.Bitmap wav_dist {
            get {
                object obj = ResourceManager.GetObject("wav_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// working and WorkingOn differ in case and in the "On" suffix. With the default
        /// case-sensitive lookup, each reads only its own entry.
        /// </summary>
        internal static System.Drawing.Bitmap working {
            get {
                object obj = ResourceManager.GetObject("working", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WorkingOn {
            get {
                object obj = ResourceManager.GetObject("WorkingOn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// xls_dist and xml_dist continue the _dist group.
        /// </summary>
        internal static System.Drawing.Bitmap xls_dist {
            get {
                object obj = ResourceManager.GetObject("xls_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap xml_dist {
            get {
                object obj = ResourceManager.GetObject("xml_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// zip_dist is the last member. As with every member above, adding another image means
        /// adding a .resx entry and a property whose key string matches it exactly.
        /// </summary>
        internal static System.Drawing.Bitmap zip_dist {
            get {
                object obj = ResourceManager.GetObject("zip_dist", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

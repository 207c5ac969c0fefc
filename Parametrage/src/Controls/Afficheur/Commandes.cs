/*
 * Defines the alignment/scrolling choices and the line-handling modes, a plain record holding one
 * display command's settings, and a serializable list of such commands. Each record carries two
 * parallel sets of settings (suffixes 1 and 2: alignment, blinking, scroll and on/off periods)
 * plus shared line-handling and delay values. The two static factories build a one-command list
 * from fresh records, override a few fields and return it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using TemplateObjet;
using LoadResources;
using TemplateObjet.ParamsControl.TypeParametre;

namespace Parametrage.Controls.Afficheur
{
    /// <summary>
    /// Each value carries a French Description attribute. Gauche is the first member and so the
    /// value 0 that a new field starts with.
    /// </summary>
    public enum TypeAffichage
    {
        [Description("A gauche")]
        Gauche,

        [Description("A droite")]
        Droite,

        [Description("Au centre")]
        Centrer,

        [Description("Défilement vers la droite")]
        DDroit,

        [Description("Défilement vers la gauche")]
        DGauche,
    };

    public enum TypeGestionLigne
    {
        [Description("Gestion des lignes une par une")]
        UneAUne,

        [Description("Défilement vers le bas")]
        DBas,

        [Description("Défilement vers le haut")]
        DHaut
    };

    /// <summary>
    /// Public fields only, with no validation. Integer periods default to 1000 and Delay to 10000
    /// unless a caller sets them.
    /// </summary>
    public class CommandeAffichage
    {
        public TypeAffichage TypeAffichage1;
        public bool Clignotement1;
        public TypeAffichage TypeAffichage2;
        public bool Clignotement2;
        public bool Temps;
        public TypeGestionLigne TypeGestionLigne;
        public string Text = "";

        public int Defilement1 = 1000;
        public int CliOn1 = 1000;
        public int CliOff1 = 1000;

        public int Defilement2 = 1000;
        public int CliOn2 = 1000;
        public int CliOff2 = 1000;

        public int Delay = 10000;
        public int DefilementGestion = 1000;
    }

    /// <summary>
    /// The type converter and the SerializableXml base are given this class as their type argument,
    /// so the whole command list converts as one XML-backed value.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(TypeConverterXml<Commandes>))]
    public class Commandes : SerializableXml<Commandes>
    {
        public List<CommandeAffichage> CommandeAffichages = new List<CommandeAffichage>();

        /// <summary>
        /// Only Text is set, so the command keeps every other default: TypeAffichage1 is Gauche,
        /// blinking is off, Temps is false and Delay is 10000.
        /// </summary>
        public static Commandes Default()
        {
            Commandes cmd = new Commandes();

            cmd.CommandeAffichages.Add(new CommandeAffichage());
            cmd.CommandeAffichages[0].Text = LoadPack.Translate("Test Afficheur");

            return cmd;
        }

        /// <summary>
        /// Starts from the same defaults, then switches to right scrolling with Defilement1 at 250
        /// instead of 1000, and turns Temps on with Delay cut from 10000 to 3000.
        /// </summary>
        public static Commandes DefaultFin()
        {
            Commandes cmd = new Commandes();

            cmd.CommandeAffichages.Add(new CommandeAffichage());
            cmd.CommandeAffichages[0].Text = LoadPack.Translate("Merci de votre visite");

            cmd.CommandeAffichages[0].TypeAffichage1 = TypeAffichage.DDroit;

            cmd.CommandeAffichages[0].Defilement1 = 250;

            cmd.CommandeAffichages[0].Temps = true;
            cmd.CommandeAffichages[0].Delay = 3000;

            return cmd;
        }
    }
}

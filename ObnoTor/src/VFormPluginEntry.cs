#region

using System;
using System.Windows.Forms;
using JaldaNex;

#endregion

namespace ObnoTor
{
    /// <summary>
    ///   Entrée de menu instanciant une fenêtre
    /// </summary>
    /// <remarks>
    ///   Cette entrée s'assure que la fenêtre / objet cliqué n'est pas déjà affiché
    /// </remarks>
    public class VFormPluginEntry : PluginMenuEntry
    {
        /// <summary>
        /// Menu entry that opens its window at most once and reuses the window that is already
        /// open.
        /// </summary>
        public VFormPluginEntry(string RefPriority, string EntryName, string EntryIcon, Type EntryType,
                                params CSTRights[] Rights)
            : base(RefPriority, EntryName, EntryIcon, EntryType, Rights)
        {
        }

        public VFormPluginEntry(string RefPriority, string EntryName, Type EntryType, bool CanStart,
                                params CSTRights[] Rights)
            : base(RefPriority, EntryName, EntryType, CanStart, Rights)
        {
        }

        public override void Launch()
        {
            // On vérifie si une fenêtre de ce type est déjà affichée
            Form[] F = WindowsManager.Manager.Search(CallEntry);
            // When matching windows exist, the first one found is brought forward. It is also made
            // visible in case it was hidden. No new instance is created.
            if (F.Length > 0)
			{
				// on ramene cette fenetre au premier plan
				F[0].BringToFront();
				// On force sa visibilité pour le cas où il était visible
				F[0].Visible = true;
			}
			else
                base.Launch();
        }
    }
}

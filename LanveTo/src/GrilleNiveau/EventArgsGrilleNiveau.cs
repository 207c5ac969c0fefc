/*
 * Event data carrying one GrilleNiveau, left null by the parameterless constructor.
 */
using System;

namespace LanveTo.GrilleNiveau
{
    public class EventArgsGrilleNiveau : EventArgs {
        public GrilleNiveau GrilleNiveau;
        public EventArgsGrilleNiveau() { }
        public EventArgsGrilleNiveau(GrilleNiveau GrilleNiveau) { this.GrilleNiveau = GrilleNiveau; }
    }
}

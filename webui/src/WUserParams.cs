/*
 * Holds a user's display colors and dashboard layout. DefaultParams fills the colors as hex
 * strings without a leading # and a one-column dashboard with a single WGadgetInterventions gadget
 * at column 1, position 1; ForUser returns those defaults whatever the context or profile.
 */
using System;
using TemplateObjet;
using RepGestionBase;
using RepGestionSQL;
using web_ui.Containers;

namespace web_ui
{
    [Serializable]
    public class WUserParams : SerializableXml<WUserParams>
    {
        public static WUserParams DefaultParams()
        {
            WUserParams Prm = new WUserParams();
            Prm.WMenuActiveColor = "ffc269";
            Prm.WMenuBackgroundColor = "fac25a";
            Prm.WMenuHoverColor = "fcf3d7";
            Prm.WHoverColor = "fcf3d7";
            Prm.WHeaderColor = "ffdb99";
            Prm.WButtonColor = "ffdb99";

            Prm.DashBoardArgs.ColCount = 1;
            WGadgetArgs GadgetInterventions = new WGadgetArgs();
            GadgetInterventions.CallEntry = "WGadgetInterventions";
            GadgetInterventions.Col = 1;
            GadgetInterventions.Pos = 1;
            Prm.DashBoardArgs.Gadgets = new WGadgetArgs[] { GadgetInterventions };
            return Prm;
        }

        public static WUserParams ForUser(ContexteReplicateur Contexte, string no_profil)
        {
            return DefaultParams();
        }

        public string WMenuBackgroundColor = "";
        public string WMenuActiveColor = "";
        public string WMenuHoverColor = "";
        public string WHeaderColor = "";
        public string WButtonColor = "";
        /// <summary>
        /// Unlike the color fields, it has no initializer and stays null unless set.
        /// </summary>
        public string WTheme;
        public string WHoverColor = "";
        public WDashboardArgs DashBoardArgs = new WDashboardArgs();
    }

}

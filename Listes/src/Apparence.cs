namespace Listes
{
    /// <summary>
    /// Index des styles de case (BListViewModule.Apparence) que ListeAvecBouton installe dans
    /// StyleCase : 0 le style normal, 1 le style barré des lignes en quarantaine.
    /// </summary>
    public static class Apparence
    {
        public const int Barre = 1;
        // Named by 029 MReportDesigner (ReportBuilder): the list's first, normal style.
        public const int Normal = 0;
        // Named by 004 BaseSetup (ParamProfils, ParamGTModif): the first style that a window adds to
        // StyleCase after these two (the profile of the administrator, an incompatible size grid).
        public const int PremierAjoute = 2;
    }
}

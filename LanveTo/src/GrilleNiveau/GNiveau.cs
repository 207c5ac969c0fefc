/*
 * Plain data holder pairing a level number string with its label.
 */
namespace LanveTo.GrilleNiveau
{
    public class GNiveau : object
    {
        public string No_Niveau = "";
        public string Libelle = "";
    }   

}

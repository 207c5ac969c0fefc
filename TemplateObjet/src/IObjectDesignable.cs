using System.Drawing;

namespace TemplateObjet
{
    /// <summary>
    /// Délégué générique recevant un nombre variable de paramètres
    /// </summary>
    /// <typeparam name="TClass">Le type des paramètres</typeparam>
    /// <param name="Parametre">Les paramètres passés au délégué</param>
    public delegate void TemplateDelegateP<TClass>(params TClass[] Parametre);

    /// <summary>
    /// Délégué générique recevant un paramètre
    /// </summary>
    /// <typeparam name="TClass">Le type du paramètre</typeparam>
    /// <param name="Parametre">Le paramètre passé au délégué</param>
    public delegate void TemplateDelegate<TClass>(TClass Parametre);

    /// <summary>
    /// Two- and three-argument forms of TemplateDelegate. They share the name and are told apart by
    /// their number of type parameters.
    /// </summary>
    public delegate void TemplateDelegate<TClass1, TClass2>(TClass1 Parametre1, TClass2 Parametre2);

    public delegate void TemplateDelegate<TClass1, TClass2, TClass3>(TClass1 Parametre1, TClass2 Parametre2, TClass3 Parametre3);
}

namespace TemplateObjet.Interfaces
{
    /// <summary>
    /// Interface imposant des methodes de placements de l'objet
    /// </summary>
    public interface IObjectDesignable
    {
        /// <summary>
        /// Placement is set and read back as a RectangleF measured in points.
        /// </summary>
        void SetBoundsInPoint(RectangleF NewBound);

        RectangleF GetBoundsInPoint();
    }
}

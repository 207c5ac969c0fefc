using System;

namespace TemplateObjet
{
    /// <summary>
    /// This attribute specifies that an object's field should be ignored while clonning the object.
    /// </summary>
    public class NonClone : Attribute
    {
    }

    /// <summary>
    /// ce type d'object ne sera pa cloné a l'interieur lors du clonage de sa class parent
    /// </summary>
    public class InterneClone : Attribute
    {
    }
}

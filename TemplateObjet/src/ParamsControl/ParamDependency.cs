/*
 * Describes how one named parameter depends on another and on the value that activates it. The
 * fields are readonly, so only the constructors set them. The default constructor leaves the names
 * empty and the value null.
 */
using System;


namespace TemplateObjet.ParamsControl
{
    public class ParamDependency : AutoObject
    {
        public readonly string ParamRef = "", ParamDepend = "";
        public readonly object ValueToActive;
        public readonly bool Exclude;

        public ParamDependency()
        { }
        /// <summary>
        /// Lower-cases both names, so a null Depend or Ref throws here, and Exclude stays false.
        /// </summary>
        public ParamDependency(string Depend, string Ref, object Value)
        {
            ParamDepend = Depend.ToLower();
            ParamRef = Ref.ToLower();
            ValueToActive = Value;
        }

        /// <summary>
        /// Unlike the three-argument constructor, keeps the names' case exactly as given.
        /// </summary>
        public ParamDependency(string Depend, string Ref, object Value, bool Inverse)
        {
            ParamRef = Ref;
            ParamDepend = Depend;
            ValueToActive = Value;
            Exclude = Inverse;
        }
    }
}

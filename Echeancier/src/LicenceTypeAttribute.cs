using System;

namespace Echeancier
{
    /// <summary>
    /// Code de licence dont relève un plug-in (PluginInfos : [LicenceType("...")]).
    /// Rien ne le lit : le contrôle de licence passe par Plugin.GetLicenceNeed / GetSpecificsNeed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class LicenceTypeAttribute : Attribute
    {
        public readonly string LicenceType;

        public LicenceTypeAttribute(string LicenceType)
        {
            this.LicenceType = LicenceType;
        }
    }
}

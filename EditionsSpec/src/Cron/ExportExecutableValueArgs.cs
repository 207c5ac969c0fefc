/*
 * Choice lists for exports, with the user-facing label of each value in its Description attribute.
 * They cover when fields are enclosed, which set operator combines queries, and which text
 * encoding is written.
 */
using System.ComponentModel;
using RepCommon;

namespace EditionsSpec.Cron
{
    /// <summary>
    /// Auto is labelled as enclosing strings only, Always and Never as enclosing every field or
    /// none.
    /// </summary>
    public enum ExportTypeEncapsulationChamps
    {
        [Description("Uniquement les chaînes")]
        Auto,
        [Description("Toujours")]
        Always,
        [Description("Jamais")]
        Never
    }

    /// <summary>
    /// Each Description equals the value's name, which is also the SQL keyword.
    /// </summary>
    public enum Ensemble
    {
        [Description("UNION")]
        UNION,
        [Description("INTERSECT")]
        INTERSECT,
        [Description("EXCEPT")]
        EXCEPT
    }

    /// <summary>
    /// ANSI is the value labelled "Défaut".
    /// </summary>
    public enum ExportEncodage
    { 
        [Description("Unicode UTF8")]
        UTF8,
        [Description("Défaut")]
        ANSI,
        [Description("ASCII")]
        ASCII,
        [Description("UTF7")]
        UTF7,
        [Description("UTF32")]
        UTF32,
        [Description("UTF16")]
        UTF16
    }
}

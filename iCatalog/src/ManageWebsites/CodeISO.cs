/*
 * Defines two language codes, each with a French display name attribute.
 */
namespace iCatalog.ManageWebsites
{
    #region énuméré
    public enum CodeISO
    {
        [System.ComponentModel.Description("Français")]
  		fr,
        [System.ComponentModel.Description("Anglais")]
  		en	
    }
    #endregion
}

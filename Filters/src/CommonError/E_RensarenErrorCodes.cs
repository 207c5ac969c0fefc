namespace TemplateObjet.CommonError
{
    /// <summary>
    /// Error numbers raised by the filter categories (UEG_Exception IdErr).
    /// </summary>
    public enum E_RensarenErrorCodes
    {
        TF_WarnErrorInCacheLoad,
        TF_WarnErrorInCacheSave,
        TF_ErrorInFilterDataEnumeration
    }
}

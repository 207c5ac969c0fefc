namespace Port
{
    /// <summary>
    /// Index du paramétrage des traitements d'impression d'un type de port dans
    /// ParamPort.Assembly : les valeurs vont de 0 au nombre de types moins un.
    /// </summary>
    public enum TypePortParam
    {
        rs232 = 0,
        Lpt = 1
    }
}

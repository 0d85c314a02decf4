namespace IxreNex.ADD
{
    /// <summary>
    ///     Tipo de documentos que se guardan en ADD.
    /// </summary>
    public enum ADDSaves
    {
        Emitidos = 1,
        Recibidos = 2
    }
}

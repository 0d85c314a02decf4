namespace IxreNex.SATWebServices.Entities
{
    public static class CFDIRequest
    {
        /// <summary>
        ///     The answer to a download request: the operation id that SAT gave it.
        /// </summary>
        public class CFDIResponseParam
        {
            public string OperationID { get; set; }
        }
    }
}

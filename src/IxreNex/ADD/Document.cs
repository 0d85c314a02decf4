namespace IxreNex.ADD
{
    using System;

    /// <summary>
    ///     Un CFDI leído de su XML, tal como se entrega a ADD.
    /// </summary>
    public class Document
    {
        public string UUID { get; set; }
        public DateTime Date { get; set; }
        public string Series { get; set; }
        public string Folio { get; set; }
        public decimal Total { get; set; }
        public string VoucherType { get; set; }
        public string IssuerRFC { get; set; }
        public string IssuerName { get; set; }
        public string ReceiverRFC { get; set; }
        public string ReceiverName { get; set; }
        public string FilePath { get; set; }
    }
}

/*
 * Plain data holder with three string auto-properties and no behavior.
 */
namespace MeltaLor
{
    public class DecodeImageType
    {
        /// <summary>
        /// Id
        /// </summary>
        public string ID { get; set; }
        public string BarcodeType { get; set; }
        public string Dec_ID { get; set; }
    }
}

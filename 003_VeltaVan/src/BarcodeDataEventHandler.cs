/*
 * Defines the handler signature that receives a sender and a BarcodeDataArgs payload.
 */
namespace VeltaVan
{
    using System.Management;

    public delegate void BarcodeDataEventHandler(object sender, BarcodeDataArgs e);
}

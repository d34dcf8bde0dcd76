/*
 * Names the barcode symbologies that BarcodeScanner can enable or disable one type at a time.
 */
namespace Alnotor.Barcoding
{
    /// <summary>
    /// Типы (символики) баркодов.
    /// </summary>
    public enum BarcodeType
    {
        /// <summary>
        /// Values are implicit and count from zero in declaration order, so Aztec is 0 and UPCE is
        /// 31.
        /// </summary>
        Aztec,
        ChinaPost,
        Codabar,
        Codablock_A,
        Code11,
        Code39,
        Code93,
        Code128,
        DataMatrix,
        EAN8,
        EAN13,
        EAN128,
        GS1Composite,
        GS1DataBarExpanded,
        GS1DataBarLimited,
        GS1DataBar,
        HanXin,
        Interleaved25,
        KoreaPost,
        Matrix25,
        MaxiCode,
        MSI,
        MicroPDF417,
        NEC25,
        PDF417,
        QRCode,
        Standard25,
        IATA25,
        Telepen,
        Trioptic,
        UPCA,
        UPCE
    }
}

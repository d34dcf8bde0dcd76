/*
 * Models a handheld that always reports a hardware keyboard and provides one barcode scanner per
 * instance. The scanner is built on demand from the Android context passed to the constructor.
 */
using Alnotor.Warehouse.Compact;

using Android.Content;

namespace Alnotor.Compact.Core.CubotT100
{
    public class CubotT100MobileComputer : MobileComputer
    {
        #region Private
        private CubotT100Scanner _scanner;
        private Context context;
        #endregion Private

        public CubotT100MobileComputer(Context context)
        {
            this.context = context;
        }

        #region Public
        public override BarcodeScanner Scanner
        {
            get
            {
                // The scanner is created on first read and reused afterwards, so its constructor's
                // broadcasts and receiver registration run only once the scanner is actually
                // requested.
                if (_scanner == null)
                {
                    _scanner = new CubotT100Scanner(context);
                }

                return _scanner;
            }
        }

        /// <summary>
        /// Проверяет, есть ли у устройства клавиатура.
        /// </summary>
        public override bool HasKeyboard
        {
            get
            {
                return true;
            }
        }
        #endregion Public
    }
}

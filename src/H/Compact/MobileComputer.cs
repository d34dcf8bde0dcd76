namespace Alnotor.Warehouse.Compact
{
    /// <summary>
    /// Мобильный компьютер (терминал сбора данных).
    /// </summary>
    public abstract class MobileComputer
    {
        #region Public
        /// <summary>
        /// Сканер баркодов устройства.
        /// </summary>
        public abstract BarcodeScanner Scanner { get; }

        /// <summary>
        /// Проверяет, есть ли у устройства клавиатура.
        /// </summary>
        public abstract bool HasKeyboard { get; }
        #endregion Public
    }
}

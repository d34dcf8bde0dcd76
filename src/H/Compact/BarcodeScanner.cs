using System;

using Alnotor.Barcoding;

namespace Alnotor.Warehouse.Compact
{
    /// <summary>
    /// Сканер баркодов устройства.
    /// </summary>
    public abstract class BarcodeScanner
    {
        #region Events
        /// <summary>
        /// Событие скана: отдаёт приложению считанный баркод.
        /// </summary>
        public event Action<string> Scan;
        #endregion Events

        #region Public properties
        /// <summary>
        /// Признак запущенного состояния.
        /// </summary>
        public abstract bool IsTurnedOn { get; }

        /// <summary>
        /// Признак доступности настроек через BarcodeScanner
        /// </summary>
        public abstract bool IsSettingsAvailable { get; }

        /// <summary>
        /// Признак отображения кнопки скана на каком-то UI.
        /// </summary>
        public abstract bool ShowScanButton { get; }
        #endregion Public properties

        #region Public methods
        /// <summary>
        /// Метод включающий сканер.
        /// </summary>
        public abstract void TurnOn();

        /// <summary>
        /// Метод выключающий сканер.
        /// </summary>
        public abstract void TurnOff();

        /// <summary>
        /// Получение (бакупирование) текущих настроек символов сканирования
        /// </summary>
        public abstract void BackupSymbologySettings();

        /// <summary>
        /// Метод восстанавливающий текущие настройки символов сканирования
        /// </summary>
        public abstract void RestoreSymbologySettings();

        /// <summary>
        /// Метод, разрешающий сканирование баркода
        /// </summary>
        public abstract void EnableBarcodeType(BarcodeType type, bool enableOnlyThis);

        /// <summary>
        /// Метод, запрещающий сканирование баркода
        /// </summary>
        public abstract void DisableBarcodeType(BarcodeType type);

        /// <summary>
        /// Метод, включающий все символы сканирования
        /// </summary>
        public abstract void EnableDefaultBarcodeTypes();

        /// <summary>
        /// Метод, показывающий диалог с настройками сканера
        /// </summary>
        public abstract void ShowSettings();
        #endregion Public methods

        /// <summary>
        /// Отдаёт непустой баркод приложению через событие скана.
        /// </summary>
        protected void OnScan(string barcode)
        {
            // The handler is copied to a local so that an unsubscribe between the check and the
            // call cannot leave it null.
            Action<string> handler = Scan;
            // A null or empty barcode is dropped silently and never reaches subscribers, so
            // handlers need no empty check.
            if (!String.IsNullOrEmpty(barcode) && handler != null)
                handler(barcode);
        }
    }
}

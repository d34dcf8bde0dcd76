/*
 * Runs CubotT100MobileComputer and its scanner against the stub ScannerService on one shared
 * AppPreferencesActivity. Every command the scanner sends and every barcode the service broadcasts
 * passes synchronously through that activity's receivers. The tests check the service's exposed
 * output mode, key flags and symbology flags, and collect delivered barcodes in a list.
 */
using System;
using System.IO;
using System.Collections.Generic;

using Android.Views;

using Com.Xcheng.Scanner;

using Alnotor.Barcoding;
using Alnotor.Compact.Core.CubotT100;
using Alnotor.Warehouse.Compact;
using Alnotor.Warehouse.Compact.Preferences;

using Xunit;

// Тесты меняют общие для процесса EXTERNAL_STORAGE и AppPreferencesActivity.TheActivity.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alnotor.Compact.Core.CubotT100.Tests
{
    /// <summary>
    /// Терминал Cubot T100 и его сканер на заглушках Android и сервиса сканера, как их соединяет приложение.
    /// </summary>
    public class CubotT100ScannerTests
    {
        private const int F3 = (int)Keycode.F3;
        /// <summary>
        /// These are indices into the service's key list, where 0 stands for all types: 9 is
        /// code128, 10 data_matrix, 22 maxicode and 27 qr_code.
        /// </summary>
        private const int CODE_128 = 9, DATA_MATRIX = 10, MAXICODE = 22, QR_CODE = 27;
        /// <summary>
        /// Key codes 133, 27 and 80, which the scanner switches on and off together.
        /// </summary>
        private static readonly int[] TRIGGER_KEYS = new int[] { F3, (int)Keycode.Camera, (int)Keycode.Focus };

        /// <summary>
        /// Constructing the activity makes it AppPreferencesActivity.TheActivity, and the settings
        /// test relies on that.
        /// </summary>
        private AppPreferencesActivity _activity = new AppPreferencesActivity();
        private ScannerService _service;
        private CubotT100MobileComputer _computer;
        private List<string> _scanned = new List<string>();

        public CubotT100ScannerTests()
        {
            // The service registers first because SendBroadcast reaches only receivers already
            // registered. Without that, the state the computer sets up while being built
            // (broadcast output, trigger keys off) would never reach the service.
            _service = new ScannerService(_activity);
            _computer = new CubotT100MobileComputer(_activity);
            _computer.Scanner.Scan += _scanned.Add;
        }

        [Fact]
        public void DeviceKeepsOneCubotScannerAndHasKeyboard()
        {
            Assert.IsType<CubotT100Scanner>(_computer.Scanner);
            Assert.Same(_computer.Scanner, _computer.Scanner);
            Assert.True(_computer.HasKeyboard);
        }

        [Fact]
        public void ScannerTurnsTriggerKeysOnAndOff()
        {
            BarcodeScanner scanner = _computer.Scanner;
            Assert.Equal("BROADCAST_EVENT", _service.OutputMode);
            Assert.All(TRIGGER_KEYS, key => Assert.False(_service.IsKeyEnabled(key)));
            // Keys stay off until TurnOn, so PressTrigger returns without broadcasting.
            _service.PressTrigger(F3, "123", "Code 128");
            Assert.Empty(_scanned);

            scanner.TurnOn();
            Assert.True(scanner.IsTurnedOn);
            Assert.All(TRIGGER_KEYS, key => Assert.True(_service.IsKeyEnabled(key)));

            // Повторное включение ничего не шлёт сервису.
            _activity.SendBroadcast(new Android.Content.Intent("com.xcheng.scanner.action.ACTION_CONTROL_SCANKEY")
                .PutExtra("extra_scankey_code", F3).PutExtra("extra_scankey_STATUS", false));
            scanner.TurnOn();
            Assert.False(_service.IsKeyEnabled(F3));

            scanner.TurnOff();
            Assert.False(scanner.IsTurnedOn);
            Assert.All(TRIGGER_KEYS, key => Assert.False(_service.IsKeyEnabled(key)));
        }

        [Fact]
        public void ScanReachesAppTrimmedAndTurnsScannerOff()
        {
            _computer.Scanner.TurnOn();
            // The trailing \r\n is stripped before Scan, and one reading switches the scanner off
            // again, so every later scan needs a new TurnOn.
            _service.PressTrigger(F3, "ABC-123\r\n", "Code 128");

            Assert.Equal(new string[] { "ABC-123" }, _scanned);
            Assert.False(_computer.Scanner.IsTurnedOn);
            Assert.False(_service.IsKeyEnabled(F3));
        }

        [Fact]
        public void Gs1128ScanReachesAppFormatted()
        {
            string raw = "0104601234567893\u001d10ABC123";
            _computer.Scanner.TurnOn();
            _service.PressTrigger(F3, raw, "GS1 128");
            _computer.Scanner.TurnOn();
            _service.PressTrigger(F3, raw, "Code 128");
            _computer.Scanner.TurnOn();
            _service.PressTrigger(F3, "ABC", "GS1 128");

            // Only the GS1 128 label gets parenthesised identifiers. Code 128 passes the raw text
            // through, and data that do not parse as element strings, such as ABC, arrive
            // unchanged.
            Assert.Equal(new string[] { "(01)04601234567893(10)ABC123", raw, "ABC" }, _scanned);
        }

        [Fact]
        public void SymbologiesFollowEnableAndDisable()
        {
            BarcodeScanner scanner = _computer.Scanner;
            // With true, QR code alone is enabled and every other symbology is switched off.
            scanner.EnableBarcodeType(BarcodeType.QRCode, true);
            Assert.True(_service.IsTypeEnabled(QR_CODE));
            Assert.False(_service.IsTypeEnabled(CODE_128));
            Assert.False(_service.IsTypeEnabled(MAXICODE));

            // With false, DataMatrix is enabled and the QR-only restriction is dropped, so
            // MaxiCode is on again and QR stays on.
            scanner.EnableBarcodeType(BarcodeType.DataMatrix, false);
            Assert.True(_service.IsTypeEnabled(DATA_MATRIX));
            Assert.True(_service.IsTypeEnabled(MAXICODE));
            Assert.True(_service.IsTypeEnabled(QR_CODE));

            scanner.DisableBarcodeType(BarcodeType.QRCode);
            Assert.False(_service.IsTypeEnabled(QR_CODE));

            // A value outside the enum, passed with true, leaves DataMatrix enabled.
            scanner.EnableBarcodeType((BarcodeType)(-1), true);
            Assert.True(_service.IsTypeEnabled(DATA_MATRIX));

            scanner.EnableDefaultBarcodeTypes();
            Assert.True(_service.IsTypeEnabled(QR_CODE));
            Assert.True(_service.IsTypeEnabled(CODE_128));
        }

        [Fact]
        public void RestoreBringsBackBackedUpSymbologies()
        {
            // An existing temporary folder makes external storage count as mounted, so the service
            // can write its preferences file. The variable is process-wide.
            Environment.SetEnvironmentVariable("EXTERNAL_STORAGE", Directory.CreateTempSubdirectory().FullName);
            BarcodeScanner scanner = _computer.Scanner;
            scanner.DisableBarcodeType(BarcodeType.QRCode);
            scanner.BackupSymbologySettings();
            scanner.EnableBarcodeType(BarcodeType.QRCode, false);
            scanner.DisableBarcodeType(BarcodeType.Code128);

            scanner.RestoreSymbologySettings();

            Assert.False(_service.IsTypeEnabled(QR_CODE));
            Assert.True(_service.IsTypeEnabled(CODE_128));
        }

        [Fact]
        public void BackupWithoutStorageRemembersNothing()
        {
            // A GUID-named folder that does not exist reports storage as removed, so no settings
            // file is written and there is nothing to restore.
            Environment.SetEnvironmentVariable("EXTERNAL_STORAGE", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
            BarcodeScanner scanner = _computer.Scanner;
            scanner.BackupSymbologySettings();
            scanner.DisableBarcodeType(BarcodeType.QRCode);

            scanner.RestoreSymbologySettings();

            Assert.False(_service.IsTypeEnabled(QR_CODE));
        }

        [Fact]
        public void SettingsScreenStopsScansUntilItCloses()
        {
            BarcodeScanner scanner = _computer.Scanner;
            Assert.True(scanner.IsSettingsAvailable);
            Assert.False(scanner.ShowScanButton);
            scanner.ShowSettings();
            // ShowSettings starts the settings activity for result with request code 0 on
            // TheActivity, which is this test's activity.
            Assert.Equal("xc.action.barcode_module_setting", AppPreferencesActivity.TheActivity.StartedForResult[0].Action);

            scanner.TurnOn();
            _service.PressTrigger(F3, "123", "Code 128");
            Assert.Empty(_scanned);

            // FinishActivity removes request 0 and raises OnActivityResultEvent. The next press is
            // then delivered without another TurnOn.
            _activity.FinishActivity(0);
            _service.PressTrigger(F3, "123", "Code 128");
            Assert.Equal(new string[] { "123" }, _scanned);
        }
    }
}

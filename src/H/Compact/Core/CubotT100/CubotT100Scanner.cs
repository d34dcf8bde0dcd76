/*
 * Drives the device's scan engine only through Android broadcast intents: commands go out via
 * Context.SendBroadcast and decoded results come back through a nested BroadcastReceiver. The
 * constructor switches the engine to broadcast output, disables the trigger keys and registers the
 * receiver. TurnOn and TurnOff then enable or disable those keys, and every decoded result turns
 * the scanner off again before it is trimmed, optionally reformatted and passed to the base class.
 * Symbology states are backed up by reading the service's saved preferences file and restored by
 * replaying them as enable or disable broadcasts.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Threading;

using Android.OS;
using Android.Views;
using Android.Content;

using Alnotor.Barcoding;
using Alnotor.CompactForms;
using Alnotor.Warehouse.Compact;
using Alnotor.Warehouse.Compact.Preferences;

namespace Alnotor.Compact.Core.CubotT100
{
    public class CubotT100Scanner : BarcodeScanner
    {
        #region Constructor, const & fields.
        /// <summary>
        /// Mirrors whether the trigger keys were last enabled by this instance; TurnOn and TurnOff
        /// compare against it so repeated calls send no duplicate broadcasts.
        /// </summary>
        private bool _isEnabled;
        private Context _context;
        /// <summary>
        /// Registered in the constructor, unregistered while the settings activity is open and
        /// registered again when that activity returns a result.
        /// </summary>
        private CubotT100ScannerBroadcastReceiver _receiver;
        /// <summary>
        /// The three hardware keys whose trigger function is switched on and off together; each key
        /// gets its own control broadcast.
        /// </summary>
        private static int[] TRIGGER_KEYS = new int[] { (int)Keycode.F3, (int)Keycode.Camera, (int)Keycode.Focus };
        /// <summary>
        /// Symbology states read by BackupSymbologySettings, keyed by barcode type;
        /// RestoreSymbologySettings replays them and does nothing while the dictionary is empty.
        /// </summary>
        private Dictionary<BarcodeType, bool> _backupStates = new Dictionary<BarcodeType, bool>();
        #endregion Constructor, const & fields.

        /// <summary>
        /// Конструктор сканера.
        /// </summary>
        public CubotT100Scanner(Context context)
        {
            _context = context;

            // The receiver must exist before RegisterReceiver runs at the end of the constructor.
            _receiver = new CubotT100ScannerBroadcastReceiver(this);

            // _isEnabled starts as false, so the keys are disabled to match it; scanning only
            // becomes possible after TurnOn.
            this.SetTriggerStates(false);

            // Asks the engine to deliver decoded data as a broadcast event, which is the only
            // channel the nested receiver listens to.
            SetBroadcastOutputType();

            // Registered last, after the output mode has been requested.
            RegisterReceiver();
        }

        #region Public properties
        /// <summary>
        /// Признак запущенного состояния.
        /// </summary>
        public override bool IsTurnedOn
        {
            get { return _isEnabled; }
        }
        #endregion Public properties

        #region Public methods
        /// <summary>
        /// Метод включающий сканер.
        /// </summary>
        public override void TurnOn()
        {
            // Already on: return without re-sending the three trigger broadcasts.
            if (_isEnabled)
                return;

            _isEnabled = true;

            this.SetTriggerStates(true);
        }

        /// <summary>
        /// Метод выключающий сканер.
        /// </summary>
        public override void TurnOff()
        {
            if (!_isEnabled)
                return;

            // The keys are disabled before the flag is cleared; an early return above leaves both
            // untouched when the scanner is already off.
            this.SetTriggerStates(false);

            _isEnabled = false;
        }

        private void OnBarcode(string barcode, string barcodeType)
        {
            // Each decoded result switches the triggers off, so callers must call TurnOn again
            // before the next scan.
            TurnOff();

            if (!String.IsNullOrEmpty(barcode))
            {
                // Strips trailing carriage returns and line feeds only, e.g. "4601234567890\r\n"
                // becomes "4601234567890"; null or empty data is passed on unchanged.
                barcode = barcode.TrimEnd(new char[]{ '\r', '\n'});
            }

            // The symbology name comes from the decoding broadcast as text and is compared
            // exactly, so only the name "GS1 128" triggers reformatting.
            if (barcodeType == InternalConst.EAN128_TYPE_NAME)
            {
                // If Ean128.Format yields null or an empty string, the trimmed raw data is kept
                // instead.
                string ean128 = Ean128.Format(barcode);
                if (!String.IsNullOrEmpty(ean128))
                    barcode = ean128;
            }

            // Forwards the final text to the base class, which raises the scan to the rest of the
            // application.
            base.OnScan(barcode);
        }

        /// <summary>
        /// Получение (бакупирование) текущих настроек символов сканирования
        /// </summary>
        public override void BackupSymbologySettings()
        {
            // The service is asked to write its current settings to the preferences file first, so
            // the file read below reflects the live state.
            SaveSettingsToExternalStorage();

            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, the loader does not fetch any external DTD or entity the file
                // might reference.
                doc.XmlResolver = null;
                doc.Load(GetSettingsFullFileName());
                // Android shared-preferences XML stores each boolean setting as a boolean element
                // with name and value attributes; only these elements are examined.
                XmlNodeList nodes = doc.SelectNodes("//boolean");

                // The old backup is cleared only after the file loaded; if loading throws, the
                // previous backup is kept.
                _backupStates.Clear();

                foreach (XmlNode node in nodes)
                {
                    // A key's position in SP_KEYS equals the service's numeric code, because
                    // KEY_SP_n sits at index n and the Type_ constant for the same symbology
                    // equals n. For example, "code128" is at index 9, which is Type_Code_128,
                    // giving BarcodeType.Code128.
                    int idx = Array.IndexOf(InternalConst.SP_KEYS, node.Attributes["name"].Value);
                    if (idx >= 0)
                    {
                        // Index 0 ("all_type") and index 31 have no case in GetTypeFromTypeCode
                        // and both map to (BarcodeType)(-1). That entry is stored, but
                        // RestoreSymbologySettings skips it because its symbology code is -1.
                        BarcodeType type = InternalConst.GetTypeFromTypeCode(idx);
                        bool isOn = false;
                        // Values that do not parse as a boolean are skipped and leave no entry for
                        // that type.
                        if (bool.TryParse(node.Attributes["value"].Value, out isOn))
                        {
                            _backupStates[type] = isOn;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file or an element without the expected
                // attributes, is logged and ends the backup at that point.
                Log.Write("BackupSymbologySettings", ex);
            }
        }

        /// <summary>
        /// Метод восстанавливающий текущие настройки символов сканирования
        /// </summary>
        public override void RestoreSymbologySettings()
        {
            // No backup taken, or the file yielded no known symbologies: nothing is changed.
            if (_backupStates.Count == 0)
                return;

            foreach (var pair in _backupStates)
            {
                // Enabling passes false for enableOnlyThis so that restoring one type does not
                // switch off the others already restored.
                if (pair.Value)
                    EnableBarcodeType(pair.Key, false);
                else
                    DisableBarcodeType(pair.Key);
            }
        }

        /// <summary>
        /// Метод, разрешающий сканирование баркода
        /// </summary>
        /// <param name="type">Тип баркодов</param>
        /// <param name="enableOnlyThis">Признак включать только этот тип (а остальные выключать)</param>
        public override void EnableBarcodeType(BarcodeType type, bool enableOnlyThis)
        {
            // Types with no service code map to -1 and are ignored; no BarcodeType maps to 0, the
            // all-types code.
            int symb = InternalConst.GetSymbologyCodeFromBarcodeType(type);
            if (symb <= 0) 
                return;

            // The all-types code 0 disables every symbology first, so afterwards only the
            // requested type and any type paired with it below are enabled.
            if (enableOnlyThis)
                EnableDisableSymbologyInternal(InternalConst.Type_Code_All, false);

            // Enabling DataMatrix also enables MaxiCode, before the DataMatrix code itself is
            // sent.
            if (type == BarcodeType.DataMatrix)
                EnableDisableSymbologyInternal(InternalConst.GetSymbologyCodeFromBarcodeType(BarcodeType.MaxiCode), true);
            EnableDisableSymbologyInternal(symb, true);
        }

        /// <summary>
        /// Метод, запрещающий сканирование баркода
        /// </summary>
        /// <param name="type">Тип баркодов</param>
        public override void DisableBarcodeType(BarcodeType type)
        {
            int symb = InternalConst.GetSymbologyCodeFromBarcodeType(type);
            if (symb <= 0)
                return;

            // Disabling DataMatrix mirrors EnableBarcodeType and also disables MaxiCode.
            if (type == BarcodeType.DataMatrix)
                EnableDisableSymbologyInternal(InternalConst.GetSymbologyCodeFromBarcodeType(BarcodeType.MaxiCode), false);
            EnableDisableSymbologyInternal(symb, false);
        }

        /// <summary>
        /// Метод, включающий все символы сканирования
        /// </summary>
        public override void EnableDefaultBarcodeTypes()
        {
            // A single broadcast with code 0 (Type_Code_All) enables every symbology the service
            // supports.
            EnableDisableSymbologyInternal(InternalConst.Type_Code_All, true);
        }

        /// <summary>
        /// Признак доступности настроек через BarcodeScanner
        /// </summary>
        public override bool IsSettingsAvailable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Метод, показывающий диалог с настройками сканера
        /// </summary>
        public override void ShowSettings()
        {
            var prefIntent = new Intent("xc.action.barcode_module_setting");
            // The receiver is unregistered while the settings screen is shown, so no decoded
            // broadcast reaches OnBarcode until the activity returns.
            DeregisterReceiver();

            // Removing before adding keeps exactly one subscription even when ShowSettings is
            // called repeatedly, so the receiver is registered once per return.
            AppPreferencesActivity.TheActivity.OnActivityResultEvent -= new ActivityResultEventHandler(TheActivity_OnActivityResultEvent);
            AppPreferencesActivity.TheActivity.OnActivityResultEvent += new ActivityResultEventHandler(TheActivity_OnActivityResultEvent);

            // Request code 0 is used; the handler below re-registers on any result without
            // checking the code or the result.
            AppPreferencesActivity.TheActivity.StartActivityForResult(prefIntent, 0);
        }

        /// <summary>
        /// Обработчик завершения вызванной активити.
        /// </summary>
        void TheActivity_OnActivityResultEvent(object sender, ActivityResultEventArgs e)
        {
            // Restores the registration removed in ShowSettings.
            RegisterReceiver();
        }
        #endregion Public methods

        /// <summary>
        /// Признак отображения кнопки скана на каком-то UI.
        /// </summary>
        public override bool ShowScanButton
        {
            get 
            {
                return false;
            }
        }

        #region Private methods
        private string GetSettingsFullFileName()
        {
            // Path of the preferences file that SaveSettingsToExternalStorage asks the service to
            // write and BackupSymbologySettings reads.
            return Path.Combine(this.GetSettingsFileDir(), InternalConst.XML_FILE_NAME);
        }

        private string GetSettingsFileDir()
        {
            // External storage root when it is mounted; otherwise a fixed path.
            if (IsSdCardExist())
            {
                return Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            }
            return "/storage/emulated/0/";
        }

        private bool IsSdCardExist()
        {
            return Android.OS.Environment.ExternalStorageState == Android.OS.Environment.MediaMounted;
        }


        private void ToggleSoftTrigger(bool down)
        {
            // Sends an open or close scan broadcast naming the first trigger key, F3, as the key
            // being pressed or released.
            Intent intent = new Intent();
            if (down)
            {
                intent.SetAction(InternalConst.ACTION_OPEN_SCAN);
            }
            else
            {
                intent.SetAction(InternalConst.ACTION_CLOSE_SCAN);
            }

            intent.PutExtra(InternalConst.SCANKEY, TRIGGER_KEYS[0]);
            this._context.SendBroadcast(intent);
        }

        private void SaveSettingsToExternalStorage()
        {
            Intent i = new Intent();
            i.SetAction(InternalConst.ACTION_SAVE_SETTINGS);
            _context.SendBroadcast(i);
            // Blocks the caller for 200 ms so that BackupSymbologySettings, which loads the file
            // next, reads it after the service had time to handle the save request.
            Thread.Sleep(200);
        }

        private bool IsTriggerKey(int keyCode)
        {
            // True only for F3, Camera and Focus key codes.
            return Array.IndexOf(TRIGGER_KEYS, keyCode) >= 0;
        }

        private void SetTriggerStates(bool enabled)
        {
            // One broadcast per key, three in total, all with the same state.
            foreach (int keyCode in TRIGGER_KEYS)
            {
                SetTriggerState(keyCode, enabled);
            }
        }

        private void SetTriggerState(int keyCode, bool enabled)
        {
            Intent i = new Intent();
            i.SetAction(InternalConst.ACTION_CONTROL_TRIGGER);
            i.PutExtra(InternalConst.EXTRA_SCANKEY_CODE, keyCode);
            // The key code and the boolean state travel as two extras on the same control intent.
            i.PutExtra(InternalConst.EXTRA_SCANKEY_STATE, enabled);
            this._context.SendBroadcast(i);
        }

        private void SetBroadcastOutputType()
        {
            Intent intent = new Intent();
            intent.SetAction(InternalConst.ACTION_CONTROL_DATA_EVENT);
            // Selects broadcast output among the service modes listed in InternalConst (none,
            // broadcast, keyboard, keyboard and broadcast).
            intent.PutExtra(InternalConst.EXTRA_DATA_EVENT, InternalConst.DATA_RECV_BROADCAST_EVENT);
            this._context.SendBroadcast(intent);
        }

        /// <summary>
        /// One broadcast per call: the action chooses enable or disable and the numeric symbology
        /// code goes in the scan-type extra, where 0 addresses all symbologies.
        /// </summary>
        private void EnableDisableSymbologyInternal(int symb, bool enabled)
        {
            Intent intent = new Intent();
            if (enabled)
            {
                intent.SetAction(InternalConst.ACTION_ENABLE_TYPE);
            }
            else
            {
                intent.SetAction(InternalConst.ACTION_DISABLE_TYPE);
            }

            intent.PutExtra(InternalConst.SCANTYPE, symb);
            this._context.SendBroadcast(intent);
        }
        #endregion Private methods

        #region Internal methods
        private void RegisterReceiver()
        {
            IntentFilter intentFilter = new IntentFilter();
            // Only the decoding broadcast is accepted; every other command in this class is
            // outgoing.
            intentFilter.AddAction(InternalConst.SCAN_DECODING_BROADCAST);
            this._context.RegisterReceiver(_receiver, intentFilter);
        }
        private void DeregisterReceiver()
        {
            // Must follow a matching RegisterReceiver; ShowSettings and the result handler keep
            // the two calls paired.
            this._context.UnregisterReceiver(_receiver);
        }
        #endregion Internal methods

        /// <summary>
        /// Holds a reference to its owning scanner so decoded data can be passed to the private
        /// OnBarcode.
        /// </summary>
        private class CubotT100ScannerBroadcastReceiver : BroadcastReceiver
        {
            private CubotT100Scanner _scanner;

            public CubotT100ScannerBroadcastReceiver(CubotT100Scanner scanner)
            {
                _scanner = scanner;
            }

            public override void OnReceive(Context context, Intent intent)
            {
                // The action is checked again even though the filter already restricts it.
                if (InternalConst.SCAN_DECODING_BROADCAST == intent.Action)
                {
                    string resultData = intent.GetStringExtra(InternalConst.SCAN_DECODING_DATA);
                    string symbologyType = intent.GetStringExtra(InternalConst.SCAN_SYMBOLOGY_TYPE);
                    // Either extra may be null if the broadcast lacks it; OnBarcode skips trimming
                    // for null data and then compares the type name.
                    _scanner.OnBarcode(resultData, symbologyType);
                }
            }
        }
    }

    #region Internal const.
    /// <summary>
    /// Intent actions, extra keys, preference key names and the numeric symbology codes used by the
    /// device's scan service, plus conversions between those codes and BarcodeType.
    /// </summary>
    static class InternalConst
    {
        /// <summary>
        /// Converts a service symbology code to BarcodeType; used when reading the backed-up
        /// preferences.
        /// </summary>
        public static BarcodeType GetTypeFromTypeCode(int symbologyCodeType)
        {
            switch (symbologyCodeType)
            {
                case Type_Aztec_Code: return BarcodeType.Aztec;  
                case Type_China_Post: return BarcodeType.ChinaPost;  
                case Type_Codabar: return BarcodeType.Codabar;  
                case Type_Codablock_A: return BarcodeType.Codablock_A;  
                case Type_Codablock_F: return BarcodeType.Codablock_A;  
                case Type_Code_11: return BarcodeType.Code11;  
                case Type_Code_39: return BarcodeType.Code39;  
                case Type_Code_93: return BarcodeType.Code93; 
                case Type_Code_128: return BarcodeType.Code128;  
                case Type_Data_Matrix: return BarcodeType.DataMatrix;  
                case Type_EAN_JAN_8: return BarcodeType.EAN8;  
                case Type_EAN_JAN_13: return BarcodeType.EAN13;  
                case Type_GS1_128: return BarcodeType.EAN128;  
                case Type_GS1_Composite: return BarcodeType.GS1Composite;  
                case Type_GS1_DataBar_Expanded: return BarcodeType.GS1DataBarExpanded;  
                case Type_GS1_DataBar_Limited: return BarcodeType.GS1DataBarLimited;  
                case Type_GS1_DataBar_Omnidiretional: return BarcodeType.GS1DataBar; 
                case Type_Han_Xin: return BarcodeType.HanXin;  
                case Type_Interleaved_2_5: return BarcodeType.Interleaved25; 
                case Type_Korea_Post: return BarcodeType.KoreaPost;  
                case Type_Matrix_2_5: return BarcodeType.Matrix25;  
                case Type_MaxiCode: return BarcodeType.MaxiCode;
                case Type_MSI_Plessey: return BarcodeType.MSI; 
                case Type_Micro_PDF417: return BarcodeType.MicroPDF417;  
                case Type_NEC_2_5: return BarcodeType.NEC25;  
                case Type_PDF417: return BarcodeType.PDF417;  
                case Type_QR_Code: return BarcodeType.QRCode;  
                case Type_Straight_2_5: return BarcodeType.Standard25;  
                case Type_Straight_2_5_IATA: return BarcodeType.IATA25;  
                case Type_Telepen: return BarcodeType.Telepen;  
                case Type_Trioptic_Code: return BarcodeType.Trioptic; 
                case Type_UPC_A: return BarcodeType.UPCA;  
                case Type_UPC_E0: return BarcodeType.UPCE; 
                // Codes without a case, including 0 (all types) and 31, return -1 cast to
                // BarcodeType rather than throwing.
                default: return (BarcodeType)(-1);
            }
        }

        /// <summary>
        /// Inverse lookup used before every enable or disable broadcast.
        /// </summary>
        public static int GetSymbologyCodeFromBarcodeType(BarcodeType btype)
        {
            switch (btype)
            {
                case BarcodeType.Aztec: return Type_Aztec_Code;
                case BarcodeType.ChinaPost: return Type_China_Post;
                case BarcodeType.Codabar: return Type_Codabar;
                case BarcodeType.Codablock_A: return Type_Codablock_A;
                case BarcodeType.Code11: return Type_Code_11;
                case BarcodeType.Code39: return Type_Code_39;
                case BarcodeType.Code93: return Type_Code_93;
                case BarcodeType.Code128: return Type_Code_128;
                case BarcodeType.DataMatrix: return Type_Data_Matrix;
                case BarcodeType.EAN8: return Type_EAN_JAN_8;
                case BarcodeType.EAN13: return Type_EAN_JAN_13;
                case BarcodeType.EAN128: return Type_GS1_128;
                case BarcodeType.GS1Composite: return Type_GS1_Composite;
                case BarcodeType.GS1DataBarExpanded: return Type_GS1_DataBar_Expanded;
                case BarcodeType.GS1DataBarLimited: return Type_GS1_DataBar_Limited;
                case BarcodeType.GS1DataBar: return Type_GS1_DataBar_Omnidiretional;
                case BarcodeType.HanXin: return Type_Han_Xin;
                case BarcodeType.Interleaved25: return Type_Interleaved_2_5;
                case BarcodeType.KoreaPost: return Type_Korea_Post;
                case BarcodeType.Matrix25: return Type_Matrix_2_5;
                case BarcodeType.MaxiCode: return Type_MaxiCode;
                case BarcodeType.MSI: return Type_MSI_Plessey;
                case BarcodeType.MicroPDF417: return Type_Micro_PDF417;
                case BarcodeType.NEC25: return Type_NEC_2_5;
                case BarcodeType.PDF417: return Type_PDF417;
                case BarcodeType.QRCode: return Type_QR_Code;
                case BarcodeType.Standard25: return Type_Straight_2_5;
                case BarcodeType.IATA25: return Type_Straight_2_5_IATA;
                case BarcodeType.Telepen: return Type_Telepen;
                case BarcodeType.Trioptic: return Type_Trioptic_Code;
                case BarcodeType.UPCA: return Type_UPC_A;
                case BarcodeType.UPCE: return Type_UPC_E0;
                // -1 marks a type this service cannot address; callers treat any value of 0 or
                // less as "do nothing".
                default: return -1;
            }
        }


        public const string ACTION_SAVE_SETTINGS = "com.xcheng.scanner.action.SAVE_SETTINGS";
        /// <summary>
        /// Matched exactly against the symbology name in the decoding broadcast to decide whether
        /// Ean128.Format is applied.
        /// </summary>
        public const string EAN128_TYPE_NAME = "GS1 128";
        /// <summary>
        /// scankey code
        /// </summary>
        public const string EXTRA_SCANKEY_CODE = "extra_scankey_code";
        /// <summary>
        /// scankey status
        /// </summary>
        public const string EXTRA_SCANKEY_STATE = "extra_scankey_STATUS";
        /// <summary>
        /// output mode
        /// </summary>
        public const string EXTRA_DATA_EVENT = "extra_data_event";
        /// <summary>
        /// data collection output mode API
        /// </summary>
        public const string ACTION_CONTROL_DATA_EVENT = "com.xcheng.scanner.action.CONTROL_DATA_EVENT";
        /// <summary>
        /// scankey open or close
        /// </summary>
        public const string ACTION_CONTROL_TRIGGER = "com.xcheng.scanner.action.ACTION_CONTROL_SCANKEY";
        /// <summary>
        /// scankey open
        /// </summary>
        public const string ACTION_OPEN_SCAN = "com.xcheng.scanner.action.OPEN_SCAN_BROADCAST";
        /// <summary>
        /// scankey close
        /// </summary>
        public const string ACTION_CLOSE_SCAN = "com.xcheng.scanner.action.CLOSE_SCAN_BROADCAST";
        /// <summary>
        /// scankey
        /// </summary>
        public const string SCANKEY = "scankey";
        /// <summary>
        /// code  enable
        /// </summary>
        public const string ACTION_ENABLE_TYPE = "com.xcheng.scanner.action.ENABLE_SCANTYPE_BROADCAST";
        /// <summary>
        /// code disable
        /// </summary>
        public const string ACTION_DISABLE_TYPE = "com.xcheng.scanner.action.DISABLE_SCANTYPE_BROADCAST";
        /// <summary>
        /// scankey type
        /// </summary>
        public const string SCANTYPE = "scantype";
        /// <summary>
        /// no output
        /// </summary>
        public const string DATA_RECV_NONE = "NONE";
        /// <summary>
        /// broadcast output
        /// </summary>
        public const string DATA_RECV_BROADCAST_EVENT = "BROADCAST_EVENT";
        /// <summary>
        /// keyboard output
        /// </summary>
        public const string DATA_RECV_KEYBOARD_EVENT = "KEYBOARD_EVENT";
        /// <summary>
        /// keyboard mode and broadcast mode output simultaneously
        /// </summary>
        public const string DATA_RECV_KEYBOARD_BROADCAST_EVENT = "KEYBOARD/BORADCAST";
        /// <summary>
        /// all barcode
        /// </summary>
        public const int Type_Code_All = 0;
        /// <summary>
        /// aztec code
        /// </summary>
        public const int Type_Aztec_Code = 1;
        /// <summary>
        /// China Post
        /// </summary>
        public const int Type_China_Post = 2;
        /// <summary>
        /// codabar
        /// </summary>
        public const int Type_Codabar = 3;
        /// <summary>
        /// codablock A
        /// </summary>
        public const int Type_Codablock_A = 4;
        /// <summary>
        /// codablock F
        /// </summary>
        public const int Type_Codablock_F = 5;
        /// <summary>
        /// code 11
        /// </summary>
        public const int Type_Code_11 = 6;
        /// <summary>
        /// code 39
        /// </summary>
        public const int Type_Code_39 = 7;
        /// <summary>
        /// code 93
        /// </summary>
        public const int Type_Code_93 = 8;
        /// <summary>
        /// code 128
        /// </summary>
        public const int Type_Code_128 = 9;
        /// <summary>
        /// data matrix
        /// </summary>
        public const int Type_Data_Matrix = 10;
        /// <summary>
        /// EAN/JAN 8
        /// </summary>
        public const int Type_EAN_JAN_8 = 11;
        /// <summary>
        /// EAN/JAN 13
        /// </summary>
        public const int Type_EAN_JAN_13 = 12;
        /// <summary>
        /// GS1 128
        /// </summary>
        public const int Type_GS1_128 = 13;
        /// <summary>
        /// GS1 composite
        /// </summary>
        public const int Type_GS1_Composite = 14;
        /// <summary>
        /// GS1 DataBar expanded
        /// </summary>
        public const int Type_GS1_DataBar_Expanded = 15;
        /// <summary>
        /// GS1 DataBar limited
        /// </summary>
        public const int Type_GS1_DataBar_Limited = 16;
        /// <summary>
        /// GS1 DataBar omnidiretional
        /// </summary>
        public const int Type_GS1_DataBar_Omnidiretional = 17;
        /// <summary>
        /// han  xin
        /// </summary>
        public const int Type_Han_Xin = 18;
        /// <summary>
        /// interleaved 2 of 5
        /// </summary>
        public const int Type_Interleaved_2_5 = 19;
        /// <summary>
        /// korea post
        /// </summary>
        public const int Type_Korea_Post = 20;
        /// <summary>
        /// Matrix 2 of 5
        /// </summary>
        public const int Type_Matrix_2_5 = 21;
        /// <summary>
        /// maxi code
        /// </summary>
        public const int Type_MaxiCode = 22;
        /// <summary>
        /// msi plessey
        /// </summary>
        public const int Type_MSI_Plessey = 23;
        /// <summary>
        /// micro PDF417
        /// </summary>
        public const int Type_Micro_PDF417 = 24;
        /// <summary>
        /// NEC 2 of 5
        /// </summary>
        public const int Type_NEC_2_5 = 25;
        /// <summary>
        /// PDF417
        /// </summary>
        public const int Type_PDF417 = 26;
        /// <summary>
        /// QR COde
        /// </summary>
        public const int Type_QR_Code = 27;
        /// <summary>
        /// straight  2 of 5
        /// </summary>
        public const int Type_Straight_2_5 = 28;
        /// <summary>
        /// straight  2 of 5 IATA
        /// </summary>
        public const int Type_Straight_2_5_IATA = 29;
        /// <summary>
        /// telepen
        /// </summary>
        public const int Type_Telepen = 30;
        /// <summary>
        /// TCIF  linked code 39
        /// </summary>
        public const int Type_TCIF_Linked_Code_39 = 31;
        /// <summary>
        /// trioptic code
        /// </summary>
        public const int Type_Trioptic_Code = 32;
        /// <summary>
        /// UPCA
        /// </summary>
        public const int Type_UPC_A = 33;
        /// <summary>
        /// UPCE0
        /// </summary>
        public const int Type_UPC_E0 = 34;
        /// <summary>
        /// Type constant with the maximum value
        /// </summary>
        public const int MAX_TYPE = 35;

        /// <summary>
        /// Preference keys in the service's settings file, one per symbology code; the numeric
        /// suffix equals the matching Type_ constant.
        /// </summary>
        public const string KEY_SP_0 = "all_type";
        public const string KEY_SP_1 = "aztec_code";
        public const string KEY_SP_2 = "china_post";
        public const string KEY_SP_3 = "codabar";
        public const string KEY_SP_4 = "codablock_A";
        public const string KEY_SP_5 = "codablock_F";
        public const string KEY_SP_6 = "code11";
        public const string KEY_SP_7 = "code39";
        public const string KEY_SP_8 = "code93";
        public const string KEY_SP_9 = "code128";
        public const string KEY_SP_10 = "data_matrix";
        public const string KEY_SP_11 = "ean_jan8";
        public const string KEY_SP_12 = "ean_jan13";
        public const string KEY_SP_13 = "gs1_128";
        public const string KEY_SP_14 = "gs1_composite";
        public const string KEY_SP_15 = "gs1_expanded";
        public const string KEY_SP_16 = "gs1_limited";
        public const string KEY_SP_17 = "gs1_omnidiretional";
        public const string KEY_SP_18 = "han_xin";
        public const string KEY_SP_19 = "interleaved_25";
        public const string KEY_SP_20 = "korea_post";
        public const string KEY_SP_21 = "matrix_25";
        public const string KEY_SP_22 = "maxicode";
        public const string KEY_SP_23 = "msi_plessey";
        public const string KEY_SP_24 = "micro_pdf417";
        public const string KEY_SP_25 = "nec_25";
        public const string KEY_SP_26 = "pdf417";
        public const string KEY_SP_27 = "qr_code";
        public const string KEY_SP_28 = "straight_25";
        public const string KEY_SP_29 = "straight_25_iata";
        public const string KEY_SP_30 = "telepen";
        public const string KEY_SP_31 = "tcif_linked_code39";
        public const string KEY_SP_32 = "trioptic";
        public const string KEY_SP_33 = "upc_A";
        public const string KEY_SP_34 = "upc_E0";

        /// <summary>
        /// barcode Decoding broadcast
        /// </summary>
        public const string SCAN_DECODING_BROADCAST = "com.xcheng.scanner.action.BARCODE_DECODING_BROADCAST";
        /// <summary>
        /// Extras read from the decoding broadcast: the decoded text and the symbology name.
        /// </summary>
        public const string SCAN_DECODING_DATA = "EXTRA_BARCODE_DECODING_DATA";
        public const string SCAN_SYMBOLOGY_TYPE = "EXTRA_BARCODE_DECODING_SYMBOLE";

        public const string ACTION_NAME_KEY = "pref_action_name";
        public const string BARCODE_DATA_KEY = "pref_barcode_data";
        public const string SYMBOLOGY_TYPE_KEY = "pref_symbology_type";

        /// <summary>
        /// File name joined to the storage directory in GetSettingsFullFileName.
        /// </summary>
        public const string XML_FILE_NAME = "com.xcheng.scanner_preferences.xml";

        /// <summary>
        /// Sized by MAX_TYPE (35), and C# requires the initializer to list exactly that many keys,
        /// so adding a symbology means updating both. Element order is what BackupSymbologySettings
        /// relies on to turn a key into its code.
        /// </summary>
        public static string[] SP_KEYS = new string[MAX_TYPE]
        {
            KEY_SP_0, KEY_SP_1, KEY_SP_2, KEY_SP_3, KEY_SP_4, KEY_SP_5, KEY_SP_6, KEY_SP_7,
            KEY_SP_8, KEY_SP_9, KEY_SP_10, KEY_SP_11, KEY_SP_12, KEY_SP_13, KEY_SP_14, KEY_SP_15,
            KEY_SP_16, KEY_SP_17, KEY_SP_18, KEY_SP_19, KEY_SP_20, KEY_SP_21, KEY_SP_22, KEY_SP_23,
            KEY_SP_24, KEY_SP_25, KEY_SP_26, KEY_SP_27, KEY_SP_28, KEY_SP_29, KEY_SP_30, KEY_SP_31,
            KEY_SP_32, KEY_SP_33, KEY_SP_34
        };
    }
    #endregion Internal const.
}

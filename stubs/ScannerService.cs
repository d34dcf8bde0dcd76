// Заглушка (stand-in) сервиса сканера терминала Cubot T100 (пакет com.xcheng.scanner): не настоящий
// сервис, а его простая замена. Слушает на своём Context управляющие интенты сканера, хранит
// состояние клавиш, режима вывода и символик, сохраняет настройки во внешнее хранилище и рассылает
// считанный баркод при нажатии клавиши. Состояние открыто для тестов.
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

using Android.Content;

namespace Com.Xcheng.Scanner
{
    /// <summary>
    /// Сервис сканера.
    /// </summary>
    public class ScannerService : BroadcastReceiver
    {
        #region Const
        private const string ACTION = "com.xcheng.scanner.action.";
        private const string OUTPUT_BROADCAST = "BROADCAST_EVENT";
        private static readonly string[] SP_KEYS = ("all_type aztec_code china_post codabar codablock_A codablock_F code11 code39 " +
            "code93 code128 data_matrix ean_jan8 ean_jan13 gs1_128 gs1_composite gs1_expanded gs1_limited gs1_omnidiretional " +
            "han_xin interleaved_25 korea_post matrix_25 maxicode msi_plessey micro_pdf417 nec_25 pdf417 qr_code straight_25 " +
            "straight_25_iata telepen tcif_linked_code39 trioptic upc_A upc_E0").Split(' ');
        #endregion Const

        #region Private
        private Context _context;
        private Dictionary<int, bool> _keyStates = new Dictionary<int, bool>();
        private bool[] _typeStates = new bool[SP_KEYS.Length];
        private string _outputMode = "KEYBOARD_EVENT";
        #endregion Private

        /// <summary>
        /// Запускает сервис на контексте: все символики включены, клавиши работают, вывод — клавиатурой.
        /// </summary>
        public ScannerService(Context context)
        {
            _context = context;
            Array.Fill(_typeStates, true);

            IntentFilter filter = new IntentFilter();
            foreach (string action in new string[] { "ACTION_CONTROL_SCANKEY", "CONTROL_DATA_EVENT", "ENABLE_SCANTYPE_BROADCAST", "DISABLE_SCANTYPE_BROADCAST", "SAVE_SETTINGS" })
            {
                filter.AddAction(ACTION + action);
            }
            context.RegisterReceiver(this, filter);
        }

        #region Public
        /// <summary>
        /// Режим вывода данных.
        /// </summary>
        public string OutputMode
        {
            get { return _outputMode; }
        }

        /// <summary>
        /// Включена ли клавиша сканирования.
        /// </summary>
        public bool IsKeyEnabled(int keyCode)
        {
            bool enabled;
            return !_keyStates.TryGetValue(keyCode, out enabled) || enabled;
        }

        /// <summary>
        /// Включена ли символика с кодом (0 — признак "все").
        /// </summary>
        public bool IsTypeEnabled(int symbology)
        {
            return _typeStates[symbology];
        }

        /// <summary>
        /// Нажатие клавиши со считанным баркодом: рассылка, если клавиша включена и вывод — рассылкой.
        /// </summary>
        public void PressTrigger(int keyCode, string data, string symbology)
        {
            if (!IsKeyEnabled(keyCode) || _outputMode != OUTPUT_BROADCAST)
                return;

            Intent intent = new Intent(ACTION + "BARCODE_DECODING_BROADCAST");
            intent.PutExtra("EXTRA_BARCODE_DECODING_DATA", data);
            intent.PutExtra("EXTRA_BARCODE_DECODING_SYMBOLE", symbology);
            _context.SendBroadcast(intent);
        }

        public override void OnReceive(Context context, Intent intent)
        {
            switch (intent.Action.Substring(ACTION.Length))
            {
                case "ACTION_CONTROL_SCANKEY":
                    _keyStates[intent.GetIntExtra("extra_scankey_code", 0)] = intent.GetBooleanExtra("extra_scankey_STATUS", true);
                    break;
                case "CONTROL_DATA_EVENT":
                    _outputMode = intent.GetStringExtra("extra_data_event");
                    break;
                case "ENABLE_SCANTYPE_BROADCAST":
                    SetTypeState(intent.GetIntExtra("scantype", -1), true);
                    break;
                case "DISABLE_SCANTYPE_BROADCAST":
                    SetTypeState(intent.GetIntExtra("scantype", -1), false);
                    break;
                case "SAVE_SETTINGS":
                    SaveSettings();
                    break;
            }
        }
        #endregion Public

        #region Private methods
        private void SetTypeState(int symbology, bool enabled)
        {
            if (symbology == 0)
                Array.Fill(_typeStates, enabled);
            else if (symbology > 0 && symbology < _typeStates.Length)
                _typeStates[symbology] = enabled;
        }

        /// <summary>
        /// Пишет настройки символик в com.xcheng.scanner_preferences.xml внешнего хранилища, если оно подключено.
        /// Сервис работает в своём процессе: его ошибки до отправителя не доходят.
        /// </summary>
        private void SaveSettings()
        {
            if (Android.OS.Environment.ExternalStorageState != Android.OS.Environment.MediaMounted)
                return;

            StringBuilder xml = new StringBuilder("<?xml version='1.0' encoding='utf-8' standalone='yes' ?>\n<map>\n");
            for (int i = 0; i < SP_KEYS.Length; i++)
            {
                xml.AppendFormat("    <boolean name=\"{0}\" value=\"{1}\" />\n", SP_KEYS[i], _typeStates[i] ? "true" : "false");
            }
            xml.Append("</map>\n");

            try
            {
                File.WriteAllText(Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "com.xcheng.scanner_preferences.xml"), xml.ToString());
            }
            catch (Exception)
            {
            }
        }
        #endregion Private methods
    }
}

// Заглушка (stand-in) Android: не настоящий Android, а только те его члены, что вызывают модуль
// Cubot T100 и заглушка сервиса сканера. Каждый Context здесь сам себе маленькое устройство:
// рассылка на нём сразу доходит до получателей, зарегистрированных на нём же.
using System;
using System.IO;
using System.Collections.Generic;

namespace Android.Content
{
    /// <summary>
    /// Контекст: получатели рассылок и сама рассылка.
    /// </summary>
    public abstract class Context
    {
        #region Private
        private List<KeyValuePair<BroadcastReceiver, IntentFilter>> _receivers = new List<KeyValuePair<BroadcastReceiver, IntentFilter>>();
        #endregion Private

        #region Public methods
        /// <summary>
        /// Регистрирует получателя для действий фильтра.
        /// </summary>
        public void RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            _receivers.Add(new KeyValuePair<BroadcastReceiver, IntentFilter>(receiver, filter));
        }

        /// <summary>
        /// Снимает регистрацию получателя.
        /// </summary>
        public void UnregisterReceiver(BroadcastReceiver receiver)
        {
            // An unknown receiver is ignored here, whereas Android throws
            // IllegalArgumentException.
            _receivers.RemoveAll(pair => pair.Key == receiver);
        }

        /// <summary>
        /// Сразу доставляет интент каждому получателю, фильтр которого содержит его действие.
        /// </summary>
        public void SendBroadcast(Intent intent)
        {
            // Delivery happens synchronously inside this call, whereas Android delivers broadcasts
            // later.
            foreach (var pair in _receivers.ToArray())
            {
                if (pair.Value.HasAction(intent.Action))
                    pair.Key.OnReceive(this, intent);
            }
        }
        #endregion Public methods
    }

    /// <summary>
    /// Получатель рассылок.
    /// </summary>
    public abstract class BroadcastReceiver
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    /// <summary>
    /// Фильтр рассылок по действиям.
    /// </summary>
    public class IntentFilter
    {
        private List<string> _actions = new List<string>();

        public void AddAction(string action)
        {
            _actions.Add(action);
        }

        public bool HasAction(string action)
        {
            return _actions.Contains(action);
        }
    }

    /// <summary>
    /// Интент: действие и дополнительные данные.
    /// </summary>
    public class Intent
    {
        #region Private
        private Dictionary<string, object> _extras = new Dictionary<string, object>();
        #endregion Private

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        #region Public
        public string Action { get; private set; }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent PutExtra(string name, int value)
        {
            _extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, bool value)
        {
            _extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            _extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name)
        {
            return GetExtra<string>(name, null);
        }

        public int GetIntExtra(string name, int defaultValue)
        {
            return GetExtra(name, defaultValue);
        }

        public bool GetBooleanExtra(string name, bool defaultValue)
        {
            return GetExtra(name, defaultValue);
        }
        #endregion Public

        private T GetExtra<T>(string name, T defaultValue)
        {
            object value;
            return _extras.TryGetValue(name, out value) && value is T ? (T)value : defaultValue;
        }
    }
}

namespace Android.App
{
    using Android.Content;

    /// <summary>
    /// Результат активити.
    /// </summary>
    public enum Result
    {
        Canceled = 0
    }

    /// <summary>
    /// Активити: помнит, что запущено для результата, и получает результат при его закрытии.
    /// </summary>
    public class Activity : Context
    {
        #region Private
        private Dictionary<int, Intent> _startedForResult = new Dictionary<int, Intent>();
        #endregion Private

        #region Public
        /// <summary>
        /// Запущенные для результата активити по кодам запросов.
        /// </summary>
        public IDictionary<int, Intent> StartedForResult
        {
            get { return _startedForResult; }
        }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            // Only the intent is recorded; no activity is started.
            _startedForResult[requestCode] = intent;
        }

        /// <summary>
        /// Закрывает активити, запущенную с кодом запроса, и отдаёт результат Canceled.
        /// </summary>
        public void FinishActivity(int requestCode)
        {
            if (_startedForResult.Remove(requestCode))
                OnActivityResult(requestCode, Result.Canceled, null);
        }
        #endregion Public

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }
    }
}

namespace Android.OS
{
    /// <summary>
    /// Внешнее хранилище: папка из переменной EXTERNAL_STORAGE (иначе временная папка системы),
    /// подключено, пока папка существует.
    /// </summary>
    public static class Environment
    {
        public const string MediaMounted = "mounted";

        public static Java.IO.File ExternalStorageDirectory
        {
            get
            {
                string path = System.Environment.GetEnvironmentVariable("EXTERNAL_STORAGE");
                return new Java.IO.File(String.IsNullOrEmpty(path) ? Path.GetTempPath() : path);
            }
        }

        public static string ExternalStorageState
        {
            // The state is only "mounted" or "removed", depending on whether the folder exists.
            get { return Directory.Exists(ExternalStorageDirectory.AbsolutePath) ? MediaMounted : "removed"; }
        }
    }
}

namespace Android.Views
{
    /// <summary>
    /// Коды клавиш (числа Android).
    /// </summary>
    public enum Keycode
    {
        Camera = 27,
        Focus = 80,
        F3 = 133
    }
}

namespace Java.IO
{
    /// <summary>
    /// Файл или папка.
    /// </summary>
    public class File
    {
        public File(string path)
        {
            AbsolutePath = Path.GetFullPath(path);
        }

        public string AbsolutePath { get; private set; }
    }
}

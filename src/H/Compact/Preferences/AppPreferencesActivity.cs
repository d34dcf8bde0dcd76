using Android.App;
using Android.Content;

using Alnotor.CompactForms;

namespace Alnotor.Warehouse.Compact.Preferences
{
    /// <summary>
    /// Экран настроек приложения.
    /// </summary>
    public class AppPreferencesActivity : Activity
    {
        /// <summary>
        /// Конструктор: созданный экран становится текущим.
        /// </summary>
        public AppPreferencesActivity()
        {
            // The last constructed instance replaces the static one, which is why the tests never
            // run in parallel.
            TheActivity = this;
        }

        #region Public
        /// <summary>
        /// Текущий экран настроек.
        /// </summary>
        public static AppPreferencesActivity TheActivity { get; private set; }

        /// <summary>
        /// Событие завершения вызванной активити.
        /// </summary>
        public event ActivityResultEventHandler OnActivityResultEvent;
        #endregion Public

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // The event args carry no request code or result, so handlers cannot tell which
            // activity finished.
            ActivityResultEventHandler handler = OnActivityResultEvent;
            if (handler != null)
                handler(this, new ActivityResultEventArgs());
        }
    }
}

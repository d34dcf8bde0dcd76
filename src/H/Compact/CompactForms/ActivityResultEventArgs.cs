using System;

namespace Alnotor.CompactForms
{
    /// <summary>
    /// Обработчик завершения вызванной активити.
    /// </summary>
    public delegate void ActivityResultEventHandler(object sender, ActivityResultEventArgs e);

    /// <summary>
    /// Данные события завершения вызванной активити.
    /// </summary>
    public class ActivityResultEventArgs : EventArgs
    {
    }
}

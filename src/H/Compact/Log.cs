using System;

namespace Alnotor.Warehouse.Compact
{
    /// <summary>
    /// Журнал приложения.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Пишет строку об ошибке в стандартный поток ошибок.
        /// </summary>
        public static void Write(string message, Exception ex)
        {
            // ex must not be null; only its message is written, without the stack trace.
            Console.Error.WriteLine(message + ": " + ex.Message);
        }
    }
}

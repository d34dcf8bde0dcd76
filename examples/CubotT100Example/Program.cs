using System;

using Android.Views;

using Com.Xcheng.Scanner;

using Alnotor.Compact.Core.CubotT100;
using Alnotor.Warehouse.Compact;
using Alnotor.Warehouse.Compact.Preferences;

namespace CubotT100Example
{
    /// <summary>
    /// Пример: играет роль приложения на заглушках Android и сервиса сканера.
    /// Для каждой пары аргументов (символика, данные) включает сканер, нажимает F3 и печатает полученный баркод.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            AppPreferencesActivity context = new AppPreferencesActivity();
            ScannerService service = new ScannerService(context);
            // Created after the service, because broadcasts reach only receivers already
            // registered on this context.
            MobileComputer computer = new CubotT100MobileComputer(context);
            computer.Scanner.Scan += Console.WriteLine;

            // Arguments are taken in pairs (symbology, then data), so an odd trailing argument is
            // ignored.
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                // A scan turns the scanner off, so it is turned on again before each pair.
                computer.Scanner.TurnOn();
                service.PressTrigger((int)Keycode.F3, args[i + 1], args[i]);
            }
        }
    }
}

namespace Alnotor.Barcoding
{
    /// <summary>
    /// Баркоды GS1-128 (EAN-128).
    /// </summary>
    public static class Ean128
    {
        /// <summary>
        /// Форматирует строку элементов GS1 как "(ИП)данные…"; null, если это не такая строка.
        /// </summary>
        public static string Format(string raw)
        {
            return null;
        }
    }
}

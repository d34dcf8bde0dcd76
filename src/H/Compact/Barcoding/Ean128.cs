using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace Alnotor.Barcoding
{
    /// <summary>
    /// Баркоды GS1-128 (EAN-128).
    /// </summary>
    public static class Ean128
    {
        #region Const
        /// <summary>
        /// Разделитель групп (FNC1) после поля переменной длины.
        /// </summary>
        private const char GS = (char)29;

        /// <summary>
        /// Идентификаторы применения (ИП) GS1 по первым цифрам: "цифры:длина ИП:длина данных";
        /// ".." перед длиной данных — переменная длина, не более указанной.
        /// </summary>
        private static readonly Dictionary<string, string[]> AI_TABLE = (
            "00:2:18 01:2:14 02:2:14 03:2:14 10:2:..20 11:2:6 12:2:6 13:2:6 15:2:6 16:2:6 17:2:6 20:2:2 21:2:..20 22:2:..20 " +
            "235:3:..28 240:3:..30 241:3:..30 242:3:..6 243:3:..20 250:3:..30 251:3:..30 253:3:..30 254:3:..20 255:3:..25 " +
            "30:2:..8 31:4:6 32:4:6 33:4:6 34:4:6 35:4:6 36:4:6 37:2:..8 " +
            "390:4:..15 391:4:..18 392:4:..15 393:4:..18 394:4:4 395:4:6 " +
            "400:3:..30 401:3:..30 402:3:17 403:3:..30 41:3:13 420:3:..20 421:3:..12 422:3:3 423:3:..15 424:3:3 425:3:..15 " +
            "426:3:3 427:3:..3 7001:4:13 7002:4:..30 7003:4:10 7004:4:..4 7005:4:..12 7006:4:6 7007:4:..12 7008:4:..3 " +
            "7009:4:..10 7010:4:..2 7020:4:..20 7021:4:..20 7022:4:..20 7023:4:..30 703:4:..30 7040:4:4 71:3:..20 723:4:..30 " +
            "7240:4:..20 8001:4:14 8002:4:..20 8003:4:..30 8004:4:..30 8005:4:6 8006:4:18 8007:4:..34 8008:4:..12 8009:4:..50 " +
            "8010:4:..30 8011:4:..12 8012:4:..20 8013:4:..25 8017:4:18 8018:4:18 8019:4:..10 8020:4:..25 8026:4:18 " +
            "8110:4:..70 8111:4:4 8112:4:..70 8200:4:..70 90:2:..30 91:2:..90 92:2:..90 93:2:..90 94:2:..90 95:2:..90 " +
            "96:2:..90 97:2:..90 98:2:..90 99:2:..90").Split(' ').ToDictionary(ai => ai.Split(':')[0], ai => ai.Split(':'));
        #endregion Const

        /// <summary>
        /// Форматирует строку элементов GS1 как "(ИП)данные…"; null, если это не такая строка.
        /// </summary>
        public static string Format(string raw)
        {
            // Empty input gives null, not an empty string.
            if (String.IsNullOrEmpty(raw))
                return null;

            StringBuilder result = new StringBuilder();
            int pos = 0;
            while (pos < raw.Length)
            {
                // Unknown prefixes give null, e.g. "0512345" ("05", "051" and "0512" are not
                // keys), or anything starting with "(".
                string[] ai = FindAi(raw, pos);
                if (ai == null)
                    return null;

                // The AI length can exceed the key: for key "31" it is 4, so "3103001250" reads AI
                // "3103" and data "001250".
                int start = pos + int.Parse(ai[1]);
                // For a variable field this is its maximum length, without the "..".
                int length = int.Parse(ai[2].TrimStart('.'));
                // Rejects an AI cut off by the end of the string or one with non-digit characters
                // in its extra digits.
                if (start > raw.Length || !raw.Substring(pos, start - pos).All(Char.IsDigit))
                    return null;

                int end = start + length;
                if (ai[2].StartsWith(".."))
                {
                    // A variable field runs to the next GS or to the end; it must not be empty or
                    // longer than its maximum (21 characters after "10" fail).
                    end = raw.IndexOf(GS, start);
                    if (end < 0)
                        end = raw.Length;
                    if (end == start || end - start > length)
                        return null;
                }
                else if (end > raw.Length)
                {
                    // A fixed field must fit completely: "010460123456789" has 13 digits after
                    // "01" where 14 are needed.
                    return null;
                }

                result.Append('(').Append(raw, pos, start - pos).Append(')').Append(raw, start, end - start);
                // A GS after a field is skipped even after a fixed-length field, where it is not
                // required.
                pos = end < raw.Length && raw[end] == GS ? end + 1 : end;
            }

            return result.ToString();
        }

        /// <summary>
        /// Ищет ИП в таблице по первым цифрам с позиции.
        /// </summary>
        private static string[] FindAi(string raw, int pos)
        {
            string[] ai = null;
            // Keys of 2, 3 and 4 digits are tried in turn and the shortest match wins, so a longer
            // key sharing a listed prefix is never reached.
            for (int digits = 2; digits <= 4 && pos + digits <= raw.Length && ai == null; digits++)
            {
                AI_TABLE.TryGetValue(raw.Substring(pos, digits), out ai);
            }
            return ai;
        }
    }
}

/*
 * Checks Ean128.Format against GS1-128 samples: valid element strings come back with each
 * application identifier in parentheses, and unparsable input yields null.
 */
using Alnotor.Barcoding;

using Xunit;

namespace Alnotor.Compact.Core.CubotT100.Tests
{
    /// <summary>
    /// Правила форматирования GS1-128.
    /// </summary>
    public class Ean128Tests
    {
        /// <summary>
        /// The null cases include a too-short 01 field, an overlong 10 field, already parenthesised
        /// text and the empty string.
        /// </summary>
        [Theory]
        [InlineData("0104601234567893" + "10ABC123\u001d" + "17261231", "(01)04601234567893(10)ABC123(17)261231")]
        [InlineData("17261231\u001d" + "3103001250" + "21X", "(17)261231(3103)001250(21)X")]
        [InlineData("010460123456789", null)]
        [InlineData("0512345", null)]
        [InlineData("10ABCDEFGHIJKLMNOPQRSTU", null)]
        [InlineData("(01)04601234567893", null)]
        [InlineData("", null)]
        public void FormatsGs1ElementStrings(string raw, string expected)
        {
            Assert.Equal(expected, Ean128.Format(raw));
        }
    }
}

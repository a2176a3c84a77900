/*
 * Fixes by example the conversion helpers, the Coder encryptions and hash, and the typed list read
 * from a request parameter. Each assertion states one expected result for one input, including
 * null, DBNull and unparsable text.
 */
using System;
using System.Collections.Generic;
using XFrame.Util;
using Xunit;
using Zenberex.BelreMex.Contract.Data;

namespace Core.Tests
{
    public class CoreRulesTests
    {
        [Fact]
        public void ConvertsJunkAndNullToDefaults()
        {
            Assert.Equal(0, _c.ToInt(null));
            Assert.Equal(0, _c.ToInt("abc"));
            Assert.Equal(12, " 12 ".ToInt());
            // A decimal string with a zero fraction is expected to give 3, not 0.
            Assert.Equal(3, _c.ToInt("3.0"));
            Assert.Equal(0m, _c.ToDecimal(DBNull.Value));
            Assert.Equal(1.5m, "1.5"._c().ToDecimal());
            Assert.Equal("", _c.IfNull(DBNull.Value));
            Assert.True(_c.ToBoolean("1"));
            Assert.False(_c.ToBoolean("x"));
            Assert.Equal("it''s", "it's".ConvertQuotation());
            Assert.Equal(DateTime.MinValue, _c.ToDate("not a date"));
            Assert.True(" a "._v().IsNotEmpty());
            Assert.True(_v.IsEmpty("  "));
        }

        [Fact]
        public void CoderRoundTrips()
        {
            string text = "12345678901234567890汉字";
            Assert.Equal(text, Coder.Decrypt(Coder.Encrypt(text)));
            // Encryption is expected to be deterministic: the same text gives the same cipher text
            // twice.
            Assert.Equal(Coder.Encrypt(text), Coder.Encrypt(text));
            Assert.Equal(text, Coder.DesDecrypt(Coder.DesEncrypt(text)));
            // Input that cannot be decrypted gives an empty string rather than an exception.
            Assert.Equal("", Coder.Decrypt("zz"));
            Assert.Equal("", Coder.DesDecrypt("not base64!"));
            // The standard MD5 test vector for abc, in lower-case hex.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Coder.EncryptByMD5("abc"));
        }

        [Fact]
        public void GetListKeepsOnlyItemsOfTheType()
        {
            var request = new RequestPacket("a");
            // The null and the boxed int 2 are dropped, leaving the strings in their order. A
            // parameter holding a single string is not a list and gives null.
            request.SetParameter("ids", new List<object> { "1", null, 2, "3" });
            request.SetParameter("one", "1");
            Assert.Equal(new[] { "1", "3" }, request.GetParameter("ids").GetList<string>());
            Assert.Null(request.GetParameter("one").GetList<string>());
        }
    }
}

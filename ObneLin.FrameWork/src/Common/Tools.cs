/*
 * String helpers for pages: MD5 and DES over UTF-8 text, the client address, titles and HTML
 * bodies cut short for lists, Base64, and pinyin initials for Chinese text. Each helper that takes
 * text treats null as an empty string.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace ObneLin.FrameWork.Common
{
    /// <summary>
    /// 字符串与加密工具
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// MD5 摘要: UTF-8 字节, 32 位大写十六进制
        /// </summary>
        public static string md5(string str)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(str ?? ""));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash) sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// DES 加密, 返回 Base64
        /// </summary>
        public static string Encrypt(string str, byte[] key, byte[] iv)
        {
            // DES needs an 8-byte key and an 8-byte IV; other lengths make CreateEncryptor throw.
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (MemoryStream ms = new MemoryStream())
            {
                // The CryptoStream is closed before ToArray because closing it writes the final
                // padded block; reading the buffer earlier would miss that block.
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(key, iv), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(str ?? "");
                    cs.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// 客户端 IP; 不在请求中时为 null
        /// </summary>
        public static string GetClientIP()
        {
            HttpContext context = HttpContext.Current;
            if (context == null) return null;
            // When the X-Forwarded-For header is present, its value is returned as sent and may be
            // a comma-separated list. Otherwise the direct peer address is used.
            string ip = context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (string.IsNullOrEmpty(ip)) ip = context.Request.UserHostAddress;
            return ip;
        }

        /// <summary>
        /// 截取标题: 超过 len 个字符时截断并加 "..."; len 不大于 0 时不截取
        /// </summary>
        public static string ShowWord(string str, int len)
        {
            if (str == null) return "";
            if (len <= 0 || str.Length <= len) return str;
            // ShowWord("abcdef", 3) gives "abc...", while a string of exactly len characters comes
            // back unchanged.
            return str.Substring(0, len) + "...";
        }

        /// <summary>
        /// 截取正文: 去掉 HTML 标记后按 len 截取
        /// </summary>
        public static string ShowContent(string str, int len)
        {
            // Entities are decoded before tags are stripped, so encoded markup such as &lt;b&gt;
            // is removed as a tag as well.
            string text = Regex.Replace(HttpUtility.HtmlDecode(str ?? ""), "<[^>]*>", "");
            return ShowWord(text.Replace("&nbsp;", " ").Trim(), len);
        }

        public static string base64_encode(string str)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(str ?? ""));
        }

        public static string base64_decode(string str)
        {
            // Text that is not valid Base64 makes FromBase64String throw FormatException.
            return Encoding.UTF8.GetString(Convert.FromBase64String(str ?? ""));
        }

        // GB2312 一级汉字按拼音排序, 各声母的起始区位码
        private static readonly int[] pyCodes = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481, 55290 };
        private const string pyLetters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>
        /// 拼音码: 每个汉字取拼音首字母(大写), 字母数字原样保留
        /// </summary>
        public static string getPinYin(string str)
        {
            StringBuilder sb = new StringBuilder();
            Encoding gb = Encoding.GetEncoding("gb2312");
            foreach (char c in str ?? "")
            {
                // ASCII letters and digits are kept and upper-cased; every other ASCII character,
                // such as a space or punctuation, is dropped.
                if (c < 128)
                {
                    if (char.IsLetterOrDigit(c)) sb.Append(char.ToUpper(c));
                    continue;
                }
                byte[] b = gb.GetBytes(c.ToString());
                // A character that GB2312 cannot encode becomes a single '?' byte and is skipped.
                if (b.Length < 2) continue;
                // The two bytes are read as one big-endian number. pyLetters has 23 letters and
                // pyCodes has 24 entries, so letter i covers codes from pyCodes[i] up to, but not
                // including, pyCodes[i+1], and a code outside every range adds nothing.
                int code = b[0] * 256 + b[1];
                for (int i = 0; i < pyLetters.Length; i++)
                {
                    if (code >= pyCodes[i] && code < pyCodes[i + 1])
                    {
                        sb.Append(pyLetters[i]);
                        break;
                    }
                }
            }
            return sb.ToString();
        }
    }
}

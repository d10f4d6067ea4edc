/*
 * Computes MD5 digests of bytes and strings and gives lowercase hex, which CDESEncrypt uses for
 * its key and MD5Verify uses to compare hashes. It also builds a shortened 16-character form from
 * the middle of a digest, with optional dashes. Strings are encoded with Encoding.Default, except
 * in GenMD5, which uses gb2312 and depends on the static constructor having registered the
 * code-page provider.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace GalveBex
{
    /// <summary>
    /// MD5加密算法
    /// </summary>
    public class CMD5Helper
    {
        /// <summary>
        /// 注册代码页编码 .NET 下 GenMD5 才能取得 gb2312
        /// </summary>
        static CMD5Helper()
        {
            // Runs once before the class is first used. Without it, Encoding.GetEncoding("gb2312")
            // throws on .NET Core, where code pages are not built in.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        public static byte[] MD5(byte[] input)
        {
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                return md5.ComputeHash(input); //返回哈希值字节数组
        }


        /// <summary>
        /// MD5加密 得到16进制32小写 
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string MD5(string input)
        {
                // The result is always 32 characters, two lowercase hex digits for each of the 16
                // digest bytes.
                byte[] output = MD5(Encoding.Default.GetBytes(input));
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < output.Length; i++)
                {
                    sb.Append(output[i].ToString("x2"));
                }
                return sb.ToString();
        }
        /// <summary>
        /// MD5校验方法验证返回验证结果 验证密文是否与指定字符串匹配
        /// </summary>
        /// <param name="input"></param>
        /// <param name="hash"></param>
        /// <returns></returns>
        public static bool MD5Verify(string input, string hash)
        {
            string hashOfInput = CMD5Helper.MD5(input);
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;
            // The comparison ignores case, so an uppercase hex hash also matches.
            if (comparer.Compare(hashOfInput, hash) == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 获取16位MD5 (取32位MD5的第9到24位)
        /// </summary>
        /// <param name="str">需要获取MD5的字符串</param>
        /// <param name="clearsplitter">是否去掉分隔符-</param>
        /// <param name="islower">是否小写</param>
        /// <returns></returns>
        public string GenMD5(string str, bool clearsplitter = false, bool islower = false)
        {
            // BitConverter gives uppercase pairs joined by dashes. Once the dashes are removed,
            // Substring(8, 16) keeps digest bytes 4 to 11, which are hex characters 9 to 24.
            StringBuilder sb = new StringBuilder(BitConverter.ToString(System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.GetEncoding("gb2312").GetBytes(str))).Replace("-", string.Empty).Substring(8, 16));

            if (!clearsplitter)
            {
                //插入分隔符
                sb.Insert(12, '-').Insert(8, '-').Insert(4, '-');
            }
            // Output is uppercase unless islower is set.
            if (!islower)
            {
                return sb.ToString().ToUpper();
            }
            else
            {
                return sb.ToString().ToLower();
            }
        }
    }
}

/*
 * Runs each helper once on a text and key from the command line and prints every result. Each
 * encryption is shown next to its decryption so the round trip can be checked by eye, followed by
 * two MD5 forms and the text's bytes as hex.
 */
using System;

namespace GalveBex.Example
{
    /// <summary>
    /// 示例: dotnet run --project example -- "text" "key"
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            // With fewer than two arguments it only prints usage; any arguments after the second
            // are ignored.
            if (args.Length < 2)
            {
                Console.WriteLine("usage: dotnet run --project example -- \"text\" \"key\"");
                return;
            }
            string text = args[0], key = args[1];

            string cipher = CDESEncrypt.Encrypt(text, key);
            Console.WriteLine("DES:        " + cipher);
            Console.WriteLine("DES back:   " + CDESEncrypt.Decrypt(cipher, key));
            string jy = CDESEncrypt.Encrypt(text);
            Console.WriteLine("JY:         " + jy);
            Console.WriteLine("JY back:    " + CDESEncrypt.Decrypt(jy));
            Console.WriteLine("MD5:        " + CMD5Helper.MD5(text));
            Console.WriteLine("GenMD5:     " + new CMD5Helper().GenMD5(text));
            Console.WriteLine("Hex:        " + CHex.HextoString(CHex.StringtoHex(text, 0), isHex: true));
        }
    }
}

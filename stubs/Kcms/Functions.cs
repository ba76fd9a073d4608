// Stand-in for Kcms.Functions, the maker's helpers: only Files.Write and ToInt.
using System;
using System.IO;
using System.Text;

namespace Kcms.Functions
{
    public static class Files
    {
        /// <summary>
        /// Writes the text as one line, after what the file holds when append is true.
        /// </summary>
        public static void Write(string path, string text, bool append, Encoding encoding)
        {
            using (StreamWriter arquivo = new StreamWriter(path, append, encoding))
                arquivo.WriteLine(text);
        }
    }

    public static class Conversions
    {
        /// <summary>
        /// The value as a number; null, DBNull, blank or not a number is 0.
        /// </summary>
        public static int ToInt(this object valor)
        {
            int numero;
            int.TryParse(Convert.ToString(valor), out numero);
            return numero;
        }
    }
}

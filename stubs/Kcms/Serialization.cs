// Stand-in for Kcms.Serialization, the maker's serializer: XML files through XmlSerializer.
using System;
using System.IO;
using System.Xml.Serialization;

namespace Kcms.Serialization
{
    /// <summary>
    /// Writes an object to an XML file with XmlSerializer and reads one back as the given type;
    /// both methods ignore the format argument, and Xml is the only value it can take.
    /// </summary>
    public enum SerializeFormats
    {
        Xml
    }

    public static class Srl
    {
        public static void Serialize(string path, object value, SerializeFormats format)
        {
            using (FileStream arquivo = File.Create(path))
                new XmlSerializer(value.GetType()).Serialize(arquivo, value);
        }

        public static object Deserialize(string path, Type type, SerializeFormats format)
        {
            using (FileStream arquivo = File.OpenRead(path))
                return new XmlSerializer(type).Deserialize(arquivo);
        }
    }
}

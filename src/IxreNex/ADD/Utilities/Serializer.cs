namespace IxreNex.ADD.Utilities
{
    using System.IO;
    using System.Xml.Serialization;

    public static class Serializer
    {
        /// <summary>
        ///     Writes the object as XML, replacing the file.
        /// </summary>
        public static void SerializeObjectToFile(object obj, string path)
        {
            using (var stream = File.Create(path))
            {
                new XmlSerializer(obj.GetType()).Serialize(stream, obj);
            }
        }
    }
}

using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace TrafficRacerUtility
{
    /// <summary>
    /// Writes and reads one [Serializable] object a file with BinaryFormatter.
    /// </summary>
    public static class DataSerializer
    {
        /// <summary>
        /// Replaces the file at path with obj. The data is always written in binary form, so
        /// isReadable (false at every caller) does not change the file.
        /// </summary>
        public static void WriteToBinaryFile(string path, object obj, bool isReadable)
        {
            using (Stream stream = File.Open(path, FileMode.Create))
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(stream, obj);
            }
        }

        /// <summary>
        /// Throws when the file is missing, broken or holds another type; callers fall back to
        /// fresh data then.
        /// </summary>
        public static T ReadFromBinaryFile<T>(string path)
        {
            using (Stream stream = File.Open(path, FileMode.Open))
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                return (T)binaryFormatter.Deserialize(stream);
            }
        }
    }
}

using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


namespace Logic
{
    /// <summary>A collection of simple functions that clone a C# object of a built in kind.</summary>
    public class Cloners
    {

        /// <summary>Deep-copy an object that is flagged as serializable.</summary>
        public static T Clone<T>(T source)
        {
            // The check is on the static type T, so a serializable object passed as a
            // non-serializable base type or interface is still rejected.
            if (!typeof(T).IsSerializable)
            {
                throw new ArgumentException("The type must be serializable.", "source");
            }

            // Don't serialize a null object, simply return the default for that object
            if (Object.ReferenceEquals(source, null)) 
            {
                return default(T);
            }

            // The round trip through a memory stream gives a copy that shares no references with
            // the source graph.
            IFormatter formatter = new BinaryFormatter();
            Stream stream = new MemoryStream();
            using (stream)
            {
                formatter.Serialize(stream, source);
                // Rewind so deserialization reads from the first byte written.
                stream.Seek(0, SeekOrigin.Begin);
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}

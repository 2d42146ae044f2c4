/*
 * Deserializes a UserFile from a stream with BinaryFormatter, using a binder that resolves only
 * UserFile, UserFile[] and List<UserFile>. The result is kept in userf, so getObject must succeed
 * before getSerialActive is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ClassLibrary1
{

    public class classGetObjectFrmt
    {

        private UserFile userf = null;

        public UserFile getObject(Stream stream)
        {

            IFormatter formatter = new BinaryFormatter();
            formatter.Binder = new UserFileBinder();
            userf = ((UserFile)formatter.Deserialize(stream));
            return userf;
        }


        /// <summary>
        /// If getObject has not completed, userf is still null and this throws
        /// NullReferenceException.
        /// </summary>
        public string getSerialActive()
        {
            return userf.serialActive;
        }

        private sealed class UserFileBinder : SerializationBinder
        {
            /// <summary>
            /// The type is matched by name only; assemblyName is ignored.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(UserFile).FullName)
                    return typeof(UserFile);
                if (typeName == typeof(UserFile[]).FullName)
                    return typeof(UserFile[]);
                // The generic list's name carries its element type's assembly after the comma, so
                // matching the prefix accepts any such suffix.
                if (typeName != null && typeName.StartsWith("System.Collections.Generic.List`1[[" + typeof(UserFile).FullName + ",", StringComparison.Ordinal))
                    return typeof(List<UserFile>);
                // Any other type name, and a null name, stops deserialization here.
                throw new SerializationException("Unexpected type in user file: " + typeName);
            }
        }

    }

}

/*
 * Converts between byte arrays and arrays of four-byte ints, and between byte arrays and lists
 * serialized with BinaryFormatter. Reading a list goes through RestrictedTypesBinder, which
 * resolves only types from the element type's assembly or from listed namespaces of the core
 * library. Any failure while reading yields an empty list instead of an exception. The two
 * ToByteArray overloads produce the input that the matching reader expects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters
{
  internal sealed class BlobConverter
  {
    private const int IntSize = 4;

    public static int[] ByteArrayToIntArray(byte[] bytes)
    {
      // Trailing bytes that do not fill a whole int are dropped, so 10 bytes give 2 ints, and null
      // gives an empty array.
      int[] result = new int[bytes != null ? bytes.Length / IntSize : 0];
      for (int i = 0; i < result.Length; i++)
      {
        result[i] = BitConverter.ToInt32(bytes, i * IntSize);
      }
      return result;
    }

    public static byte[] ToByteArray(IEnumerable<int> values)
    {
      // The sequence is enumerated twice, once to size the buffer and once to copy, so [1, 2]
      // gives 8 bytes.
      int count = values.Count();
      byte[] result = new byte[count * IntSize];
      int index = 0;
      foreach (int value in values)
      {
        Array.Copy(BitConverter.GetBytes(value), 0, result, IntSize * index, IntSize);
        index++;
      }
      return result;
    }

    public static IList<T> ByteArrayToList<T>(byte[] bytes) where T : class
    {
      try
      {
        if (bytes == null || bytes.Length == 0)
        {
          return new List<T>();
        }
        // Null and empty input have already returned. A type the binder rejects throws
        // SerializationException, and the catch below turns that into an empty list, as it does a
        // failed cast to IList<T>.
        BinaryFormatter formatter = new BinaryFormatter { Binder = new RestrictedTypesBinder(typeof(T).Assembly) };
        using (MemoryStream stream = new MemoryStream())
        {
          stream.Write(bytes, 0, bytes.Length);
          stream.Seek(0L, SeekOrigin.Begin);
          return (IList<T>)formatter.Deserialize(stream);
        }
      }
      catch
      {
        return new List<T>();
      }
    }

    public static byte[] ToByteArray<T>(IList<T> values) where T : class
    {
      if (values == null)
      {
        return null;
      }
      BinaryFormatter formatter = new BinaryFormatter();
      using (MemoryStream stream = new MemoryStream())
      {
        formatter.Serialize(stream, values);
        return stream.ToArray();
      }
    }

    private sealed class RestrictedTypesBinder : SerializationBinder
    {
      private static readonly string[] AllowedSystemNamespaces = { "System", "System.Collections", "System.Collections.Generic", "System.Globalization" };

      private readonly Assembly m_allowedAssembly;

      public RestrictedTypesBinder(Assembly allowedAssembly)
      {
        m_allowedAssembly = allowedAssembly;
      }

      public override Type BindToType(string assemblyName, string typeName)
      {
        Type type = Type.GetType(typeName + ", " + assemblyName, ResolveAssembly, null, false);
        if (type == null || !IsAllowed(type))
        {
          throw new SerializationException("Type is not allowed: " + typeName);
        }
        return type;
      }

      private bool IsAllowed(Type type)
      {
        if (type.Assembly == m_allowedAssembly)
        {
          return true;
        }
        // A core-library type passes only if its namespace equals a listed one exactly, so
        // System.IO is rejected, and it never passes if it is a delegate.
        return type.Assembly == typeof(object).Assembly
          && !typeof(Delegate).IsAssignableFrom(type)
          && type.FullName != "System.DelegateSerializationHolder"
          && AllowedSystemNamespaces.Contains(type.Namespace);
      }

      private static Assembly ResolveAssembly(AssemblyName name)
      {
        // This prefers an already loaded assembly with the same simple name, whatever its version,
        // and falls back to Assembly.Load.
        return AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name.Name) ?? Assembly.Load(name);
      }
    }
  }
}

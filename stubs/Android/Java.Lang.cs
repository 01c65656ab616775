// Stands in for Java.Lang of Mono.Android: the Java base object, Java exceptions and Class names.
using System;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public void Dispose()
        {
        }
    }

    public class Exception : System.Exception
    {
    }

    public class Class : Object
    {
        public string Name { get; private set; }

        // Java names packages in lower case: Android.Nfc.Tech.Ndef -> android.nfc.tech.Ndef.
        public static Class FromType(Type type)
        {
            return new Class { Name = type.Namespace.ToLowerInvariant() + "." + type.Name };
        }
    }
}

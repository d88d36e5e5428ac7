// Stand-in for the engine's Java class proxy (UnityEngine). Two static fields exist on the Java
// side: "currentActivity" of the player class (the activity stand-in) and "COMMON_PATH" of the
// app's constants class (AndroidHost.CommonPath); any other field is missing, as Java would say.
using System;

namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        private readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        /// <summary>Reads a static field of the class.</summary>
        public T GetStatic<T>(string fieldName)
        {
            object value;
            if (fieldName == "currentActivity")
            {
                value = AndroidHost.Activity;
            }
            else if (fieldName == "COMMON_PATH")
            {
                value = AndroidHost.CommonPath;
            }
            else
            {
                throw new InvalidOperationException("No static field " + fieldName + " in " + className + ".");
            }
            return (T)value;
        }
    }
}

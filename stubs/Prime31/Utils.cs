// Stand-in for Prime31's Utils helper (plain code): logObject prints an object, a dictionary or a
// list in readable form on the console.
using System.Collections;
using System.Text;
using UnityEngine;

namespace Prime31
{
    public static class Utils
    {
        public static void logObject(object obj)
        {
            StringBuilder sb = new StringBuilder();
            Append(sb, obj);
            Debug.Log(sb.ToString());
        }

        private static void Append(StringBuilder sb, object obj)
        {
            if (obj == null)
            {
                sb.Append("null");
            }
            else if (obj is string)
            {
                sb.Append(obj);
            }
            else if (obj is IDictionary)
            {
                sb.Append('{');
                bool first = true;
                foreach (DictionaryEntry e in (IDictionary)obj)
                {
                    if (!first)
                        sb.Append(", ");
                    first = false;
                    sb.Append(e.Key).Append(": ");
                    Append(sb, e.Value);
                }
                sb.Append('}');
            }
            else if (obj is IEnumerable)
            {
                sb.Append('[');
                bool first = true;
                foreach (object o in (IEnumerable)obj)
                {
                    if (!first)
                        sb.Append(", ");
                    first = false;
                    Append(sb, o);
                }
                sb.Append(']');
            }
            else
            {
                sb.Append(obj);
            }
        }
    }
}

// Stand-in for the Kochava attribution SDK: keeps no connection; each event is printed on the
// console with Debug.Log.
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public enum FireEventType
{
    EPS_LEVEL
}

public class FireEventParameters
{
    public FireEventParameters(FireEventType eventType)
    {
        this.eventType = eventType;
    }

    public FireEventType eventType { get; private set; }
    public string userId { get; set; }
    public string name { get; set; }
    public double duration { get; set; }
}

public static class Kochava
{
    public static void FireEvent(Hashtable properties)
    {
        StringBuilder sb = new StringBuilder("[Kochava] event");
        if (properties != null)
        {
            List<string> keys = new List<string>();
            foreach (object key in properties.Keys)
                keys.Add(key.ToString());
            keys.Sort(System.StringComparer.Ordinal);
            foreach (string key in keys)
                sb.Append(' ').Append(key).Append('=').Append(properties[key]);
        }
        Debug.Log(sb.ToString());
    }

    public static void FireEventStandard(FireEventParameters parameters)
    {
        Debug.Log("[Kochava] standard event " + parameters.eventType + " userId=" + parameters.userId + " name=" + parameters.name + " duration=" + parameters.duration);
    }
}

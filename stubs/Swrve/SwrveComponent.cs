// Stand-in for the Swrve analytics SDK (SwrveComponent / SwrveSDK): keeps no connection; each event
// the game reports is printed on the console with Debug.Log.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class SwrveComponent
{
    private static readonly SwrveComponent s_Instance = new SwrveComponent();

    /// <summary>The one component; never null.</summary>
    public static SwrveComponent Instance { get { return s_Instance; } }

    public SwrveSDK SDK = new SwrveSDK();
}

public class SwrveSDK
{
    public void Purchase(string item, string currency, int cost, int quantity)
    {
        Debug.Log("[Swrve] purchase item=" + item + " currency=" + currency + " cost=" + cost + " quantity=" + quantity);
    }

    public void CurrencyGiven(string givenCurrency, double amount)
    {
        Debug.Log("[Swrve] currency_given currency=" + givenCurrency + " amount=" + amount.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    public void NamedEvent(string name, Dictionary<string, string> payload = null)
    {
        StringBuilder sb = new StringBuilder("[Swrve] event ").Append(name);
        if (payload != null)
            foreach (KeyValuePair<string, string> p in payload)
                sb.Append(' ').Append(p.Key).Append('=').Append(p.Value);
        Debug.Log(sb.ToString());
    }
}

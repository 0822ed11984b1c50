/*
 * Unity component that shows a rules string in a UI Text element.
 */
using UnityEngine;
using UnityEngine.UI;

public class CLudoRules : MonoBehaviour
{
    public Text m_LudoRule;
    /// <summary>
    /// Each call replaces the shown text; m_LudoRule must be assigned first.
    /// </summary>
    public void Init(string Rule1)
    {
        m_LudoRule.text = Rule1;
    }
}

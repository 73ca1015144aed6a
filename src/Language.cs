using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Localised label of a Text: shows the Chinese or the English string; UseEnglish switches every label.
/// </summary>
[RequireComponent(typeof(Text))]
public class Language : MonoBehaviour
{
    public static bool UseEnglish;
    public string chinese;
    public string english;

    void OnEnable()
    {
        GetComponent<Text>().text = UseEnglish ? english : chinese;
    }

    /// <summary>
    /// Switches the label back on after something else wrote into the Text, and shows it again.
    /// </summary>
    public void Trige()
    {
        enabled = true;
        OnEnable();
    }
}

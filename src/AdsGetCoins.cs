/*
 * Spawns a copy of the given prefab and shows number in its AdsGetCoins text.
 */
using UnityEngine;

public class AdsGetCoins : MonoBehaviour
{
    public TextMesh text;

    public static void Instance(GameObject obj, int number)
    {
        GameObject popup = Instantiate(obj);
        popup.GetComponent<AdsGetCoins>().text.text = number.ToString();
    }
    
}

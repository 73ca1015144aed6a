/*
 * Level button whose lock state and stars are set from outside after Awake caches its parts.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelLock : MonoBehaviour
{

    public Button button;

    private Text number;
    private GameObject star;
    void Awake()
    {

        button = transform.GetComponent<Button>();
        number = transform.Find("Number").GetComponent<Text>();
        star = transform.Find("Star").gameObject;
    }


    public void unlock()
    {
        button.interactable = true;
        // Only the alpha changes, so the number keeps its colour but becomes fully opaque.
        number.color = new Color( number.color.r, number.color.g, number.color.b, 1);
    }


    public void setStar(int starNumber)
    {
        // Turns on the stars under Kuang1 through Kuang{starNumber}; none are hidden here, so
        // stars that are already lit stay lit.
        for (int i = 0; i < starNumber; i++)
        {
            transform.Find("Star").Find("Kuang" + (i + 1).ToString()).Find("star").gameObject.SetActive(true);
        }


    }

}

/*
 * Counts up and down from zero through UI calls, writing the count into buyNumText after each
 * change.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeBuyNum : MonoBehaviour
{
    private int buyNum;
    public Text buyNumText;

    public void AddNum()
    {
        buyNum++;
        RefreshNum();
    }

    public void DelNum()
    {
        // Keeps the count at zero or above; at zero the call does nothing, and the text is not
        // touched.
        if (buyNum >= 1)
        {
            buyNum--;
            RefreshNum();
        }
    }

    private void RefreshNum()
    {
        buyNumText.text = buyNum.ToString();
    }
}

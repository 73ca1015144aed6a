using UnityEngine;
using UnityEngine.UI;

public class BigMenuLock : MonoBehaviour
{

    public int UnlockIndex;
    // Start is called before the first frame update
    void Start()
    {

        // Equal counts as reached; checked once at Start only.
        if(GameDataManager.instance.gameData.MaxLevel<UnlockIndex)
        {
            GetComponent<Button>().interactable = false;
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}

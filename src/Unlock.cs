/*
 * Dismisses this panel: its children are destroyed and its image hidden at once, the object itself
 * 0.08 s later, and a ToolsManager action is chosen by number.FirstSingleLevel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Unlock : MonoBehaviour
{
    private GameObject logic;

    void Start()
    {
        logic = GameObject.Find("Logic");
    }

    void Update()
    {
    }


    public void Des()
    {
        StartCoroutine(wait());

        GameObject g = GameObject.Find("ToolsManager");

        // Level 3 calls UI_Hole, 4 calls UI_Del, 5 re-enables touching on the Logic object's
        // number component after 0.08 s; any other value does nothing more.
        switch (number.FirstSingleLevel)
        {
            case 3:
                g.GetComponent<ToolsManager>().UI_Hole();
                break;
            case 4:
                g.GetComponent<ToolsManager>().UI_Del();
                break;
            case 5:
                StartCoroutine(wait2());
                break;
        }
        foreach (Transform t in gameObject.transform)
        {
            Destroy(t.gameObject);
        }
        gameObject.GetComponent<Image>().enabled = false;
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.08f);

        Destroy(this.gameObject);
    }

    IEnumerator wait2()
    {
        yield return new WaitForSeconds(0.08f);
        logic.GetComponent<number>().cantouch = true;
    }
}

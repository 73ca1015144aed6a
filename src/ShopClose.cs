/*
 * Closes the shop. It hides the parent in the scene "MainLevel722" and destroys the parent in any
 * other scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShopClose : MonoBehaviour {
    void CLose()
    {
        if (SceneManager.GetActiveScene().name == "MainLevel722")
        {
            transform.parent.gameObject.SetActive(false);
        }
        else
        {
            Destroy(transform.parent.gameObject);
        }
    }
}

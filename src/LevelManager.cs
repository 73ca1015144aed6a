using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene flow between the menu and the games; it lives across scene loads. Levels are the scenes
/// "1" to "42" and levelIndex is 1-based; any other game scene is survival, whose best score is kept
/// after the 42 levels (levelIndex 43).
/// </summary>
public class LevelManager : MonoBehaviour
{
    public static LevelManager instance;
    public int levelIndex;
    public event Action OnSceneChange;
    string lastScene;

    public string nextLevelName { get { return (levelIndex + 1).ToString(); } }

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        SceneManager.sceneLoaded += SceneLoaded;
    }

    void OnDestroy()
    {
        SceneManager.sceneLoaded -= SceneLoaded;
    }

    void SceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (!int.TryParse(scene.name, out levelIndex))
            levelIndex = 43;
        number.FirstSingleLevel = levelIndex;
        // The achievement trackers carry on over a reload of the same scene and start over otherwise.
        AchieveMent.AchieveList notices = FindObjectOfType<AchieveMent.AchieveList>();
        if (notices != null)
            notices.ResetAchieve(scene.name == lastScene ? "Reload" : "Reset");
        lastScene = scene.name;
        if (OnSceneChange != null)
            OnSceneChange();
    }

    public void MenuToGame(string levelName)
    {
        SceneManager.LoadScene(levelName);
    }

    public void GameToMenu()
    {
        SceneManager.LoadScene("Menu");
    }
}

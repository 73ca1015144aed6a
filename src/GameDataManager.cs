/*
 * A singleton that owns the live GameData. In Awake it builds fresh defaults, stamps them with the
 * device identifier, and then loads game.dat from the persistent data path through XmlSaver. A
 * saved file replaces the defaults only when its key matches this device. If no file exists, the
 * defaults are saved at once.
 */
using UnityEngine;

public class GameDataManager : MonoBehaviour {
	public GameData gameData;
    public static GameDataManager instance;
    private readonly string dataFileName = "game.dat";
    XmlSaver xs = new XmlSaver();

    public void Awake()
	{
		gameData = new GameData();
        instance = this;
        // The key has to be set before Load, so the comparison below works and a first save
        // already carries it.
        gameData.key = SystemInfo.deviceUniqueIdentifier;
        Load();
    }
    /// <summary>
    /// 存储游戏数据
    /// </summary>
    public void Save()
    {

        string path = GetDataPath() + "/" + dataFileName;

        string xml = xs.SerializeObject(gameData, typeof(GameData));
        xs.CreateXML(path, xml);

    }
    /// <summary>
    /// 加载游戏数据,游戏初始化存的数据，在点击生存模式之后被游戏数据覆盖。因此加一个判断条件，为firstplay
    /// </summary>
    public void Load()
    {
        string path = GetDataPath() + "/" + dataFileName;

        if (xs.hasFile(path))
        {
            string xml = xs.LoadXML(path);
            GameData loaded = xs.DeserializeObject(xml, typeof(GameData)) as GameData;
            // When the keys differ, the fresh defaults stay in memory and the file on disk is left
            // unchanged until the next Save.
            if (loaded.key == gameData.key)//若存储的Key和当前设备相同，赋值，否则为无效
            {
                gameData = loaded;
            }
        }
        else if (gameData!=null)//游戏运行第一次保存Data
        {
            Save();
        }
    }


    /// <summary>
    /// 获取路径
    /// </summary>
    /// <returns></returns>
    static string GetDataPath()
    {
        // Both branches return the same persistent data path.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // "#real iOS device": the Documents folder of the app's data container, apart from the
            // read-only app bundle.
            return Application.persistentDataPath;
        }
        else
        {
            return Application.persistentDataPath;
        }
    }
}

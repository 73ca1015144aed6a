/*
 * Static file helpers that resolve each relative path under Application.persistentDataPath, joined
 * with a forward slash. Writers first call CheckAndCreateDirectory to build missing parent
 * folders. Text is written, appended, read and deleted; objects go through Newtonsoft JSON;
 * textures are stored as PNG. EncryptSave and DecryptLoad wrap JSON in AES keyed from the device
 * identifier. LoadAssetBundle and CopyFile differ: the first builds on Application.dataPath and
 * the second takes its paths as given.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.IO;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;
using System;

namespace Albevo
{
    public class DataSaver
    {
        /// <summary>
        /// 存储路径
        /// 这个路径是内部存储
        /// </summary>

        public static string GetCrossPlatformPath(string filePath)
        {
            // Relative paths use '/' as separator, e.g. "Data/save.json". The other helpers repeat
            // the same join inline.
            return Application.persistentDataPath + "/" + filePath;
        }

        /// <summary>
        /// 字符串写入文本
        /// </summary>
        public static void String2Txt(string s, string filePath)
        {
            // Appends s plus a line break, creating the file and its folders if needed. Existing
            // content is never overwritten.
            CheckAndCreateDirectory(filePath);
            filePath = Application.persistentDataPath + "/" + filePath;
            //如果对应路径文件不存在则创建
            StreamWriter sw;
            FileInfo fileInfo = new System.IO.FileInfo(filePath);
            if (!fileInfo.Exists)
            {
                //如果此文件不存在则创建
                sw = fileInfo.CreateText();
            }
            else
            {
                //如果此文件存在则打开
                sw = fileInfo.AppendText();
            }
            //写入
            sw.WriteLine(s);
            sw.Close();
        }
        /// <summary>
        /// 以文本格式写文件
        /// </summary>
        /// <param name="filePath">文件可写入的路径</param>
        /// <param name="content"> 写入文件的内容  </param>
        public static void CreateFile(string filePath, string content = "")
        {
            // FileMode.Create truncates an existing file, so the file holds only the new content.
            // Parent folders are created first, as in SaveData.
            CheckAndCreateDirectory(filePath);
            filePath = Application.persistentDataPath + "/" + filePath;
            //文件流信息
            FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);
            // Encoding.Default is used here, unlike the UTF-8 used by SaveData and by ReadFile's
            // OpenText. The two agree only where the default encoding is UTF-8.
            byte[] bytes = Encoding.Default.GetBytes(content);
            fs.Write(bytes, 0, bytes.Length);
            fs.Close();
        }
        /// <summary>
        /// 读取文本
        /// </summary>
        public static string ReadFile(string filePath)
        {
            filePath = Application.persistentDataPath + "/" + filePath;
            StreamReader sr;
            FileInfo fileInfo = new System.IO.FileInfo(filePath);
            // A missing file yields an empty string rather than an exception.
            if (fileInfo.Exists)
            {
                sr = fileInfo.OpenText();
            }
            else
            {
                return string.Empty;
            }
            string s = sr.ReadToEnd();
            sr.Close();
            return s;
        }
        /// <summary>
        /// 追加字符串
        /// </summary>
        public static void AppendFile(string filePath, string newLine)
        {
            // Behaves like String2Txt: creates folders and the file as needed, then adds newLine
            // plus a line break.
            CheckAndCreateDirectory(filePath);
            filePath = Application.persistentDataPath + "/" + filePath;
            StreamWriter sw;
            FileInfo fileInfo = new System.IO.FileInfo(filePath);
            if (!fileInfo.Exists)
            {
                //如果此文件不存在则创建
                sw = fileInfo.CreateText();
            }
            else
            {
                //如果此文件存在则打开
                sw = fileInfo.AppendText();
            }
            //以行的形式写入信息
            sw.WriteLine(newLine);
            sw.Close();
        }
        /// <summary>
        /// 删除一个文件
        /// </summary>
        public static void DeleteFile(string filePath)
        {
            // A missing file is ignored.
            filePath = Application.persistentDataPath + "/" + filePath;
            //判断文件是否存在
            if (File.Exists(filePath))
            {
                //如果存在则删除
                File.Delete(filePath);
            }
        }
        /// <summary>
        /// 删除一个目录
        /// 先删除目录中包含的文件
        /// </summary>
        public static void DeleteDirectory(string dirPath)
        {
            string dir = dirPath;
            dirPath = Application.persistentDataPath + "/" + dirPath;
            //判断文件夹是否存在
            if (Directory.Exists(dirPath))
            {
                // Only files directly in the folder are removed; the folder itself and any
                // subfolders stay. dir + file needs dirPath to end in '/', e.g. "Data/" +
                // "a.json".
                string[] files = GetFileNamesInDirectory(dir);    //找出 文件夹中的所有文件
                foreach (string file in files)
                {
                    DeleteFile(dir + file);                    //删除所有文件
                }
            }
        }
        /// <summary>
        ///读取txt文件中的所有行文字
        /// </summary>
        public static string[] ReadLines(string filePath)
        {
            filePath = Application.persistentDataPath + "/" + filePath;
            // Unlike ReadFile, a missing file gives null, so callers must check for it.
            if (File.Exists(filePath))
            {
                return File.ReadAllLines(filePath);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 检测目录是否存在，不存在则创建
        /// </summary>
        public static bool CheckAndCreateDirectory(string filePath)
        {
            // An existing file implies its folders exist, so this returns true without creating
            // anything. False only means the file was absent, even if folders were just made.
            if (ExistsFile(filePath))
            {
                return true;
            }
            // The last segment is the file name and is skipped. Example "Data/Save/game.json": n =
            // 2, so Data and then Data/Save are created if missing.
            string[] ss = filePath.Split('/');
            int n = ss.Length - 1;
            string dir = string.Empty;
            for (int i = 0; i < n; i++)
            {
                dir += ss[i];
                if (!Directory.Exists(Application.persistentDataPath + "/" + dir))
                {
                    Directory.CreateDirectory(Application.persistentDataPath + "/" + dir);
                }
                dir += "/";
            }
            return false;
        }
        /// <summary>
        /// 检测文件是否存在
        /// </summary>
        public static bool ExistsFile(string filePath)
        {
            filePath = Application.persistentDataPath + "/" + filePath;
            return File.Exists(filePath);
        }
        /// <summary>
        /// 获取指定目录中的文件名
        /// </summary>
        public static string[] GetFileNamesInDirectory(string dirPath, string searchPattern = null)
        {
            dirPath = Application.persistentDataPath + "/" + dirPath;
            Console.WriteLine(dirPath);
            //返回指定目录的文件全名，带路径
            string[] files = (searchPattern == null) ?
                Directory.GetFiles(dirPath) : Directory.GetFiles(dirPath, searchPattern);
            string[] names = new string[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                string path = files[i];
                // Keeps the text after the last '/'; a path with none is kept whole.
                int n = path.LastIndexOf('/');
                if (n == -1)
                {
                    names[i] = path;
                }
                else   //去除路径，只留下文件名
                {
                    names[i] = path.Substring(n + 1);
                }
            }
            return names;
        }

        public static Texture2D SaveRenderTexture(RenderTexture renderTex, string savePath)
        {
            // Pixels are read into a new texture, which is written as PNG and then returned.
            Texture2D t2d = ToTextrue2D(renderTex);
            SaveTexture2D(t2d, savePath);
            return t2d;
        }
        /// <summary>
        /// 序列化数据到本地
        /// </summary>
        public static void SaveData<T>(T data, string filePath)
        {
            CheckAndCreateDirectory(filePath);

            filePath = Application.persistentDataPath + "/" + filePath;

            byte[] datas = ToBytes(data);
            // FileMode.Create truncates, so a shorter save leaves no leftover bytes.
            FileStream fs = new FileStream(filePath, FileMode.Create);
            fs.Write(datas, 0, datas.Length);
            fs.Close();
        }
        public static T LoadData<T>(string filePath)
        {
            filePath = Application.persistentDataPath + "/" + filePath;

            // FileMode.Open throws if the file is missing.
            FileStream fs = new FileStream(filePath, FileMode.Open);
            StreamReader sr = new StreamReader(fs, Encoding.UTF8);

            // Closed before parsing, so a bad file does not leave the stream open.
            string json = sr.ReadToEnd();
            sr.Close();
            return FromJson<T>(json);
        }
        /// <summary>
        /// 数据转换为二进制
        /// </summary>
        public static byte[] ToBytes<T>(T type)
        {
            return Encoding.UTF8.GetBytes(ToJson(type));
        }
        public static Texture2D ToTextrue2D(RenderTexture renderTex)
        {
            int width = renderTex.width;
            int height = renderTex.height;

            Texture2D tex = new Texture2D(width, height, TextureFormat.ARGB32, false);
            // ReadPixels copies from the active render target, so this texture is made active for
            // the read. Afterwards active is left null, not restored to its earlier value.
            RenderTexture.active = renderTex;
            tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
            // Apply uploads the read pixels so the texture can be used for rendering.
            tex.Apply();
            RenderTexture.active = null;
            return tex;
        }
        /// <summary>
        /// 加载本地资源包
        /// </summary>
        public static IEnumerator LoadAssetBundle(string url)
        {
            // url is appended straight to dataPath, so it must begin with '/'. 5 is the cache
            // version passed to LoadFromCacheOrDownload. The method only runs when iterated as a
            // coroutine.
            url = "file://" + Application.dataPath + url;
            WWW www = WWW.LoadFromCacheOrDownload(url, 5);
            yield return www;
        }
        /// <summary>
        /// 拷贝文件
        /// </summary>
        public static void CopyFile(string regionFile, string newFile)
        {
            // Both paths are used as given, not under persistentDataPath.
            FileStream fs = new FileStream(regionFile, FileMode.Open);
            int length = (int)fs.Length;
            byte[] buffer = new byte[length];
            fs.Read(buffer, 0, length);
            fs.Close();

            // CreateNew throws if newFile already exists, so a copy never overwrites.
            fs = new FileStream(newFile, FileMode.CreateNew);
            fs.Write(buffer, 0, length);
            fs.Close();
        }
        /// <summary>
        /// 保存Texture2D
        /// </summary>
        public static void SaveTexture2D(Texture2D t2d, string path)
        {
            CheckAndCreateDirectory(path);
            path = Application.persistentDataPath + "/" + path;
            FileStream fs = new FileStream(path, FileMode.Create);
            byte[] bytes = t2d.EncodeToPNG();
            fs.Write(bytes, 0, bytes.Length);
            fs.Close();
        }
        /// <summary>
        /// 加载Texture2D
        /// </summary>
        public static Texture2D LoadTexture2D(string path)
        {
            path = Application.persistentDataPath + "/" + path;
            FileStream fs = new FileStream(path, FileMode.Open);
            int length = (int)fs.Length;
            byte[] bytes = new byte[length];
            fs.Read(bytes, 0, length);
            fs.Close();

            // The 128x128 size is a placeholder; LoadImage replaces it with the decoded image's
            // size.
            Texture2D t2d = new Texture2D(128, 128);
            t2d.LoadImage(bytes);
            t2d.Apply();
            return t2d;
        }
        /// <summary>
        /// 对象转Json字符串
        /// </summary>
        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
        /// <summary>
        /// Json字符串转对象
        /// </summary>
        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static object FromJson(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type);
        }
        /// <summary>
        /// Json格式字符串分解成字典
        /// </summary>
        public static Dictionary<string, object> JsonToDictionary(string json)
        {
            return JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
        }
        /// <summary>
        /// Json格式字符串分解成字典（该方法会对每一个键值进行检测，所有如果值可分解成字典，则会进行分解）
        /// </summary>
        public static Dictionary<string, object> JsonToDictionaries(string json)
        {
            Dictionary<string, object> dic = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
            var keys = new List<string>();
            foreach (var key in dic.Keys)
            {
                // Newtonsoft leaves nested objects as JObject. Those keys are gathered first
                // because the dictionary cannot be changed while its keys are being enumerated.
                if (dic[key] != null && dic[key].GetType().ToString() == "Newtonsoft.Json.Linq.JObject")
                {
                    keys.Add(key);
                }
            }
            foreach (var key in keys)
            {
                // Each nested object is turned back into JSON and parsed recursively, so
                // {"a":{"b":1}} gives dic["a"] as a dictionary holding b. Arrays stay as JArray.
                dic[key] = JsonToDictionaries(dic[key].ToString());
            }
            return dic;
        }
        /// <summary>
        /// 字典转Json格式字符串
        /// </summary>
        public static string DictionaryToJson(Dictionary<string, object> dic)
        {
            return JsonConvert.SerializeObject(dic);
        }


        public static void EncryptSave(object data, string filePath)
        {
            string jsonData = ToJson(data);

            // Key and IV are the first and last 16 characters of the device identifier. The
            // identifier must be at least 16 characters, and a file decrypts only where the same
            // identifier is reported.
            string deviceId = SystemInfo.deviceUniqueIdentifier;
            CreateFile(filePath, AESCrypt.Encrypt(jsonData, deviceId.Substring(0, 16), deviceId.Substring(deviceId.Length - 16, 16)));
        }


        public static T DecryptLoad<T>(string filePath)
        {
            string encrypted = ReadFile(filePath);
            string deviceId = SystemInfo.deviceUniqueIdentifier;
            // Key and IV must be derived exactly as in EncryptSave.
            string json = AESCrypt.Decrypt(encrypted,
deviceId.Substring(0, 16), deviceId.Substring(deviceId.Length - 16, 16));
            return FromJson<T>(json);
        }
        public static object DecryptLoad(string filePath, Type dataType)
        {
            string encrypted = ReadFile(filePath);
            string deviceId = SystemInfo.deviceUniqueIdentifier;
            string json = AESCrypt.Decrypt(encrypted,
deviceId.Substring(0, 16), deviceId.Substring(deviceId.Length - 16, 16));
            return FromJson(json, dataType);
        }






        /// <summary>
        /// 删除所有数据
        /// </summary>
        public static void DeleteAllData()
        {
            // Removes only files directly under Data/, then clears every PlayerPrefs key.
            DeleteDirectory("Data/");
            PlayerPrefs.DeleteAll();
        }
    }
}

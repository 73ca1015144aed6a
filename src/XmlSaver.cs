/*
 * Converts an object to an XML string and back with XmlSerializer for the given type, and writes,
 * reads and checks for files that hold such a string. Writing uses UTF-8 without a byte-order mark
 * and reading decodes UTF-8, so a string saved with CreateXML reads back the same through LoadXML.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Writes and reads GameDataManager's save as plain XML in a UTF-8 file.
/// </summary>
public class XmlSaver
{
    public string SerializeObject(object pObject, System.Type ty)
    {
        MemoryStream stream = new MemoryStream();
        XmlTextWriter writer = new XmlTextWriter(stream, new UTF8Encoding(false));
        new XmlSerializer(ty).Serialize(writer, pObject);
        return Encoding.UTF8.GetString(stream.ToArray());
    }

    public object DeserializeObject(string pXmlizedString, System.Type ty)
    {
        MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(pXmlizedString));
        return new XmlSerializer(ty).Deserialize(stream);
    }

    public void CreateXML(string fileName, string thisData)
    {
        File.WriteAllText(fileName, thisData, new UTF8Encoding(false));
    }

    public string LoadXML(string fileName)
    {
        return File.ReadAllText(fileName, Encoding.UTF8);
    }

    public bool hasFile(string fileName)
    {
        return File.Exists(fileName);
    }
}

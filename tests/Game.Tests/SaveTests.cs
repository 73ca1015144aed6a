/*
 * Covers saving: GameDataManager writes game.dat under the data folder and reads it back for each
 * device. DataSaver provides encrypted and plain file helpers and a JSON splitter, and MyMathf
 * converts numbers to and from numerals. Start resets the engine, sets the device id and runs one
 * Menu frame, which stands for a fresh launch; afterwards Data holds whatever was loaded for that
 * device. The nested Record class is the small payload serialized by the DataSaver tests.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Albevo;
using Stubs;
using Xunit;

public class SaveTests : TestEnv
{
    class Record { public int coins; public string name; }

    static GameData Start(string device)
    {
        Engine.Reset();
        Engine.DeviceId = device;
        Engine.LoadScene("Menu");
        Engine.Frame();
        return Data;
    }

    // MAIN_TEST

    [Fact]
    public void ProgressComesBackOnTheNextStartAndAnotherDevicesSaveIsReplaced()
    {
        GameData data = Start("device-a-000000000000000000000001");
        data.Coins = 250;
        data.levelStar[4] = 3;
        GameDataManager.instance.Save();
        // Starting again with the same device id brings back 250 coins and 3 stars in slot 4.
        data = Start("device-a-000000000000000000000001");
        Assert.Equal(new[] { 250, 3 }, new[] { data.Coins, data.levelStar[4] });

        string file = Path.Combine(dataDir, "game.dat");
        // A different device starts at zero, and the file keeps device A's key until the next Save
        // rewrites it under device B's key.
        data = Start("device-b-000000000000000000000002");
        Assert.Equal(new[] { 0, 0 }, new[] { data.Coins, data.levelStar[4] });
        Assert.Contains("<key>device-a-000000000000000000000001</key>", File.ReadAllText(file));
        GameDataManager.instance.Save();
        Assert.Contains("<key>device-b-000000000000000000000002</key>", File.ReadAllText(file));
    }

    [Fact]
    public void EncryptedSaveReadsBackOnlyWithTheSameDeviceKey()
    {
        Engine.DeviceId = "device-aaaaaaaaaaaaaaaaaaaa-1111";
        DataSaver.EncryptSave(new Record { coins = 42, name = "x" }, "Keys/s.dat");
        // The field name must not appear in the file, so the JSON is not stored in readable form.
        Assert.DoesNotContain("coins", File.ReadAllText(Path.Combine(dataDir, "Keys/s.dat")));
        Assert.Equal(42, DataSaver.DecryptLoad<Record>("Keys/s.dat").coins);
        Assert.Equal("x", ((Record)DataSaver.DecryptLoad("Keys/s.dat", typeof(Record))).name);

        Engine.DeviceId = "device-bbbbbbbbbbbbbbbbbbbb-2222";
        // A different device id gives a different key, and decryption throws.
        Assert.ThrowsAny<CryptographicException>(() => DataSaver.DecryptLoad<Record>("Keys/s.dat"));
    }

    [Fact]
    public void FolderHelpersCreateParentsAndDeleteOnlyTopFiles()
    {
        // For a file that does not exist yet, this returns false but still creates the parent
        // folders.
        Assert.False(DataSaver.CheckAndCreateDirectory("Data/Save/a.json"));
        Assert.True(Directory.Exists(Path.Combine(dataDir, "Data/Save")));
        Assert.False(File.Exists(Path.Combine(dataDir, "Data/Save/a.json")));
        DataSaver.SaveData(new Record { coins = 3 }, "Data/Save/a.json");
        Assert.True(DataSaver.CheckAndCreateDirectory("Data/Save/a.json"));
        Assert.Equal(3, DataSaver.LoadData<Record>("Data/Save/a.json").coins);

        DataSaver.CreateFile("Data/top.txt", "t");
        // DeleteDirectory removes only the files directly inside Data/; the file in its Save
        // subfolder stays.
        DataSaver.DeleteDirectory("Data/");
        Assert.False(DataSaver.ExistsFile("Data/top.txt"));
        Assert.True(DataSaver.ExistsFile("Data/Save/a.json"));
    }

    [Fact]
    public void JsonToDictionariesSplitsNestedObjectsButNotArrays()
    {
        // Nested objects become Dictionary<string, object> at each level, while arrays stay
        // JArray, numbers come back as long and null stays null.
        var dic = DataSaver.JsonToDictionaries("{\"a\":{\"b\":{\"c\":1},\"d\":\"e\"},\"l\":[{\"x\":1}],\"n\":2,\"z\":null}");
        var a = Assert.IsType<Dictionary<string, object>>(dic["a"]);
        Assert.Equal(1L, Assert.IsType<Dictionary<string, object>>(a["b"])["c"]);
        Assert.Equal("e", a["d"]);
        Assert.IsType<Newtonsoft.Json.Linq.JArray>(dic["l"]);
        Assert.Equal(2L, dic["n"]);
        Assert.Null(dic["z"]);
    }

    [Theory]
    [InlineData(1, "I")]
    [InlineData(4, "IV")]
    [InlineData(9, "IX")]
    [InlineData(1994, "MCMXCIV")]
    [InlineData(2018, "MMXVIII")]
    [InlineData(3999, "MMMCMXCIX")]
    [InlineData(0, "O")]
    [InlineData(4000, "O")]
    public void RomanNumeralsCoverOneTo3999(int n, string roman)
    {
        Assert.Equal(roman, MyMathf.ToGreekNumerals(n));
    }

    [Theory]
    [InlineData("I", 1)]
    [InlineData("IV", 4)]
    [InlineData("XIV", 14)]
    [InlineData("XVIII", 18)]
    [InlineData("XIX", 0)]
    public void GreekValueReadsOnlyUppercaseOneTo18(string roman, int n)
    {
        Assert.Equal(n, MyMathf.GetGreekValue(roman));
    }
}

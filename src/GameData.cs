/*
 * Holds everything that is saved between sessions, and GameDataManager writes it out as XML.
 * ToolNumber keeps the per-tool counts and sets dmg2 and guanghua to 100 and the rest to 0. The
 * GameData constructor first resets flags, coins and the level, star and achievement arrays to a
 * fresh-game state. It then hands itself to LevelIndex.InitData and sets the two time strings.
 */
using UnityEngine;
using System;

public class ToolNumber
{
    public ToolNumber()
    {
        chuantou = 0;
        tunshi = 0;
        boom = 0;
        dmg2 = 100;
        chuansong = 0;
        dingshi = 0;
        guanghua = 100;
        dianchang = 0;
        chili = 0;
    }
    public int chuantou;
    public int tunshi;
    public int boom;
    public int dmg2;//数值与mul_火力 一样
    public int chuansong;
    public int dingshi;
    public int guanghua;//数值与matCalculate 第2个 1 一样
    public int dianchang;
    public int chili;
}
public class GameData{
    public enum PriceEveryDay
    {
        price_1, price_2, price_3, price_4
    }

    public GameData()
    {
        priceState = PriceEveryDay.price_1;
        survivalScore = 0;
        // The field initializers below have already run before this body, so SmallLevelLock,
        // toolsUnlock and LevelUnlock already exist when these loops reset them.
        for (int i = 0; i < SmallLevelLock.Length; i++)
        {
            SmallLevelLock[i] = false;
        }
        toolsNumber = new ToolNumber();
        MaxLevel = 0;
        for (int i = 0; i < toolsUnlock.Length; i++)
        {
            toolsUnlock[i] = false;
        }
        for (int i = 0; i < LevelUnlock.Length; i++)
        {
            LevelUnlock[i] =false;
        }
        Coins = 0;
        survivalLevelCount = 0;
        firstPlaySurvival = true;
        // levelScore and levelStar get 43 entries each, the same count as SmallLevelLock.
        levelScore = new int[43];
        starsExist = new bool[54];
        for (int i = 0; i < this.starsExist.Length;i++)//箭头星星
            starsExist[i] = true;
        levelStar = new int[43];

        // This runs after every array above has been allocated, so InitData receives a fully built
        // object.
        LevelIndex.InitData(this); 
        // Both times start from a fixed long-past date, formatted as a string in the current
        // culture.
        ClickTime = (new DateTime(1997, 11, 9)).ToString();
        ShareTime = (new DateTime(1997, 11, 9)).ToString();
        Achieve = new bool[50];
        for (int i = 0; i < Achieve.Length; i++)
        {
            Achieve[i] = false;
        }
    }
    public long survivalScore;
    public string key;
    public bool firstPlay = true;//是否有开始过战局 ，战局中有生命，有星星。所以当强制break回到主场景之后再打开是不在“继续”处显示星星的

    public int Coins;
    public int MaxLevel;
    public bool[] LevelUnlock = new bool[3];
    public bool[] SmallLevelLock = new bool[43];

    public ToolNumber toolsNumber;

    public bool[] toolsUnlock = new bool[4];
    public int[] levelScore;            //每一关的分数
    public int[] levelStar;             //每一关的三星数目
    public bool[] starsExist;//52为6-2-1 即，6-2 第1颗星星，未获得代表第0颗星星
    public bool firstPlaySurvival;///游戏打开后第一次进入生存模式需要的初始化数据，在生存模式中Load数据，生存数据覆盖了初始数据
    public string ClickTime;
    public string ShareTime;
    /// <summary>
    /// RankScores is never allocated here, so it stays null until something assigns it.
    /// </summary>
    public int[] RankScores;
    public int survivalLevelCount;
    public bool[] Achieve;
    /// <summary>
    /// prriceEveryDay is not set in the constructor and keeps its default of 0.
    /// </summary>
    public int prriceEveryDay;
    public PriceEveryDay priceState;// 每一天的打折的状态
}

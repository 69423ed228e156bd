/*
 * Holds static helpers for the whole game: the introduction text, a two-way mapping between
 * enm_Products and the Chinese names shown to the player, the display order of products, a random
 * price per product, and the shared storage size and purchase count. Screens and enums are linked
 * through these names. enm_Products_To_String and enm_Products_From_String use the same sixteen
 * strings, so a name produced by one converts back to the same product through the other.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// 游戏类
/// </summary>
partial class BlackMarket
{
    /// <summary>
    /// Introductory text for the player; it states the starting cash, the two debts, the loan's
    /// daily 10% interest and the 100-day limit.
    /// </summary>
    public static string initMsg
    {
        get
        {
            return "你扮演一位从外地来郑州求生的青年, 一开始有2000元钱, 同时还有5000元的高利贷和100万元的欠款, 高利贷每天的利息是前一天的10%, 100万元的欠款没有利息,但必须在100天后归还, 你将在郑州度过这惊心动魄的100天: 郑州的黑市上有各种各样的物品,并且这些物品的价格每天都会变化,你要巧妙地低买高卖赚取差价, 在挣钱之余,你也必须关注自己的健康情况和名声, 如果名声不好, 将有可能碰到一系列的困难. 一旦你了解了每种物品的行情,你就可以纵横黑市,无往而不利,不仅还清欠款, 而且从此彻底改变自己的命运,走上牛B哄哄的富豪之路,为了生存, 加油吧~~";
        }
    }
    /// <summary>
    /// Returns an empty string for any value outside the sixteen declared products.
    /// </summary>
    public static string enm_Products_To_String(enm_Products pro)
    {
        string str="";
        if (pro == enm_Products.Vcd) str = "盗版光盘";
        else if (pro == enm_Products.toy) str = "进口玩具";
        else if (pro == enm_Products.jujube) str = "孟庄大枣";
        else if (pro == enm_Products.gun) str = "仿真手枪";
        else if (pro == enm_Products.girl) str = "未成年少女";
        else if (pro == enm_Products.cosmetic) str = "伪劣化妆品";
        else if (pro == enm_Products.cigarette) str = "进口香烟";
        else if (pro == enm_Products.cellPhone) str = "水货手机";
        else if (pro == enm_Products.car) str = "德国走私汽车";
        else if (pro == enm_Products.book) str = "李银河论文集";
        else if (pro == enm_Products.beer) str = "假酒";
        else if (pro == enm_Products.glasses) str = "仿制眼镜";
        else if (pro == enm_Products.house) str = "闹鬼二手房";
        else if (pro == enm_Products.Tv) str = "创维电视";
        else if (pro == enm_Products.motorBike) str = "无牌摩托车";
        else if (pro == enm_Products.food) str = "劣质小食品";
        return str;
    }
    /// <summary>
    /// A string that matches none of the names falls back to Vcd, the same result that Vcd's own
    /// name gives.
    /// </summary>
    public static enm_Products enm_Products_From_String(string pro)
    {
        enm_Products retPro = enm_Products.Vcd;
        if (pro == "盗版光盘") retPro = enm_Products.Vcd;
        else if (pro == "进口玩具") retPro = enm_Products.toy;
        else if (pro == "孟庄大枣") retPro = enm_Products.jujube;
        else if (pro == "仿真手枪") retPro = enm_Products.gun;
        else if (pro == "未成年少女") retPro = enm_Products.girl;
        else if (pro == "伪劣化妆品") retPro = enm_Products.cosmetic;
        else if (pro == "进口香烟") retPro = enm_Products.cigarette;
        else if (pro == "水货手机") retPro = enm_Products.cellPhone;
        else if (pro == "德国走私汽车") retPro = enm_Products.car;
        else if (pro == "李银河论文集") retPro = enm_Products.book;
        else if (pro == "假酒") retPro = enm_Products.beer;
        else if (pro == "仿制眼镜") retPro = enm_Products.glasses;
        else if (pro == "闹鬼二手房") retPro = enm_Products.house;
        else if (pro == "创维电视") retPro = enm_Products.Tv;
        else if (pro == "无牌摩托车") retPro = enm_Products.motorBike;
        else if (pro == "劣质小食品") retPro = enm_Products.food;
        return retPro;
    }
    /// <summary>
    /// 这里定义了物品的顺序
    /// </summary>
    public static IList<enm_Products> Products
    {
        get
        {
            // A new list is built on every read, so changes one caller makes are not seen by
            // others; each of the sixteen products appears once.
            IList<enm_Products> ls = new List<enm_Products>();
            ls.Add(enm_Products.beer);
            ls.Add(enm_Products.book);
            ls.Add(enm_Products.car);
            ls.Add(enm_Products.cellPhone);
            ls.Add(enm_Products.cigarette);
            ls.Add(enm_Products.cosmetic);
            ls.Add(enm_Products.girl);
            ls.Add(enm_Products.gun);
            ls.Add(enm_Products.jujube);
            ls.Add(enm_Products.toy);
            ls.Add(enm_Products.Vcd);
            ls.Add(enm_Products.glasses);
            ls.Add(enm_Products.house);
            ls.Add(enm_Products.Tv);
            ls.Add(enm_Products.motorBike);
            ls.Add(enm_Products.food);
            return ls;
        }
    }
    private static Random _random = new Random();
    /// <summary>
    /// 给定一种物品,返回它的价格,然后将它作为字串
    /// </summary>
    public static string GetPrice(enm_Products pro)
    {
        int iMin = 0;
        int iMax = 0;
        // A new generator is seeded from the shared _random on each call, so calls in quick
        // succession do not start from the same time-based seed.
        Random rnd = new Random(_random.Next());
        if (pro == enm_Products.Vcd)
        {
            iMin = 1;
            iMax = 100;
        }
        else if (pro == enm_Products.toy)
        {
            iMin = 100;
            iMax = 300;
        }
        else if (pro == enm_Products.jujube)
        {
            iMin = 700;
            iMax = 2000;
        }
        else if (pro == enm_Products.gun)
        {
            iMin = 200;
            iMax = 500;
        }
        else if (pro == enm_Products.girl)
        {
            iMin = 100;
            iMax = 150000;
        }
        else if (pro == enm_Products.cosmetic)
        {
            iMin = 100;
            iMax = 300;
        }
        else if (pro == enm_Products.cigarette)
        {
            iMin = 300;
            iMax = 800;
        }
        else if (pro == enm_Products.cellPhone)
        {
            iMin = 1000;
            iMax = 7000;
        }
        else if (pro == enm_Products.car)
        {
            iMin = 80000;
            iMax = 150000;
        }
        else if (pro == enm_Products.book)
        {
            iMin = 3000;
            iMax = 8000;
        }
        else if (pro == enm_Products.beer)
        {
            iMin = 200;
            iMax = 500;
        }
        else if (pro == enm_Products.glasses)
        {
            iMin = 80;
            iMax = 200;
        }
        else if (pro == enm_Products.house)
        {
            iMin = 100000;
            iMax = 200000;
        }
        else if (pro == enm_Products.Tv)
        {
            iMin = 4000;
            iMax = 8000;
        }
        else if (pro == enm_Products.motorBike)
        {
            iMin = 2000;
            iMax = 8000;
        }
        else if (pro == enm_Products.food)
        {
            iMin = 1;
            iMax = 100;
        }
        // Random.Next excludes its upper bound, so Vcd yields 1 to 99 and house yields 100000 to
        // 199999.
        return rnd.Next(iMin, iMax).ToString();
    }

    /// <summary>
    /// Matches by display name, so ls must hold strings from enm_Products_To_String; an empty list
    /// gives false.
    /// </summary>
    public static bool isProduct_InList(enm_Products pro,IList<string> ls)
    {
        string str=enm_Products_To_String(pro);
        for (int i=0;i<ls.Count;i++)
        {
            if (str == ls[i]) return true;
        }
        return false;
    }
    /// <summary>
    /// 房间大小, 也就是 仓库大小
    /// </summary>
    private static int _roomLen = 100;
    /// <summary>
    /// Static, so every part of the game sees one value, which starts at 100; the setter accepts
    /// any number without a range check.
    /// </summary>
    public static int RoomLen
    {
        get { return _roomLen; }
        set { _roomLen = value; }
    }
    private static int _buyLen = 0;
    /// <summary>
    /// Shared static count starting at 0, with no range check in the setter.
    /// </summary>
    public static int BuyLen
    {
        get { return _buyLen; }
        set { _buyLen = value; }
    }
}

/*
 * Declares the row shapes of the YKQ configuration tables as classes nested in an otherwise empty
 * container, so other code names them as ConfigDefYKQ.YKQStory and so on. Each class is a
 * [Serializable] set of public fields with no logic of its own. Unity's serializer reads such
 * fields by name, so renaming a field changes the key it is read from. YKQStory embeds the
 * portrait and answer classes as lists, and several fields hold structured values as plain strings
 * whose format is settled wherever they are read.
 */
using System.Collections.Generic;

public class ConfigDefYKQ
{
    #region 剧情事件
    /// <summary>
    /// A flat row with three groups of fields: identity and timing, then base stat values, then
    /// add-prefixed values.
    /// </summary>
    [System.Serializable]
    public class YKQAffairInfo
    {
        public int id;
        public int poolid;
        public int type;
        public int isbg;
        public int isremove;
        public int type2;
        public int first;
        public int time;
        public int timetype;
        public int prekey;
        public int lastkey;
        public int effecttime;
        public string tile;
        public string desc;
        public string finishdesc;

        /// <summary>
        /// Each of these stats except power has an add-prefixed counterpart below, for example
        /// health with addhealth and hot with addhot; there is no addpower.
        /// </summary>
        public int power;
        public int money;
        public int health;
        public int heart;
        public int talent;
        public int charm;
        public int theart;
        public int hot; //热度
        public int favor;

        public int addhealth;
        public int addheart;
        public int addmoney;
        public int addtalent;
        public int addcharm;
        public int addtheart;
        public int addfavor;
        public int addhot;
        public int repeat;
        public int isvideo;
        public string icon;
        /// <summary>
        /// Unlike the int time and effecttime, these two limits are strings, so any range they hold
        /// is parsed from text by the code that reads them.
        /// </summary>
        public string daylimit;
        public string timelimit;
    }
    #endregion

    #region 剧情节点
    /// <summary>
    /// Requirement fields are need plus a stat name, covering money, health, heart, talent, charm,
    /// theart and hot but not favor or power; par and ifTask are strings, so any condition they
    /// carry is encoded as text.
    /// </summary>
    [System.Serializable]
    public class YKQMainStory
    {
        public int id;
        public int type;
        public string par;
        public int needTarget;
        public int needTalent;
        public int needHealth;
        public int needHeart;
        public int needCharm;
        public int needTheart;
        public int needMoney;
        public int needHot;
        public string ifTask;
        public int phase;
    }
    #endregion

    #region 剧情对话
    /// <summary>
    /// One dialogue entry that carries its portraits and answer choices inline as lists of the
    /// classes below. Those element classes must also be [Serializable], or Unity's serializer
    /// would not fill the lists.
    /// </summary>
    [System.Serializable]
    public class YKQStory
    {
        public int id;
        public string bg;
        public List<YKQStoryPortrait> face;
        /// <summary>
        /// Each sound (bgm, voice, audio) is a name string paired with its own float delay field.
        /// </summary>
        public string bgm;
        public float bgmdelay;
        public string voice;
        public float voicedelay;
        public string audio;
        public float audiodelay;
        public int preid;
        public int nextid;
        public string name;
        public string namepos;
        public string namecolor;
        public string text;
        public int textpos;
        public string textposoffset;
        public string textoffset;
        public int textalignment;
        public bool textmask;
        public bool textoutline;
        public string textoutlinecolor;
        public float textduration;
        public string video;
        /// <summary>
        /// Video timing uses int frame numbers plus a double startTime, which keeps more precision
        /// than the float delays above.
        /// </summary>
        public int startframe;
        public int endframe;
        public double startTime;
        public bool pausehide;
        public List<YKQStoryChooseAnswer> textselect;
    }
    #endregion

    #region 对话面板
    /// <summary>
    /// Element type of YKQStory.face; offset is a string, so a position must be parsed from text.
    /// </summary>
    [System.Serializable]
    public class YKQStoryPortrait
    {
        public string name;
        public string offset;
        public bool mask;
    }
    #endregion

    #region 回答信息面板
    /// <summary>
    /// Element type of YKQStory.textselect; func and result are strings resolved by whatever code
    /// reads them.
    /// </summary>
    [System.Serializable]
    public class YKQStoryChooseAnswer
    {
        public int id;
        public string text;
        public string func;
        public string result;
    }
    #endregion

    #region 物品使用
    [System.Serializable]
    public class YKQEquip
    {
        public int id;
        public int effect;
        public int value;
        public int type;
        public int video;
        public int mode;
        public int useType;
        public string name;
        public string des;
        public string icon;
    }
    #endregion

    #region 视频管理
    [System.Serializable]
    public class YKQVideo
    {
        public int id;
        public int videotype;

        public string name;
        public int mode;
        public int price;
        public int money;
        public string icon;
        public float size;
        public int itemnum;
        public int itemid;
        public string desc;

        public int version;

        public string title;
        public int realsize;
    }
    #endregion

    #region 签到
    [System.Serializable]
    public class YKQSignin
    {
        public int id;
        public int week;
        public int day;
        public int item;
        public int num;
        public int ifdouble;
        public string des;
        public string icon;
    }
    #endregion

    #region 周任务
    [System.Serializable]
    public class YKQWeekTask
    {
        public int id;
        public int type; //类型（1主线，2剧情线，3跳现场线）

        public int targettype;
        public int targettime;
        public string targetdesc;
        /// <summary>
        /// Kept as two separate strings, unlike the single int item and num of YKQSignin.
        /// </summary>
        public string items;
        public string nums;

        public string title;
        public string desc;
        public int eventid;
        public string eventdesc;
    }
    #endregion

    #region 兑换商店
    /// <summary>
    /// Holds prices twice: as ints (price, addprice) and as floats (priceUSD, addpriceUSD). Floats
    /// cannot represent most cent amounts exactly; 0.99, for example, is stored as a nearby binary
    /// value.
    /// </summary>
    [System.Serializable]
    public class YKQShop
    {
        public int id;
        public string payid;
        public string googlepayid;
        public int type;
        public int diamond;
        public int gold;
        public int firstblood;
        public string items;
        public int subtype;
        public int price;
        public int addprice;
        public int addmaxnum;
        public string icon;
        public string title;
        public string desc;
        public string desc2;

        public float priceUSD;
        public float addpriceUSD;
        public string iosID;
        public string androidID;
    }
    #endregion

    #region 剧情动态下载
    [System.Serializable]
    public class YKQStoryRes
    {
        public int id;
        public string name;
        public float size;

        public int version;
        public int type;
    }
    #endregion

    #region 服装
    [System.Serializable]
    public class YKQWardrobe
    {
        //换装类型，0为默认服装，1为钻石换装，2为金币换装， 3为关卡解锁换装
        public int id;
        public string name;
        public int buytype;
        public int price;
        public int money;
        public string icon;
        public int itemid;
        public int itemnum;
        public string title;
        public string playvideo;

        /// <summary>
        /// Four fixed fields rather than a list, so one row holds at most four audio names.
        /// </summary>
        public string audio1;
        public string audio2;
        public string audio3;
        public string audio4;
    }
    #endregion

    #region key:val
    /// <summary>
    /// A single settings object rather than a table row. Some flags are bool (isPlayFirstVideo,
    /// isOpenActivity) and others int (stroyReset, isExchange, isCloseGameLoadingBar), so each
    /// value must be written in the type its field declares.
    /// </summary>
    [System.Serializable]
    public class YKQBase
    {
        /// <summary>
        /// 开场监听对话ID
        /// </summary>
        public int storyID;
        public bool isPlayFirstVideo;
        /// <summary>
        /// 回忆解锁id
        /// </summary>
        public int huiYiUnlock;
        /// <summary>
        /// 开启使用功能id
        /// </summary>
        public int dailyUnlock;
        /// <summary>
        /// 开启使用功能类型（ 1-签到 2-任务 3-服装）
        /// </summary>
        public int dailyRunType;
        /// <summary>
        /// 开启使用功能图标
        /// </summary>
        public string dailyUnlockIcon;
        /// <summary>
        /// 剧情重置   1为重置
        /// </summary>
        public int stroyReset;
        /// <summary>
        /// 体力商店默认id
        /// </summary>
        public int powerShopID;
        /// <summary>
        /// 浮动弹窗商店id
        /// </summary>
        public int giftBagShopID;
        /// <summary>
        /// 剧情更换结局图标
        /// </summary>
        public string stroyLastIcon;
        /// <summary>
        /// 刷新体力值
        /// </summary>
        public int refreshPower;
        /// <summary>
        /// 打字机速度
        /// </summary>
        public float stroyContentPrintTime;
        /// <summary>
        /// 道具动态任务抽卡的体力值消耗
        /// </summary>
        public int eventPower;
        /// <summary>
        /// 是否开启面板活动动态控制[0-关闭 1-开启]
        /// </summary>
        public bool isOpenActivity;
        /// <summary>
        /// 进入换装界面自动切换服装 的间隔时间/Time
        /// </summary>
        public float wardrobeSelectInterval;
        /// <summary>
        /// 获取材料临时修改
        /// </summary>
        public int isExchange;
        /// <summary>
        /// 是否关闭游戏内loadingbar
        /// </summary>
        public int isCloseGameLoadingBar;
    }
    #endregion

    #region 引导
    /// <summary>
    /// Has no id field; guide, page and startType are the ints available to tell rows apart.
    /// </summary>
    [System.Serializable]
    public class YKQGuide
    {
        public int guide;
        public int skip;
        public int page;
        public string tip;
        public string effect;
        public string target;
        public string role;
        public bool isTargetClick;
        public bool isSkipToNext;
        /// <summary>
        /// 引导条件，0新手引导1重点引导2完成剧情解锁
        /// </summary>
        public int startType;
        public int isMask;
    }
    #endregion

    #region 日常功能物体类型
    [System.Serializable]
    public class YKQDaily
    {
        //0-签到 1-任务 2-服装
        public int type;
        //图片
        public string icon;
    }
    #endregion

    #region 剧情线预览
    [System.Serializable]
    public class YKQStroyLine
    {
        //序号
        public int index;
        //预览列表显示的序号
        public int ID;
        //显示剧情线预览图标
        public string icon;
        //显示剧情线预览tips
        public string tip;
        //上一个节点id
        public string previousID;
        //剧情走向类型(影响显示HE END 或者 BE END)
        public int stroyType;
        //剧情节点方案 0：提前出去约会 1：约会 2：赴约早了 3： 赴约迟到 4：失约
        public int type;
        //约会剧情 花费钱数 (只针对type == 1 起作用)
        public int money;
        //约会剧情 花费健康（只针对type == 1 起作用）
        public int health;
        //约会剧情 花费心情（只针对type == 1 起作用）
        public int heart;
        //约会剧情 花费才艺（只针对type == 1 起作用）
        public int talent;
        //约会剧情 花费魅力（只针对type == 1 起作用）
        public int charm;
        //约会剧情 花费芳心（只针对type == 1 起作用）
        public int girlHeart;
        //约会剧情 花费热度（只针对type == 1 起作用）
        public int hot;
        //约会剧情 花费好感度（只针对type == 1 起作用）
        public int favor;
        //约会剧情 花费的天数（只针对type == 1 起作用）
        public int day;
    }
    #endregion
}

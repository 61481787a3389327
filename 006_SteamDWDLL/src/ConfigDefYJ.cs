using System;
using System.Collections.Generic;

/// <summary>
/// Serializable config rows. The field names, including spellings such as stroy and tile, must
/// match the serialized keys, or those fields stay at their defaults.
/// </summary>
public class ConfigDefYJ
{
    #region 基础设定
    /// <summary>
    /// 基础设定
    /// </summary>
    [Serializable]
    public class YJBase
    {
        /// <summary>
        /// 首次进游戏的剧情ID
        /// </summary>
        public int storyID;
        /// <summary>
        /// 是否首次进游戏播放视频
        /// </summary>
        public bool isPlayFirstVideo;
        /// <summary>
        /// 首次进游戏播放视频的背景视频ID
        /// </summary>
        public int bgvideo;
        /// <summary>
        /// 会议室剧情解锁章节编号
        /// </summary>
        public int huiYiUnlock;
        /// <summary>
        /// 日常界面的解锁章节
        /// </summary>
        public int dailyUnlock;
        /// <summary>
        /// 日常界面执行的标记
        /// </summary>
        public int dailyRunType;
        /// <summary>
        /// 日常界面的解锁章节时显示的按钮资源
        /// </summary>
        public string dailyUnlockIcon;
        /// <summary>
        /// 故事剧情关卡重置时间
        /// </summary>
        public int stroyReset;
        /// <summary>
        /// 故事剧情关卡最新的图片
        /// </summary>
        public string stroyLastIcon;
        /// <summary>
        /// 刷新所需体力
        /// </summary>
        public int refreshPower;
        /// <summary>
        /// 故事剧情文字出现所需时间
        /// </summary>
        public float stroyContentPrintTime;
        /// <summary>
        /// 挑战需要的体力
        /// </summary>
        public int eventPower;
        /// <summary>
        /// 是否开启活动
        /// </summary>
        public bool isOpenActivity;
        /// <summary>
        /// 换装界面选择时可以间隔时间点击
        /// </summary>
        public float wardrobeSelectInterval;
        /// <summary>
        /// 是否要打开兑换功能
        /// </summary>
        public int isExchange;
        /// <summary>
        /// 体力购买对应商店的ID
        /// </summary>
        public int powerShopID;
        /// <summary>
        /// 礼包价值对应商店的ID
        /// </summary>
        public int giftBagShopID;
        /// <summary>
        /// 女主角ID值(配合邮件库的配置使用)
        /// </summary>
        public int heroineID;
        /// <summary>
        /// 鲜花道具值(配合邮件库的配置使用)
        /// </summary>
        public int flowerItemID;
        /// <summary>
        /// 经验道具的ID值(配合邮件库的配置使用)
        /// </summary>
        public int expItemID;
        /// <summary>
        /// 对应道具碎片的ID值(配合邮件库的配置使用)
        /// </summary>
        public int pieceID;
    }
    #endregion
    #region 事件相关的配置
    /// <summary>
    /// 事件信息
    /// </summary>
    [Serializable]
    public class YJEventInfo
    {
        /// <summary>
        /// ID
        /// </summary>
        public int id;
        /// <summary>
        /// 事件类型
        /// </summary>
        public int type;
        /// <summary>
        /// 开始场景
        /// </summary>
        public int scene;
        /// <summary>
        /// 标题
        /// </summary>
        public string tile;
        /// <summary>
        /// 描述
        /// </summary>
        public string desc;
        /// <summary>
        /// 图标
        /// </summary>
        public string icon;
    }

    /// <summary>
    /// 剧情条线
    /// </summary>
    [Serializable]
    public class YJStroyLine
    {
        /// <summary>
        /// 索引
        /// </summary>
        public int index;
        /// <summary>
        /// 剧情ID
        /// </summary>
        public int ID;
        /// <summary>
        /// 图标
        /// </summary>
        public string icon;
        /// <summary>
        /// 提示
        /// </summary>
        public string tip;
        /// <summary>
        /// 解锁前置剧情
        /// </summary>
        public string previousID;
        /// <summary>
        /// 后续剧情
        /// </summary>
        public string nextID;
        /// <summary>
        /// 剧情类型
        /// </summary>
        public int stroyType;
        /// <summary>
        /// 章节
        /// </summary>
        public int type;
        /// <summary>
        /// 要求好感度
        /// </summary>
        public int favor;
        /// <summary>
        /// 要求第几天
        /// </summary>
        public int day;
    }

    /// <summary>
    /// 剧情条目
    /// </summary>
    [Serializable]
    public class YJStory
    {
        /// <summary>
        /// ID值
        /// </summary>
        public int id;
        /// <summary>
        /// 剧情背景
        /// </summary>
        public string bg;
        /// <summary>
        /// 表情资源数组
        /// </summary>
        public List<YJStoryFace> face;
        /// <summary>
        /// 背景音乐
        /// </summary>
        public string bgm;
        /// <summary>
        /// 背景音乐延迟
        /// </summary>
        public float bgmdelay;
        /// <summary>
        /// 播放的人声
        /// </summary>
        public string voice;
        /// <summary>
        /// 人声播放延迟
        /// </summary>
        public float voicedelay;
        /// <summary>
        /// 播放的音效
        /// </summary>
        public string audio;
        /// <summary>
        /// 音效播放延迟
        /// </summary>
        public float audiodelay;
        /// <summary>
        /// 前面一条剧情
        /// </summary>
        public int preid;
        /// <summary>
        /// 下一条剧情
        /// </summary>
        public int nextid;
        /// <summary>
        /// 名字
        /// </summary>
        public string name;
        /// <summary>
        /// 名字的位置
        /// </summary>
        public string namepos;
        /// <summary>
        /// 名字的颜色
        /// </summary>
        public string namecolor;
        /// <summary>
        /// 文本内容
        /// </summary>
        public string text;
        /// <summary>
        /// 文本内容所在的位置[0-聊天对白 1-黑色的书本对白 2-白色的文本对白 3-默认在下方的文本 4-旁白 5-默认在下方的文本 6-提醒或提示]
        /// </summary>
        public int textpos;
        /// <summary>
        /// 对白窗口的位置偏移(仅针对textpos=3的剧情情况使用)
        /// </summary>
        public string textposoffset;
        /// <summary>
        /// 文本内容的偏移
        /// </summary>
        public string textoffset;
        /// <summary>
        /// 文本内容所在位置的对其模式
        /// </summary>
        public int textalignment;
        /// <summary>
        /// 是否要遮罩层
        /// </summary>
        public bool textmask;
        /// <summary>
        /// 是否要描边
        /// </summary>
        public bool textoutline;
        /// <summary>
        /// 描边的颜色
        /// </summary>
        public string textoutlinecolor;
        /// <summary>
        /// 文本出现的时间
        /// </summary>
        public float textduration;
        /// <summary>
        /// 视频播放的名字
        /// </summary>
        public string video;
        /// <summary>
        /// 视频开始的帧数
        /// </summary>
        public int startframe;
        /// <summary>
        /// 视频结束的帧数
        /// </summary>
        public int endframe;
        /// <summary>
        /// 开始播放的时间 (使用这个参数startframe默认无效)
        /// </summary>
        public double startTime;
        /// <summary>
        /// 暂停时是否要视频隐藏(注：视频背景要全覆盖下一张再使用)
        /// </summary>
        public bool pausehide;
        /// <summary>
        /// 选择项
        /// </summary>
        public List<YJStoryChoose> textselect;
        /// <summary>
        /// 发送微信等待数
        /// </summary>
        public int wechatwait;
    }
    /// <summary>
    /// 剧情里面表情信息
    /// </summary>
    [Serializable]
    public class YJStoryFace
    {
        /// <summary>
        /// 名字
        /// </summary>
        public string name;
        /// <summary>
        /// 偏移
        /// </summary>
        public string offset;
        /// <summary>
        /// 是否要添加遮罩
        /// </summary>
        public bool mask;
    }
    /// <summary>
    /// 剧情里面选择项
    /// </summary>
    [Serializable]
    public class YJStoryChoose
    {
        /// <summary>
        /// ID值
        /// </summary>
        public int id;
        /// <summary>
        /// 文本内容
        /// </summary>
        public string text;
        /// <summary>
        /// 函数名字
        /// </summary>
        public string func;
        /// <summary>
        /// 函数参数
        /// </summary>
        public string result;
    }
    /// <summary>
    /// 剧情里面视频信息
    /// </summary>
    [Serializable]
    public class YJVideo
    {
        /// <summary>
        /// ID值
        /// </summary>
        public int id;
        /// <summary>
        /// 视频类型
        /// </summary>
        public int videotype;
        /// <summary>
        /// 名字
        /// </summary>
        public string name;
        /// <summary>
        /// 模式
        /// </summary>
        public int mode;
        /// <summary>
        /// 价格钻石
        /// </summary>
        public int price;
        /// <summary>
        /// 价格RMB
        /// </summary>
        public int money;
        /// <summary>
        /// 图标
        /// </summary>
        public string icon;
        /// <summary>
        /// 文件大小
        /// </summary>
        public float size;
        /// <summary>
        /// 购买获得道具数量
        /// </summary>
        public int itemnum;
        /// <summary>
        /// 购买获得道具ID
        /// </summary>
        public int itemid;
        /// <summary>
        /// 描述
        /// </summary>
        public string desc;
        /// <summary>
        /// 资源加载对应版本
        /// </summary>
        public int version;
        /// <summary>
        /// 弹窗显示用的名字(比如：A-3章  特典影像)
        /// </summary>
        public string title;
        /// <summary>
        /// 视频真实大小
        /// </summary>
        public int realsize;
        /// <summary>
        /// 是否是内部包(1-是 0-否)
        /// </summary>
        public int local;
    }
    /// <summary>
    /// 剧情里面资源信息
    /// </summary>
    [Serializable]
    public class YJStoryRes
    {
        /// <summary>
        /// ID值
        /// </summary>
        public int id;
        /// <summary>
        /// 显示名字
        /// </summary>
        public string name;
        /// <summary>
        /// 大小
        /// </summary>
        public float size;
        /// <summary>
        /// 版本
        /// </summary>
        public int version;
        /// <summary>
        /// 类型
        /// </summary>
        public int type;
    }
    /// <summary>
    /// 装备
    /// </summary>
    [Serializable]
    public class YJEquip
    {
        /// <summary>
        /// ID
        /// </summary>
        public int id;
        /// <summary>
        /// 效果类型
        /// </summary>
        public int effect;
        /// <summary>
        /// 增加的值
        /// </summary>
        public int value;
        /// <summary>
        /// 装备类型
        /// </summary>
        public int type;
        /// <summary>
        /// 装备的对应类型的值
        /// </summary>
        public int typevalue;
        /// <summary>
        /// 模式[0-选择 1-自动 2-槽]
        /// </summary>
        public int mode;
        /// <summary>
        /// 使用类型
        /// </summary>
        public int useType;
        /// <summary>
        /// 名字
        /// </summary>
        public string name;
        /// <summary>
        /// 描述
        /// </summary>
        public string des;
        /// <summary>
        /// 图标
        /// </summary>
        public string icon;
    }
    /// <summary>
    /// 女主角装备信息
    /// </summary>
    [Serializable]
    public class YJGirlEquip
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID;
        /// <summary>
        /// 图标
        /// </summary>
        public string icon;
        /// <summary>
        /// 名字
        /// </summary>
        public string name;
        /// <summary>
        /// 描述
        /// </summary>
        public string des;
        /// <summary>
        /// 升级
        /// </summary>
        public string levelup;
        /// <summary>
        /// 称号
        /// </summary>
        public string label;
        /// <summary>
        /// 升级列表
        /// </summary>
        public List<YJGirlEquipLevelUp> levelUpList;
        /// <summary>
        /// 称号
        /// </summary>
        public List<YJGirlEquipLabel> labelList;

    }
    /// <summary>
    /// 女主角装备升级信息
    /// </summary>
    [Serializable]
    public class YJGirlEquipLevelUp
    {
        /// <summary>
        /// 等级
        /// </summary>
        public int level;
        /// <summary>
        /// 演技
        /// </summary>
        public int acting;
        /// <summary>
        /// 才艺
        /// </summary>
        public int talent;
        /// <summary>
        /// 身体能力
        /// </summary>
        public int exert;
    }
    /// <summary>
    /// 女主角等级名称
    /// </summary>
    [Serializable]
    public class YJGirlEquipLabel
    {
        /// <summary>
        /// 等级
        /// </summary>
        public int level;
        /// <summary>
        /// 称呼列表
        /// </summary>
        public List<int> labelIDList;
    }
    #endregion
    #region 商店系统
    /// <summary>
    /// 商店
    /// </summary>
    [Serializable]
    public class YJShop
    {
        /// <summary>
        /// ID
        /// </summary>
        public int id;
        /// <summary>
        /// 支付ID
        /// </summary>
        public string payid;
        /// <summary>
        /// Google支付需要的productId值
        /// </summary>
        public string googlepayid;
        /// <summary>
        /// 类型[1-钻石 2-金币 3-体力瓶子 4-场景 5-礼包]
        /// </summary>
        public int type;
        /// <summary>
        /// 获得钻石
        /// </summary>
        public int diamond;
        /// <summary>
        /// 获得金币
        /// </summary>
        public int gold;
        /// <summary>
        /// 首冲获得
        /// </summary>
        public int firstblood;
        /// <summary>
        /// 获得道具
        /// </summary>
        public string items;
        /// <summary>
        /// 子类型[当类型是场景时 1主线剧情 2-活动剧情 3-商城]
        /// </summary>
        public int subtype;
        /// <summary>
        /// 价格
        /// </summary>
        public int price;
        /// <summary>
        /// 递增价格
        /// </summary>
        public int addprice;
        /// <summary>
        /// 递增最大数量
        /// </summary>
        public int addmaxnum;
        /// <summary>
        /// 图标
        /// </summary>
        public string icon;
        /// <summary>
        /// 标题
        /// </summary>
        public string title;
        /// <summary>
        /// 描述1
        /// </summary>
        public string desc;
        /// <summary>
        /// 描述2
        /// </summary>
        public string desc2;
        /// <summary>
        /// 美元的价格
        /// </summary>
        public float priceUSD;
        /// <summary>
        /// 美元价格的增加值
        /// </summary>
        public float addpriceUSD;
        /// <summary>
        /// 对应苹果支付的ID
        /// </summary>
        public string iosID;
        /// <summary>
        /// 对应安卓支付的ID
        /// </summary>
        public string androidID;
    }
    #endregion
    #region 签到相关的
    /// <summary>
    /// 签到
    /// </summary>
    [Serializable]
    public class YJSign
    {
        /// <summary>
        /// ID值
        /// </summary>
        public int id;
        /// <summary>
        /// 需求提交
        /// </summary>
        public int week;
        /// <summary>
        /// 天数
        /// </summary>
        public int day;
        /// <summary>
        /// 道具ID
        /// </summary>
        public int item;
        /// <summary>
        /// 道具数量
        /// </summary>
        public int num;
        /// <summary>
        /// 双倍
        /// </summary>
        public int ifdouble;
        /// <summary>
        /// 描述
        /// </summary>
        public string des;
        /// <summary>
        /// 图标
        /// </summary>
        public string icon;
    }
    #endregion
    #region 建树系统
    /// <summary>
    /// 角色考量
    /// </summary>
    [Serializable]
    public class YJCharacter
    {
        /// <summary>
        /// ID值
        /// </summary>
        public int id;
        /// <summary>
        /// 名字
        /// </summary>
        public string name;
        /// <summary>
        /// 描述
        /// </summary>
        public string desc;
        /// <summary>
        /// 等级
        /// </summary>
        public int level;
        /// <summary>
        /// 品质[1-杰作 2-佳作 3-较好 4-及格 5-差]
        /// </summary>
        public int quality;
        /// <summary>
        /// 图标
        /// </summary>
        public string icon;
        /// <summary>
        /// 选中音效
        /// </summary>
        public string sound;
        /// <summary>
        /// 选中升级音效
        /// </summary>
        public string levelupsound;
        /// <summary>
        /// 选中开始音效
        /// </summary>
        public string selectsound;
        /// <summary>
        /// 选中结束时音效
        /// </summary>
        public string finishsound;
        /// <summary>
        /// 装备
        /// </summary>
        public string equip;
        /// <summary>
        /// 升级
        /// </summary>
        public string levelup;
        /// <summary>
        /// 称号
        /// </summary>
        public string label;
        /// <summary>
        /// 微信
        /// </summary>
        public string weixin;
        /// <summary>
        /// 电话
        /// </summary>
        public string phone;
        /// <summary>
        /// 合成
        /// </summary>
        public int composs;
        /// <summary>
        /// 分解
        /// </summary>
        public int broke;
        /// <summary>
        /// 数值
        /// </summary>
        public int number;
        /// <summary>
        /// 最大等级
        /// </summary>
        public int maxlevel;
        /// <summary>
        /// 聊天信息的背景图
        /// </summary>
        public string messagebgimage;
        /// <summary>
        /// 称号列表
        /// </summary>
        public List<int> labelList;
        /// <summary>
        /// 装备列表
        /// </summary>
        public List<int> equipList;
        /// <summary>
        /// 升级列表
        /// </summary>
        public List<YJCharacterLevelUp> levelUplist;
        /// <summary>
        /// 微信事件列表
        /// </summary>
        public List<YJCharacterWeiXinPhoneEvent> weiXinEventList;
        /// <summary>
        /// 电话时间列表
        /// </summary>
        public List<YJCharacterWeiXinPhoneEvent> phoneEventList;
    }
    /// <summary>
    /// 角色升级信息
    /// </summary>
    [Serializable]
    public class YJCharacterLevelUp
    {
        /// <summary>
        /// 类型
        /// </summary>
        public int level;
        /// <summary>
        /// 图片
        /// </summary>
        public string icon;
        /// <summary>
        /// 视频图片
        /// </summary>
        public string videoIcon;
        /// <summary>
        /// 演技大于
        /// </summary>
        public int acting;
        /// <summary>
        /// 才艺大于
        /// </summary>
        public int talent;
        /// <summary>
        /// 身体大于
        /// </summary>
        public int exert;
        /// <summary>
        /// 总值最小值
        /// </summary>
        public int minTotal;
        /// <summary>
        /// 总值最大值
        /// </summary>
        public int maxTotal;
    }
    /// <summary>
    /// 角色微信电话事件
    /// </summary>
    [Serializable]
    public class YJCharacterWeiXinPhoneEvent
    {
        /// <summary>
        /// 等级
        /// </summary>
        public int level;
        /// <summary>
        /// 事件ID值
        /// </summary>
        public int eventID;
    }
    /// <summary>
    /// 女主角等级
    /// </summary>
    [Serializable]
    public class YJLevel
    {
        /// <summary>
        /// 等级
        /// </summary>
        public int lv;
        /// <summary>
        /// 经验值
        /// </summary>
        public int experience;
        /// <summary>
        /// 总共经验
        /// </summary>
        public int allExperience;
        /// <summary>
        /// 扣除金币
        /// </summary>
        public int gold;
    }
    /// <summary>
    /// 主角等级
    /// </summary>
    [Serializable]
    public class YJMainLevel
    {
        /// <summary>
        /// 等级
        /// </summary>
        public int lv;
        /// <summary>
        /// 经验
        /// </summary>
        public int mainExp;
        /// <summary>
        /// 总经验
        /// </summary>
        public int totalExp;
        /// <summary>
        /// 扣除金币
        /// </summary>
        public int mainGold;
    }
    /// <summary>
    /// 装备等级
    /// </summary>
    [Serializable]
    public class YJEquipLevel
    {
        /// <summary>
        /// 等级
        /// </summary>
        public int lv;
        /// <summary>
        /// 扣除数量
        /// </summary>
        public int number;
        /// <summary>
        /// 总数量
        /// </summary>
        public int totalNumber;
    }

    /// <summary>
    /// 女主角换装
    /// </summary>
    [Serializable]
    public class YJWardrobe
    {
        /// <summary>
        /// ID
        /// </summary>
        public int id;
        /// <summary>
        /// 名字
        /// </summary>
        public string name;
        /// <summary>
        /// 钻石
        /// </summary>
        public int price;
        /// <summary>
        /// RMB
        /// </summary>
        public int money;
        /// <summary>
        /// 图标
        /// </summary>
        public string icon;
        /// <summary>
        /// 对应装备表ID
        /// </summary>
        public int itemid;
        /// <summary>
        /// 道具的数量
        /// </summary>
        public int itemnum;
        /// <summary>
        /// 文字
        /// </summary>
        public string title;
        /// <summary>
        /// 播放视频路径
        /// </summary>
        public string playvideo;
        /// <summary>
        /// 播放音频1
        /// </summary>
        public string audio1;
        /// <summary>
        /// 播放音频2
        /// </summary>
        public string audio2;
        /// <summary>
        /// 播放音频3
        /// </summary>
        public string audio3;
        /// <summary>
        /// 播放音频4
        /// </summary>
        public string audio4;
        /// <summary>
        /// 换装样式不显示技能等级
        /// </summary>
        public int unlocklevel;
    }
    /// <summary>
    /// 女主角换装对应的资源
    /// </summary>
    [Serializable]
    public class YJCharacterWardrobe
    {
        /// <summary>
        /// ID
        /// </summary>
        public int id;
        /// <summary>
        /// 资源名字
        /// </summary>
        public string resname;

        /// <summary>
        /// 资源名字
        /// </summary>
        public string name;

        /// <summary>
        /// 换装类型
        /// </summary>
        public int type;
        /// <summary>
        /// 换装页面显示的图标
        /// </summary>
        public string icon;

    }

    #endregion
    #region 角色获得
    /// <summary>
    /// 合作关系
    /// </summary>
    [Serializable]
    public class YJLabel
    {
        /// <summary>
        /// ID
        /// </summary>
        public int id;
        /// <summary>
        /// 类型
        /// </summary>
        public int type;
        /// <summary>
        /// 名字
        /// </summary>
        public string name;
        /// <summary>
        /// 图标
        /// </summary>
        public string icon;
        /// <summary>
        /// 描述
        /// </summary>
        public string addition;
    }

    /// <summary>
    /// 合作计划
    /// </summary>
    [Serializable]
    public class YJCompose
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID;
        /// <summary>
        /// 合作计划
        /// </summary>
        public string name;
        /// <summary>
        /// 经纪人
        /// </summary>
        public string composeID;
        /// <summary>
        /// 分解或者合成的数量值(分解是 - 合成是 +)
        /// </summary>
        public string num;
        /// <summary>
        /// 合成的消耗
        /// </summary>
        public int composeCost;
    }
    #endregion
    #region 章节的配置
    /// <summary>
    /// 章节
    /// </summary>
    [Serializable]
    public class YJChapter
    {
        /// <summary>
        /// ID值
        /// </summary>
        public int id;
        /// <summary>
        /// 名字
        /// </summary>
        public string name;
        /// <summary>
        /// 章节
        /// </summary>
        public int chapter;
        /// <summary>
        /// 序列
        /// </summary>
        public int order;
        /// <summary>
        /// 描述
        /// </summary>
        public string des;
        /// <summary>
        /// 地图图标
        /// </summary>
        public string mapicon;
        /// <summary>
        /// 章节横条图标
        /// </summary>
        public string chaptericon;
        /// <summary>
        /// 进度图标
        /// </summary>
        public string labeltype;
        /// <summary>
        /// 进度图标
        /// </summary>
        public string star;
        /// <summary>
        /// 获得的经验
        /// </summary>
        public int exp;
        /// <summary>
        /// 执行标记列表
        /// </summary>
        public List<int> labelTypeList;
        /// <summary>
        /// 进度图标
        /// </summary>
        public List<int> scoreList;
    }
    /// <summary>
    /// 章节主线
    /// </summary>
    [Serializable]
    public class YJChapterMain
    {
        /// <summary>
        /// 章节
        /// </summary>
        public int chapter;
        /// <summary>
        /// 顺序
        /// </summary>
        public string order;
        /// <summary>
        /// 图标
        /// </summary>
        public string chaptertitleicon;
        /// <summary>
        /// ID列表
        /// </summary>
        public List<int> nodeList;
    }
    #endregion
    #region 引导系统
    /// <summary>
    /// 引导
    /// </summary>
    [Serializable]
    public class YJGuide
    {
        /// <summary>
        /// ID值
        /// </summary>
        public int id;
        /// <summary>
        /// 是否可以点击跳过
        /// </summary>
        public int skip;
        /// <summary>
        /// 场景
        /// </summary>
        public int scene;
        /// <summary>
        /// 是否可以点背图片进入下个页面
        /// </summary>
        public int isback;
        /// <summary>
        /// 是否动态设置背景图片
        /// </summary>
        public int isnext;
        /// <summary>
        /// 是否可以点背图片进入下个页面
        /// </summary>
        public string nextbackcheck;
        /// <summary>
        /// 是否需要遮罩
        /// </summary>
        public int isbgclick;
        /// <summary>
        /// 提示
        /// </summary>
        public string tip;
        /// <summary>
        /// 配角
        /// </summary>
        public string role;
        /// <summary>
        /// 执行函数
        /// </summary>
        public string target;
        /// <summary>
        /// 音效
        /// </summary>
        public string sound;
        /// <summary>
        /// 结束时函数
        /// </summary>
        public string starttarget;
        /// <summary>
        /// 开始场景
        /// </summary>
        public int startscene;
    }
    #endregion
}

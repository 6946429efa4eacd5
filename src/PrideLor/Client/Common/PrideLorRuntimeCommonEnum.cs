using System;

namespace PrideLor.Client.Common
{
    /// <summary>
    /// Values are stored in a byte, so a new room type must fit in 0 to 255. Unknown is 0, which is
    /// also what an unassigned field of this type holds.
    /// </summary>
    public enum CreateRoomType : byte
    {
        Unknown = 0,
        Normal = 1,         // 普通
        ProcGuide = 2,      //新手
        Lantern = 3,        //灯塔
        Ceremony = 4,       //颁奖典礼
        BigMama = 5,        // 妈妈
        Fairy = 6,          // 舞仙
        GroupAmuse = 7,     //社团娱乐室
        CatWalkBackStage = 8, // 猫步后台
        WeddingRoom = 9,    // 婚房
        AmuseRoom = 10,     // 娱乐室
    }

    //社团活动
    public enum DanceGroupActivityType : byte
    {
        None = 0,
        Fire = 1,
        BigMama = 2,
        Fairy = 3,
        CatWalk = 4
    }
    
    /// <summary>
    /// A default instance has m_nType equal to None and both strings null, so readers of m_StrTime
    /// or m_StrInfo should allow for null.
    /// </summary>
    public struct DanceGroupActivityItemInfo
    {
        public DanceGroupActivityType m_nType;
        public string m_StrTime;
        public string m_StrInfo;
    }

    public enum EChatWindowState : byte
    {
        None = 0,
        Button = 1,   //只有投币购买按钮，没有外框黑色背影
        SmallChat = 2,      //小聊天界面，有左侧菜单按钮，但是投币购买的比较小
        BigChat = 3,         //大聊天界面，有左侧菜单按钮，投币购买比较大
    }

    /// <summary>
    /// PersonBoard交互状态
    /// 继承原有EPersonInfoType
    /// </summary>
    public enum EInteractPlayerUIStatus : byte
    {
        None = 0,
        Photo = 1,  //拍照
        Busyness = 2,//繁忙
    }

    public enum EChooseInteractActionRes : byte
    {
        Success = 0,
        Busyness = 1,
        OtherBusyness = 2,
        NotActionID = 3,
        NotItem = 4,
        LackItem = 5,
        Offline = 6,
        NotInRoom = 7,
        OtherNotInRoom = 8
    }

    /// <summary>
    /// Every member has an explicit value, so members can be reordered in source without changing
    /// any number. A number once used keeps its meaning, so new codes go after 44. Success is 0, so
    /// a zeroed result reads as success.
    /// </summary>
    public enum EDungeonError : byte
    {
        //客户端使用 服务器不反回此消息
        EDungeonError_Sucess = 0,
        //客户端使用 服务器的星星值不合法
        EDungeonError_StarConfigErr = 1,
        //客户端使用 星星已经领取过
        EDungeonError_RewardHaved = 2,
        //客户端使用 星星不够
        EDungeonError_StarNotEnough = 3,
        //客户端使用 直接进入服务器的碎片值不合法
        EDungeonError_DustConfigErr = 4,
        //客户端使用 用碎片进入服务器碎片不够
        EDungeonError_DustNotEnough = 5,
        //客户端使用 服务器关卡里没有找到这个DungeonID
        EDungeonError_NotFindDungeonID = 6,
        //客户端使用 服务器关卡里没有找到这个章节ID
        EDungeonError_NotFindParcloseID = 7,
        //客户端使用 邀请好友 好友不在线
        EDungeonError_PlayerNotOnLine = 8,
        //客户端使用 可能 当前这个玩家不是好友 一般不出现服务器也会检验
        EDungeonError_NotFriend = 9,
        //客户端使用 钻石购买服务器计算出来有钻石个数为非正常数
        EDungeonError_BuyCrystalConfigErr = 10,
        //客户端使用 服务器客户端的每天购买水晶值不合法
        EDungeonError_CrystalConfigErr = 11,
        //客户端使用 客户端提示已经达到购买最大值
        EDungeonError_CrystalIsFull = 12,
        //客户端使用 服务器用钻石购买之前判断玩家钻石已经不够了
        EDungeonError_MoneyNotEnough = 13,
        //客户端使用 关卡还没有开放 服务器会检验 这里只是前端防止作弊
        EDungeonError_ParcloseNotActived = 14,
        //客户端使用 关卡已经开放 服务器不一定反回此消息
        EDungeonError_ParcloseHasActived = 15,
        //客户端使用 关卡不可以跳过 服务器不一定反回此消息
        EDungeonError_ParcloseNotCanSkip = 16,
        //客户端使用 道具不足 比如跳过关卡需要道具 这里提示道具不足
        EDungeonError_ItemNotEnough = 17,
        //客户端使用 服务器没有找到关卡表信息 
        EDungeonError_DungeonPNULL = 18,
        EDungeonError_DungeonCreateNew = 19,

        //客户端使用 玩家在包间
        EDungeonError_InRoom = 20,
        //客户端使用 玩家在情侣房
        EDungeonError_InCoupleRoom = 21,
        //客户端使用 玩家在拍照房
        EDungeonError_InPhoteRoom = 22,
        //客户端使用 玩家在娱乐室
        EDungeonError_InAmuseRoom = 23,
        //客户端使用 对方拒绝好友共同游玩
        EDungeonError_FriendRefuse = 24,
        //客户端使用 对方不在线
        EDungeonError_FriendNotOnLine = 25,
        //客户端使用 服务器没有找到剧情
        EDungeonError_NotFindStoryConfig = 26,
        //客户端使用 水晶不足
        EDungeonError_CrystalNotEnough = 27,
        //客户端使用 邀请好友超时
        EDungeonError_InviteFriendTimeOut = 28,
        //客户端使用 服务器没有找到SingleStage表信息
        EDungeonError_StageNotFind = 29,
        //客户端使用 单人关卡购买水晶
        EDungeonError_BuyCrystalMuch = 30,

        //客户端使用 服务器的碎片X10不合法
        EDungeonError_DebrisConfigErr = 31,
        //客户端使用 服务器的碎片X10不足
        EDungeonError_DebrisCountNot = 32,
        //客户端使用 服务器的邀请好友次数不足
        EDungeonError_InviteFriendCountNot = 33,
        //客户端使用 服务器好友已经被邀请过
        EDungeonError_FriendHasInvited = 34,
        //客户端使用 服务器已经赠送过体力了
        EDungeonError_FriendHasGiveVit = 35,
        //客户端使用 没有获得体力 服务器 体力-1
        EDungeonError_NotVitGet = 36,
        //客户端使用 没有获得三星 快速通关服务器校验
        EDungeonError_NotHave3Star = 37,
        //快速通关 没有快速通关次数
        EDungeonError_NotQuickFinishNum = 38,
        //快速通关 不是VIP
        EDungeonError_NotVip = 39,
        EDungeonError_InCeremonyRoom = 40,

        EDungeonError_TodayGetVitMax = 41,  // 今天领取体力达到上限

        /// 章节通关检测
        EDungeonError_ParCloseNotPassed = 42, // 章节未通关
        EDungeonError_RoomNull = 43,    // 不在房间内
        EDungeonError_ShopConfigError = 44, // 邀请礼包类型配置错误
    }
    /// <summary>
    /// 舞蹈秀步骤
    /// </summary>
    public enum EHaveADanceStep : byte
    {
        /// <summary>
        /// 空步骤
        /// </summary>
        None = 0,
        /// <summary>
        /// 客套话
        /// </summary>
        Dialog_DanceStep_1 = 1,
        /// <summary>
        /// 激励学习话
        /// </summary>
        Dialog_DanceStep_2 = 2,
        /// <summary>
        /// 引导大厅
        /// </summary>
        DanceStep_GuideLobby = 3,
        /// <summary>
        /// 解释概念
        /// </summary>
        Dialog_DanceStep_3 = 4,
        /// <summary>
        /// 引导选择模式
        /// </summary>
        DanceStep_GuideDefine = 5,
        /// <summary>
        /// 引导创建房间
        /// </summary>
        DanceStep_GuideCreat = 6,
        /// <summary>
        /// 大招话
        /// </summary>
        Dialog_DanceStep_4 = 7,
        /// <summary>
        /// 引导游戏开始
        /// </summary>
        DanceStep_GuideStart = 8,
        /// <summary>
        /// 收尾话
        /// </summary>
        Dialog_DanceStep_5 = 9
    }



    /// <summary>
    /// 道具背包引导步骤
    /// </summary>
    public enum EItemBagGuideStep : byte
    {
        /// <summary>
        /// 空步骤
        /// </summary>
        None = 0,
        /// <summary>
        /// From here members take implicit values 1 through 6 in order. Inserting a step shifts
        /// every later number; Dialog_ItemBagGuide_2 is 6 now and would become 7.
        /// </summary>
        Dialog_ItemBagGuide_1,
        ItemBagGuide_CloseMall,
        ItemBagGuide_Bag,
        ItemBagGuide_Item,
        ItemBagGuide_SaveGroups,
        Dialog_ItemBagGuide_2
    }


    /// <summary>
    /// 阅读 向导
    /// </summary>
    public enum EMallGuideStep : byte
    {
        /// <summary>
        /// 空步骤
        /// </summary>
        None = 0,
        /// <summary>
        /// 客套话：欢迎来到 Lover Fashion Mall! 在这里可以购买心仪的服装、道具。
        /// </summary>
        Dialog_MallGudie_1 = 1,
        /// <summary>
        /// Lover Fashion Mall 引导文字1 ：Hi, 我是Moon 
        /// </summary>
        Dialog_MallGudie_2 = 2,
        /// <summary>
        /// Lover Fashion Mall 引导文字2 ：不知道买什么？看看这里 
        /// </summary>
        Dialog_MallGudie_3 = 3,
        /// <summary>
        /// Lover Fashion Mall 引导文字3 ：换发型也今年流行，捧个红本本也今年流行。
        /// </summary>
        Dialog_MallGudie_4 = 4,
        /// <summary>
        /// 返回大厅
        /// </summary>
        Mallguide_BackToLobby = 5,
        /// <summary>
        /// 返回世界
        /// </summary>
        MallGuide_BackToWorld = 6,
        /// <summary>
        /// 打开商城
        /// </summary>
        MallGuide_OpenMall = 7,
        /// <summary>
        /// 选择一个商品
        /// </summary>
        MallGuide_SelectItem = 8,
        /// <summary>
        /// 购买商品
        /// </summary>
        MallGuide_Buy = 9,
        /// <summary>
        /// 打开商城购物车
        /// </summary>
        MallGuide_MallCart = 10,
        /// <summary>
        /// 支付商品
        /// </summary>
        MallGuide_Pay = 11,
        /// <summary>
        /// 客套话：购买成功！勇者果然爱美~神秘等级提升也是初级勇者前行的动力！
        /// </summary>
        Dialog_MallGudie_5 = 12,
        /// <summary>
        /// Lover Fashion Mall 引导文字5 ：想提升神秘等级 快打开道具包试试 
        /// </summary>
        Dialog_MallGudie_6 = 13
    }

    /// <summary>
    /// 秘书向导
    /// </summary>
    public enum EMiShuGuideStep : byte
    {
        /// <summary>
        /// 空步骤
        /// </summary>
        None = 0,
        /// <summary>
        /// 返回客户端 梦立来到客户端
        /// </summary>
        MiShuGuide_BackToWorld,
        /// <summary>
        /// 玩家可以通过进入炫舞秀的大门或者点击地图中央的炫舞秀颁奖典礼入口进入。
        /// </summary>
        Dialog_MiShuGuide_1,
        /// <summary>
        /// 介绍时间到了之后可以参加对应的玩法和活动。
        /// </summary>
        Dialog_MiShuGuide_2,
        /// <summary>
        /// 秘书提示 玩家选择点击梦立
        /// </summary>
        MiShuGuide_OnClickMiShu,
        /// <summary>
        /// 梦立话术 每天登场合照是每天必须完成的任务，完成每日任务可以获得丰厚的奖励呢~
        /// </summary>
        Dialog_MiShuGuide_3,
        /// <summary>
        /// 秘书提示 选择任务中的每日任务（任务ID=55）
        /// </summary>
        MiShuGuide_DailyQuest,
        /// <summary>
        /// 梦立话术 嗯，这个是今日花絮任务。完成这个任务需要参加2次酷炫PK哦~
        /// </summary>
        Dialog_MiShuGuide_4,
        /// <summary>
        /// 秘书提示 选择任务中的趣味任务（任务ID=57）
        /// </summary>
        MiShuGuide_SideQuset,
        /// <summary>
        /// 梦立话术 要抓牢勇者的心，颁奖典礼和平常自由活动呢作用可是大不一样的！
        /// </summary>
        Dialog_MiShuGuide_5,
        /// <summary>
        /// 梦立话术/主推新功能（待活动更新） 勇者的炫舞生存之道1:外貌和衣品大不一样，跳舞与颜值两手抓  展示吧！不管是最in流行，还是炫酷搭配，只要你有，也只有年度最有人气的炫舞秀颁奖典礼才能展示哦~勇者的炫舞生存之道2:行动大于任性，疯玩好嗨跳  被小伙伴划水了？没关系，主动出击在炫舞世界里跳舞，把QQ饭团从流泪菜变成火灾莲，中途还有知心姐姐野生时髦姐~勇者的炫舞生存之道3:体验大于承诺，炫酷PK嗨不停                 输给小伙伴也不怕，酷炫技能加在身，再接再厉不打蔫！勇者的炫舞生存之道4:一萌解千愁，拍照更拥抱 拍下自己的一生美照，和亲朋好友的幸福时刻，和意中人的甜蜜回忆！
        /// </summary>
        Dialog_MiShuGuide_6,
    }

    /// <summary>
    /// 爱情文学馆
    /// </summary>
    public enum ETheEndGuideStep : byte
    {
        /// <summary>
        /// 空步骤
        /// </summary>
        None = 0,
        /// <summary>
        /// 王子话术：嗨，又见面啦！听说美丽的公主正在图书馆里找着遗失的知识呢~
        /// </summary>
        TheEndGuide_BackToWorld,
        /// <summary>
        /// 引导话术：爱情文学馆是，点燃您对爱情的热情之地~专门推荐系统生成的疯抢情书哦，每一篇都有不一样的惊喜内容呢~
        /// </summary>
        Dialog_TheEndGuide_1,
        /// <summary>
        /// 引导话术：更多好故事，可以前往帖吧查看，更有情书达人可以分享更多的情书哦~
        /// </summary>
        Dialog_TheEndGuide_2
    }

    /// <summary>
    /// 道具箱类型
    /// </summary>
    public enum ItemBadge_Type : byte
    {
        /// <summary>
        /// Numbering starts at 1 and no member has 0, so default(ItemBadge_Type) names no member.
        /// Max is 7, one above CardDesign at 6, and serves as an exclusive upper bound.
        /// </summary>
        ItemBadge_Type_WeddingRing = 1,//婚戒
        ItemBadge_Type_SpecialRing,     //情人专属戒指
        ItemBadge_Type_VIPBadge,        //VIP勋章
        ItemBadge_Type_ShowEffect,      //公演效果
        ItemBadge_Type_ExpEffect,       //进度效果
        ItemBadge_Type_CardDesign,      //名片特殊设计块
        Max,
    }

    /// <summary>
    /// ALL is 1, not 0; 0 is None.
    /// </summary>
    public enum GoodsCoinCategory : byte
    {
        None = 0,
        ALL = 1,			// 全部
        MB = 2,				// MB
        GlodCoin = 3,			// 元宝

    }


    /// <summary>
    /// 道具类别
    /// </summary>
    public enum ItemClass_Type : byte
    {
        ItemClassType_None = 0,
        ItemClassType_Equip = 1,        //装备类道具
        ItemClassType_Expendable = 2,   //消耗品类道具
        ItemClassType_Numerical = 3,    //数值类道具
        /// <summary>
        /// MaxNumber implicitly takes 4, one above Numerical, so a real class lies from 1 to 3.
        /// </summary>
        ItemClassType_MaxNumber,        //类别的最大值
    }

    public enum FriendFollowError : byte
    {
        None = 0,
        Fri_FollowError_FriendID = 1,
        Fri_FollowError_Location = 2,
    }

    /// <summary>
    /// 换装时候一个部位使用的特效类型
    /// </summary>
    public enum EffectPart : byte
    {
        None = 0,
        HeadLeft = 1,
        HeadRight = 2,
        Hand = 3,
        Foot = 4,
        HandTail = 5,
        /// <summary>
        /// Max is 6, one past HandTail, so a loop over real parts runs from 1 while below Max.
        /// </summary>
        Max = 6
    }

    /// <summary>
    /// 换装界面道具属性显示的类型
    /// </summary>
    public enum ClothAttrViewType : byte
    {
        None = 0,		            //不显示
        StoneInfo = 1,				//显示防跌倒石信息
        OldEffect = 2,              //显示装备的展示特效
        NewEffect = 3,              //显示领取的展示特效
        NewEffect_Dis = 4,              //显示领取的展示特效 暂时屏蔽购买
    }

    /// <summary>
    /// 换装界面七彩特效的类型
    /// </summary>
    public enum ClothEffectSevenColorType : byte
    {
        /// <summary>
        /// Begin holds 0 and is not a colour; the seven colours take 1 through 7.
        /// </summary>
        Begin = 0,
        Red = 1,
        Orange = 2,
        Yellow = 3,
        Green = 4,
        Cyanogen = 5,
        Blue = 6,
        Purple = 7
    }

    public enum EClothEffectPower : byte
    {
        None = 0,
        Transform = 1,
        CreateRoom = 2,
        AmusmentRoom = 3,
        UseTitle = 4,
        Horn = 5
    }

    public enum EClothEffectTranformError : byte
    {
        //客户端 变身成功
        ClothEffectTranformError_Scuess = 0,
        ClothEffectTranformError_NotHaveTransformID = 1,//才能中没有请求的变身召唤卷
        ClothEffectTranformError_SameTranformID = 2,    //变身的道具一样的
        ClothEffectTranformError_NotTranform = 3,       //道具不能变身
        ClothEffectTranformError_ConfigNotExist = 4,    //这个变身道具没有配置
        ClothEffectTranformError_SameTransformTitle = 5,//变身前后称号一样不能变身
        ClothEffectTranformError_NoPower = 6,           //没有权限
        ClothEffectTranformError_InRoom = 7,            //在房间里不能变身
    }

    public enum ContinuousBeatBonus : byte
    {
        None = 0,
        Lv1 = 1,
        Lv2 = 2,
        Lv3 = 3,
        Lv4 = 4,
        Lv5 = 5,
        /// <summary>
        /// LvMax is 6, a level past Lv5, not another name for Lv5.
        /// </summary>
        LvMax = 6
    }

    /// <summary>
    /// 组合演奏摆姿势返回值
    /// </summary>
    public enum GroupAmusePosedFail : byte
    {
        UsingNonePose = 0,      // 未选择姿势
        NotInRoom = 1,          // 不在房间
        UsingLockedPose = 2,    // 使用了锁住的姿势
        UsingSamePose = 3,      // 使用相同姿势
        Busyness = 4            // 繁忙（例如正在播放）
    }

    /// <summary> 颁奖典礼切换模式返回值
    /// </summary>
    public enum ESwitchRoomResult : byte
    {
        SwitchRoomResult_Scuess = 0,	// 房间模式切换成功
        SwitchRoomResult_NotInRoom = 1,	// 不在房间
        SwitchRoomResult_NotFindPlayer = 2,	// 没有找到该角色
        SwitchRoomResult_NotCreateRoom = 3,	// 角色没有创建房间
        SwitchRoomResult_NotPower = 4,	// 此角色没有权限切换房间
        NotConfig = 5,	// 没填配置
    }

    /// <summary>
    /// No underlying type is given, so this enum is int-backed, unlike the byte-backed result enums
    /// around it.
    /// </summary>
    public enum ERoomInteractionStartRes
    {
        Success = 0,		//成功发起
        NotPlayer = 1,		//未找到该角色
        NotInteract = 2,	//未找到该互动
        ItemError = 3,		//道具错误
        NotInRoom = 4,      //该玩家不在房间
        Busyness = 5        //该玩家正在繁忙
    }

	public enum EActivenessCondition : byte
    {
        None = 0,			//其他
        CheckIn = 1,		//每日登场合照（等于男女摄影师）
        Quest = 2,			//任务
        Stage = 3,			//单人关卡
        DiffModeMusic = 4,  //花絮模式关卡
        MatchMusic = 5,		//PK
        RewardVip = 6,		    //领取VIP体力
        Share = 7,			//分享
        Magic = 8,			//魔术表演
        StarShowSendGift = 9,   //vip用户有免费投票机会
        StarShowGetAnnouncement = 10,	//炫舞秀日志
        DanceGroupActive = 11,	    //社团活动
        CatTreasure = 12, //猫咪行囊奖励
        StarShowHelpFriend = 13,    //助力明天更万有引力
        LantrenSendPower = 14,      //灯塔扭蛋(给别人扭蛋)
        /// <summary>
        /// Max is 15, one past LantrenSendPower at 14, so an array indexed by this enum needs 15
        /// slots.
        /// </summary>
        Max = 15
    }

    /// <summary>
    /// 粉丝投票的返回值
    /// </summary>
    public enum EStarShowSupportRes : byte
    {
        /// <summary>
        /// The Suc_ members hold 0 to 8 and the other members hold 9 to 15. A new member numbered
        /// out of that pattern would break the split between them.
        /// </summary>
        Suc_OnlySupport = 0,		//仅仅投票成功 
        Suc_BecomeFun = 1,		//投票成功 成为TA的粉丝了
        Suc_CurFunFull = 2,		//投票成功 但已经是正常粉丝数量已满  不能成为粉丝了
        Suc_MaxFunLimit = 3,		//投票成功 但此偶像的粉丝数量已满  不能成为粉丝了
        Suc_Other = 4,		//其他
        Suc_IdolFull = 5,		//明星占满
        Suc_BecomeSuper = 6,		//投票成功 成为超级粉丝
        Suc_Fan2Super = 7,		//投票成功 并且从普通粉丝到超级粉丝
        Suc_MaxLikeRank = 8,		//投票成功 但是到顶了
        WrongStage = 9,		//错误的炫舞秀阶段
		Self = 10,		//给自己投票
        WrongCount = 11,		//投票次数不对
        Full = 12,		//赞花数已经达到上限
        NotSignup = 13,
        NotOnline = 14,
        NotEnoughItemOrMoney = 15,

    }
    /// <summary>
    /// 推荐类型
    /// </summary>
    public enum EStarShowSuggestType : byte
    {
        /// <summary>
        /// 推荐炫舞秀的好友
        /// </summary>
        EStarShowSuggestType_Friend = 0,

        /// <summary>
        /// 推荐优秀偶像
        /// </summary>
        EStarShowSuggestType_SuperStar = 1,

        /// <summary>
        /// 推荐明日之星
        /// </summary>
        EStarShowSuggestType_NewStar = 2,
    }
    /// <summary>
    /// 面界面类型
    /// </summary>
    public enum EStarShowSignUpViewType : byte
    {
        None = 0,
        SignUpView = 1,
        IdolView = 2,
        FunsView = 3,
        SuggestFriendView = 4,
        SuggestNewStarView = 5,
        SuggextSuperStarView = 6,
        PraiseView = 7,
        FlowerView = 8,
        TouchView = 9,
    }

    #region 炫舞秀状态
    /// <summary>
    /// 炫舞秀状态
    /// </summary>
    public enum ETShowStage
    {
        /// <summary>
        /// This enum has no underlying type, so it is int-backed. None is 0, which is what an unset
        /// field of this type holds.
        /// </summary>
        ETShowStage_None = 0,  //空的
        ETShowStage_SigningUp = 1,//报名阶段
        ETShowStage_Preparing = 2,//准备阶段
        ETShowStage_WaitingStart = 3,//等待开始阶段
        ETShowStage_Fighting = 4,//比赛阶段
        ETShowStage_End = 5,//结束阶段
    }
    #endregion

    /// <summary>
    /// 扭蛋随机频率类型
    /// </summary>
    public enum DrawTimeType : byte
    {
        None = 0,   //未知类型
        CallFree = 1,       //免费扭蛋
        CallOnce = 2,       //单次扭蛋
        CallFiveTimes = 3,  //5次扭蛋
    }

    #region 公会
    /// <summary>
    /// 社团红绿蓝属性
    /// </summary>
    public enum DanceGroupColor : byte
    {
        None = 0,	// 无色
        Red = 1,	// 红色
        Green = 2,	// 绿色
        Blue = 3	// 蓝色
    }

    /// <summary>
    /// 查找社团信息的方式
    /// </summary>
    public enum DanceGroupFindType : byte
    {
        None = 0,			//未知的方式
        FindByID = 1,		//按照ID方式查找
        FindByName = 2		//按照Name方式查找
    }

    /// <summary>
    /// 社团职位类型
    /// </summary>
    public enum DanceGroupProperty : byte
    {
        /// <summary>
        /// Founder is 0, so an unset or zeroed value reads as Founder rather than as an ordinary
        /// member.
        /// </summary>
        Founder = 0,		//创始人
        SeniorMember = 1,	//团长/副团长
        NewComer = 2		//普通成员
    }

    /// <summary>
    /// 舞仙摆挑战方式
    /// </summary>
    public enum FairyBugChallengeRes : byte
    {
        OK = 0,
        ShouldInDanceGroup = 1,
        ShouldNotMengXin = 2,
        ResNotEnough = 3,
        TimesNotEnough = 4,
        UnKnown = 5
    }

    /// <summary>
    /// 社团首领基础界面的类型
    /// </summary>
    public enum DanceGroupHallGuideType : byte
    {
        None = 0,
        OpenHall = 1,
        ClickListItem = 2,
    }

    /// <summary>
    /// 舞仙奖励类型
    /// </summary>
    public enum FairyRewardType : byte
    {
        /// <summary>
        /// LastReward is 0 and so is the default value of this type.
        /// </summary>
        LastReward = 0,
        JoinReward = 1
    }

    //舞仙关卡状态
    public enum FairyState : byte
    {
        None = 0,   // 未开始
        Start = 1,  // 开始
        End = 2,    // 结束
        /// <summary>
        /// Max is 3, one past End; it is a bound and not a state.
        /// </summary>
        Max = 3,
    }

    /// <summary>
    /// 舞仙摆等级段
    /// </summary>
    public enum FairyGuideStep : byte
    {
        None = 0,			// 空的
        StartGuide = 1,     // 指导开始：当进入界面的时刻 开始进入新手引导
        FinishGuide = 2,    // 指导结束：新手引导结束
        OpenLevel = 3,      // 开启关卡一次
        CheckLevel = 4,     // 检查关卡列表三种关卡类型
        Challenge = 5,		//挑战老师
        CreateTeam = 6,		//创建队伍
        OpenStorage = 7,	//检查仓库
        StartRoom = 8,		//进入游戏
        StayRoom = 9,		//房间待一会
        QuitRoom = 10,		//退出游戏
        Shuffle = 11,		//检查混搭
        CheckScore = 12,	//检查积分条
        SceneOperator = 13  //检查场景操作
    }

    /// <summary>
    /// 招募好友根据谁来进行排序
    /// </summary>
    public enum FindFriendNameType : byte
    {
        Level = 0,			//根据玩家等级排序
        Sex = 1,			//根据玩家性别排序
        Age = 2,			//根据玩家年龄排序
        Constellation = 3,	//根据玩家星座排序
        Max = 4,
    }

    /// <summary>
    /// 社团活动中获取的分类
    /// </summary>
    public enum DanceGroupFairyRankType : byte
    {
        None = 0,	// 无属性
        LastScore = 1,	// 上轮
        CurScore = 2,	// 这轮
        Max = 3		// 最大值
    }

    /// <summary>
    /// 自己UIFrom
    /// </summary>
    public enum FriendUIFrom : byte
    {
        None = 0,		//世界中
        World = 1,		//世界内震动好友
        Lobby = 2,		//大厅内震动好友
        NormalRoom = 3,		//房间内震动好友
        AmuseRoom = 4,		//娱乐室好友震动
        WeddingRoom = 5,	// 婚房震动游戏
        Lantern = 6,		// 灯塔世界
        TShow = 7,			// 炫舞秀世界界面
        Ceremony = 8,		//颁奖典礼
        Fairy = 9,			//舞仙摆
        BigMama = 10,
        /// <summary>
        /// Max is 11, one past BigMama at 10.
        /// </summary>
        Max = 11,
    }

    public enum DownLoadOrderType : byte
    {
        Head = 0,
        AfterRunning = 1,
    }

    //新手首冲奖励状态
    public enum FresherRewardState : byte
    {
        InValid = 0,
        Received = 1,
        UnReceived = 2,
        CannotReceive = 3,
        ReceiveAgain = 4
    }

    //再赠送状态
    public enum CommonRingReceiveState : byte
    {
        None = 0,           //无效的状态
        HasReceive = 1,     //已领取
        CanReceive = 2,     //可以领取
        CanNotReceive = 3,  //不能领取
    }

    public enum ItemEquip_Type : byte
    {
        ItemEquipType_None = 0,           //其他
        ItemEquipType_Cloth = 1,           //服装
        ItemEquipType_Badge = 2,           //徽章
        ItemEquipType_Vehicle = 3,					//座驾
        ItemEquipType_MaxNumber,         //类别的最大值
    }

    public enum ItemExpendable_Type : byte
    {
        ItemExpendableType_None = 0,         //其他
        ItemExpendableType_Function,         //功能型道具
        ItemExpendableType_Social,           //社交型道具
        ItemExpendableType_Addition,         //增益型道具
        ItemExpendableType_Packet,           //礼包型道具
        ItemExpendableType_Box,              //宝箱
        /// <summary>
        /// The "= 6" in the comment holds because members count up from Function at 1: Social 2,
        /// Addition 3, Packet 4, Box 5, Transform 6, DynamicBox 7.
        /// </summary>
        ItemExpendableType_Transform,		//变身召唤卷	= 6
        ItemExpendableType_DynamicBox,       //动态宝箱型道具
        /// <summary>
        /// Values jump from 7 to 10 here, so 8 and 9 name no member. MaxNumber then becomes 13,
        /// after ChangeColorCandy at 12, so it is an upper bound and not a member count.
        /// </summary>
        ItemExpendableType_Seal = 10,		//	禁言封印卷
        ItemExpendableType_AutoUse = 11,	//	自动使用
        ItemExpendableType_ChangeColorCandy = 12,			//	体验转色糖果
        ItemExpendableType_MaxNumber				//道具类别的最大值
    }

    /// <summary>
    /// 数值类道具的类型
    /// </summary>
    public enum ItemNumerical_Type : byte
    {
        None = 0,					//其他
        Money = 1,					//金币
        MCoin = 2,					//M币
        MBCoin = 3,					//绑定M币
        EXP = 4,					//经验
        Honor = 5,					//荣誉
        Contribution = 6,			//社团贡献			
        VipValue = 7,				//vip体力值
        Intimacy = 8,				//情人好感度
        Activeness = 9,				//精力值
        /// <summary>
        /// Max is implicitly 10, one past Activeness at 9.
        /// </summary>
        Max
    }

    /// <summary>
    /// 基地舞展颁奖示范主进度引导
    /// </summary>
    public enum ELanternGuideBigStep : byte
    {
        None = 0,
        /// <summary>
        /// Implicit values: Lobby 1, Mall 2, Single 3, Max 4.
        /// </summary>
        Lobby,		//大厅
        Mall,	//商城
        Single, //单人关卡
        Max
    }

    /// <summary>
    /// 世界修改数据类型(临时)
    /// </summary>
    public enum EWorldModify_DataType : byte
    {
        WorldModify_Build = 0,	//	建筑
        WorldModify_Dian,	//	店
        WorldModify_Trans,	//	传送门
    }

    /// <summary>
    /// 世界修改建筑类型(临时)
    /// </summary>
    public enum EWorldModify_Build : byte
    {
        /// <summary>
        /// Values are implicit from 0, ending with Lantern_Guide_Hal at 8. Inserting a member
        /// renumbers everything after it.
        /// </summary>
        Hall = 0,	//大厅
        Shopping,	//服装店
        Notice,		//公告
        Firm,		// 發型店
        Wedding, //婚礼堂
        Shopping_2, //服装店
        Amusement, //娱乐室（自己家）
        LivingGroom,    //个人属性界面     取消
        Lantern_Guide_Hal,//开启基地舞展引导
    }

    /// <summary>
    /// 世界修改点类型(临时)
    /// </summary>
    public enum EWorldModify_Dian : byte
    {
        Hall_Dian01 = 0,
        Hall_Dian02,
        Hall_Dian03,
        Hall_Dian04,
    }

    /// <summary>
    /// 世界修改 传送门类型(临时)
    /// </summary>
    public enum EWorldModify_Trans : byte
    {
        Hall_1 = 0,
        Hall_2,
        Mall_1,
        Mall_2,
    }

    

    /// <summary>
    /// 快速转入转出房间的返回状态
    /// </summary>
    public enum ECeremonyRoomQuitTo : byte
    {
        QuitTo_World = 0,			// 返回炫舞世界
        QuitTo_LanternWorld = 1,	// 返回基地舞展
        QuitTo_FriendFollow = 2,	// 好友跟随由服务器再出发(直接走此枚举的返回为回世界) 
    }

    /// <summary>
    /// This enum shares member names with ECeremonyRoomQuitTo but not numbers. LanternWorld is 2
    /// here and 1 there, and FriendFollow is 3 here and 2 there. Convert between the two by name,
    /// never by casting the value.
    /// </summary>
    public enum EWeddingRoomQuitTo : byte
    {
        QuitTo_None = 0,	            //无效枚举(错误)
        QuitTo_WeddingHall = 1,	    //返回炫舞世界
        QuitTo_LanternWorld = 2,	//返回基地舞展
        QuitTo_FriendFollow = 3,	//好友跟随由服务器再出发(直接走此枚举的返回为回世界) 
    }

        

	/// <summary>
    /// 基地舞展指向需求 枚举
    /// </summary>
    public enum ELanternTargetFlag : byte
    {
        /// <summary>
        /// Numbering starts at 1 and no member has 0, so default(ELanternTargetFlag) names no
        /// member.
        /// </summary>
        ETF_TOTALMARK = 1, //得分达到
        ETF_COMBOCOUNT = 2, //达到连击数
        ETF_GRADE = 3, //达到S级
        ETF_FRIEND = 4, //有好友上
        ETF_LOVER = 5,    //有情人上
    }

    public enum EUIViewType : byte
    {
        None = 0,		//没有界面显示
        PersonBoard = 1,	//PersonBoard显示
        AmusementInteract = 2,
    }

    /// <summary>
    /// These numbers do not match GameSettingType. RefuseStrangerChat is 0 here but 4 there, and
    /// AcceptInviteRoom is 6 here but 1 there; only IntimateAsk is 5 in both. Go between the two
    /// enums through an explicit mapping, not a cast.
    /// </summary>
    public enum DragSettingItems : byte
    {
        RefuseStrangerChat = 0,
        RejectMessage = 1,
        FixedCamera =2,
        EmptyScene =3,
        MoneyFirst = 4,
        IntimateAsk =5,
        AcceptInviteRoom =6,
        ClothEffectControl =7,
        WorldMapEffect =8,
        WorldMapGyro =9,
        ShareLocation =10,
        NetWorkType =11,
    }

    public enum FundRewardType : byte
    {
        None = 0,
        CountReward = 1,
        TimeReward = 2
    }

    public enum FundInvestState : byte
    {
        NotInvest = 0,  //没有买过
        HasInvestReward = 1,    //只领取过投资奖
        AlreadyInvest = 2,  //黄金专属领取过
    }

    /// <summary>
    /// This enum uses the same numbering as CommonRingReceiveState: None 0, HasReceive 1,
    /// CanReceive 2, CanNotReceive 3.
    /// </summary>
    public enum FundReceiveState : byte
    {
        None = 0,       //无效状态
        HasReceive = 1,			//已领取
        CanReceive = 2,			//可以领取
        CanNotReceive = 3,		//不能领取
    }


    public enum DownLoadTipsSetting : byte
    {
         OnlyWifi = 0,      //只在Wifi网络下下载
         AllNetWorkType = 1,
    }

    public enum EExpendable_type : byte
    {
        Passive = 0,
        Active = 1,
    }

    public enum ELanternVitType : byte
    {
        LANTERN_VIT_NONE = 0,
        LANTERN_VIT_ACCEPT = 1,
        LANTERN_VIT_SEND = 2,
    }

    /// <summary>
    /// Numbering starts at 1, so 0 is not a frame state.
    /// </summary>
    public enum EPhotoFrameState : byte
    {
        eEmpty = 1,
        eLock = 2,
        eHasPhoto = 3,
    }

    public enum EPhotoWallCtrlState : byte
    {
        /// <summary>
        /// eEdle is 0 and so is the default value of this type.
        /// </summary>
        eEdle = 0,
        eInit = 1,
        eLoadingWall = 2,
    }

    /// <summary>
    /// eNone (0) is separate from eSuccess (1), so a zeroed value does not mean success.
    /// </summary>
    public enum EPhotoWallError : byte
    {
        eNone = 0,
        eSuccess = 1,
        eResultIsFalse = 2,
        eNoResults = 3,
        eWWWError = 4,
        eWWWISNULL = 5,
        PhotoWall_PhotoIsLoading = 6,
        PhotoWall_ChangeStyleByOthers = 7,
        PhotoWall_RequestUploadFailed = 8,
        PhotoWall_TakePhotoFailed = 9,
        PhotoWall_UploadPhotoFailed = 10,
        PhotoWall_UploadPhotoSuccess = 11,
    }

    public enum EPhotoWallLimit : byte
    {
        eFriend = 0,
        eSelf = 1,
        eAll = 2,
    }

    public enum EPhotoWallMode : byte
    {
        eSelf = 0,
        eOthers = 1,
    }

    public enum ERewardStatus : byte
    {
        Locked = 0,
        UnlockedReceived = 1,
        UnlockedNotReceived = 2,
    }

    public enum ESerchUIUseAddress : byte
    {
        None = 0,
        Mall = 1,
        DanceMall = 2,
        StarShowMall = 3,
        LantaMall = 4,
        ItemBag = 5,
        ItemBagStore = 6,
        HandBook = 7,
        StarShowItemBagPick = 8,
    }

    public enum EStarShowActionUseType : byte
    {
        CommonUse = 0,
        Male = 1,
        Female = 2,
    }

    public enum EStarShowDeleteIdolRes : byte
    {
        Success = 0,
        NotFound = 1,
        NotEnoughMoney = 2,
    }

    public enum EStarShowFunType : byte
    {
        EStarShowFunType_Supporter = 0,
        EStarShowFunType_Normal = 1,
        EStarShowFunType_Super = 2,
    }

    public enum EStarShowGetPopularityRewardsRes : byte
    {
        Success = 0,
        NotSignUp = 1,
        NotFound = 2,
        Rewarded = 3,
        NotFinished = 4,
    }

    /// <summary>
    /// None is 3, listed last rather than 0, so the default value of this type is Praised.
    /// </summary>
    public enum EStarShowInteractionType : byte
    {
        Praised = 0,
        Flowers = 1,
        Touch = 2,
        None = 3,
    }

    /// <summary>
    /// This enum is backed by uint. SignUp, CheckInfo and PlayIdol are the single bits 1&lt;&lt;10,
    /// 1&lt;&lt;11 and 1&lt;&lt;12 (1024, 2048, 4096). Max is 4097, PlayIdol plus one, so it is
    /// neither a single bit nor a count. No [Flags] attribute is applied.
    /// </summary>
    public enum EStarShowSignUpGuideBigStep : uint
    {
        None = 0u,
        SignUp = 1024u,
        CheckInfo = 2048u,
        PlayIdol = 4096u,
        Max = 4097u,
    }

    /// <summary>
    /// Steps are numbered 0 to 51 without gaps. New steps should take 52 and up so existing numbers
    /// keep their meaning.
    /// </summary>
    public enum EStarShowSignUpGuideStep : byte
    {
        None = 0,
        SignUp = 1,
        DialogSignUpIntroduce_0_ItemBagPick = 2,
        DialogSignUpIntroduce_1_ItemBagPick = 3,
        DialogSignUpIntroduce_2_ItemBagPick = 4,
        PointHairBtn = 5,
        SelectHair = 6,
        PointJacketBtn = 7,
        SelectJacket = 8,
        PointPantsBtn = 9,
        SelectPants = 10,
        DialogAlreadySelectCloths = 11,
        DialogSelectJewelryTips = 12,
        PointSliderBtn = 13,
        PointJewelryBtn = 14,
        SelectJewelry = 15,
        PointSaveBtn = 16,
        DialogCompleteGuideOne_StarShowCtrl = 17,
        PointSignInfo = 18,
        DialogDescribeChange_StarShowCtrl = 19,
        DialogPointPopularity_StarShowCtrl = 20,
        DialogPopularityEncourage_StarShowCtrl = 21,
        DialogPopularityTitle_StarShowCtrl = 22,
        DialogMyRankDescribe_StarShowCtrl = 23,
        RankFirst_StarShowCtrl = 24,
        MyPrevious_StarShowCtrl = 25,
        DialogScoreChange_StarShowCtrl = 26,
        DialogShowReward_StarShowCtrl = 27,
        DialogGuideToNext_StarShowCtrl = 28,
        DialogGuideTwoEnd_StarShowCtrl = 29,
        ThreePointSwitchBtn = 30,
        DialogThree_1_StarShowCtrl = 31,
        DialogThree_2_StarShowCtrl = 32,
        DialogThree_3_StarShowCtrl = 33,
        DialogThree_4_StarShowCtrl = 34,
        DialogThree_5_StarShowCtrl = 35,
        ThreePointSuggestStar = 36,
        ThreePointPraiseBtn = 37,
        ThreePointPraiseOneBtn = 38,
        DialogThree_6_PraiseFlower = 39,
        ThreePointFlowerBtn = 40,
        ThreePointFlowerOneBtn = 41,
        DialogThree_7_StarShowCtrl = 42,
        ThreePointSwitchBtn2 = 43,
        ThreePointJoinInfoBtn = 44,
        ThreePointMyIdolBtn = 45,
        DialogThree_8_StarShowCtrl = 46,
        DialogThree_9_StarShowCtrl = 47,
        ThreePoinIdolDetailBtn = 48,
        ThreePoinIdolDeleteBtn = 49,
        DialogThree_10_StarShowCtrl = 50,
        DialogThree_11_StarShowCtrl = 51,
    }

    public enum EStarShowSupportType : byte
    {
        Praise = 0,
        Flower = 1,
    }

    public enum EStarShowTagType : byte
    {
        SignUp = 0,
        SuggestStar = 1,
        Interaction = 2,
    }

    public enum EStarShowUnlockActionRes : byte
    {
        Success = 0,
        NotSignUp = 1,
        NotFound = 2,
        NotLocked = 3,
        AlreadyUnlocked = 4,
        NotEnoughRes = 5,
    }

    /// <summary>
    /// Unity layer indices run from 0 to 31. The mask for a layer is 1 &lt;&lt; value; for example,
    /// Scene at 20 gives 1 &lt;&lt; 20 = 1048576. NONE is -1, outside that range, so it is no layer
    /// and cannot be shifted into a mask.
    /// </summary>
    public enum GameLayer : int
    {
        NONE = -1,
        Default = 0,
        Player = 8,
        Player_Title = 9,
        Player_UI = 10,
        StudioPlayer = 11,
        StudioPlayer_Title = 12,
        Scene_Wall = 19,
        Scene = 20,
        Scene_UI = 21,
        Player_Multi = 22,
        Player_UI_Secnod = 23,
        Curtain = 25,
        UI = 31,
    }

    public enum GameSettingType : byte
    {
        None = 0,
        AcceptInviteRoom = 1,
        LBS = 2,
        WifiDownload = 3,
        RefuseStrangerChat = 4,
        IntimateAsk = 5,
    }

    /// <summary>
    /// This enum is int-backed with NONE at -1. Real categories run 0 to 15 and COUNT is 16, so an
    /// array of COUNT entries has one slot per category. Check for NONE before using a value as an
    /// index.
    /// </summary>
    public enum GoodsType : int
    {
        NONE = -1,
        HOT = 0,
        REBATE = 1,
        NEW = 2,
        RECOMMEND = 3,
        HAIRSTYLE = 4,
        JACKET = 5,
        TROUSERS = 6,
        SHOES = 7,
        PROPS = 8,
        BADGE = 9,
        HANDWING = 10,
        OTHER = 11,
        PRECIOUS = 12,
        WEDDINGRING = 13,
        VEHICLE = 14,
        TATTOO = 15,
        COUNT = 16,
    }

    public enum GuideNewFunctStep : byte
    {
        None = 0,
        OpenStarShow = 1,
        CloseStarShow = 2,
        OpenCatTreasure = 3,
        CloseCatTreasure = 4,
        Max = 5,
    }

    public enum HotType : byte
    {
        None = 0,
        AllServer = 1,
        Room = 2,
    }

    public enum InviteeType : byte
    {
        Room = 0,
        Studio = 1,
    }
    #endregion
}

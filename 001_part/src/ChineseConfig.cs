/*
 * Holds static tables of Chinese UI text, with Simplified in each table's first row and
 * Traditional in its second, so a caller picks a row by script and then a message by position.
 */
using System;
using UnityEngine;

[Serializable]
public class ChineseConfig: MonoBehaviour 
{
		[NonSerialized]
		public  static string[][] Tips=new string[][] {
			new string[]{"连接服务器失败", "客户端版本过低, \n请前去更新客户端", "快速游戏", "重新连接","现在是非WiFi状态，是否继续下载？","更新资源","解压","当前没有网络信号，请检查重试"},
			new string[]{"連接服務器失敗", "客戶端版本過低, \n請前去更新客戶端", "快速遊戲", "重新連接","現在是非WiFi狀態，是否繼續下載？","更新資源","解壓" ,"當前沒有網絡信號，請檢查重試"},
		};

		[NonSerialized]
		public  static string[][] ServerTips=new string[][] {
			new string[]{"","游戏维护中，详情请留意公告","临时维护中，请耐心等待，为您带来的不便我们深表歉意", "服务器尚未开启，请稍后尝试", "网络波动，请稍后重试","版本更新中，请耐心等待版本更新结束"},
			new string[]{"","遊戲維護中，詳情請留意公告", "臨時維護中，請耐心等待，為您帶來的不便我們深表歉意", "服務器尚未開啟，請稍後嘗試", "網絡波動，請稍後重試","版本更新中，請耐心等待版本更新結束"},
		};
		[NonSerialized]
		public static string[][] LoginInfo = new string[][] {
			new string[]{"快速游戏","登录","创建账号","账号", "密码","确认密码", "取消", "确认", "前往","大侠您的版本过低,\n请在wifi网络下更新新版本!"},
			new string[]{"快速遊戲","登錄","創建賬號","賬號", "密碼","確認密碼", "取消", "確認", "前往","大俠您的版本過低,\n請在wifi網絡下更新新版本!"},
		};
}

/*
 * Turns numeric result codes from normal, SDK and phone login, and session close types, into text.
 * The text is shown through the scene tip manager. Any code without a mapping still shows, as its
 * number appended to the message. Init and Clear do nothing.
 */
using UnityEngine;

public class SceneLoginErrorTip : MonoBehaviour
{
    public SceneLoginErrorTip()
    { }

    public void Init()
	{}

    public void Clear()
	{}

	/// <summary>
	/// Codes -1 to -4 get fixed messages. Any other value is appended as a number, so 5 gives the
	/// prefix followed by "5".
	/// </summary>
	public void LoginFail(int _result)
	{
		string tip = "登录失败：";

		if(_result == -1)
		{
			tip += "密码不正确";
		}
		else if(_result == -2)
		{
			tip += "空的用户名或密码";
		}
		else if(_result == -3)
		{
			tip += "空的userinfo";
		}
		else if(_result == -4)
		{
			tip += "禁止登录，请联系管理员";
		}
		else
		{
			tip += _result;
		}

		MyGirl.sceneMgr.tip.OpenTip(tip, true);
	}

	/// <summary>
	/// This variant has no -1 case, so -1 shows as the bare number, but it does map -5 and -6.
	/// </summary>
	public void SDKLoginFail(int _result)
	{
		string tip = "登录失败：";
		
		if(_result == -2)
		{
			tip += "空的用户名或密码";
		}
		else if(_result == -3)
		{
			tip += "空的userinfo";
		}
		else if(_result == -4)
		{
			tip += "禁止登录，请联系管理员";
		}
		else if(_result == -5)
		{
			tip += "创建失败";
		}
		else if(_result == -6)
		{
			tip += "不是可用渠道";
		}
		else
		{
			tip += _result;
		}
		
		MyGirl.sceneMgr.tip.OpenTip(tip, true);
	}

	public void PhoneLoginFail(int _result)
	{
		// No prefix here, so a phone failure shows only its message. The codes run from -1 to -10.
		string tip = string.Empty;

		if(_result == -1)
		{
			tip += "用户已存在";
		}
		else if(_result == -2)
		{
			tip += "空的用户名或密码";
		}
		else if(_result == -3)
		{
			tip += "空的userinfo";
		}
		else if(_result == -4)
		{
			tip += "禁止登录，请联系管理员";
		}
		else if(_result == -5)
		{
			tip += "创建失败";
		}
		else if(_result == -6)
		{
			tip += "验证码失败";
		}
		else if(_result == -7)
		{
			tip += "不是手机号码";
		}
		else if(_result == -8)
		{
			tip += "用户不存在";
		}
		else if(_result == -9)
		{
			tip += "密码必须有大小写，并且长度为6-18位";
		}
		else if(_result == -10)
		{
			tip += "已绑定";
		}
		else
		{
			tip += _result;
		}

		MyGirl.sceneMgr.tip.OpenTip(tip, true);
	}

	/// <summary>
	/// SceneLogin.Init calls this only for nonzero close types. Types 1 and 2 have messages, and
	/// others show as a number.
	/// </summary>
	public void SessionClose(sbyte _type)
	{
		string text = "断开链接：";
		if(_type == 1)
		{
			text += "服务端强制断开";
		}
		else if(_type == 2)
		{
			text += "被同一账号替换掉";
		}
		else
		{
			text += _type;
		}
		
		MyGirl.sceneMgr.tip.OpenTip(text, true);
	}
}

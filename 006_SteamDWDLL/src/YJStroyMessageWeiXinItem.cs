/*
 * Runs one chat-story conversation by keeping its current step from the story config and timing
 * when it moves on. Init finds the starting step by id. Run is driven each frame and, when a
 * pending wait ends, either advances the step itself through Chat or reports the end to the
 * command manager. Chat records the step and follows nextid unless the step offers choices, and a
 * nextid of -1 reports the conversation finished. Steps whose wechatwait is above one second hand
 * their timing to the command manager, and StartTime and EndTime are the public ways to set such a
 * command-driven wait.
 */
using System;
using UnityEngine;

public class YJStroyMessageWeiXinItem
{
	private int girlID;

	private int eventID;

	private int stroyID;

	/// <summary>
	/// Kind of wait in progress; while it is NULL, Run does nothing.
	/// </summary>
	private YJStroyMessageWeiXinItem.WaitType waitType;

	/// <summary>
	/// Time.time when the wait began, compared in Run against the time passed in.
	/// </summary>
	private float startWaitTime;

	/// <summary>
	/// Length of the wait in whole seconds.
	/// </summary>
	private int waitTime;

	/// <summary>
	/// Waits of this length or shorter are handled locally as a one-second pause instead of going
	/// through the command manager.
	/// </summary>
	private const int MIN_WAIT_TIME = 1;

	/// <summary>
	/// Current step; it stays null until Init or Next finds a matching id, and Chat, CheckStep,
	/// EndTime, StartTime and Run do nothing while it is null.
	/// </summary>
	private ConfigDefYJ.YJStory stroyData;

	public YJStroyMessageWeiXinItem()
	{
	}

	/// <summary>
	/// Records the shown step, then advances to nextid only when the step has no text choices;
	/// steps with choices stop here until a choice is made.
	/// </summary>
	private void Chat()
	{
		if (this.stroyData != null)
		{
			MyGirl.commandMgr.yj.AddWeiXinRecord(this.girlID, this.eventID, this.stroyID, this.stroyData.id);
			if (this.stroyData.textselect == null || this.stroyData.textselect.Count <= 0)
			{
				this.Next(this.stroyData.nextid);
			}
		}
	}

	/// <summary>
	/// A wechatwait of 0 or 1 sets a one-second SELF wait that Run turns into Chat; a value such as
	/// 5 calls WeiXinTimeStart and sets no local wait.
	/// </summary>
	private void CheckStep()
	{
		if (this.stroyData != null)
		{
			this.waitType = YJStroyMessageWeiXinItem.WaitType.NULL;
			if (this.stroyData.wechatwait <= MIN_WAIT_TIME)
			{
				this.waitType = YJStroyMessageWeiXinItem.WaitType.SELF;
				this.startWaitTime = UnityEngine.Time.time;
				this.waitTime = MIN_WAIT_TIME;
			}
			else
			{
				MyGirl.commandMgr.yj.WeiXinTimeStart(this.girlID, this.eventID, this.stroyID, this.stroyData.id);
			}
		}
	}

	/// <summary>
	/// Only steps with pending choices are re-added to the chat page, so their choices can be
	/// offered again.
	/// </summary>
	public void CheckContinueSelect()
	{
		if (this.stroyData != null && this.stroyData.textselect != null && this.stroyData.textselect.Count > 0)
		{
			MyGirl.sceneMgr.yj.ui.message.chatPage.AddChat(this.girlID, this.eventID, this.stroyID, this.stroyData.id);
		}
	}

	/// <summary>
	/// A wait of 1 or less chats at once; a longer one starts a COMMAND wait that ends in
	/// WeiXinTimeEnd.
	/// </summary>
	public void EndTime(int _waitTime)
	{
		if (this.stroyData != null)
		{
			if (_waitTime <= MIN_WAIT_TIME)
			{
				this.Chat();
			}
			else
			{
				this.waitType = YJStroyMessageWeiXinItem.WaitType.COMMAND;
				this.startWaitTime = UnityEngine.Time.time;
				this.waitTime = _waitTime;
			}
		}
	}

	public int GetEventID()
	{
		return this.eventID;
	}

	public int GetGirlID()
	{
		return this.girlID;
	}

	public int GetStroyID()
	{
		return this.stroyID;
	}

	/// <summary>
	/// Timer state is reset before the lookup, so a reused item does not keep an old wait.
	/// </summary>
	public void Init(int _girlID, int _eventID, int _stroyID, int _step, bool _isNew)
	{
		this.girlID = _girlID;
		this.eventID = _eventID;
		this.stroyID = _stroyID;
		this.waitType = YJStroyMessageWeiXinItem.WaitType.NULL;
		this.startWaitTime = 0f;
		this.waitTime = 0;
		// The story config is keyed by the story ID as text, and the first entry whose id equals
		// _step becomes the current step.
		ConfigDefYJ.YJStory[] stroyInfo = MyGirl.configMgr.yj.GetStroyInfo(this.stroyID.ToString());
		if (stroyInfo != null)
		{
			for (int i = 0; i < stroyInfo.Length; i++)
			{
				if (stroyInfo[i].id == _step)
				{
					this.stroyData = stroyInfo[i];
					break;
				}
			}
			if (this.stroyData != null)
			{
				// A new step starts its own timing. A resumed step without choices either waits
				// one second locally or reports WeiXinTimeEnd at once; a resumed step with choices
				// is left waiting.
				if (_isNew)
				{
					this.CheckStep();
				}
				else if (this.stroyData.textselect == null || this.stroyData.textselect.Count <= 0)
				{
					if (this.stroyData.wechatwait <= MIN_WAIT_TIME)
					{
						this.waitType = YJStroyMessageWeiXinItem.WaitType.SELF;
						this.startWaitTime = UnityEngine.Time.time;
						this.waitTime = MIN_WAIT_TIME;
					}
					else
					{
						MyGirl.commandMgr.yj.WeiXinTimeEnd(this.girlID, this.eventID, this.stroyID, this.stroyData.id);
					}
				}
			}
		}
	}

	/// <summary>
	/// Jumps to _step if the config has it; otherwise it falls back to _nextID, which may also end
	/// the conversation. A missing config changes nothing.
	/// </summary>
	public void Next(int _step, int _nextID)
	{
		ConfigDefYJ.YJStory[] stroyInfo = MyGirl.configMgr.yj.GetStroyInfo(this.stroyID.ToString());
		if (stroyInfo != null)
		{
			int i = 0;
			while (i < stroyInfo.Length)
			{
				if (stroyInfo[i].id != _step)
				{
					i++;
				}
				else
				{
					this.stroyData = stroyInfo[i];
					this.CheckStep();
					return;
				}
			}
			this.Next(_nextID);
		}
	}

	/// <summary>
	/// -1 ends the conversation; an id missing from the config leaves the current step and sets no
	/// wait.
	/// </summary>
	private void Next(int _nextID)
	{
		if (_nextID != -1)
		{
			ConfigDefYJ.YJStory[] stroyInfo = MyGirl.configMgr.yj.GetStroyInfo(this.stroyID.ToString());
			if (stroyInfo != null)
			{
				int i = 0;
				while (i < stroyInfo.Length)
				{
					if (stroyInfo[i].id != _nextID)
					{
						i++;
					}
					else
					{
						this.stroyData = stroyInfo[i];
						this.CheckStep();
						break;
					}
				}
			}
		}
		else
		{
			MyGirl.commandMgr.yj.WeiXinFinish(this.girlID, this.eventID, this.stroyID);
		}
	}

	/// <summary>
	/// _time must be on the Time.time clock. For example, a wait started at 10.0 with waitTime 1
	/// fires on the first call with _time of 11.0 or more; state is reset before acting, so it
	/// fires once, and Chat may then start the next step's wait.
	/// </summary>
	public void Run(float _time)
	{
		if (this.stroyData != null && this.waitType != YJStroyMessageWeiXinItem.WaitType.NULL && _time - this.startWaitTime >= this.waitTime)
		{
			if (this.waitType == YJStroyMessageWeiXinItem.WaitType.COMMAND)
			{
				this.waitType = YJStroyMessageWeiXinItem.WaitType.NULL;
				this.startWaitTime = 0f;
				this.waitTime = 0;
				MyGirl.commandMgr.yj.WeiXinTimeEnd(this.girlID, this.eventID, this.stroyID, this.stroyData.id);
			}
			else if (this.waitType == YJStroyMessageWeiXinItem.WaitType.SELF)
			{
				this.waitType = YJStroyMessageWeiXinItem.WaitType.NULL;
				this.startWaitTime = 0f;
				this.waitTime = 0;
				this.Chat();
			}
		}
	}

	/// <summary>
	/// Unlike EndTime, this always sets a COMMAND wait, even for 1 second or less.
	/// </summary>
	public void StartTime(int _waitTime)
	{
		if (this.stroyData != null)
		{
			this.waitType = YJStroyMessageWeiXinItem.WaitType.COMMAND;
			this.startWaitTime = UnityEngine.Time.time;
			this.waitTime = _waitTime;
		}
	}

	/// <summary>
	/// SELF waits end in Chat; COMMAND waits end in WeiXinTimeEnd.
	/// </summary>
	private enum WaitType
	{
		NULL,
		SELF,
		COMMAND
	}
}

/*
 * Keeps a static list of buttons and plays each button's Animation in turn, looping without end.
 * Play starts the clip at currentPlayIndex and schedules OnFinished for when the clip's length has
 * passed. OnFinished advances the index, wraps to 0 after the last button, and calls Play again.
 * Stop halts every animation, resets scales and the index, and cancels the pending call. Order
 * sorts the list by row and then by column.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 按键对象，暂时只含有属性
/// </summary>
public class OnlineButton
{
	private float posX;
	private float posY;
	private string buttonID;
	private int buttonType; //按键类型 1:键盘 2:功能箱
	private GameObject button; //指向的按钮, 在列表中以含在跟节点，不需要再运动
	private int playIndex;
	private Vector3 originalScale = new Vector3(0.5f, 0.5f, 1);
	/// <summary>
	/// By default finalScale is 1.2 times originalScale, which is (0.6, 0.6, 1.2).
	/// </summary>
	private Vector3 finalScale = new Vector3(0.5f, 0.5f, 1) * 1.2f;

	public OnlineButton(float posX, float posY, string buttonID, int buttonType, GameObject button)
	{
		this.posX = posX;
		this.posY = posY;
		this.buttonID = buttonID;
		this.buttonType = buttonType;
		this.button = button;
	}

	public float PosX
	{
		set { posX = value; }
		get{ return posX; }
	}
	
	public float PosY
	{
		set { posY = value; }
		get{ return posY; }
	}
	
	public string ButtonID
	{
		set { buttonID = value; }
		get{ return buttonID; }
	}

	public GameObject GetButton()
	{
		return button;
	}

	public void SetOriginalScale(Vector3 scale)
	{
		originalScale = scale;
	}

	public void SetFinalScale(Vector3 scale)
	{
		finalScale = scale;
	}

	public Vector3 GetOriginalScale()
	{
		return originalScale;
	}

	public Vector3 GetFinalScale()
	{
		return finalScale;
	}
}


public class OnlineButtonController : MonoBehaviour
{
	private static OnlineButtonController onlineButtonController;

	/// <summary>
	/// The list is static and is rebuilt empty in every Awake, so all instances share it and the
	/// last instance to wake resets it.
	/// </summary>
	public static List<OnlineButton> onlineButtonList;

	private int currentPlayIndex = 0;
	private OnlineButtonController ()
	{

	}

	private void Awake()
	{
		onlineButtonController = this;
		onlineButtonList = new List<OnlineButton>();
	}

	public void Add(OnlineButton onlineButton)
	{
		if (onlineButton != null && onlineButton.GetButton() != null) {
			onlineButtonList.Add (onlineButton);
		}
	}

	public void Clear()
	{
		if(onlineButtonList != null && onlineButtonList.Count != 0)
		{
			// Stopping first cancels any pending OnFinished, so it cannot index the emptied list.
			Stop();
			onlineButtonList.Clear();
			Debug.Log("clear");
			currentPlayIndex = 0;
		}
	}

	public void ResetPlay()
	{
		Stop();
		Play();
	}

	public void Stop()
	{
		if(onlineButtonList != null)
		{
			foreach( OnlineButton button in onlineButtonList)
			{
				Debug.Log("==停止前位置="+button.GetButton().transform.localPosition);
				button.GetButton().GetComponent<Animation>().Stop();
				// Stop leaves every button at 0.8 scale rather than at its stored original or
				// final scale.
				button.GetButton().transform.localScale = Vector3.one*0.8f;
			}
		}
		currentPlayIndex = 0;
		CancelInvoke("OnFinished");
		Debug.Log("33333");
	}

	public void Play()
	{
		ShowContentLog ();
		if(onlineButtonList != null && onlineButtonList.Count != 0)
		{
			// currentPlayIndex must lie within the list; Clear and Stop reset it to 0.
			GameObject button = onlineButtonList[currentPlayIndex].GetButton();
			
			if(button == null)
			{
				return;
			}
			Debug.Log("== 停止后位置=="+button.transform.localPosition);
			button.GetComponent<Animation>().Play();
			// The clip's end starts the next button (OnFinished).
			CancelInvoke("OnFinished");
			// Cancelling first keeps at most one OnFinished pending, so repeated Play calls do not
			// run two cycles at once.
			Invoke("OnFinished", button.GetComponent<Animation>().clip.length);

			Debug.Log("SetTrigger");
		}
	}

	public void OnFinished()
	{
		// With three buttons, the index runs 0, 1, 2, 0.
		if( currentPlayIndex < onlineButtonList.Count-1 )
		{
			currentPlayIndex += 1;
		}else
		{
			currentPlayIndex = 0;
		}
		Play ();
	}


	public void ShowContentLog()
	{
		if(onlineButtonList != null && onlineButtonList.Count != 0)
		{
			foreach( OnlineButton button in onlineButtonList)
			{
				Debug.Log("==button x=="+button.PosX + "==button y=="+button.PosY+"==button Type=="+button.ButtonID);
			}
		}
	}

	public void Order()
	{
		if(onlineButtonList != null)
		{
			// Sorts by PosY ascending and then by PosX ascending. For example, (x, y) points
			// (2,1), (0,1) and (5,0) become (5,0), (0,1), (2,1).
			onlineButtonList.Sort(delegate(OnlineButton a, OnlineButton b) { 
				if(a.PosY < b.PosY)
				{
					return -1;
				}else if(a.PosY == b.PosY)
				{
					return a.PosX.CompareTo(b.PosX);
				}else
				{
					return 1;
				}
			});
		}
	}
	void Start () {
	
	}
	
	void Update () {
	
	}
}

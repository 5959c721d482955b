using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The shared message box: shows a text with OK, OK and NO, or no buttons, and calls back with
/// the button pressed (true for OK). A box with no buttons closes itself after a moment. A message
/// sent while another is showing waits, and shows when that one closes.
/// </summary>
public class CommonMessageBox : MonoBehaviour
{
	public enum MessageType
	{
		Message_OK,
		Message_OK_NO,
		Message_NON,
	}

	public GameObject Window;
	public UILabel MessageLabel;
	public GameObject ButtonOK;
	public GameObject ButtonNO;
	public float AutoCloseTime = 2.0f;

	Action<bool> m_Callback;
	readonly Queue<Action> m_Waiting = new Queue<Action>();

	static CommonMessageBox m_Instance = null;

	public static CommonMessageBox Get
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = FindObjectOfType(typeof(CommonMessageBox)) as CommonMessageBox;
			}
			return m_Instance;
		}
	}

	void Awake()
	{
		m_Instance = this;
		NGUITools.SetActive(Window, false);
	}

	public void SendMsg(eMessage message, MessageType type, Action<bool> callback = null)
	{
		SendMsg(QGameDataMgr.Get.FindMessageString(message), type, callback);
	}

	public void SendMsg(string text, MessageType type, Action<bool> callback = null)
	{
		if (Window.activeSelf)
		{
			m_Waiting.Enqueue(() => SendMsg(text, type, callback));
			return;
		}
		m_Callback = callback;
		MessageLabel.text = text;
		NGUITools.SetActive(Window, true);
		NGUITools.SetActive(ButtonOK, type != MessageType.Message_NON);
		NGUITools.SetActive(ButtonNO, type == MessageType.Message_OK_NO);
		CancelInvoke("Close");
		if (type == MessageType.Message_NON)
		{
			Invoke("Close", AutoCloseTime);
		}
	}

	public void OnClickOK()
	{
		Answer(true);
	}

	public void OnClickNO()
	{
		Answer(false);
	}

	void Answer(bool isOk)
	{
		Action<bool> callback = m_Callback;
		Close();
		if (callback != null)
		{
			callback(isOk);
		}
	}

	void Close()
	{
		m_Callback = null;
		NGUITools.SetActive(Window, false);
		if (m_Waiting.Count > 0)
		{
			m_Waiting.Dequeue()();
		}
	}
}

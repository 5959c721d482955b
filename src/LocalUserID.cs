/*
 * Holds the locally stored user ID as a lazily created singleton: the first Get reads it under the
 * key UserID, defaulting to an empty string, and SaveInfo writes it back.
 */
using System;
using System.Xml.Serialization;

[Serializable]
public class LocalUserID
{
	public string m_szUserID;	
	static LocalUserID m_instance = null;
	/// singleton
	public static LocalUserID Get
	{
		get
		{
			if( m_instance == null )
			{
				m_instance = new LocalUserID();
				m_instance.LoadInfo();
			}
			return m_instance;
		}
	}
	/// 플레이어 파일 저장.
	public bool SaveInfo()
	{
		DataSerializeMgr.SetString( "UserID", m_szUserID );	
		return true;
	}	
	/// 플레이어 파일 불러오기.
	bool LoadInfo()
	{
		m_szUserID = DataSerializeMgr.GetString( "UserID", string.Empty );
		return true;
	}
}

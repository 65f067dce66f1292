/*
 * A plain data holder for one mailbox message: type, ids, text content, cursor, timestamp and a
 * string map of custom content. Every setter is internal, so only code in the same assembly can
 * fill it, and it is read-only elsewhere.
 */
using System;
using System.Collections.Generic;

public class MailboxMessage
{
	private string m_type;
	private string m_id;
	private string m_senderID;
	private string m_creatorID;
	private string m_content;
	private string m_cursor;
	private long m_timestamp;
	/// <summary>
	/// The map is stored by reference, so later changes to the assigned dictionary show through
	/// CustomContent.
	/// </summary>
	private Dictionary<string, string> m_customContent;
	
	public string Type
	{
		get
		{
			return m_type;
		}
		
		internal set
		{
			m_type = value;
		}
	}
	
	public string ID
	{
		get
		{
			return m_id;
		}
		
		internal set
		{
			m_id = value;
		}
	}
	
	public string SenderID
	{
		get
		{
			return m_senderID;
		}
		
		internal set
		{
			m_senderID = value;
		}
	}
	
	public string CreatorID
	{
		get
		{
			return m_creatorID;
		}
		
		internal set
		{
			m_creatorID = value;
		}
	}
	
	public string Content
	{
		get
		{
			return m_content;
		}
		
		internal set
		{
			m_content = value;
		}
	}
	
	public string Cursor
	{
		get
		{
			return m_cursor;
		}
		
		internal set
		{
			m_cursor = value;
		}
	}
	
	public long Timestamp
	{
		get
		{
			return m_timestamp;
		}
		
		internal set
		{
			m_timestamp = value;
		}
	}
	
	public Dictionary<string, string> CustomContent
	{
		get
		{
			return m_customContent;
		}
		
		internal set
		{
			m_customContent = value;
		}
	}
}

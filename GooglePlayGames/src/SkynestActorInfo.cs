/*
 * Private fields for an actor's owner id, message count, relations, properties and permissions,
 * with no accessors.
 */
using System.Collections.Generic;
 
public class SkynestActorInfo
{
	private string m_ownerAccountId;
	private int m_messageCount;
	private Dictionary<string, string> m_relations;
	private Dictionary<string, string> m_properties;
	private Dictionary<string, SkynestActorProxy.Permission> m_permissions;
}

/*
 * A list of User elements that can be cloned, read by index, and written to or read from XML as
 * one userList element whose children are the users.
 */
using System.Collections.Generic;
using System.Xml;
using Smic.Elements;

namespace Smic.ElementLists
{
	public class UserList: ElementList
	{
		public UserList() {}
		public override object Clone()
		{
			// The clone is a new list holding the same User objects, because Add stores each
			// reference exactly as given.
			UserList lClone= new UserList();
			foreach(User	lE in this)
				lClone.Add(lE);
			return lClone;
		}
		public override Element Add(Element elt)
		{			
			List.Add(elt);
			return elt;
		}
		public User Get(int idx)
		{
			object lO= GetAtIndex(idx, typeof(User));
			if (lO == null){
				return null;
			}else{
				return (User)lO;
			}
		}
	//////////////////////////////////////////////////
	#region XML load and save
		// overrides
        // cree un Elmt XML dont les childs sont les laments de liste
		public override XmlNode ToXML()
		{
			XmlNode rootNode= XMLData.Instance.MarkupCreate("userList");
			foreach(User U in this){
				rootNode.AppendChild(U.ToXML());
			}
			return rootNode;
		}
		public override void FromXML(XmlNodeList nodeList)
		{
			if(nodeList== null || nodeList.Count== 0)
				return;
			// Only the first node of the list is read. Each of its children becomes a new User,
			// appended after any users the list already holds.
			nodeList= nodeList[0].ChildNodes;
			User lUser;
            foreach (XmlNode nl in nodeList)
			{
				lUser= new User();
				lUser.FromXML(nl);
				Add(lUser);
			}
		}
	#endregion // XML load and save
	}
}

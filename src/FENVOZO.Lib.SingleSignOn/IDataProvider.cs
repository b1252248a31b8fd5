/*
 * Declares the Session storage operations (load, save, remove, count by ID or key, list all) that
 * DataProvider implements against SQL Server.
 */
using System;
using System.Collections.Generic;
using System.Web.Security;

namespace FENVOZO.Lib.SingleSignOn{
	public interface IDataProvider
	{
		#region Session
		Session LoadSession(Guid ID);
		Session LoadSession(string key);
		void SaveSession(Session data);
		void RemoveSession(Guid ID);
		int CountSession(Guid ID);
		int CountSession(string Key);
		List<Session> ListAllSession();
		#endregion
	}
}

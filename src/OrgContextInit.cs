/*
 * Builds a per-user organisation context from a user code. LoadUserOrgContext fetches the user
 * through the user service, copies department and identity fields, and attaches the user's
 * relations from the data service, timing the work with a trace log. NeedUpdate says a stored
 * context never needs refreshing, and GetUserIdByUserCode resolves a code to an id directly from
 * the org database.
 */
using System;
using System.Data;
using VALRELIO.Org.Entities;
using VALRELIO.Org.Services;
using VALRELIO.Runtime.DataService;
using VALRELIO.Services.Identification.Context;
using VALRELIO.Runtime.Common.Logging;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Org.DataService;

namespace VALRELIO.Org.Service.OrgContextInitListener
{
	/// <summary>
	/// OrgContext初始化器
	/// </summary>
    public class OrgContextInit : IOrgContextLoader
    {
        private static IGTPLog logger = VALRELIOLogManager.GetLogger<OrgContextInit>();

        #region IOrgContextLoader 成员

        /// <summary>
        /// 加载用户的上下文
        /// </summary>
        /// <param name="userCode"></param>
        /// <returns></returns>
        public OrgContext LoadUserOrgContext(string userCode)
        {
            // The returned begin time goes to EndWriteTraceLog so the trace records how long the
            // load took.
            long bTime = logger.BeginWriteTraceLog(LogLevel.Info,"开始加载用户" + userCode);
            OrgContext Context = new OrgContext();            
            User user = ServiceFactory.GetService<IUserService>().GetUserByCode(userCode);
            // The user and its Dept are dereferenced without a check, so the code must match a
            // user with a department.
            Context.DeptName = user.Dept.Name;
            Context.DeptId = user.Dept.DeptId.ToString();
            Context.DeptFullName = user.Dept.FullDeptName;     
            Context.UserName = user.Name;
            Context.UserID = user.UserId;
            Context.OrgInfo = DataService.DataService.Instance.GetUserRels(user.UserId);
            logger.EndWriteTraceLog(bTime, LogLevel.Info, "用户"
                + userCode + "【"
                + user.Name + "】加载完毕");
            return Context;
        }

        /// <summary>
        /// 判断Session 中的上下文是否要重新刷新
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="lastUpdateUtcTime"></param>
        /// <returns></returns>
        public bool NeedUpdate(long userID, DateTime lastUpdateUtcTime)
        {
            // Always false, so a stored context is never reloaded by this check.
            return false;
        }

        public long GetUserIdByUserCode(string userCode)
        {
            // Both sides are upper-cased, so matching ignores case, and single quotes are doubled
            // before insertion; only rows with F_STATE 0 count.
            string sql = string.Format("select F_USER_ID from  T_ORG_USER where F_STATE=0 and UPPER(F_CODE)='{0}'", userCode.ToUpper().Replace("'", "''"));
            long userId = 0;
            using (GSqlDataAccess da = GSqlDataAccessFactory.GetDataAccess("valrelio_org"))
            {
                DataSet ds = da.SelectDataSet(sql);
                if (ds != null && ds.Tables.Count > 0
                    && ds.Tables[0].Rows.Count > 0)
                {
                    userId = ds.Tables[0].Rows[0][0].ToLong();
                }
                else { userId = -1; }
            }
            return userId;
        }

        #endregion

    }
}

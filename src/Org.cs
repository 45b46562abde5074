/*
 * Reads users with their department, and a user's relation rows, from the "valrelio_org" database,
 * with each call opening and disposing its own data access.
 */
using System.Data;
using VALRELIO.Org.Entities;
using VALRELIO.Runtime.DataService;

namespace VALRELIO.Org.Entities
{
    public class Dept
    {
        public long DeptId;
        public string Name, FullDeptName;
    }

    public class User
    {
        public long UserId;
        public string Name;
        public Dept Dept;
    }
}

namespace VALRELIO.Org.Services
{
    public interface IUserService
    {
        User GetUserByCode(string code);
    }

    public class UserService : IUserService
    {
        public User GetUserByCode(string code)
        {
            using (GSqlDataAccess da = GSqlDataAccessFactory.GetDataAccess("valrelio_org"))
            {
                // Both sides are upper-cased so that the code match ignores case. With no match,
                // Rows[0] throws IndexOutOfRangeException, and a null code throws at ToUpper.
                DataRow r = da.SelectDataSet("select u.F_USER_ID, u.F_NAME, d.* from T_ORG_USER u join T_ORG_DEPT d on d.F_DEPT_ID=u.F_DEPT_ID where UPPER(u.F_CODE)=@p0", code.ToUpper()).Tables[0].Rows[0];
                // Columns are read by position, so 2 to 4 are the first three columns of
                // T_ORG_DEPT in table order, taken as the department's id, name and full name.
                return new User { UserId = r[0].ToLong(), Name = (string)r[1], Dept = new Dept { DeptId = r[2].ToLong(), Name = (string)r[3], FullDeptName = (string)r[4] } };
            }
        }
    }
}

namespace VALRELIO.Org.DataService
{
    public class DataService
    {
        public static DataService Instance = new DataService();

        public DataTable GetUserRels(long userId)
        {
            using (GSqlDataAccess da = GSqlDataAccessFactory.GetDataAccess("valrelio_org"))
            {
                return da.SelectDataSet("select * from T_ORG_USER_REL where F_USER_ID=@p0", userId).Tables[0];
            }
        }
    }
}

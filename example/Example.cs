/*
 * Prints, for each command-line user code, either a no-active-user note when the loader returns id
 * -1, or the loaded context's fields, org row count and NeedUpdate result for now, joined by " |
 * ".
 */
#:project ../src/Org.csproj
using System;
using VALRELIO.Org.Service.OrgContextInitListener;
using VALRELIO.Services.Identification.Context;

IOrgContextLoader loader = new OrgContextInit();
foreach (string code in args)
{
    long id = loader.GetUserIdByUserCode(code);
    if (id == -1) { Console.WriteLine(code + ": no active user"); continue; }
    OrgContext c = loader.LoadUserOrgContext(code);
    Console.WriteLine(string.Join(" | ", c.UserID, c.UserName, c.DeptId, c.DeptName, c.DeptFullName, c.OrgInfo.Rows.Count, loader.NeedUpdate(id, DateTime.UtcNow)));
}

using System;
using Xunit;

namespace SaralTDSTests
{
    /// <summary>One test a job (../shared/JOBS.md), driving the real site as a user does.</summary>
    public class JobTests
    {
        private const string Branch = "INSERT INTO Branch (ID, Code, Name) VALUES (2, 'MUM', 'Mumbai Fort Branch Office');" +
            "INSERT INTO Deductor (BranchID, TAN) VALUES (2, 'MUMS12345A');";

        [Fact]
        public void SignInShowsTheFrame()
        {
            using (Site site = new Site(Branch + "INSERT INTO Users (UserID, UserName, PasswordHash, BranchID) SELECT 2, 'ravi', PasswordHash, 2 FROM Users WHERE UserID = 1;"))
            {
                Browser browser = site.Browser();
                Assert.Null(browser.SignIn("ravi", "wrong", branch: "2").Location);
                Assert.Contains("The user name or the password is wrong.", browser.Page.Html);
                Assert.Equal(302, browser.Get("Shared/Home.aspx").Status);

                Assert.Equal("/Shared/Home.aspx", browser.SignIn("ravi", "admin", branch: "2").Location);
                Page home = browser.Open("Shared/Home.aspx");
                Assert.Equal("ravi@Mumbai Fort Br...", home.Text("ctl00_lblUserName"));
                Assert.Equal("Financial Year : 2019-20", home.Text("ctl00_lblFinYear"));
                Assert.Equal("TAN : MUMS12345A", home.Text("ctl00_lblTAN"));
                Assert.StartsWith("Version ", home.Text("ctl00_lblVersion"));
                Assert.True(home.Has("mnuHome") && home.Has("mnuLogOut"));
            }
        }
    }
}

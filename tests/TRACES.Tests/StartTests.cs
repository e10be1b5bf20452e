using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace TRACES.Tests
{
    public class StartTests
    {
        public static IEnumerable<Func<bool>> ShowStart(Ui ui)
        {
            Ui.Log("TABS " + string.Join(",", ui.Tabs));
            Ui.Log("USER " + ui.Get<TextBox>("txtUserID").Text + "/" + ui.Get<TextBox>("txtPassword").Text + "/" + ui.Get<CheckBox>("chkRemember").Checked);
            yield break;
        }

        [Theory]
        [InlineData("DNF", "TABS Login,PAN Verification,TRACES Website")]
        [InlineData("DNF1", "TABS Login,PAN Verification,Validate 197 Certificate,TRACES Website")]
        [InlineData("ETDSWIZARD", "TABS Login,Request for NSDL Consolidated File,Downloads,Return status,TRACES Website")]
        public void Start_shows_the_tabs_of_the_calling_program(string caller, string tabs)
        {
            string dir = Ui.NewWorkDir();
            string log = Ui.Run("~" + Path.Combine(dir, "return.txt") + "~~~~~2019-20~MUMA12345B~" + caller + "~", nameof(ShowStart), dir);

            Assert.Contains(tabs, log);
            Assert.DoesNotContain("MSG", log);
        }

        [Theory]
        [InlineData("TdsPac", "TABS Login,Request for NSDL Consolidated File,Download Form 16A,Justification Report,Downloads,TRACES Website")]
        [InlineData("saltds", "TABS Login,Request for NSDL Consolidated File,Download Form 16,Justification Report,Downloads,TRACES Website")]
        public void Start_shows_the_tabs_of_a_calling_program_with_an_Access_database(string caller, string tabs)
        {
            string log = Ui.Run(StandIns.Access(caller), nameof(ShowStart), Ui.NewWorkDir());

            Assert.Contains(tabs, log);
            Assert.DoesNotContain("MSG", log);
        }

        [Fact]
        public void Start_restores_the_remembered_user_and_password()
        {
            string dir = Ui.NewWorkDir();
            File.WriteAllText(Path.Combine(dir, "MUMA12345B.sys"), Crypto.EncryptStringAES("deductor1,Secret@12", "ENCRYPTION_KEY_PLACEHOLDER"));

            string log = Ui.Run("~return.txt~~~~~2019-20~MUMA12345B~DNF~", nameof(ShowStart), dir);

            Assert.Contains("USER deductor1/Secret@12/True", log);
        }
    }
}

using System;
using System.IO;
using System.Windows.Forms;
using AddIns_Global_View;
using Alnonex.Framework.Client;
using Xunit;
using static Alnonex.Tests.AddInsTests;
using static Alnonex.Tests.ClientTests;

namespace Alnonex.Tests
{
    /// <summary>
    /// What the user meets at the start: the login window's captcha, driven through its own handlers.
    /// </summary>
    public class LoginWindowTests
    {
        static LoginWindowTests()
        {
            // the client reads its settings relative to the current folder, the program's folder
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>Clicks 登录 with the captcha given (null: the code the window drew, in lower case).</summary>
        private static FormLogin LoginWithCaptcha(string captcha)
        {
            GlobalData.isLoginSuc = true; // the quote session is logged in
            FormLogin form = new FormLogin();
            form.Communication = new Communication();
            IntPtr handle = form.Handle; // its messages come back through BeginInvoke
            ((Control)Field(form, "cmbAccount")).Text = "100001";
            ((Control)Field(form, "txtPwd")).Text = "111111";
            Click(form, "lbYanZM_Click"); // a new picture
            ((Control)Field(form, "tbYanZM")).Text = captcha ?? ((string)Field(form, "verifyCode")).ToLower();
            Click(form, "hsButton4_Click");
            Label message = (Label)Field(form, "lblMessage");
            WaitFor(() => message.Text != "", 1000);
            return form;
        }

        [Fact]
        public void Login_RefusesAWrongCaptchaWithItsMessage_AndGoesOnWithTheCodeDrawn()
        {
            // no code drawn holds a 0 (VerifyCodeImgSimple leaves out 0/O and 1/I)
            FormLogin wrong = LoginWithCaptcha("0000");
            Assert.Equal("验证码输入有误，请重新输入！", ((Label)Field(wrong, "lblMessage")).Text);
            Assert.False((bool)Field(wrong, "isClickLogin"));

            FormLogin right = LoginWithCaptcha(null);
            Assert.Equal("", ((Label)Field(right, "lblMessage")).Text);
            Assert.True((bool)Field(right, "isClickLogin")); // the login is under way

            foreach (FormLogin form in new[] { wrong, right })
            {
                // a login window closed without OK ends the program (FormLogin.OnClosing)
                form.DialogResult = DialogResult.OK;
                form.Dispose();
            }
        }
    }
}

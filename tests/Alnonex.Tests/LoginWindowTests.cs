using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AddIns_Global_View;
using Alnonex.Framework.Client;
using Xunit;

namespace Alnonex.Tests
{
    /// <summary>
    /// What the user meets at the start: the login window's captcha, driven through its own handlers,
    /// and the update window's layout.
    /// </summary>
    public class LoginWindowTests
    {
        static LoginWindowTests()
        {
            // the client reads its settings relative to the current folder, the program's folder
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        private static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        private static void Click(object target, string handler)
        {
            target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null,
                new Type[] { typeof(object), typeof(EventArgs) }, null).Invoke(target, new object[] { null, EventArgs.Empty });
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
            DateTime until = DateTime.Now.AddSeconds(1);
            while (message.Text == "" && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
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

        [Fact]
        public void UpdateWindow_ShowsItsButtonsWithTheirTexts_EachOnTopWhereItIsClicked()
        {
            using (UpdateForm form = new UpdateForm())
            {
                form.Show();
                Application.DoEvents();
                foreach (string name in new[] { "btnUpdate", "btnHide", "btnCancel" })
                {
                    Control button = (Control)Field(form, name);
                    Assert.NotEqual("", button.Text);
                    // the control a click at the button's middle lands on
                    Point screen = button.PointToScreen(new Point(button.Width / 2, button.Height / 2));
                    Control at = form;
                    for (Control child = form.GetChildAtPoint(form.PointToClient(screen)); child != null; child = at.GetChildAtPoint(at.PointToClient(screen)))
                        at = child;
                    Assert.Same(button, at);
                    Assert.True(form.ClientRectangle.Contains(form.PointToClient(screen)), name + " lies outside the window");
                }
            }
        }
    }
}

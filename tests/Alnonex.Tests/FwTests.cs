using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.AddIns;
using Alnonex.Framework.Client;
using Alnonex.Framework.Communication;
using Alnonex.Framework.IoC;
using Alnonex.Framework.Log;
using Alnonex.Framework.MVP.WinForms;
using Alnonex.Framework.UIFrame;
using Xunit;

namespace Alnonex.Tests
{
    public class FwTests
    {
        private static object Field(object item, string name)
        {
            return item.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item);
        }

        [Fact]
        public void MainWindowShowsTheClientsToolStripItemsBuiltUpWithTheServices()
        {
            IoCContainer container = Program.CreateContainer();
            using (MainForm mainForm = (MainForm)container.Get(typeof(IAddInContainer)))
            {
                mainForm.LoadToolStripItems();
                ToolStripItem[] items = mainForm.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).ToArray();
                UserInfoToolStripItem userInfo = Assert.Single(items.OfType<UserInfoToolStripItem>());
                Assert.Same(userInfo, AddInController.AddInWorkItem.Items.Get("UserInfoToolStripItem"));
                Assert.Same(mainForm, Field(userInfo, "addInContainer"));
            }
        }

        [Fact]
        public void HSLogAppendsLevelSourceAndMessageToTodaysFile()
        {
            string file = HSLog.LogUpgrade.FileName;
            string message = "check " + Guid.NewGuid();
            HSLog.LogUpgrade.UpgradeLog(HSLogLevel.Warn, "FormLogin.StartAutoUpdate", "Alnonex.Framework.Client", message);
            string[] lines = File.ReadAllLines(file);
            Assert.EndsWith("[WARN] Alnonex.Framework.Client FormLogin.StartAutoUpdate: " + message, lines[lines.Length - 1]);
        }

        [Fact]
        public void SQLiteDataHandlerRunsParameterisedSqlOnTheDatabaseFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "fw-" + Guid.NewGuid() + ".db3");
            SQLiteConnection.CreateFile(file);
            try
            {
                SQLiteDataHandler handler = new SQLiteDataHandler(file, "");
                handler.ExecuteNonQuery("Create Table OptionalStocks (Code Text, Name Text)");
                Assert.Equal(1, handler.ExecuteNonQuery("Insert Into OptionalStocks Values (@code, @name)",
                    new List<SQLiteParameter> { new SQLiteParameter("@code", "600000"), new SQLiteParameter("@name", "浦发银行") }));
                using (SQLiteDataReader reader = handler.ExecuteReader("Select Name From OptionalStocks Where Code = @code",
                    new List<SQLiteParameter> { new SQLiteParameter("@code", "600000") }))
                {
                    Assert.True(reader.Read());
                    Assert.Equal("浦发银行", reader.GetString(0));
                }
                Assert.Null(handler.ExecuteScalar("Select Name From OptionalStocks Where Code = '000001'"));
                Assert.Null(handler.ExecuteDataRow("Select * From OptionalStocks Where Code = '000001'"));
                Assert.Equal(1, handler.ExecuteDataTable("Select * From OptionalStocks").Rows.Count);
            }
            finally
            {
                SQLiteConnection.ClearAllPools();
                File.Delete(file);
            }
        }
    }
}

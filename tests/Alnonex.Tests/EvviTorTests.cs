/*
 * Tests the EvviTor WinForms controls: the required-field check of hsLabelTextBox, the soft
 * keyboard popup typing into a TextBox, hsPager splitting a DataTable into pages of an
 * hsDataGridView, and the column filters of hsDataGridView. Protected and private members are
 * reached through reflection (Control.OnClick and OnMouseDown, the grid's filterColumns field and
 * FilterDataRowsOnDataSource), so each control is driven as user input would drive it, without a
 * real pointer or the filter header menu. AllControls finds keys nested anywhere in the keyboard,
 * and GridRows reads what a grid binds to.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alnonex.Framework.EvviTor;
using Alnonex.Framework.EvviTor.KeyBoard;
using Xunit;

namespace Alnonex.Tests
{
    public class EvviTorTests
    {
        /// <summary>
        /// Walks depth-first, yielding each control before its own children; as an iterator it only
        /// recurses while the caller enumerates.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control child in AllControls(c))
                    yield return child;
            }
        }

        [Fact]
        public void RequiredLabelTextBox_LeftEmpty_FailsWithItsMessage_AndChecksLengthWhenFilled()
        {
            // The label text starts every message, and MaxLength 6 sets the upper bound of the
            // length rule.
            var box = new hsLabelTextBox { LabelText = "资金账号", AllowEmpty = false, MaxLength = 6 };
            IHSControlValidate validate = box;
            string message;

            // Whitespace alone counts as empty, so the emptiness message comes before any length
            // check.
            box.Value = "   ";
            Assert.False(validate.DoValidate(out message));
            Assert.Equal("资金账号不能为空", message);

            // Seven characters is one over MaxLength, and the message states the allowed range as
            // 1 to 6.
            box.Value = "1234567";
            Assert.False(validate.DoValidate(out message));
            Assert.Equal("资金账号的长度必须在1和6之间", message);

            // Exactly six characters passes, and the message comes back as an empty string rather
            // than null.
            box.Value = "123456";
            Assert.True(validate.DoValidate(out message));
            Assert.Equal("", message);

            // With AllowEmpty set, an empty value passes instead of failing the empty check.
            box.AllowEmpty = true;
            box.Value = "";
            Assert.True(validate.DoValidate(out message));
        }

        [Fact]
        public void SoftKeyboard_TypesItsKeysIntoTheTarget_AndBackspaceRemovesOne()
        {
            using (var form = new Form())
            {
                var target = new TextBox();
                form.Controls.Add(target);
                form.Show();
                var keyboard = new KeyBoardPopupForm(target);
                keyboard.CreateControl();
                keyboard.Show();
                // OnClick is protected on Control, so invoking it raises a key's Click as a real
                // click would.
                MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);

                // The test takes whichever AlphaKey and PairCharKey the walk meets first and reads
                // their KeyChar, so it holds for any key layout.
                List<Key> keys = AllControls(keyboard).OfType<Key>().ToList();
                AlphaKey alpha = keys.OfType<AlphaKey>().First();
                PairCharKey pair = keys.OfType<PairCharKey>().First();
                onClick.Invoke(alpha, new object[] { EventArgs.Empty });
                onClick.Invoke(pair, new object[] { EventArgs.Empty });
                // Handles queued window messages before Text is read.
                Application.DoEvents();
                Assert.Equal(new string(new[] { alpha.KeyChar, pair.KeyChar }), target.Text);

                // Single requires exactly one BackspaceKey on the keyboard and throws if there are
                // none or several.
                onClick.Invoke(keys.OfType<BackspaceKey>().Single(), new object[] { EventArgs.Empty });
                Application.DoEvents();
                // Backspace drops the last character typed: the pair key's character goes and the
                // alpha key's stays.
                Assert.Equal(alpha.KeyChar.ToString(), target.Text);

                // a key raises its mouse events to whoever subscribes
                bool pressed = false;
                alpha.MouseDown += (sender, e) => pressed = true;
                // A left-button press with one click at point (2, 2) and no wheel delta.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(alpha, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
                Assert.True(pressed);
                keyboard.Close();
            }
        }

        [Fact]
        public void Pager_ShowsOnePageOfTheListInItsGrid_AndMovesBetweenPages()
        {
            // Ids 1 to 25 with ten per page give pages of 10, 10 and 5 rows.
            var table = new DataTable();
            table.Columns.Add("id", typeof(int));
            for (int i = 1; i <= 25; i++)
                table.Rows.Add(i);

            using (var form = new Form())
            {
                var grid = new hsDataGridView();
                var pager = new hsPager();
                form.Controls.Add(grid);
                form.Controls.Add(pager);
                form.CreateControl();
                // The first page is asserted right after the data source is assigned, with no
                // explicit paging call.
                pager.PageSize = 10;
                pager.TargetGrid = grid;
                pager.TargetDataSource = table;

                // Ids in the order the grid's bound view presents them.
                Func<List<int>> shown = () => GridRows(grid).Cast<DataRowView>().Select(r => (int)r["id"]).ToList();

                // 25 rows divided into pages of 10, rounded up, gives 3.
                Assert.Equal(3, pager.PageCount);
                Assert.Equal(Enumerable.Range(1, 10), shown());
                pager.GoNext();
                Assert.Equal(Enumerable.Range(11, 10), shown());
                // The last page holds only the 5 remaining ids, 21 to 25.
                pager.GoLast();
                Assert.True(pager.IsLastPage);
                Assert.Equal(Enumerable.Range(21, 5), shown());
                // Page numbers passed to GoPage start at 1 here, since page 1 is the first page.
                pager.GoPage(1);
                Assert.True(pager.IsFirstPage);
                Assert.Equal(Enumerable.Range(1, 10), shown());
            }
        }

        /// <summary>
        /// A DataTable source is read through its DefaultView; any other source must be a DataView,
        /// or the cast throws.
        /// </summary>
        private static System.Collections.IEnumerable GridRows(DataGridView grid)
        {
            object source = grid.DataSource;
            if (source is DataTable)
                return ((DataTable)source).DefaultView;
            return (DataView)source;
        }

        [Fact]
        public void GridColumnFilter_KeepsOnlyTheMatchingRows()
        {
            var table = new DataTable();
            table.Columns.Add("id", typeof(int));
            table.Columns.Add("name", typeof(string));
            table.Rows.Add(1, "招商银行");
            table.Rows.Add(2, "浦发银行");
            table.Rows.Add(3, "贵州茅台");
            table.Rows.Add(4, "中国平安");

            using (var form = new Form())
            {
                var grid = new hsDataGridView();
                form.Controls.Add(grid);
                form.CreateControl();
                grid.DataSource = table;
                DataGridViewColumn nameColumn = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "name");
                // Adding to the private filterColumns list registers a filter on the name column
                // without the header UI; FilterDataRowsOnDataSource then applies all registered
                // filters to the table's DefaultView.
                var filterColumns = (List<DataGridViewFilterColumn>)typeof(hsDataGridView).GetField("filterColumns", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grid);
                MethodInfo applyFilters = typeof(hsDataGridView).GetMethod("FilterDataRowsOnDataSource", BindingFlags.Instance | BindingFlags.NonPublic);
                var filterColumn = new DataGridViewFilterColumn(nameColumn);
                filterColumns.Add(filterColumn);
                Func<List<int>> shown = () => table.DefaultView.Cast<DataRowView>().Select(r => (int)r["id"]).ToList();

                // advanced filter: name contains 银行 or equals 中国平安
                var group = new FilterGroup<string>();
                // "Contains 银行" matches ids 1 and 2, and the OR with "equals 中国平安" adds 4, so only
                // 3 is hidden.
                group.AddFilter(FilterOperator.AND, new StringFilter { ComparisonOperator = StringFilterComparisonOperator.CONTAINS, Value = "银行" });
                group.AddFilter(FilterOperator.OR, new StringFilter { ComparisonOperator = StringFilterComparisonOperator.EQUAL, Value = "中国平安" });
                filterColumn.Filters.Add(group);
                applyFilters.Invoke(grid, null);
                Assert.Equal(new[] { 1, 2, 4 }, shown());

                // basic filter: the unticked values are hidden
                filterColumn.Filters.Clear();
                // Only the unticked item is hidden: 贵州茅台 and 中国平安 were never added to the set yet
                // stay visible, giving ids 1, 3 and 4.
                var set = new SetFilter<string>();
                set.AddItem("浦发银行");
                set.SetItemState("浦发银行", false);
                filterColumn.Filters.Add(set);
                applyFilters.Invoke(grid, null);
                Assert.Equal(new[] { 1, 3, 4 }, shown());

                // a deleted row, not yet accepted, is left out of the filter dialog's values and of the filter
                table.AcceptChanges();
                table.Rows[2].Delete();
                // A fresh filter column over the same grid column; in Basic mode the dialog lists
                // (全选) followed by the column's values.
                using (var dialog = new ColumnFilterForm(new DataGridViewFilterColumn(nameColumn), FilterDisplayMode.Basic))
                {
                    dialog.Show(form);
                    var list = (CheckedListBox)dialog.Controls.Find("checkedListBox1", true).Single();
                    Assert.Equal(new[] { "(全选)", "招商银行", "浦发银行", "中国平安" }, list.Items.Cast<object>().Select(i => i.ToString()));
                    dialog.Close();
                }
                // Applying the filters again keeps the set filter that hides 浦发银行, and the deleted
                // row drops out as well, leaving ids 1 and 4.
                applyFilters.Invoke(grid, null);
                Assert.Equal(new[] { 1, 4 }, shown());
            }
        }
    }
}

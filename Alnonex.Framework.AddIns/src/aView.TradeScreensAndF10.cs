/*
 * Switches aView between its trading screens and opens the F10 information dialog for the selected
 * stock. Each screen handler works the same way: it selects the left navigation item, restyles the
 * top buttons, shows one panel and, where used, loads a grid layout from xmlLayoutInfo for a query
 * code. It then sets that screen's flag field and runs the screen's query. The F10 path finds the
 * caption file for the stock, asks GlobalData for a fresh copy or falls back to the cached .F10
 * file, then shows informationForm with a label list. Paging inside that form comes back through
 * changeCodeInfo, which rebuilds the list and raises changeInfoSuc so the open form can update.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.UIFrame;
using AddIns_Global_View;
using Alnonex.Framework.EvviTor;
using DevExpress.XtraNavBar;

namespace Alnonex.Framework.AddIns
{
    [AddInPart("aa", "模版", "dev00001", "1.0.0", "提供开发模版样例详细说明", "Template")]
    public partial class aView : AddInPartBase
    {
        #region 买入

        /// <summary>
        /// Opens the buy screen in the second navigation group and pre-fills the code box with the
        /// stock selected in whichever quote view is active.
        /// </summary>
        private void btnBuy_Click(object sender, EventArgs e)
        {
            //设置菜单栏兄弟项
            setxPanderPanel(navBarGroup2);
            //设置背景图片， 标记按钮变化
            setBackCor(btnLeftBuy);
            setLeftTextColor(btnLeftBuy);
            setButtunImage(btnBuy);
            setButtonTag(btnBuy);
            setTextCor(btnBuy);
            //设置panel可见性
            setPanelVisible(hsPanelBuy);
            //第一个table
            //判断是否需要显示第二第三第四个tabPage
            addBuyPanel(hsPanel12First, false);
            //第二个table
            addBuyAndSellFivePanel(hsPanel12Second);
            //清空
            clearBuyPanel();
            // The source of the code depends on GlobalData.TimeKLineQuoteVisible: at 0 it comes
            // from the quote list selection (quotePanel1), and at any other value from ucQuoteEx1.
            // The same choice recurs in the other order-entry screens and in the F10 handlers.
            string stockNo = "";
            if (GlobalData.TimeKLineQuoteVisible == 0)
            {
                stockNo = quotePanel1.getSelectCode();
            }
            else
            {
                stockNo = ucQuoteEx1.StockNo;
            }
            // The code is written after clearBuyPanel has run, so whatever that call leaves in
            // hsTextBox1 is overwritten with the selected stock.
            hsTextBox1.Text = stockNo;
            hsTextBox1.Focus();
            btnbuyOp.Enabled = true;

            //所需查询纬度初始化
            if (!buyPanelGrid)
            {
                // buyPanelGrid guards this block, so the hold-amount layout is added to
                // dgvHoldAmountView only on the first entry to the buy screen. Later entries skip
                // straight to HoldQuery.
                string qcode = "619008";//暂时采用一个功能号
                string gridName = "dgvHoldAmount";
                // The layout is found in two steps: first the group for the query code, then the
                // grid inside it by name. The grid name must match an entry under that group.
                MyGrid dgvHoldAmount = xmlLayoutInfo.findGroupByName(qcode).findGridByName(gridName);
                int layoutNo = addLayoutToView(dgvHoldAmountView, dgvHoldAmount);
                buyPanelGrid = true;
            }

            //股票持仓
            HoldQuery();

        }

        /// <summary>
        /// Opens the fund subscription query screen. It has no order-entry panel, so it loads only
        /// the dgvShenGouFund layout and runs ShenGouFundQuery.
        /// </summary>
        private void shenGouFundEnter()
        {
            //设置背景图片， 标记按钮变化
            setBackCor(btnLeftShengGouFund);
            //设置panel可见性
            setPanelVisible(hsPanelShenGouFund);
            // Passing null means no top button is marked: setTextCor then leaves every listed
            // button in the regular font. Screens reached only from the left menu follow this
            // pattern.
            setButtunImage(null);
            setButtonTag(null);
            setTextCor(null);

            string qcode = "619005";//暂时采用一个功能号
            string gridName = "dgvShenGouFund";
            MyGrid dgvget = xmlLayoutInfo.findGroupByName(qcode).findGridByName(gridName);
            int layoutNo = addLayoutToView(dgvShenGouFundView, dgvget);
            shenGouQueryPanelGrid = true;
            ShenGouFundQuery();
        }

        /// <summary>
        /// Opens the new-share subscription screen. It reuses the buy panel with true as the second
        /// argument, where the buy screens pass false. Unlike the buy screens, it does not pre-fill
        /// a stock code.
        /// </summary>
        private void shenGouEnter()
        {
            //设置背景图片， 标记按钮变化
            setBackCor(btnLeftShengGou);
            setButtunImage(null);
            setButtonTag(null);
            setTextCor(null);
            //设置panel可见性
            setPanelVisible(hsPanelShenGou);

            //第一个table
            //判断是否需要显示第二第三第四个tabPage
            addBuyPanel(hsPanel80, true);
            //第二个table
            addBuyAndSellFivePanel(hsPanel78);
            //清空
            clearBuyPanel();
            // The order button is re-enabled on every entry, regardless of its state when the
            // screen was last left.
            btnbuyOp.Enabled = true;

            //所需查询纬度初始化
            string qcode = "619039";//暂时采用一个功能号
            string gridName = "dgvShenGou";
            MyGrid dgvShenGou = xmlLayoutInfo.findGroupByName(qcode).findGridByName(gridName);
            // There is no first-entry guard here, so the dgvShenGou layout is added each time this
            // screen opens. shenGouPanelGrid is then set to true.
            int layoutNo = addLayoutToView(dgvShenGouView, dgvShenGou);
            shenGouPanelGrid = true;


            //新股申购
            ShenGouQuery((Decimal)GlobalData.TradeDate);
        }

        /// <summary>
        /// Opens the buy-side screen of the order-book view. It shares hsTextBox1 and btnbuyOp with
        /// the plain buy screen, but shows its results in dgvMaiDanBuy.
        /// </summary>
        private void maiDanBuyEnter()
        {
            //设置背景图片， 标记按钮变化
            setBackCor(btnLeftMaiDanBuy);
            setButtunImage(null);
            setButtonTag(null);
            setTextCor(null);
            //设置panel可见性
            setPanelVisible(hsPanelMaiDanBuy);

            //第一个table
            //判断是否需要显示第二第三第四个tabPage
            addBuyPanel(hsPanel67, false);
            //第二个table
            addBuyAndSellFivePanel(hsPanel65);
            //清空
            clearBuyPanel();
            string stockNo = "";
            if (GlobalData.TimeKLineQuoteVisible == 0)
            {
                stockNo = quotePanel1.getSelectCode();
            }
            else
            {
                stockNo = ucQuoteEx1.StockNo;
            }
            hsTextBox1.Text = stockNo;
            hsTextBox1.Focus();
            btnbuyOp.Enabled = true;

            //所需查询纬度初始化
            dgvMaiDanBuy.AutoGenerateColumns = false;
            // No layout is loaded here. The grid only has automatic column generation turned off
            // and row numbers shown, so its columns must already be defined on dgvMaiDanBuy.
            dgvMaiDanBuy.EnableShowRowNumber = true;
            buyMaiPanelGrid = true;


            // Both order-book screens call the same MaiDanQuery, so one query serves the buy and
            // the sell grids.
            MaiDanQuery();
        }

        /// <summary>
        /// Opens the sell-side screen of the order-book view. It mirrors maiDanBuyEnter but uses
        /// the sell panel, hsTextBox2 and btnSellDeal.
        /// </summary>
        private void maiDanSellEnter()
        {
            //设置背景图片， 标记按钮变化
            setBackCor(btnLeftMaiDanSell);
            setButtunImage(null);
            setButtonTag(null);
            setTextCor(null);
            //设置panel可见性
            setPanelVisible(hsPanelMaiDanSell);

            //第一个table
            //判断是否需要显示第二第三第四个tabPage
            addSellPanel(hsPanel71);
            //第二个table
            addBuyAndSellFivePanel(hsPanel70);
            //清空
            clearSellPanel();
            string stockNo = "";
            if (GlobalData.TimeKLineQuoteVisible == 0)
            {
                stockNo = quotePanel1.getSelectCode();
            }
            else
            {
                stockNo = ucQuoteEx1.StockNo;
            }
            // The sell screens write the selected code to hsTextBox2, not hsTextBox1, after
            // clearSellPanel has run.
            hsTextBox2.Text = stockNo;
            hsTextBox2.Focus();
            btnSellDeal.Enabled = true;

            //所需查询纬度初始化
            dgvMaiDanSell.AutoGenerateColumns = false;
            dgvMaiDanSell.EnableShowRowNumber = true;
            sellMaiPanelGrid = true;


            MaiDanQuery();
        }

        /// <summary>
        /// Opens the sell screen. It follows btnBuy_Click except that it does not call
        /// setxPanderPanel, so it leaves the expanded navigation group unchanged.
        /// </summary>
        private void btnSell_Click(object sender, EventArgs e)
        {
            setBackCor(btnLeftSell);
            setLeftTextColor(btnLeftSell);
            setButtunImage(btnSell);
            setButtonTag(btnSell);
            setTextCor(btnSell);
            setPanelVisible(hsPanelSell);
            //第一个table
            addSellPanel(hsPanel13First);
            //第二个table
            addBuyAndSellFivePanel(hsPanel13Second);
            //清空
            clearSellPanel();
            string stockNo = "";
            if (GlobalData.TimeKLineQuoteVisible == 0)
            {
                stockNo = quotePanel1.getSelectCode();
            }
            else
            {
                stockNo = ucQuoteEx1.StockNo;
            }
            hsTextBox2.Text = stockNo;
            hsTextBox2.Focus();
            btnSellDeal.Enabled = true;
            //所需查询纬度初始化
            string qcode = "619008";//暂时采用一个功能号
            // The same query code as the buy screen is used, but with a separate grid definition
            // (dgvHoldAmount1) and view. The two screens keep independent layouts. This one is
            // re-added on every entry.
            string gridName = "dgvHoldAmount1";
            MyGrid dgvHoldAmount = xmlLayoutInfo.findGroupByName(qcode).findGridByName(gridName);
            int layoutNo = addLayoutToView(dgvHoldAmountView1, dgvHoldAmount);
            sellPanelGrid = true;

            //股票持仓
            HoldQuery();
        }
        #endregion

        #region 撤单
        /// <summary>
        /// Opens the cancel-order screen, loads the dgvRevokeDeal layout, runs RevokeCancleQuery,
        /// and leaves keyboard focus on the result grid.
        /// </summary>
        private void btnRevoke_Click(object sender, EventArgs e)
        {
            setxPanderPanel(navBarGroup2);

            setLeftTextColor(btnLeftCancle);
            setBackCor(btnLeftCancle);
            setPanelVisible(hsPanelCancle);
            //panel可见性切换；
            setButtunImage(btnRevoke);
            setButtonTag(btnRevoke);
            setTextCor(btnRevoke);

            // The same query code also serves the today's-orders screen (dgvRevokeDeal1) and the
            // fund subscription screen (dgvShenGouFund). Only the grid name tells them apart.
            string qcode = "619005";//暂时采用一个功能号
            string gridName = "dgvRevokeDeal";

            MyGrid dgvRevokeDeal = xmlLayoutInfo.findGroupByName(qcode).findGridByName(gridName);
            int layoutNo = addLayoutToView(dgvRevokeDealView, dgvRevokeDeal);
            canclePanelGrid = true;

            //执行撤单
            RevokeCancleQuery();
            // Focus is set after the query has run, so the grid that receives focus already holds
            // the query result.
            this.dgvRevokeDeal.Focus();
        }
        #endregion
        #region 成交
        /// <summary>
        /// Opens today's deals screen in the third navigation group, loads the dgvNowDayDeal
        /// layout, and runs DealQuery.
        /// </summary>
        private void btnDeal_Click(object sender, EventArgs e)
        {
            setxPanderPanel(navBarGroup3);

            setLeftTextColor(btnLeftDeal);
            setBackCor(btnLeftDeal);
            setPanelVisible(hsPanelNowDayDeal);
            //panel可见性切换；
            setButtunImage(btnDeal);
            setButtonTag(btnDeal);
            setTextCor(btnDeal);

            //所需查询纬度初始化
            string qcode = "619007";//暂时采用一个功能号
            string gridName = "dgvNowDayDeal";

            MyGrid dgvNowDayDeal = xmlLayoutInfo.findGroupByName(qcode).findGridByName(gridName);

            int layoutNo = addLayoutToView(dgvNowDayDealView, dgvNowDayDeal);
            dealPanelGrid = true;

            //执行成交查询
            DealQuery();
            // Focus moves to the deal grid last, after the panel switch and the query.
            this.dgvNowDayDeal.Focus();
        }

        /// <summary>
        /// Opens today's orders screen. It uses the cancel screen's query code with its own grid,
        /// and runs RevokeQuery rather than RevokeCancleQuery.
        /// </summary>
        private void btnNowDayOrder_Click(object sender, EventArgs e)
        {
            setxPanderPanel(navBarGroup3);

            setBackCor(btnLeftOrder);
            setLeftTextColor(btnLeftOrder);
            setPanelVisible(hsPanelNowDayOrder);
            //panel可见性切换；
            setButtunImage(btnNowDayOrder);
            setButtonTag(btnNowDayOrder);
            setTextCor(btnNowDayOrder);

            //所需查询纬度初始化
            string qcode = "619005";//暂时采用一个功能号
            // The trailing 1 keeps this layout separate from the cancel screen's dgvRevokeDeal,
            // although both are looked up under the same group.
            string gridName = "dgvRevokeDeal1";

            MyGrid dgvRevokeDeal = xmlLayoutInfo.findGroupByName(qcode).findGridByName(gridName);

            int layoutNo = addLayoutToView(dgvRevokeDealView1, dgvRevokeDeal);
            orderPanelGrid = true;

            //执行查询
            RevokeQuery();
            dgvRevokeDeal1.Focus();
        }
        #endregion

        #region 资金股份

        /// <summary>
        /// Opens the funds and holdings screen, which fills two grids in turn: first the asset
        /// summary, then the stock holdings.
        /// </summary>
        private void btnFund_Click(object sender, EventArgs e)
        {
            setxPanderPanel(navBarGroup3);

            setLeftTextColor(btnLeftHold);
            setBackCor(btnLeftHold);
            setPanelVisible(hsPanelHold);
            //panel可见性切换；
            setButtunImage(btnFund);
            setButtonTag(btnFund);
            setTextCor(btnFund);

            //所需查询纬度初始化
            string qcode = "619014";//暂时采用一个功能号
            string gridName = "dgvAssetsInfo";

            MyGrid dgvAssetsInfo = xmlLayoutInfo.findGroupByName(qcode).findGridByName(gridName);

            int layoutNo = addLayoutToView(dgvAssetsInfoView, dgvAssetsInfo);
            assertPanelGrid = true;

            //执行查询
            AssetQuery();

            // qcode and gridName are reused for the second grid. The holdings grid is the third
            // copy of this group's hold layout, after the buy and sell screens.
            qcode = "619008";//暂时采用一个功能号
            gridName = "dgvHoldAmount2";

            MyGrid dgvHoldAmount = xmlLayoutInfo.findGroupByName(qcode).findGridByName(gridName);

            int layoutNo2 = addLayoutToView(dgvHoldAmountView2, dgvHoldAmount);
            holdPanelGrid = true;
            HoldQuery();
            // Focus ends on the holdings grid because it is filled last.
            dgvHoldAmount2.Focus();
        }
        #endregion

        /// <summary>
        /// 资讯功能-------
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hsPictureBoxInfo_Click(object sender, EventArgs e)
        {
            // If the quote list has no rows, the dialog never opens, even when ucQuoteEx1 is the
            // active quote view.
            if (quotePanel1.RowCollection.Count <= 0)
            {
                return;
            }
            // An empty result from the configuration lookup means no F10 source is set up. The
            // user gets the no-information message and nothing else happens.
            String jidaFileName = GlobalData.getFileByteInfo(RequestNo.H5SDK_ENUM_FT_INFO_CONFIG_FILE);
            String stockNo = "";
            if (GlobalData.TimeKLineQuoteVisible == 0)
            {
                stockNo = quotePanel1.getSelectCode();
            }
            else
            {
                stockNo = ucQuoteEx1.StockNo;
            }
            // All four failure exits in this handler show the same message: the code in brackets,
            // then the stock name.
            if (jidaFileName == "")
            {
                MessageBox.Show("[" + stockNo + "]" + GlobalData.getStockName(stockNo)+"  暂无F10资讯信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // This call must come first, because GlobalData.captionFilePath is read straight after
            // it to build the per-stock path.
            GlobalData.getCaptionAndContentInfo(jidaFileName);
            String Caption_File_Path = "";
            if (GlobalData.captionFilePath != "")
            {
                // The %s placeholder in the template is replaced by the stock code. For example, a
                // template "abc/%s" with code 000001 gives "abc/000001".
                Caption_File_Path = GlobalData.captionFilePath.Replace("%s", stockNo);
            }
            if (Caption_File_Path == "")
            {
                MessageBox.Show("[" + stockNo + "]" + GlobalData.getStockName(stockNo) + "  暂无F10资讯信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The local cache is the folder infoSavePath under the current working directory, with
            // one file per stock named code.F10. The folder is created when it is missing.
            String filePath = Directory.GetCurrentDirectory() + "\\" + GlobalData.infoSavePath + "\\";
            String fileName = Directory.GetCurrentDirectory() + "\\" + GlobalData.infoSavePath + "\\" + stockNo + ".F10";
            String orignalInfoFile = fileName;
            //若存在目录文件夹
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }
            // With no cached file, a CRC of 0 is sent. An empty reply means nothing could be
            // fetched, and the handler stops. When the cached file exists, the CRC that getFileCRC
            // returns for Caption_File_Path is sent instead, and an empty reply falls back to the
            // cached .F10 file.
            if (!File.Exists(fileName))
            {
                if (Caption_File_Path != "")
                {
                    fileName = GlobalData.getInfoFileByte(RequestNo.H5SDK_ENUM_FT_COMMON_FILE, Caption_File_Path, RequestNo.H5SDK_ENUM_FT_COMMON_LENGTH, 0);
                    if (fileName == "")
                    {
                        MessageBox.Show("[" + stockNo + "]" + GlobalData.getStockName(stockNo) + "  暂无F10资讯信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
            }
            else
            {
                if (Caption_File_Path != "")
                {
                    // The CRC is taken for Caption_File_Path, not for the local .F10 path built
                    // above.
                    int jidacrc = tradeBizUnity.getFileCRC(Caption_File_Path);
                    fileName = GlobalData.getInfoFileByte(RequestNo.H5SDK_ENUM_FT_COMMON_FILE, Caption_File_Path, RequestNo.H5SDK_ENUM_FT_COMMON_LENGTH, (uint)jidacrc);
                    if (fileName == "")
                    {
                        fileName = orignalInfoFile;
                    }
                }
            }

            // A null dictionary means the file could not be read into content. Only its keys are
            // used for the labels, while the dictionary itself is not passed to the form.
            Dictionary<string, string> infoFile = GlobalData.getInfoFileContent(fileName);
            if (infoFile == null)
            {
                MessageBox.Show("[" + stockNo + "]" + GlobalData.getStockName(stockNo) + "  暂无F10资讯信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // changeCodeInfo is attached so that paging in the form reaches this view.
            // changeInfoSuc is attached so that this view can push the rebuilt labels back to the
            // form. The -= before each += removes an earlier copy of that same delegate before
            // adding it again.
            informationForm infoForm = new informationForm();
            infoForm.nextOrBeforeCodeChange -= new EventHandler(changeCodeInfo);
            infoForm.nextOrBeforeCodeChange += new EventHandler(changeCodeInfo);
            changeInfoSuc -= new EventHandler(infoForm.changeCodeInfoSuc);
            changeInfoSuc += new EventHandler(infoForm.changeCodeInfoSuc);
            List<string> labelList = new List<string>();
            labelList.Add(stockNo);
            labelList.Add(GlobalData.getStockName(stockNo));
            // The label list starts with the code and the name, then lists the dictionary keys,
            // padded with single spaces up to ten key slots. For example, 3 keys give 7 spaces and
            // 12 entries in total, while 12 keys give no padding and 14 entries.
            int inde = 0; foreach (var item in infoFile.Keys)
            {
                labelList.Add(item);
                inde++;
            }
            if (inde < 10)
            {
                for (int i = inde; i < 10; i++)
                {
                    labelList.Add(" ");
                }
            }
            infoForm.lableList = labelList;
            infoForm.StartPosition = FormStartPosition.Manual;
            // The form is placed by hand. Its x is half the difference between this view's width
            // and the form's width; for example, 1000 and 600 give 200. The y is worked out the
            // same way from the heights.
            infoForm.Location = new System.Drawing.Point(Convert.ToInt32((this.Width - infoForm.Size.Width) / 2), Convert.ToInt32((this.Height - infoForm.Size.Height) / 2));
            infoForm.ShowDialog();
        }

        /// <summary>
        /// 资讯功能之翻页后执行的代码--
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void changeCodeInfo(object sender, EventArgs e)
        {
            // The paging form passes the new stock code as the sender. A null sender, or a sender
            // that is not a string, is ignored.
            if (sender == null)
            {
                return;
            }
            if (sender is string)
            {
                // GlobalData.invokeCount is reset to 0 before each paged lookup.
                GlobalData.invokeCount = 0;
                String stockNo = (String)sender;
                String Caption_File_Path = "";
                if (GlobalData.captionFilePath != "")
                {
                    Caption_File_Path = GlobalData.captionFilePath.Replace("%s", stockNo);
                }
                String filePath = Directory.GetCurrentDirectory() + "\\" + GlobalData.infoSavePath + "\\";
                String fileName = Directory.GetCurrentDirectory() + "\\" + GlobalData.infoSavePath + "\\" + stockNo + ".F10";
                String orignalInfoFile = fileName;
                //若存在目录文件夹
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                if (!File.Exists(fileName))
                {
                    // The fetch and fallback rules match hsPictureBoxInfo_Click. Here an empty
                    // Caption_File_Path is not rejected first: neither request runs, and fileName
                    // stays the local .F10 path.
                    if (Caption_File_Path != "")
                    {
                        fileName = GlobalData.getInfoFileByte(RequestNo.H5SDK_ENUM_FT_COMMON_FILE, Caption_File_Path, RequestNo.H5SDK_ENUM_FT_COMMON_LENGTH, 0);
                        if (fileName == "")
                        {
                            MessageBox.Show("[" + stockNo + "]" + quotePanel1.getNowCodeName(stockNo) + "  暂无F10资讯信息", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                }
                else
                {
                    if (Caption_File_Path != "")
                    {
                        int jidacrc = tradeBizUnity.getFileCRC(Caption_File_Path);
                        fileName = GlobalData.getInfoFileByte(RequestNo.H5SDK_ENUM_FT_COMMON_FILE, Caption_File_Path, RequestNo.H5SDK_ENUM_FT_COMMON_LENGTH, (uint)jidacrc);
                        if (fileName == "")
                        {
                            fileName = orignalInfoFile;
                        }
                    }
                }
                // A null result returns without any message, unlike the first opening, which shows
                // one. The form then keeps its current labels.
                Dictionary<string, string> infoFile = GlobalData.getInfoFileContent(fileName);
                if (infoFile == null)
                {
                    return;
                }
                List<string> labelList = new List<string>();
                labelList.Add(stockNo);
                labelList.Add(GlobalData.getStockName(stockNo));
                int inde = 0; foreach (var item in infoFile.Keys)
                {
                    labelList.Add(item);
                    inde++;
                }
                if (inde < 10)
                {
                    for (int i = inde; i < 10; i++)
                    {
                        labelList.Add(" ");
                    }
                }
                // The labels are joined with a space after each one and written to the log. For
                // example, the labels 000001, name, A and a padding space give "000001 name A   ".
                String zongHeZiXunFuZhuJI = "";
                for (int i = 0; i < labelList.Count;i++)
                {
                    zongHeZiXunFuZhuJI = zongHeZiXunFuZhuJI + labelList[i] + " ";
                }
                GlobalData.WriteLogToFile(zongHeZiXunFuZhuJI);
                // The event is invoked directly, so it needs a subscriber. hsPictureBoxInfo_Click
                // attaches the form's changeCodeInfoSuc before opening it.
                changeInfoSuc(labelList, null);
            }
        }

        /// <summary>
        /// 更改图标样式----
        /// </summary>
        private void dealRevertImage()
        {
            //标识1代表上一个翻页或者下一个翻页，2代表分时（期指），3代表k线，4代表报价,5代表设置按钮,6代表资讯,7代表aboutus
            if (buttonFlag == 1)
            {
                // Resets the image of the button recorded in buttonFlag. Menu style "0" changes a
                // picture box image and style "1" changes a button background; any other style
                // value changes nothing. For the back button, the image depends on whether
                // historyBackList is empty, so it can show an inactive look when there is no
                // history.
                if (historyBackList.Count == 0)
                {
                    if (GlobalData.menuItemStyle.Equals("0"))
                    {
                        hsPictureBoxBack.Image = global::Alnonex.Framework.AddIns.Properties.Resources.btn1_0;
                    }
                    else if (GlobalData.menuItemStyle.Equals("1"))
                    {
                        btnBackCD.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.newfanhui;
                    }
                }
                else
                {
                    if (GlobalData.menuItemStyle.Equals("0"))
                    {
                        hsPictureBoxBack.Image = global::Alnonex.Framework.AddIns.Properties.Resources.btn1;
                    }
                    else if (GlobalData.menuItemStyle.Equals("1"))
                    {
                        btnBackCD.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.newfanhui_1;
                    }
                }
            }
            else if (buttonFlag == 2)
            {
                if (GlobalData.menuItemStyle.Equals("0"))
                {
                    hsPictureBoxTime.Image = global::Alnonex.Framework.AddIns.Properties.Resources.btn2;
                }
                else if (GlobalData.menuItemStyle.Equals("1"))
                {
                    btnTimeCD.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.newfenshi;
                }
            }
            else if (buttonFlag == 3)
            {
                if (GlobalData.menuItemStyle.Equals("0"))
                {
                    hsPictureBoxKLine.Image = global::Alnonex.Framework.AddIns.Properties.Resources.btn3;
                }
                else if (GlobalData.menuItemStyle.Equals("1"))
                {
                    btnKLineCD.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.newkxian;
                }
            }
            else if (buttonFlag == 4)
            {
                if (GlobalData.menuItemStyle.Equals("0"))
                {
                    hsPictureBoxBJP.Image = global::Alnonex.Framework.AddIns.Properties.Resources.btn4;
                }
                else if (GlobalData.menuItemStyle.Equals("1"))
                {
                    btnBJPCD.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.newbaojia;
                }
            }
            else if (buttonFlag == 5)
            {
                // Flags 5 and 7 ignore menuItemStyle and always set the picture box image. Any
                // flag outside 1 to 7 changes no image.
                hsPictureBoxSet.Image = global::Alnonex.Framework.AddIns.Properties.Resources.btn5;
            }
            else if (buttonFlag == 6)
            {
                if (GlobalData.menuItemStyle.Equals("0"))
                {
                    hsPictureBoxInfo.Image = global::Alnonex.Framework.AddIns.Properties.Resources.btn6;
                }
                else if (GlobalData.menuItemStyle.Equals("1"))
                {
                    btnZiXunCD.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.newzixun;
                }
            }
            else if (buttonFlag == 7)
            {
                hsPictureBoxAbout.Image = global::Alnonex.Framework.AddIns.Properties.Resources.btn7;
            }
        }

        /// <summary>
        /// 关于功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hsPictureBoxAbout_Click(object sender, EventArgs e)
        {
            // Shows Form1 as a modal dialog, so this view waits until it closes.
            Form1 f = new Form1();
            f.ShowDialog();
        }

        /// <summary>
        /// 第一步 设置所有菜单为初始颜色
        /// </summary>
        /// <param name="btn"></param>
        private void setTextCor(hsButton btn)
        {
            //设置交易菜单栏
            btnBuy.ForeColor = Color.Black;
            // Every button listed here is reset to black, regular, size 9 in the same font face. A
            // new Font object is created for each one on every call.
            btnBuy.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular);
            btnRevoke.ForeColor = Color.Black;
            btnRevoke.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular);
            btnDeal.ForeColor = Color.Black;
            btnDeal.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular);
            btnFund.ForeColor = Color.Black;
            btnFund.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular);
            btnSell.ForeColor = Color.Black;
            btnSell.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular);
            btnLock.ForeColor = Color.Black;
            btnLock.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular); ;
            btnAllOut.ForeColor = Color.Black;
            btnAllOut.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular);
            btnSystem.ForeColor = Color.Black;
            btnSystem.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular);
            btnAllFresh.ForeColor = Color.Black;
            btnAllFresh.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular);
            btnNowDayOrder.ForeColor = Color.Black;
            btnNowDayOrder.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular);
            //设置行情菜单栏
            btnTopIn.ForeColor = Color.Black;
            btnTopIn.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular);
            btnTopOut.ForeColor = Color.Black;
            btnTopOut.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular);
            btnTopPriceBuy.ForeColor = Color.Black;
            btnTopPriceBuy.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular);
            btnTopPriceSell.ForeColor = Color.Black;
            btnTopPriceSell.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular);
            btnTopAgreementBuy.ForeColor = Color.Black;
            btnTopAgreementBuy.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular);
            btnTopAgreementSell.ForeColor = Color.Black;
            btnTopAgreementSell.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular);
            btnTopInvestorBuy.ForeColor = Color.Black;
            btnTopInvestorBuy.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular); ;
            btnTopInvestorSell.ForeColor = Color.Black;
            btnTopInvestorSell.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular);
            btnTopMarket.ForeColor = Color.Black;
            btnTopMarket.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular);
            btnTopHuBaoBuy.ForeColor = Color.Black;
            btnTopHuBaoBuy.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular);
            btnTopHuBaoSell.ForeColor = Color.Black;
            btnTopHuBaoSell.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular);
            // The passed button is then made bold, which leaves it as the only bold button. With
            // null, all the listed buttons stay regular.
            if (btn != null)
            {
                btn.ForeColor = Color.Black;
                btn.Font = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Bold);
            }
        }
        /// <summary>
        /// 设置左侧交易菜单栏选中背景图
        /// </summary>
        /// <param name="navBarItem"></param>
        private void setBackCor(NavBarItem navBarItem)
        {
            // Selects the item's first link in navBarControl1. An item with no links leaves the
            // current selection as it is.
            if (navBarItem.Links.Count >= 1)
            {
                navBarControl1.SelectedItem = navBarItem.Links[0];
            }
        }
        /// <summary>
        /// 控制显示右侧不同的交易界面
        /// </summary>
        /// <param name="xPanderPanel"></param>
        private void setxPanderPanel(NavBarGroup xPanderPanel)
        {
            // When xPanderPanelList is null, the method returns without expanding even the
            // requested group.
            if (xPanderPanelList == null)
            {
                return;
            }
            for (int i = 0; i < xPanderPanelList.Count; i++)
            {
                xPanderPanelList[i].Expanded = false;
            }
            // The requested group is expanded after the loop has collapsed the others, so if it is
            // in the list it ends expanded and is the only one.
            xPanderPanel.Expanded = true;
        }
    }
}

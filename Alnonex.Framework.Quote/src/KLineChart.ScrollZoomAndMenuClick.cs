/*
 * Keeps the K-line chart's visible window of records, its crosshair position and its indicator
 * menu selection in step with user actions. Scrolling and crosshair moves shift
 * firstVisibleRecordIndex and lastVisibleRecordIndex together, while zooming rescales axisSpace,
 * reads VisibleRecordNum before and after, and re-fits the window around the change. The window's
 * upper bound is kLines.Count, and several paths reset its lower bound to 1. Menu clicks update
 * the selection fields that clickIndic later reapplies. ResetChart and InitFirstAndLastRecordIndex
 * give the window its starting values when data is reloaded.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Communication;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 一个播放K线图表的控件
    /// </summary>
    public partial class KLineChart : QuoteChart
    {
        #region 方法

        #region 滚动平移图表

        /// <summary>
        /// 图表向右滚动平移
        /// </summary>
        /// <param name="step">平移一次移动的K线数目</param>
        private void ScrollRight(int step)
        {
            // Scrolls only when some records lie off screen and the window has not reached the
            // end.
            if (kLines.Count > VisibleRecordNum && lastVisibleRecordIndex < kLines.Count)
            {
                // Clamps the last step so the window stops at kLines.Count. For example, with 100
                // records, last at 95 and step 10, both ends move by 5, so last becomes 100.
                if (lastVisibleRecordIndex + step > kLines.Count)
                {
                    firstVisibleRecordIndex += kLines.Count - lastVisibleRecordIndex;
                    lastVisibleRecordIndex = kLines.Count;
                }
                else
                {
                    firstVisibleRecordIndex += step;
                    lastVisibleRecordIndex += step;
                }
            }
        }

        #endregion

        #region 十字光标功能

        /// <summary>
        /// K线十字光标左移动
        /// </summary>
        /// <param name="step">一次移动的K线数量</param>
        private void CrossCurveScrollLeft(int step)
        {
            // The crosshair is clamped to index 0. The view scrolls only once the crosshair passes
            // the window's first visible record.
            crossCurveIndex -= step;
            if (crossCurveIndex < 0)
                crossCurveIndex = 0;
            if (crossCurveIndex < firstVisibleRecordIndex)
                ScrollLeft(step);
        }

        /// <summary>
        /// K线十字光标右移动
        /// </summary>
        /// <param name="step">一次移动的K线数量</param>
        private void CrossCurveScrollRight(int step)
        {
            // Clamps to the last record, Count - 1.
            crossCurveIndex += step;
            if (!(crossCurveIndex < kLines.Count))
                crossCurveIndex = kLines.Count - 1;

            // Scrolls ahead once the crosshair is within step records of the window's end. For
            // example, with last at 100 and step 1, a crosshair at 99 triggers ScrollRight.
            if (!(crossCurveIndex < lastVisibleRecordIndex - step))
                ScrollRight(step);
        }

        #endregion

        #region 缩放

        /// <summary>
        /// 放大图表，显示更少的K线
        /// </summary>
        private void ZoomIn()
        {
            // Stops zooming in once 25 or fewer records fit.
            if (VisibleRecordNum <= 25) 
                return;

            // preNum and now are read on either side of the axisSpace change, so dif is how many
            // fewer records now fit.
            int preNum = VisibleRecordNum; //用于当前缩放倍率
            axisSpace *= 1.2f; //放大倍率

            int now = VisibleRecordNum;
            int dif = preNum - now;

            // If even the zoomed count exceeds the data, the window is left as is, though
            // axisSpace stays enlarged.
            if (kLines.Count < now)
                return;

            // When the window was anchored at the end, or all data fitted before, the window stays
            // anchored to the last record.
            if (kLines.Count < preNum)
            {        
                lastVisibleRecordIndex = kLines.Count;
                firstVisibleRecordIndex = lastVisibleRecordIndex - now + 1;
            }
            else
            {
                if (kLines.Count == lastVisibleRecordIndex)
                {
                    lastVisibleRecordIndex = kLines.Count;
                    firstVisibleRecordIndex = lastVisibleRecordIndex - now + 1;
                }
                else
                {
                    // Otherwise it shrinks toward the middle. For example, first 20, preNum 60 and
                    // now 50 give dif 10, so the window becomes 25 to 74.
                    firstVisibleRecordIndex += (dif / 2);
                    lastVisibleRecordIndex = firstVisibleRecordIndex + now - 1;
                }
            }
        }

        /// <summary>
        /// 缩小图表，显示更多的K线
        /// </summary>
        private void ZoomOut()
        {
            int preNum = VisibleRecordNum;
            // There is no lower bound on axisSpace here.
            axisSpace /= 1.2f;

            int now = VisibleRecordNum;
            int dif = now - preNum;

            // When everything fits, the window spans records 1 to kLines.Count.
            if (now >= kLines.Count)
            {
                firstVisibleRecordIndex = 1;
                lastVisibleRecordIndex = kLines.Count;
            }
            else
            {
                if (lastVisibleRecordIndex == kLines.Count)
                {
                    lastVisibleRecordIndex = kLines.Count;

                    // While anchored at the end, the window grows leftward only, clamped at 0. For
                    // example, first 41 and dif 10 give 32.
                    if (firstVisibleRecordIndex - dif + 1 >= 0)
                        firstVisibleRecordIndex = firstVisibleRecordIndex - dif + 1;
                    else
                        firstVisibleRecordIndex = 0;

                }
                else
                {
                    // These are trial bounds for growing by dif/2 on each side, such as 20 to 69
                    // becoming 15 to 74.
                    int preFirstVisibleRecordIndex = firstVisibleRecordIndex - (dif / 2);
                    int preLastVisibleRecordIndex = lastVisibleRecordIndex + (dif / 2);

                    if (preFirstVisibleRecordIndex < 1 && preLastVisibleRecordIndex > kLines.Count)
                    {
                        firstVisibleRecordIndex = 1;
                        lastVisibleRecordIndex = kLines.Count;
                    }
                    else
                        if (preFirstVisibleRecordIndex < 1)
                        {
                            firstVisibleRecordIndex = 1;
                            lastVisibleRecordIndex += dif;

                            if (lastVisibleRecordIndex > kLines.Count)
                                lastVisibleRecordIndex = kLines.Count;
                        }
                        else if(preLastVisibleRecordIndex > kLines.Count)
                        {
                            lastVisibleRecordIndex = kLines.Count;
                            firstVisibleRecordIndex -= dif;

                            if (firstVisibleRecordIndex < 1)
                                firstVisibleRecordIndex = 1;
                        }
                        else
                        {
                            firstVisibleRecordIndex = preFirstVisibleRecordIndex;
                            lastVisibleRecordIndex = preLastVisibleRecordIndex;
                        }
                }
            }
        }
        #endregion

        #region 指标菜单事件

        /// <summary>
        /// 鼠标点击指标菜单面板时触发的事件
        /// </summary>
        /// <param name="clickPoint">所点击点的位置信息</param>
        private void OnMouseClickIndicatorMenuPanel(Point clickPoint)
        {
            // Only ArrowButtons react. Each one hit shifts the menu's first visible item by one,
            // clamped to 0 to Count - 1, and redraws the chart. The loop does not stop at the
            // first hit.
            for (int i = 0; i < indicatorPanelButtons.Count; i++)
            {
                UseButton button = indicatorPanelButtons[i];
                if (!button.LocationRegion.IsVisible(clickPoint))
                    continue;
                if (button is ArrowButton)
                {
                    ArrowButton ab = button as ArrowButton;
                    if (ab.IsLeft)
                        this.firstVisibleMenuItemIndex = (firstVisibleMenuItemIndex - 1 >= 0) ? firstVisibleMenuItemIndex - 1 : 0;
                    else
                        this.firstVisibleMenuItemIndex = (firstVisibleMenuItemIndex + 1 < indicatorMenuItems.Count) ? firstVisibleMenuItemIndex + 1 : indicatorMenuItems.Count - 1;

                    DrawKLineChart(); //重绘整个K线图画布
                }
            }
            foreach (UseMenuItem item in indicatorMenuItems)
            {
                // Clicking the item that is already selected does nothing.
                if (!item.LocationRegion.IsVisible(clickPoint) || item.MenuItemID == selectedMenuItemID)
                    continue;

               

                /*  以下为判断加载不同指标所用逻辑  */


                //添加指标名判断
                if (chartPanels.ContainsKey(item.MenuItemName))
                {
                    // An indicator already present in chartPanels is refused, and the selection is
                    // left unchanged.
                    MessageBox.Show("该指标已显示", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;//如果改指标被选中过，则终止
                }

                // indicatorMenuItems is indexed by MenuItemID, so IDs must equal list positions.
                indicatorMenuItems[selectedMenuItemID].IsSelected = false;
                item.IsSelected = true;
                selectedMenuItemID = item.MenuItemID;
                // selectedMenuItemIDMy remembers this choice so that clickIndic can reapply it.
                selectedMenuItemIDMy = item.MenuItemID;
                selectedMenuItemName = item.MenuItemName; //更新菜单项被选中的状态及当前选中菜单项的信息


                // The current indicator name is saved before ChangeIndicatorPanel switches to the
                // item's RootMenuName.
                selectedRootMenuItemName = currentIndicatorName;
                ChangeIndicatorPanel(currentIndicatorName, item.RootMenuName); //更新类型指标菜单的名字

                DrawIndicatorMenuPanel();//更新K线图中指标菜单的显示
                // Only the first matching item is handled.
                break;
            }
        }

        private void clickIndic()
        {
            // Does nothing when the remembered ID is -1 or 0. The range check covers only
            // selectedMenuItemIDMy, not selectedMenuItemID.
            if(selectedMenuItemIDMy==-1||selectedMenuItemIDMy==0) return;
            if (selectedMenuItemIDMy >= 0 && selectedMenuItemIDMy < indicatorMenuItems.Count ) 
            {
                indicatorMenuItems[selectedMenuItemID].IsSelected = false;
                indicatorMenuItems[selectedMenuItemIDMy].IsSelected = true;
                selectedMenuItemID = selectedMenuItemIDMy;
                // Applies the remembered item name to the "Volume" indicator panel.
                ChangeIndicatorPanel("Volume", selectedMenuItemName); //更新类型指标菜单的名字
            }
        }

        #endregion

        /// <summary>
        /// 清除图表上次使用的相关数据
        /// </summary>
        private void ResetChart()
        {
            // Clears the price and volume data, the window and the panels. The menu selection and
            // crosshair index are left as they are.
            kLines.Clear();
            times.Clear();
            closePrices.Clear();
            tradeVolumes.Clear();

            currentVolume = 0;
            // axisSpace returns to 12 and drives VisibleRecordNum from this point on.
            axisSpace = 12;

            firstVisibleRecordIndex = 0;
            lastVisibleRecordIndex = 0;

            chartPanels.Clear();
            aidedChartPanels.Clear();
        }

        /// <summary>
        /// 初始化左右两侧的第一个数据的索引
        /// </summary>
        private void InitFirstAndLastRecordIndex()
        {

            if (kLines == null)
                return;

            if (kLines.Count == 0)
            {
                firstVisibleRecordIndex = 0;
                lastVisibleRecordIndex = 0;
            }
            else
            {
                // When fewer records exist than fit, all of them are shown from 1.
                if (kLines.Count < VisibleRecordNum)
                {
                    firstVisibleRecordIndex = 1;
                    lastVisibleRecordIndex = kLines.Count;
                }
                else
                {
                    // Otherwise the newest VisibleRecordNum records are shown. For example, 200
                    // records with 50 visible give 151 to 200. Because Count is at least
                    // VisibleRecordNum here, the branch that yields 1 is not taken.
                    lastVisibleRecordIndex = kLines.Count ;
                    firstVisibleRecordIndex = (lastVisibleRecordIndex - VisibleRecordNum < 0) ? 1 : (lastVisibleRecordIndex - VisibleRecordNum + 1);
                }
            }
        }

        #endregion
    }

}

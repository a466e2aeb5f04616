using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor.Skin
{
    /// <summary>
    /// 表示 <see cref="Alnonex.Framework.EvviTor.Skin.SkinForm.FormPaintBorder"/> 事件的参数类
    /// </summary>
    public class SkinFormBorderRenderEventArgs : PaintEventArgs
    {
        private SkinForm _skinForm;
        private bool _active;

        /// <summary>
        /// 表示 <see cref="SkinForm.FormPaintBorder"/> 事件的参数类的构造函数
        /// </summary>
        /// <param name="skinForm"><see cref="Alnonex.Framework.EvviTor.Skin.SkinForm"/>实例。可通过属性 SkinForm 访问</param>
        /// <param name="g">用来绘制背景的绘图平面</param>
        /// <param name="clipRect">需要重绘的矩形区域</param>
        /// <param name="active">值指示是否处于激活状态。可通过属性 <see cref="Active"/> 访问</param>
        public SkinFormBorderRenderEventArgs(SkinForm skinForm, Graphics g, Rectangle clipRect, bool active)
            : base(g, clipRect)
        {
            _skinForm = skinForm;
            _active = active;
        }

        /// <summary>
        /// <see cref="Alnonex.Framework.EvviTor.Skin.SkinForm"/> 实例
        /// </summary>
        public SkinForm SkinForm
        {
            get { return _skinForm; }
        }

        /// <summary>
        /// 获取是否处于激活状态
        /// </summary>
        public bool Active
        {
            // Lets a border painter pick active or inactive colours without asking the form for
            // its state.
            get { return _active; }
        }
    }
}

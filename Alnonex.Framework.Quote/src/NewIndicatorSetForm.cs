/*
 * Declares an empty skinned indicator-settings dialog whose only setup is its designer layout.
 */
using System.Windows.Forms;
using Alnonex.Framework.EvviTor.Skin;

namespace Alnonex.Framework.Quote {
  /// <summary>
  /// 指标设置
  /// </summary>
  public partial class NewIndicatorSetForm : SkinForm {
    /// <summary>
    /// constructor
    /// </summary>
    public NewIndicatorSetForm() {
      InitializeComponent();
    }
  }
}

/*
 * Shows the T2 connection settings dialog for a handler, saves the edited configuration when the
 * dialog accepts it, and reports whether the user confirmed.
 */
using System.Windows.Forms;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Log;
using Alnonex.Framework.EvviTor;
using System.Diagnostics.Eventing;

namespace Alnonex.Framework.Client
{
	/// <summary>
	/// Summary description for CommSettingsHelper.
	/// </summary>
	public static class CommSettingsHelper
	{
		
		public static bool SetT2Connection(IT2DataHandler it2)
		{
			T2DataHandler t2 = it2 as T2DataHandler;
			// An uninitialised handler is logged as fatal and rejected with error code 10000.
			if(!t2.Initialed)
			{
				string msgtxt="T2未初始化...";
				string file=string.Format("(Line {0})T2DataHandler.SetT2Connection()",CommonFunction.FileLineNumber);
				HSLog.LogT2.WriteLog(HSLogLevel.FATAL,file,msgtxt);
				throw new T2CommunicationException(10000,msgtxt);
			}
			bool isSuccess=false;
			// When isFileOrNo is 2, the license file path is cleared before the dialog receives
			// the configuration.
			if(AddIns_Global_View.GlobalData.isFileOrNo==2)
			{
				t2.Configuration.LicenseFile = "";
			}
			T2Configuration currentCfg = t2.Configuration;
			T2newConfiguration configDialog=new T2newConfiguration();
			
			T2newConfig configDialogNew=new T2newConfig(ref currentCfg);
			DialogResult cfgResult=configDialogNew.ShowDialog();
			// Saving follows the dialog's own cfgResult field, while the return value and
			// UpdateStatus (1 or 0) follow the result of ShowDialog.
			if(configDialogNew.cfgResult==DialogResult.OK)
			{
				t2.SaveConfiguration();
				t2.ConfigChanged =true;
			}
			if(cfgResult == DialogResult.OK)
			{
				isSuccess = true;
				t2.UpdateStatus =1;
			}
			else
			{
				t2.UpdateStatus =0;
			}
			configDialogNew = null;
			return isSuccess;
		}

	}
}

/*
 * Event data that lets a handler attach extra validation to a target under one group. The
 * constructor rejects a null target and a null, empty or whitespace group name. AddCustomValidator
 * registers each supplied validator on the target and stamps the returned validator with that
 * group.
 */
using System;

namespace Alnonex.Framework.EvviTor
{
    public class AutoValidateCustomEventArgs:EventArgs
    {
        private IValidate targetValidate;
        private string groupName;

        public AutoValidateCustomEventArgs(IValidate targetValidate, String groupName)
        {
            if (targetValidate == null)
            {
                throw new ArgumentNullException("targetValidate");
            }

            if (String.IsNullOrWhiteSpace(groupName))
            {
                throw new ArgumentNullException("groupName");
            }

            this.targetValidate = targetValidate;
            this.groupName = groupName;
        }

        public void AddCustomValidator(ExecuteValidate customValidate)
        {
            UIValidater uiValidater= this.targetValidate.AddCustomValidator(customValidate);
            uiValidater.GroupName = this.groupName;
        }
    }
}

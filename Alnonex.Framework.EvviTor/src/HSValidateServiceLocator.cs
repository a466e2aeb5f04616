/*
 * Provides one process-wide validation service factory, chosen once from the application's
 * settings and then cached. The static instance is built when the type is first used. Callers
 * reach it through Instance and call GetServiceFactory, which picks between the nested-enabled
 * factory and the nested factory under a lock. The two mode flags are written during that same
 * selection, so they reflect the chosen mode only after GetServiceFactory has run at least once;
 * before that, IsDefaultServiceMode reads true. HSValidateNestedServiceFactory hands out a new
 * provider or behavior on each call.
 */
using System;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    class HSValidateServiceLocator
    {
        private static HSValidateServiceLocator instance = new HSValidateServiceLocator();
        private IHSValidateServiceFactory serviceFactory = null;
        private bool isNotAllowDisabledServiceMode = false;
        private bool isDefaultServiceMode = true;
        private static object lockGetServiceFactory = new object();

        /// <summary>
        /// Used when the HSValidateServiceMode setting is missing or blank, so an unconfigured
        /// application gets the nested-enabled factory.
        /// </summary>
        private HSValidateServiceMode serviceMode = HSValidateServiceMode.NotAllowDisabled;

        private HSValidateServiceLocator() { }


        internal bool IsNotAllowDisabledServiceMode { get { return isNotAllowDisabledServiceMode; } }
        internal bool IsDefaultServiceMode { get { return isDefaultServiceMode; } }

        internal static HSValidateServiceLocator Instance { get { return instance; } }

        public IHSValidateServiceFactory GetServiceFactory()
        {
            // The static lock makes the null check and creation one step, so concurrent first
            // callers share a single factory and flags that match it.
            lock (lockGetServiceFactory)
            {
                if (this.serviceFactory == null)
                {
                    // 为了快速获取服务工厂，这里暂不通过configration方式读取
                    string mode = System.Configuration.ConfigurationManager.AppSettings["HSValidateServiceMode"];
                    if (!string.IsNullOrWhiteSpace(mode))
                    {
                        // Parsing is case-sensitive and accepts member names or numeric values;
                        // when it fails, TryParse still overwrites serviceMode with the enum's
                        // zero value.
                        Enum.TryParse(mode, out serviceMode);
                    }

                    switch (serviceMode)
                    {
                        case HSValidateServiceMode.NotAllowDisabled:
                            {
                                this.serviceFactory = new HSValidateNestedEnabledServiceFactory();
                                this.isDefaultServiceMode = false;
                                this.isNotAllowDisabledServiceMode = true;
                                break;
                            }
                        case HSValidateServiceMode.Default:
                            {
                                this.serviceFactory = new HSValidateNestedServiceFactory();
                                this.isDefaultServiceMode = true;
                                this.isNotAllowDisabledServiceMode = false;
                                break;
                            }
                        // Any parsed value that is neither named mode gets the nested factory, the
                        // same as Default.
                        default:
                            {
                                this.serviceFactory = new HSValidateNestedServiceFactory();
                                this.isDefaultServiceMode = true;
                                this.isNotAllowDisabledServiceMode = false;
                                break;
                            }
                    }

                }
                
                return this.serviceFactory;
            }
        }


    }

    class HSValidateNestedServiceFactory : IHSValidateServiceFactory
    {

        public IAutoValidateProvider GetAutoValidateProvider(IAutoValidateRaiser raisedAutoValidateCtrl)
        {
            return new AutoValidateProvider(raisedAutoValidateCtrl);
        }

        public IHSCyclicValidatorBehavior GetCyclicValidatorBehavior()
        {
            return new HSCyclicValidatorNestedBehavior();
        }
    }
}

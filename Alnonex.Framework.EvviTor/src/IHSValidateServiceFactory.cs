/*
 * Supplies the auto-validate provider for a raising control and the cyclic validator behavior.
 */
namespace Alnonex.Framework.EvviTor
{
    public interface IHSValidateServiceFactory
    {
        IAutoValidateProvider GetAutoValidateProvider(IAutoValidateRaiser raisedAutoValidateCtrl);

        IHSCyclicValidatorBehavior GetCyclicValidatorBehavior();
    }
}

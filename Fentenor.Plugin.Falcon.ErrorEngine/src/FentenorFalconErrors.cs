/*
 * Defines a class that inherits EventAggregatorBase, adds no fields, and has a parameterless
 * constructor.
 */
namespace Fentenor.Plugin.Falcon.ErrorEngine
{
    using Infrastructure.Base;

    public class FentenorFalconErrors : EventAggregatorBase
    {
        public FentenorFalconErrors()
        {
        }

        private void RunErrorCheck(bool Publish = false)
        {
        }
    }
}

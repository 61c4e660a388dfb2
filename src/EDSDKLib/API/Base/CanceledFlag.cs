/*
 * Holds a single public IsCanceled field that starts false and can be set by any holder of the
 * object.
 */
namespace EDSDKLib.API.Base
{
    public class CanceledFlag
    {
        public bool IsCanceled = false;
    }
}

/*
 * Declares the public class CanonInfoProvider, which has no members.
 */
namespace EDSDKLib.API.Base
{
    public class CanonInfoProvider
    {
    }
}

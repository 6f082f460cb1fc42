/*
 * Declares the class IrisServices, which has no members.
 */
namespace DordaVik.Business
{
    class IrisServices
    {
    }
}

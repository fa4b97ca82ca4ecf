// Stand-in for the licence library (LicProtector): the copy protection item whose installation code
// is asked for. The program passes an index cast to this type; 0 is the product itself.
namespace LicProtector
{
    public enum LPCopyProtectDLL500
    {
        Product = 0
    }
}

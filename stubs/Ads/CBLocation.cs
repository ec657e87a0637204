// Stand-in for the Chartboost SDK's ad location.
namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }
}

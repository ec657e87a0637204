// Stand-in for the AdColony SDK's kind of zone; nothing reads its values.
public enum ADCVideoZoneType
{
    Interstitial,
    V4VC
}

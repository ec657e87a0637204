/// <summary>
/// What the finish button offers after the finish trigger: the next level or a restart.
/// </summary>
public enum State
{
    Next,
    Restart
}

/// <summary>
/// The kind of track marker a Checkpoint is.
/// </summary>
public enum CheckpointType
{
    StartLine,
    Checkpoint,
    FinishLine
}

/// <summary>
/// Reports through IsDone whether the implementer's work has finished.
/// </summary>
public interface ILoadble
{
    bool IsDone { get; }
}

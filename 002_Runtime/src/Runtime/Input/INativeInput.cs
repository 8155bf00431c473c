namespace BraraVio.Unity.Runtime.Input
{
    /// <summary>The platform's own input, as handed out by MbsInput.GetNativeInput().</summary>
    public interface INativeInput
    {
    }
}
